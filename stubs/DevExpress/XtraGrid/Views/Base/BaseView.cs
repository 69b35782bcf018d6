// Stand-in for DevExpress.XtraGrid.Views.Base.BaseView / ColumnView (commercial, not in the repo): the
// view a GridControl shows. The working view is GridView (Views/Grid/GridView.cs); these bases hold
// what every view has: its grid control, its name, the update lock and the input events.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract partial class BaseView : Component, ISupportInitialize
    {
        private GridControl _gridControl;
        private int _updateCount;

        protected BaseView()
        {
            Name = "";
        }

        public event KeyEventHandler KeyDown;

        public event KeyPressEventHandler KeyPress;

        public event EventHandler DoubleClick;

        public event EventHandler Click;

        public string Name { get; set; }

        public object Tag { get; set; }

        /// <summary>The grid control showing this view.</summary>
        public GridControl GridControl
        {
            get { return _gridControl; }
            set
            {
                if (_gridControl == value)
                {
                    return;
                }
                SetGridControlCore(value);
                if (value != null && !value.ViewCollection.Contains(this))
                {
                    value.ViewCollection.Add(this);
                }
                if (value != null && value.MainView == this)
                {
                    OnBecameMainView();
                }
            }
        }

        /// <summary>True when the view's cells may be edited.</summary>
        public virtual bool Editable
        {
            get { return true; }
        }

        /// <summary>True between BeginUpdate / BeginDataUpdate and the matching end.</summary>
        protected bool IsLocked
        {
            get { return _updateCount > 0; }
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }

        /// <summary>Holds redraws and data refreshes until EndUpdate.</summary>
        public virtual void BeginUpdate()
        {
            _updateCount++;
        }

        public virtual void EndUpdate()
        {
            if (_updateCount > 0 && --_updateCount == 0)
            {
                OnUnlocked();
            }
        }

        /// <summary>Holds data refreshes until EndDataUpdate, which then shows the data once.</summary>
        public virtual void BeginDataUpdate()
        {
            BeginUpdate();
        }

        public virtual void EndDataUpdate()
        {
            EndUpdate();
        }

        internal void SetGridControlCore(GridControl gridControl)
        {
            _gridControl = gridControl;
        }

        /// <summary>Called when the grid control starts showing this view.</summary>
        internal virtual void OnBecameMainView()
        {
        }

        /// <summary>Called when the last update lock is released.</summary>
        protected virtual void OnUnlocked()
        {
        }

        /// <summary>Raises KeyDown; returns true when a handler set Handled.</summary>
        internal bool RaiseKeyDown(KeyEventArgs e)
        {
            KeyDown?.Invoke(this, e);
            return e.Handled;
        }

        internal void RaiseKeyPress(KeyPressEventArgs e)
        {
            KeyPress?.Invoke(this, e);
        }

        internal void RaiseDoubleClick(EventArgs e)
        {
            DoubleClick?.Invoke(this, e);
        }

        internal void RaiseClick(EventArgs e)
        {
            Click?.Invoke(this, e);
        }
    }

    /// <summary>A view with columns (the GridView derives from it).</summary>
    public abstract partial class ColumnView : BaseView
    {
    }
}
