// Stand-in for DevExpress.XtraGrid.GridControl (commercial, not in the repo): a UserControl hosting a
// DataGridView (virtual mode) that shows the MainView, plus a footer line for the column summaries.
// DataSource is a DataTable, a DataView or a DataSet + DataMember; the main GridView reads the table
// from it and keeps its own DataView over it (see GridView).
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public partial class GridControl : UserControl, ISupportInitialize
    {
        /// <summary>The handle of no row (an empty view, or a value not found).</summary>
        public const int InvalidRowHandle = int.MinValue;

        /// <summary>The handle of the row AddNewRow is initialising.</summary>
        public const int NewItemRowHandle = int.MinValue + 1;

        public const int AutoFilterRowHandle = int.MinValue + 2;

        private object _dataSource;
        private string _dataMember = "";
        private BaseView _mainView;
        private readonly GridDataGridView _grid;
        private readonly Label _footer;

        public GridControl()
        {
            _grid = new GridDataGridView(this);
            _grid.Dock = DockStyle.Fill;
            _footer = new Label();
            _footer.Dock = DockStyle.Bottom;
            _footer.AutoSize = false;
            _footer.Height = 20;
            _footer.TextAlign = ContentAlignment.MiddleLeft;
            _footer.BorderStyle = BorderStyle.FixedSingle;
            _footer.Visible = false;
            Controls.Add(_grid);
            Controls.Add(_footer);
            ViewCollection = new ViewRepositoryCollection(this);
            LevelTree = new GridLevelTree();
            RepositoryItems = new RepositoryItemCollection();
            EmbeddedNavigator = new GridControlNavigator();
            WireGridEvents();
        }

        /// <summary>What was bound: a DataTable, a DataView or a DataSet (with DataMember); returned as set.</summary>
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                OnDataBindingChanged();
            }
        }

        /// <summary>The table of a DataSet source that is shown (the first table when empty).</summary>
        public string DataMember
        {
            get { return _dataMember; }
            set
            {
                _dataMember = value ?? "";
                OnDataBindingChanged();
            }
        }

        /// <summary>The view shown; setting it binds the view to this control's data.</summary>
        public BaseView MainView
        {
            get { return _mainView; }
            set
            {
                if (_mainView == value)
                {
                    return;
                }
                _mainView = value;
                if (value != null)
                {
                    if (!ViewCollection.Contains(value))
                    {
                        ViewCollection.Add(value);
                    }
                    value.SetGridControlCore(this);
                    value.OnBecameMainView();
                }
            }
        }

        public BaseView DefaultView
        {
            get { return _mainView; }
        }

        public ViewRepositoryCollection ViewCollection { get; private set; }

        public GridLevelTree LevelTree { get; private set; }

        public RepositoryItemCollection RepositoryItems { get; private set; }

        public GridControlNavigator EmbeddedNavigator { get; private set; }

        public bool UseDisabledStatePainter { get; set; } = true;

        /// <summary>The WinForms grid that shows the main view (a test or a host may drive it like a user).</summary>
        public DataGridView DataGridView
        {
            get { return _grid; }
        }

        internal Label FooterLabel
        {
            get { return _footer; }
        }

        internal GridView MainGridView
        {
            get { return _mainView as GridView; }
        }

        /// <summary>Reads the data source again and redraws (rows added to the bound table show up).</summary>
        public void RefreshDataSource()
        {
            MainGridView?.OnDataSourceChanged(true);
        }

        public void BeginUpdate()
        {
            _mainView?.BeginUpdate();
        }

        public void EndUpdate()
        {
            _mainView?.EndUpdate();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Writes the main view's shown rows to an .xls file.</summary>
        public void ExportToXls(string filePath)
        {
            MainGridView?.ExportToXls(filePath);
        }

        /// <summary>The table the data source names, and the list the view's DataSource returns.</summary>
        internal DataTable ResolveTable(out DataView sourceList)
        {
            sourceList = null;
            DataTable table = null;
            if (_dataSource is DataTable)
            {
                table = (DataTable)_dataSource;
                sourceList = table.DefaultView;
            }
            else if (_dataSource is DataView)
            {
                sourceList = (DataView)_dataSource;
                table = sourceList.Table;
            }
            else if (_dataSource is DataSet)
            {
                DataSet ds = (DataSet)_dataSource;
                if (!string.IsNullOrEmpty(_dataMember))
                {
                    string name = _dataMember.Split('.')[0];
                    table = ds.Tables.Contains(name) ? ds.Tables[name] : null;
                }
                else if (ds.Tables.Count > 0)
                {
                    table = ds.Tables[0];
                }
                sourceList = table == null ? null : table.DefaultView;
            }
            else if (_dataSource is IListSource)
            {
                sourceList = ((IListSource)_dataSource).GetList() as DataView;
                table = sourceList == null ? null : sourceList.Table;
            }
            return table;
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (!_grid.Focused && !_grid.ContainsFocus)
            {
                _grid.Focus();
            }
        }

        private void OnDataBindingChanged()
        {
            MainGridView?.OnDataSourceChanged(false);
        }

        private void WireGridEvents()
        {
            _grid.CellValueNeeded += (s, e) => MainGridView?.HandleCellValueNeeded(e);
            _grid.CellValuePushed += (s, e) => MainGridView?.HandleCellValuePushed(e);
            _grid.CellFormatting += (s, e) => MainGridView?.HandleCellFormatting(e);
            _grid.CellValidating += (s, e) => MainGridView?.HandleCellValidating(e);
            _grid.CellEndEdit += (s, e) => MainGridView?.HandleCellEndEdit(e);
            _grid.CurrentCellChanged += (s, e) => MainGridView?.HandleCurrentCellChanged();
            _grid.CellMouseClick += (s, e) => MainGridView?.HandleCellMouseClick(e);
            _grid.DataError += (s, e) => MainGridView?.HandleDataError(e);
            _grid.EditingControlShowing += (s, e) => MainGridView?.HandleEditingControlShowing(e);
            _grid.ColumnHeaderMouseClick += (s, e) => MainGridView?.HandleColumnHeaderClick(e);
            _grid.ColumnWidthChanged += (s, e) => MainGridView?.HandleColumnWidthChanged(e);
            _grid.KeyPress += (s, e) => MainGridView?.RaiseKeyPress(e);
            _grid.DoubleClick += (s, e) => MainGridView?.RaiseDoubleClick(e);
            _grid.Click += (s, e) => MainGridView?.RaiseClick(e);
        }
    }

    /// <summary>The DataGridView inside a GridControl: hands every key to the main view first.</summary>
    internal class GridDataGridView : DataGridView
    {
        private readonly GridControl _owner;

        public GridDataGridView(GridControl owner)
        {
            _owner = owner;
            VirtualMode = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            AutoGenerateColumns = false;
            MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.CellSelect;
            EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            BackgroundColor = SystemColors.Window;
            ShowCellErrors = true;
            RowHeadersWidth = 24;
        }

        /// <summary>True while the grid resets itself (handle creation, binding context); its current cell moves then are not the user's.</summary>
        internal bool IsRebinding { get; private set; }

        protected override void OnHandleCreated(EventArgs e)
        {
            IsRebinding = true;
            try
            {
                base.OnHandleCreated(e);
            }
            finally
            {
                IsRebinding = false;
            }
            _owner.MainGridView?.SyncCurrentCell();
        }

        protected override void OnBindingContextChanged(EventArgs e)
        {
            IsRebinding = true;
            try
            {
                base.OnBindingContextChanged(e);
            }
            finally
            {
                IsRebinding = false;
            }
            _owner.MainGridView?.SyncCurrentCell();
        }

        // Every key pressed in the grid or in its cell editor passes here first.
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            GridView view = _owner.MainGridView;
            if (view != null && view.HandleKey(keyData))
            {
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }

    /// <summary>The views of a grid control.</summary>
    public partial class ViewRepositoryCollection : Collection<BaseView>
    {
        private readonly GridControl _owner;

        public ViewRepositoryCollection(GridControl owner)
        {
            _owner = owner;
        }

        public void AddRange(BaseView[] views)
        {
            foreach (BaseView view in views)
            {
                if (!Contains(view))
                {
                    Add(view);
                }
            }
        }
    }

    /// <summary>The navigator bar of the grid (not shown; the designer only names it).</summary>
    public partial class GridControlNavigator
    {
        public string Name { get; set; } = "";

        public bool Visible { get; set; }
    }

    /// <summary>A level of the grid's master-detail tree (the grid shows only its main view).</summary>
    public partial class GridLevelNode
    {
        public GridLevelNode()
        {
            Nodes = new GridLevelNodeCollection(this);
            RelationName = "";
        }

        public string RelationName { get; set; }

        public BaseView LevelTemplate { get; set; }

        public GridLevelNode Parent { get; internal set; }

        public GridLevelNodeCollection Nodes { get; private set; }
    }

    public partial class GridLevelTree : GridLevelNode
    {
    }

    public partial class GridLevelNodeCollection : Stubs.RangeCollection<GridLevelNode>
    {
        private readonly GridLevelNode _owner;

        public GridLevelNodeCollection(GridLevelNode owner)
        {
            _owner = owner;
        }

        public GridLevelNode Add(string relationName, BaseView template)
        {
            GridLevelNode node = new GridLevelNode();
            node.RelationName = relationName;
            node.LevelTemplate = template;
            Add(node);
            return node;
        }


        protected override void InsertItem(int index, GridLevelNode item)
        {
            item.Parent = _owner;
            base.InsertItem(index, item);
        }
    }
}
