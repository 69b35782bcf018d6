// Stand-in for DevExpress.XtraGrid.Views.Grid (commercial, not in the repo): the GridView's option
// groups, its focus style enum and the InitNewRow event. A change of an option that shows on screen
// tells the view, which updates its DataGridView.
using System;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle
    {
        None,
        CellFocus,
        RowFocus,
        RowFullFocus
    }

    public partial class InitNewRowEventArgs : RowEventArgs
    {
        public InitNewRowEventArgs(int rowHandle)
            : base(rowHandle)
        {
        }
    }

    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);

    /// <summary>Base of the option groups: a change calls back the owning view.</summary>
    public abstract partial class GridOptionsBase
    {
        internal event EventHandler Changed;

        protected void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public partial class GridOptionsBehavior : GridOptionsBase
    {
        private bool _editable = true;

        /// <summary>False makes every cell read-only.</summary>
        public bool Editable
        {
            get { return _editable; }
            set { _editable = value; OnChanged(); }
        }

        public bool AllowIncrementalSearch { get; set; }

        public bool AutoPopulateColumns { get; set; } = true;
    }

    public partial class GridOptionsView : GridOptionsBase
    {
        private bool _showFooter;
        private bool _columnAutoWidth = true;
        private bool _showIndicator = true;
        private bool _showColumnHeaders = true;

        /// <summary>Shows the footer line with the column summaries.</summary>
        public bool ShowFooter
        {
            get { return _showFooter; }
            set { _showFooter = value; OnChanged(); }
        }

        /// <summary>True stretches the columns over the grid's width.</summary>
        public bool ColumnAutoWidth
        {
            get { return _columnAutoWidth; }
            set { _columnAutoWidth = value; OnChanged(); }
        }

        public bool ShowIndicator
        {
            get { return _showIndicator; }
            set { _showIndicator = value; OnChanged(); }
        }

        public bool ShowColumnHeaders
        {
            get { return _showColumnHeaders; }
            set { _showColumnHeaders = value; OnChanged(); }
        }

        public bool ShowGroupPanel { get; set; } = true;

        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }

    public partial class GridOptionsCustomization : GridOptionsBase
    {
        public bool AllowFilter { get; set; } = true;

        public bool AllowGroup { get; set; } = true;

        /// <summary>Clicking a column header sorts by it.</summary>
        public bool AllowSort { get; set; } = true;
    }

    public partial class GridOptionsSelection : GridOptionsBase
    {
        private bool _multiSelect;

        public bool InvertSelection { get; set; }

        public bool MultiSelect
        {
            get { return _multiSelect; }
            set { _multiSelect = value; OnChanged(); }
        }
    }

    public partial class GridOptionsNavigation : GridOptionsBase
    {
        /// <summary>A row added to the data source gets the focus.</summary>
        public bool AutoFocusNewRow { get; set; }

        /// <summary>Enter moves to the next column (else it leaves the focus where it is).</summary>
        public bool EnterMoveNextColumn { get; set; }
    }
}
