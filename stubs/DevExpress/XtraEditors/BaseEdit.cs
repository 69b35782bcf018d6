// Stand-in for DevExpress.XtraEditors.BaseEdit (commercial, not in the repo): the base of every editor.
// A WinForms Control hosting one inner control (a TextBox, a CheckBox ...). Holds EditValue /
// OldEditValue, raises EditValueChanging / EditValueChanged through its Properties, forwards the inner
// control's key and mouse events so handlers attached to the editor receive them.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public partial class BaseEdit : Control
    {
        private RepositoryItem _properties;
        private object _editValue;
        private object _oldEditValue;
        private Control _inner;

        public BaseEdit()
        {
            SetStyle(ControlStyles.Selectable, false);
            TabStop = true;
            UseProperties(CreateRepositoryItem());
        }

        /// <summary>Creates the Properties object of this editor kind.</summary>
        protected virtual RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItem();
        }

        /// <summary>Makes the editor use the given properties object (a grid's in-place editor shares the column's).</summary>
        public void UseProperties(RepositoryItem properties)
        {
            if (_properties != null)
            {
                _properties.PropertiesChanged -= Properties_PropertiesChanged;
            }
            _properties = properties;
            _properties.OwnerEdit = this;
            _properties.PropertiesChanged += Properties_PropertiesChanged;
            if (_inner != null)
            {
                ApplyProperties();
            }
        }

        private void Properties_PropertiesChanged(object sender, EventArgs e)
        {
            ApplyProperties();
        }

        [Browsable(false)]
        public RepositoryItem Properties
        {
            get { return _properties; }
        }

        /// <summary>The hosted WinForms control that takes the focus and the keys.</summary>
        protected Control InnerControl
        {
            get { return _inner; }
        }

        public event EventHandler EditValueChanged
        {
            add { _properties.EditValueChanged += value; }
            remove { _properties.EditValueChanged -= value; }
        }

        public event ChangingEventHandler EditValueChanging
        {
            add { _properties.EditValueChanging += value; }
            remove { _properties.EditValueChanging -= value; }
        }

        /// <summary>Enter moves the focus to the next control.</summary>
        public bool EnterMoveNextControl { get; set; }

        public virtual object EditValue
        {
            get { return _editValue; }
            set { SetEditValue(value, false); }
        }

        /// <summary>The value the editor had when it got the focus or last passed validation.</summary>
        [Browsable(false)]
        public virtual object OldEditValue
        {
            get { return _oldEditValue; }
        }

        /// <summary>
        /// Changes the value: EditValueChanging may cancel it; then the display is updated and
        /// EditValueChanged raised (at once, unless a subclass buffers typed changes).
        /// Returns false when the change was cancelled.
        /// </summary>
        protected bool SetEditValue(object value, bool byUser)
        {
            if (Equals(value, _editValue) && (value == null) == (_editValue == null))
            {
                if (!byUser)
                {
                    UpdateDisplayText();
                }
                return true;
            }
            ChangingEventArgs args = new ChangingEventArgs(_editValue, value);
            OnEditValueChanging(args);
            if (args.Cancel)
            {
                UpdateDisplayText();
                return false;
            }
            _editValue = args.NewValue;
            if (!byUser || !Equals(args.NewValue, value))
            {
                UpdateDisplayText();
            }
            if (byUser && IsEditValueChangedBuffered)
            {
                StartBufferedEditValueChanged();
            }
            else
            {
                OnEditValueChanged(EventArgs.Empty);
            }
            return true;
        }

        /// <summary>True when typed changes raise EditValueChanged after a pause (Buffered mode).</summary>
        protected virtual bool IsEditValueChangedBuffered
        {
            get { return false; }
        }

        protected virtual void StartBufferedEditValueChanged()
        {
            OnEditValueChanged(EventArgs.Empty);
        }

        protected virtual void OnEditValueChanging(ChangingEventArgs e)
        {
            _properties.RaiseEditValueChanging(this, e);
        }

        protected virtual void OnEditValueChanged(EventArgs e)
        {
            _properties.RaiseEditValueChanged(this, e);
        }

        /// <summary>Shows EditValue in the inner control.</summary>
        protected virtual void UpdateDisplayText()
        {
        }

        /// <summary>Applies Properties (ReadOnly, mask ...) to the inner control.</summary>
        protected virtual void ApplyProperties()
        {
        }

        /// <summary>Adds the inner control and forwards its events to this editor.</summary>
        protected void SetInnerControl(Control inner)
        {
            _inner = inner;
            inner.Dock = DockStyle.Fill;
            inner.TabIndex = 0;
            inner.KeyDown += Inner_KeyDown;
            inner.KeyPress += (s, e) => OnKeyPress(e);
            inner.KeyUp += (s, e) => OnKeyUp(e);
            inner.Click += (s, e) => OnClick(e);
            inner.DoubleClick += (s, e) => OnDoubleClick(e);
            inner.MouseDown += (s, e) => OnMouseDown(e);
            inner.MouseUp += (s, e) => OnMouseUp(e);
            inner.MouseMove += (s, e) => OnMouseMove(e);
            Controls.Add(inner);
            ApplyProperties();
        }

        private void Inner_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
            if (!e.Handled && e.KeyCode == Keys.Enter && e.Modifiers == Keys.None && EnterMoveNextControl)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                MoveNext();
            }
        }

        /// <summary>Moves the focus to the next control in tab order (past this editor's own parts).</summary>
        protected void MoveNext()
        {
            Control container = Parent;
            while (container != null && !(container is ContainerControl))
            {
                container = container.Parent;
            }
            if (container == null)
            {
                return;
            }
            Control next = this;
            bool wrapped = false;
            for (int guard = 0; guard < 1000; guard++)
            {
                next = container.GetNextControl(next, true);
                if (next == null)
                {
                    if (wrapped)
                    {
                        return;
                    }
                    wrapped = true;
                    continue;
                }
                if (next == this)
                {
                    return;
                }
                if (!Contains(next) && next.CanSelect && next.TabStop && IsShownChain(next, container))
                {
                    next.Select();
                    return;
                }
            }
        }

        private static bool IsShownChain(Control control, Control container)
        {
            for (Control c = control; c != null && c != container; c = c.Parent)
            {
                if (!c.Visible || !c.Enabled)
                {
                    return false;
                }
            }
            return true;
        }

        public new bool Focus()
        {
            if (_inner != null && _inner.CanFocus)
            {
                return _inner.Focus();
            }
            return base.Focus();
        }

        protected override void Select(bool directed, bool forward)
        {
            if (_inner != null && _inner.CanSelect)
            {
                _inner.Select();
                return;
            }
            base.Select(directed, forward);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (_inner != null && _inner.CanFocus)
            {
                _inner.Focus();
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            _oldEditValue = _editValue;
            base.OnEnter(e);
        }

        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            _oldEditValue = _editValue;
        }
    }
}
