// Stand-in for DevExpress.XtraGrid.Columns (commercial, not in the repo): GridColumn, its options and
// the column collection of a view. A column names a field of the bound table; the view shows its
// visible columns (ordered by VisibleIndex) as the columns of its DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    public partial class OptionsColumn
    {
        private bool _allowEdit = true;
        private bool _readOnly;

        internal event EventHandler Changed;

        /// <summary>False keeps the column's cells from being edited.</summary>
        public bool AllowEdit
        {
            get { return _allowEdit; }
            set { _allowEdit = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public bool ReadOnly
        {
            get { return _readOnly; }
            set { _readOnly = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public bool AllowSort { get; set; } = true;
    }

    public partial class GridColumn : Component
    {
        private string _fieldName = "";
        private string _caption = "";
        private int _width = 75;
        private RepositoryItem _columnEdit;
        private ColumnSortOrder _sortOrder = ColumnSortOrder.None;
        private int _pendingVisibleIndex = -1;

        public GridColumn()
        {
            Name = "";
            OptionsColumn = new OptionsColumn();
            OptionsColumn.Changed += (s, e) => NotifyView(false);
            SummaryItem = new GridColumnSummaryItem();
            SummaryItem.Changed += (s, e) => View?.OnSummaryChanged();
            AppearanceCell = new AppearanceObject();
            AppearanceCell.Changed += (s, e) => NotifyView(false);
            AppearanceHeader = new AppearanceObject();
            AppearanceHeader.Changed += (s, e) => NotifyView(false);
        }

        /// <summary>The view the column belongs to (null until added).</summary>
        public GridView View { get; internal set; }

        /// <summary>The collection the column belongs to.</summary>
        internal GridColumnCollection Collection { get; set; }

        public string Name { get; set; }

        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value ?? ""; NotifyView(true); }
        }

        /// <summary>The header text; the field name while no caption was given.</summary>
        public string Caption
        {
            get { return string.IsNullOrEmpty(_caption) ? _fieldName : _caption; }
            set { _caption = value ?? ""; NotifyView(false); }
        }

        public string ToolTip { get; set; }

        public object Tag { get; set; }

        /// <summary>True when the column is shown; setting true appends it after the shown columns.</summary>
        public bool Visible
        {
            get { return VisibleIndex >= 0; }
            set
            {
                if (value == Visible)
                {
                    return;
                }
                if (Collection != null)
                {
                    Collection.SetVisibleIndex(this, value ? int.MaxValue : -1);
                }
                else
                {
                    _pendingVisibleIndex = value ? int.MaxValue : -1;
                }
            }
        }

        /// <summary>The position among the shown columns, -1 when hidden; setting a position shows it there.</summary>
        public int VisibleIndex
        {
            get { return Collection == null ? (_pendingVisibleIndex == int.MaxValue ? 0 : _pendingVisibleIndex) : Collection.GetVisibleIndex(this); }
            set
            {
                if (Collection != null)
                {
                    Collection.SetVisibleIndex(this, value);
                }
                else
                {
                    _pendingVisibleIndex = value;
                }
            }
        }

        public int Width
        {
            get
            {
                int shown = View == null ? -1 : View.GetShownColumnWidth(this);
                return shown > 0 ? shown : _width;
            }
            set { _width = value; NotifyView(false); }
        }

        /// <summary>The VisibleIndex asked for before the column joined a view.</summary>
        internal int PendingVisibleIndex
        {
            get { return _pendingVisibleIndex; }
            set { _pendingVisibleIndex = value; }
        }

        internal int StoredWidth
        {
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>The in-place editor: a check edit shows as check boxes, a combo box as a drop-down list.</summary>
        public RepositoryItem ColumnEdit
        {
            get { return _columnEdit; }
            set { _columnEdit = value; NotifyView(true); }
        }

        public OptionsColumn OptionsColumn { get; private set; }

        public GridColumnSummaryItem SummaryItem { get; private set; }

        public AppearanceObject AppearanceCell { get; private set; }

        public AppearanceObject AppearanceHeader { get; private set; }

        /// <summary>Sorts the view by this column; the view sorts by its sorted columns in the order they were set.</summary>
        public ColumnSortOrder SortOrder
        {
            get { return _sortOrder; }
            set
            {
                if (_sortOrder == value)
                {
                    return;
                }
                _sortOrder = value;
                SortIndex = value == ColumnSortOrder.None ? -1 : (View == null ? 0 : View.NextSortIndex());
                View?.OnSortChanged();
            }
        }

        internal int SortIndex { get; set; } = -1;

        /// <summary>Sizes the column to its header and cells.</summary>
        public void BestFit()
        {
            View?.BestFitColumn(this);
        }

        public override string ToString()
        {
            return Caption;
        }

        private void NotifyView(bool structural)
        {
            View?.OnColumnChanged(this, structural);
        }
    }

    /// <summary>The columns of a view; the indexer by name gives null for a field the view has no column for.</summary>
    public partial class GridColumnCollection : IEnumerable<GridColumn>, IEnumerable
    {
        private readonly List<GridColumn> _columns = new List<GridColumn>();
        private readonly List<GridColumn> _visible = new List<GridColumn>();
        private readonly GridView _view;

        public GridColumnCollection(GridView view)
        {
            _view = view;
        }

        public int Count
        {
            get { return _columns.Count; }
        }

        public GridColumn this[int index]
        {
            get { return _columns[index]; }
        }

        /// <summary>The column of that field name; null when absent.</summary>
        public GridColumn this[string fieldName]
        {
            get { return ColumnByFieldName(fieldName); }
        }

        /// <summary>The column of that field name (an exact match first, then one ignoring case); null when absent.</summary>
        public GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (GridColumn column in _columns)
            {
                if (column.FieldName == fieldName)
                {
                    return column;
                }
            }
            foreach (GridColumn column in _columns)
            {
                if (string.Equals(column.FieldName, fieldName, StringComparison.OrdinalIgnoreCase))
                {
                    return column;
                }
            }
            return null;
        }

        /// <summary>Adds the column (hidden unless its VisibleIndex is set afterwards).</summary>
        public int Add(GridColumn column)
        {
            if (column.Collection != null && column.Collection != this)
            {
                column.Collection.Remove(column);
            }
            if (!_columns.Contains(column))
            {
                _columns.Add(column);
            }
            column.Collection = this;
            column.View = _view;
            if (column.PendingVisibleIndex >= 0)
            {
                _visible.Remove(column);
                _visible.Insert(Math.Min(column.PendingVisibleIndex, _visible.Count), column);
                column.PendingVisibleIndex = -1;
            }
            if (column.SortOrder != ColumnSortOrder.None)
            {
                column.SortIndex = _view.NextSortIndex();
            }
            _view.OnColumnsChanged();
            return _columns.Count - 1;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns)
            {
                Add(column);
            }
        }

        public void Remove(GridColumn column)
        {
            if (column == null || !_columns.Remove(column))
            {
                return;
            }
            _visible.Remove(column);
            column.Collection = null;
            column.View = null;
            _view.OnColumnsChanged();
        }

        public void Clear()
        {
            foreach (GridColumn column in _columns)
            {
                column.Collection = null;
                column.View = null;
            }
            _columns.Clear();
            _visible.Clear();
            _view.OnColumnsChanged();
        }

        public int IndexOf(GridColumn column)
        {
            return _columns.IndexOf(column);
        }

        public bool Contains(GridColumn column)
        {
            return _columns.Contains(column);
        }

        /// <summary>The shown columns in their VisibleIndex order.</summary>
        internal List<GridColumn> VisibleColumns
        {
            get { return new List<GridColumn>(_visible); }
        }

        internal int GetVisibleIndex(GridColumn column)
        {
            return _visible.IndexOf(column);
        }

        internal void SetVisibleIndex(GridColumn column, int index)
        {
            int old = _visible.IndexOf(column);
            if (old == index || (index < 0 && old < 0))
            {
                return;
            }
            if (old >= 0)
            {
                _visible.RemoveAt(old);
            }
            if (index >= 0)
            {
                _visible.Insert(Math.Min(index, _visible.Count), column);
            }
            _view.OnColumnsChanged();
        }

        public IEnumerator<GridColumn> GetEnumerator()
        {
            return new List<GridColumn>(_columns).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
