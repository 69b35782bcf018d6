// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView (commercial, not in the repo).
// The view keeps its own DataView over the bound table: ActiveFilterString becomes its RowFilter and
// the sorted columns its Sort, and a row handle is a position in it. The GridControl's DataGridView
// runs in virtual mode and shows that DataView row for row; focus, editing, keys and painting go
// through this class. DataSource returns the unfiltered list of the bound table (its DefaultView,
// or the DataView that was bound), as the real view does.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
    public partial class GridView : ColumnView
    {
        private const int Invalid = GridControl.InvalidRowHandle;

        private DataTable _table;
        private DataView _sourceList;
        private DataView _view;
        private string _activeFilterString = "";
        private int _focusedHandle = Invalid;
        private DataRow _focusedRow;
        private GridColumn _focusedColumn;
        private DataRow _pendingNewRow;
        private int _lastRowCount;
        private int _sortCounter;
        private int _syncing;
        private int _columnsBatch;
        private bool _pushing;
        private bool _dirtyWhileLocked;
        private bool _hasValidatedValue;
        private object _validatedValue;
        private DrawFocusRectStyle _focusRectStyle = DrawFocusRectStyle.CellFocus;
        private int _indicatorWidth = -1;
        private Control _hookedEditor;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            OptionsBehavior = new GridOptionsBehavior();
            OptionsView = new GridOptionsView();
            OptionsCustomization = new GridOptionsCustomization();
            OptionsSelection = new GridOptionsSelection();
            OptionsNavigation = new GridOptionsNavigation();
            OptionsBehavior.Changed += (s, e) => UpdateShownColumns();
            OptionsView.Changed += (s, e) => ApplyViewOptions();
            OptionsSelection.Changed += (s, e) => ApplyViewOptions();
            ShowButtonMode = ShowButtonModeEnum.Default;
            SynchronizeClones = true;
        }

        public GridView(GridControl ownerGrid)
            : this()
        {
            GridControl = ownerGrid;
        }

        #region events

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        public event RowCellCustomDrawEventHandler CustomDrawCell;

        public event EventHandler RowCountChanged;

        public event InitNewRowEventHandler InitNewRow;

        /// <summary>Raised when an edited cell value is about to be saved; Valid = false refuses it.</summary>
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;

        #endregion

        #region options

        public GridColumnCollection Columns { get; private set; }

        public GridOptionsBehavior OptionsBehavior { get; private set; }

        public GridOptionsView OptionsView { get; private set; }

        public GridOptionsCustomization OptionsCustomization { get; private set; }

        public GridOptionsSelection OptionsSelection { get; private set; }

        public GridOptionsNavigation OptionsNavigation { get; private set; }

        /// <summary>RowFocus highlights the whole focused row, CellFocus the focused cell.</summary>
        public DrawFocusRectStyle FocusRectStyle
        {
            get { return _focusRectStyle; }
            set { _focusRectStyle = value; ApplyViewOptions(); }
        }

        /// <summary>
        /// Stored only: nothing in this stub reads ShowButtonMode, whereas in DevExpress it decides
        /// when the buttons of in-place editors are shown.
        /// </summary>
        public ShowButtonModeEnum ShowButtonMode { get; set; }

        public bool SynchronizeClones { get; set; }

        /// <summary>The width of the row indicator (row headers); -1 for the default.</summary>
        public int IndicatorWidth
        {
            get { return _indicatorWidth; }
            set { _indicatorWidth = value; ApplyViewOptions(); }
        }

        public override bool Editable
        {
            get { return OptionsBehavior.Editable; }
        }

        #endregion

        #region data

        /// <summary>The list bound: the table's DefaultView, or the DataView given to the grid; null when unbound.</summary>
        public object DataSource
        {
            get { return _sourceList; }
        }

        /// <summary>A filter in the criteria syntax callers write ([Field] LIKE '%x%' OR ...); kept across rebinding.</summary>
        public string ActiveFilterString
        {
            get { return _activeFilterString; }
            set
            {
                _activeFilterString = value ?? "";
                ApplyFilterAndSort();
            }
        }

        /// <summary>The number of rows shown (after the filter).</summary>
        public int DataRowCount
        {
            get { return _view == null ? 0 : _view.Count; }
        }

        public int RowCount
        {
            // This stub has no group rows, so RowCount always equals DataRowCount; in DevExpress
            // RowCount also counts the visible group rows.
            get { return DataRowCount; }
        }

        public int FocusedRowHandle
        {
            get { return _focusedHandle; }
            set
            {
                if (!IsValidRowHandle(value))
                {
                    return;
                }
                UpdateCurrentRowEditIfMoving(value);
                SetFocus(value, true);
            }
        }

        /// <summary>The focused column; the first shown column when none was focused.</summary>
        public GridColumn FocusedColumn
        {
            get
            {
                if (_focusedColumn != null && _focusedColumn.View == this && _focusedColumn.Visible)
                {
                    return _focusedColumn;
                }
                List<GridColumn> shown = Columns.VisibleColumns;
                return shown.Count > 0 ? shown[0] : _focusedColumn;
            }
            set
            {
                _focusedColumn = value;
                SyncCurrentCell();
            }
        }

        /// <summary>The value in the open cell editor, else the focused cell's value.</summary>
        public object EditingValue
        {
            get
            {
                if (IsComboEditorOpen)
                {
                    return ComboEditorText;
                }
                DataGridView grid = ShownGrid;
                if (grid != null && grid.IsCurrentCellInEditMode && grid.CurrentCell != null)
                {
                    object value = grid.EditingControl != null ? grid.EditingControl.Text : grid.CurrentCell.EditedFormattedValue;
                    GridColumn column = grid.Columns[grid.CurrentCell.ColumnIndex].Tag as GridColumn;
                    return FromCellValue(column, value);
                }
                GridColumn focused = FocusedColumn;
                return focused == null ? null : GetRowCellValue(_focusedHandle, focused);
            }
            set
            {
                if (IsComboEditorOpen)
                {
                    ComboEditorText = Convert.ToString(value, CultureInfo.CurrentCulture);
                    return;
                }
                DataGridView grid = ShownGrid;
                if (grid != null && grid.IsCurrentCellInEditMode && grid.EditingControl != null)
                {
                    grid.EditingControl.Text = Convert.ToString(value, CultureInfo.CurrentCulture);
                    grid.NotifyCurrentCellDirty(true);
                    return;
                }
                GridColumn focused = FocusedColumn;
                if (focused != null)
                {
                    SetRowCellValue(_focusedHandle, focused, value);
                }
            }
        }

        public bool IsValidRowHandle(int rowHandle)
        {
            return (rowHandle >= 0 && rowHandle < DataRowCount) || (rowHandle == GridControl.NewItemRowHandle && _pendingNewRow != null);
        }

        /// <summary>The DataRow at the handle; null for an invalid handle.</summary>
        public DataRow GetDataRow(int rowHandle)
        {
            if (rowHandle == GridControl.NewItemRowHandle)
            {
                return _pendingNewRow;
            }
            if (rowHandle < 0 || rowHandle >= DataRowCount)
            {
                return null;
            }
            return _view[rowHandle].Row;
        }

        /// <summary>The row object (a DataRowView) at the handle; null for an invalid handle.</summary>
        public object GetRow(int rowHandle)
        {
            if (rowHandle < 0 || rowHandle >= DataRowCount)
            {
                // For NewItemRowHandle this gives the pending DataRow itself, and only while
                // InitNewRow runs, not a DataRowView as every other handle gives; in DevExpress
                // the new row comes as the bound list's own row object, a DataRowView when a
                // DataView is bound.
                return rowHandle == GridControl.NewItemRowHandle ? _pendingNewRow : null;
            }
            return _view[rowHandle];
        }

        public object GetFocusedRow()
        {
            return GetRow(_focusedHandle);
        }

        public DataRow GetFocusedDataRow()
        {
            return GetDataRow(_focusedHandle);
        }

        /// <summary>The handle of the row at that index of the data source (DataSource's list); InvalidRowHandle when it is filtered out.</summary>
        public int GetRowHandle(int dataSourceIndex)
        {
            if (_sourceList == null || dataSourceIndex < 0 || dataSourceIndex >= _sourceList.Count)
            {
                return Invalid;
            }
            int handle = IndexOfRow(_sourceList[dataSourceIndex].Row);
            return handle >= 0 ? handle : Invalid;
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            DataRow row = GetDataRow(rowHandle);
            if (row == null || !row.Table.Columns.Contains(fieldName) || row.RowState == DataRowState.Deleted)
            {
                return null;
            }
            return row[fieldName];
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return column == null ? null : GetRowCellValue(rowHandle, column.FieldName);
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            object value = GetRowCellValue(rowHandle, column);
            if (column != null && column.ColumnEdit != null)
            {
                return column.ColumnEdit.GetDisplayText(value);
            }
            return value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        public object GetFocusedRowCellValue(string fieldName)
        {
            return GetRowCellValue(_focusedHandle, fieldName);
        }

        public object GetFocusedRowCellValue(GridColumn column)
        {
            return GetRowCellValue(_focusedHandle, column);
        }

        /// <summary>Writes the value (converted to the field's type; null or "" gives DBNull) into the row.</summary>
        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            DataRow row = GetDataRow(rowHandle);
            if (row == null || !row.Table.Columns.Contains(fieldName))
            {
                return;
            }
            DataColumn column = row.Table.Columns[fieldName];
            row[column] = ConvertToField(value, column.DataType);
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (column != null)
            {
                SetRowCellValue(rowHandle, column.FieldName, value);
            }
        }

        /// <summary>The first handle from startRowHandle on whose cell in the column equals the value; InvalidRowHandle when none.</summary>
        public int LocateByValue(int startRowHandle, GridColumn column, object value)
        {
            if (column == null || _view == null)
            {
                return Invalid;
            }
            for (int i = Math.Max(0, startRowHandle); i < _view.Count; i++)
            {
                if (ValuesEqual(GetRowCellValue(i, column), value))
                {
                    return i;
                }
            }
            return Invalid;
        }

        public int LocateByValue(string fieldName, object value)
        {
            return LocateByValue(0, Columns[fieldName] ?? new GridColumn { FieldName = fieldName }, value);
        }

        /// <summary>Deletes the row at the handle from the bound table (DataRow.Delete).</summary>
        public void DeleteRow(int rowHandle)
        {
            if (rowHandle == GridControl.NewItemRowHandle)
            {
                _pendingNewRow = null;
                return;
            }
            if (rowHandle < 0 || rowHandle >= DataRowCount)
            {
                return;
            }
            CancelEditor();
            _view[rowHandle].Delete();
        }

        /// <summary>Adds a row to the bound table: InitNewRow (with NewItemRowHandle) sets its values first, then the row is added and focused.</summary>
        public void AddNewRow()
        {
            if (_table == null)
            {
                return;
            }
            PostEditor();
            DataRow row = _table.NewRow();
            int prev = _focusedHandle;
            _pendingNewRow = row;
            _focusedHandle = GridControl.NewItemRowHandle;
            try
            {
                InitNewRow?.Invoke(this, new InitNewRowEventArgs(GridControl.NewItemRowHandle));
            }
            finally
            {
                _pendingNewRow = null;
                _focusedHandle = prev;
            }
            // Unlike DevExpress, where the new row stays focused under NewItemRowHandle until
            // UpdateCurrentRow commits it, here the row goes into the table at once and is focused
            // at its own handle. So after this method NewItemRowHandle is no longer valid, and
            // SetRowCellValue or GetRowCellValue with it does nothing or gives null.
            _focusedRow = row;
            _table.Rows.Add(row);
            int handle = IndexOfRow(row);
            if (handle >= 0 && !IsLocked)
            {
                SetFocus(handle, true);
            }
        }

        /// <summary>Saves the open cell editor's value (after ValidatingEditor); false when it was refused.</summary>
        public bool PostEditor()
        {
            if (IsComboEditorOpen)
            {
                return CommitComboEditor(false);
            }
            DataGridView grid = ShownGrid;
            if (grid == null || !grid.IsCurrentCellInEditMode)
            {
                return true;
            }
            bool ok;
            try
            {
                ok = grid.EndEdit();
            }
            catch (InvalidOperationException)
            {
                ok = false;
            }
            FinishPush();
            return ok;
        }

        public void HideEditor()
        {
            CancelEditor();
        }

        public void ShowEditor()
        {
            DataGridView grid = ShownGrid;
            GridColumn focused = FocusedColumn;
            if (focused != null && focused.ColumnEdit is RepositoryItemComboBox && IsColumnEditable(focused))
            {
                OpenComboEditor();
            }
            else if (grid != null && grid.CurrentCell != null && !grid.CurrentCell.ReadOnly)
            {
                grid.BeginEdit(true);
            }
        }

        /// <summary>Saves the editor and ends the focused row's edit.</summary>
        public bool UpdateCurrentRow()
        {
            bool ok = PostEditor();
            DataRow row = GetFocusedDataRow();
            if (row != null && row.RowState != DataRowState.Deleted && row.HasVersion(DataRowVersion.Proposed))
            {
                row.EndEdit();
            }
            return ok;
        }

        /// <summary>Replaces the columns with one shown column per field of the bound table.</summary>
        public void PopulateColumns()
        {
            if (_table == null)
            {
                return;
            }
            _columnsBatch++;
            try
            {
                Columns.Clear();
                foreach (DataColumn dc in _table.Columns)
                {
                    GridColumn column = new GridColumn();
                    column.Name = "col" + dc.ColumnName;
                    column.FieldName = dc.ColumnName;
                    if (dc.Caption != dc.ColumnName)
                    {
                        column.Caption = dc.Caption;
                    }
                    Columns.Add(column);
                    column.Visible = true;
                }
            }
            finally
            {
                _columnsBatch--;
            }
            ApplyFilterAndSort();
            RebuildShownColumns();
        }

        /// <summary>Sizes every shown column to its header and cells.</summary>
        public void BestFitColumns()
        {
            foreach (GridColumn column in Columns.VisibleColumns)
            {
                BestFitColumn(column);
            }
        }

        /// <summary>Writes the shown rows (shown columns, captions as the header line) to an .xls file.</summary>
        public void ExportToXls(string filePath)
        {
            PostEditor();
            List<GridColumn> columns = Columns.VisibleColumns;
            List<object[]> rows = new List<object[]>();
            for (int r = 0; r < DataRowCount; r++)
            {
                object[] values = new object[columns.Count];
                for (int c = 0; c < columns.Count; c++)
                {
                    object value = GetRowCellValue(r, columns[c]);
                    values[c] = value == null || value is DBNull || value is bool || IsNumber(value) ? value : GetRowCellDisplayText(r, columns[c]);
                }
                rows.Add(values);
            }
            Stubs.XlsFile.Write(filePath, columns.ConvertAll(c => c.Caption), rows);
        }

        #endregion

        #region summaries

        /// <summary>The column's summary over the shown rows (Sum/Average as decimal, Count as int); null when it has none.</summary>
        public object GetSummaryValue(GridColumn column)
        {
            GridSummaryItem item = column.SummaryItem;
            // Custom summaries give null here because this stub raises no CustomSummaryCalculate
            // event, through which DevExpress lets the application supply the value.
            if (item.SummaryType == SummaryItemType.None || item.SummaryType == SummaryItemType.Custom || _view == null)
            {
                return null;
            }
            if (item.SummaryType == SummaryItemType.Count)
            {
                return _view.Count;
            }
            string field = string.IsNullOrEmpty(item.FieldName) ? column.FieldName : item.FieldName;
            if (!_table.Columns.Contains(field))
            {
                return null;
            }
            decimal sum = 0;
            int count = 0;
            object min = null;
            object max = null;
            foreach (DataRowView rowView in _view)
            {
                object value = rowView[field];
                if (value == null || value is DBNull)
                {
                    continue;
                }
                if (item.SummaryType == SummaryItemType.Sum || item.SummaryType == SummaryItemType.Average)
                {
                    decimal number;
                    if (!decimal.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out number))
                    {
                        // A value that is not a number (a text field) adds nothing.
                        continue;
                    }
                    sum += number;
                    count++;
                }
                else
                {
                    if (min == null || Comparer<object>.Default.Compare(value, min) < 0)
                    {
                        min = value;
                    }
                    if (max == null || Comparer<object>.Default.Compare(value, max) > 0)
                    {
                        max = value;
                    }
                }
            }
            switch (item.SummaryType)
            {
                case SummaryItemType.Sum:
                    return sum;
                case SummaryItemType.Average:
                    return count == 0 ? 0m : sum / count;
                case SummaryItemType.Min:
                    return min;
                default:
                    return max;
            }
        }

        /// <summary>The footer text of the column: its summary value through the summary's DisplayFormat.</summary>
        public string GetSummaryText(GridColumn column)
        {
            object value = GetSummaryValue(column);
            column.SummaryItem.SummaryValue = value;
            return column.SummaryItem.GetDisplayText(value);
        }

        internal void OnSummaryChanged()
        {
            UpdateFooter();
        }

        private void UpdateFooter()
        {
            if (!IsShown)
            {
                return;
            }
            Label footer = GridControl.FooterLabel;
            footer.Visible = OptionsView.ShowFooter;
            if (!OptionsView.ShowFooter)
            {
                return;
            }
            // All summaries go into one label as "Caption: text" pieces joined by spaces, whereas
            // DevExpress draws each summary in a footer cell under its own column.
            StringBuilder text = new StringBuilder();
            foreach (GridColumn column in Columns.VisibleColumns)
            {
                string part = GetSummaryText(column);
                if (part.Length > 0)
                {
                    if (text.Length > 0)
                    {
                        text.Append("    ");
                    }
                    text.Append(column.Caption).Append(": ").Append(part);
                }
            }
            footer.Text = text.ToString();
        }

        #endregion

        #region binding and syncing

        internal override void OnBecameMainView()
        {
            ApplyViewOptions();
            OnDataSourceChanged(false);
        }

        /// <summary>Reads the grid control's data source again and shows it.</summary>
        internal void OnDataSourceChanged(bool refreshOnly)
        {
            if (GridControl == null)
            {
                return;
            }
            DataView sourceList;
            DataTable table = GridControl.ResolveTable(out sourceList);
            if (refreshOnly && table == _table && _view != null)
            {
                _sourceList = sourceList;
                SyncAfterDataChange(null);
                return;
            }
            CancelEditor();
            if (_view != null)
            {
                _view.ListChanged -= OnViewListChanged;
                _view.Dispose();
                _view = null;
            }
            _table = table;
            _sourceList = sourceList;
            if (table != null)
            {
                _view = new DataView(table);
                if (sourceList != null && sourceList != table.DefaultView)
                {
                    _view.RowStateFilter = sourceList.RowStateFilter;
                }
                if (Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns)
                {
                    PopulateColumns();
                }
                ApplyFilterAndSort();
                _view.ListChanged += OnViewListChanged;
            }
            RebuildShownColumns();
            int prev = _focusedHandle;
            _focusedRow = null;
            _focusedHandle = Invalid;
            SyncRows();
            SetFocus(DataRowCount > 0 ? 0 : Invalid, false);
            if (prev != _focusedHandle)
            {
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, _focusedHandle));
            }
            RaiseRowCountChangedIfNeeded();
            UpdateFooter();
        }

        private void OnViewListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded
                || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted
                || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
            {
                RebuildShownColumns();
                return;
            }
            if (IsLocked)
            {
                _dirtyWhileLocked = true;
                return;
            }
            if (_pushing)
            {
                _dirtyWhileLocked = true;
                ShownGrid?.Invalidate();
                return;
            }
            SyncAfterDataChange(e);
        }

        protected override void OnUnlocked()
        {
            if (_dirtyWhileLocked)
            {
                _dirtyWhileLocked = false;
                SyncAfterDataChange(null);
            }
            else
            {
                ShownGrid?.Invalidate();
            }
        }

        /// <summary>After the rows changed: resize the grid, keep the focus on the same row where it can, raise the events.</summary>
        private void SyncAfterDataChange(ListChangedEventArgs e)
        {
            int count = DataRowCount;
            int handle = _focusedHandle;
            int rowPosition = _focusedRow == null ? -1 : IndexOfRow(_focusedRow);
            if (count == 0)
            {
                handle = Invalid;
            }
            else if (e != null && e.ListChangedType == ListChangedType.ItemAdded && OptionsNavigation.AutoFocusNewRow && e.NewIndex >= 0 && e.NewIndex < count)
            {
                handle = e.NewIndex;
            }
            else if (rowPosition >= 0)
            {
                handle = rowPosition;
            }
            else if (handle < 0)
            {
                handle = 0;
            }
            else if (handle >= count)
            {
                handle = count - 1;
            }
            SyncRows();
            SetFocus(handle, true);
            RaiseRowCountChangedIfNeeded();
            UpdateFooter();
        }

        private void RaiseRowCountChangedIfNeeded()
        {
            int count = DataRowCount;
            if (count != _lastRowCount)
            {
                _lastRowCount = count;
                RowCountChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void SetFocus(int handle, bool raise)
        {
            int prev = _focusedHandle;
            _focusedHandle = handle;
            _focusedRow = handle >= 0 && handle < DataRowCount ? _view[handle].Row : null;
            SyncCurrentCell();
            ShownGrid?.Invalidate();
            if (raise && prev != handle)
            {
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, handle));
            }
        }

        /// <summary>Ends the edit of the focused row before the focus moves to another row.</summary>
        private void UpdateCurrentRowEditIfMoving(int newHandle)
        {
            if (newHandle != _focusedHandle)
            {
                PostEditor();
            }
        }

        private int IndexOfRow(DataRow row)
        {
            if (_view == null || row == null)
            {
                return -1;
            }
            for (int i = 0; i < _view.Count; i++)
            {
                if (_view[i].Row == row)
                {
                    return i;
                }
            }
            return -1;
        }

        private void ApplyFilterAndSort()
        {
            if (_view == null)
            {
                return;
            }
            string baseFilter = _sourceList != null && _sourceList != _table.DefaultView ? _sourceList.RowFilter : "";
            string filter = TranslateFilter(_activeFilterString);
            if (!string.IsNullOrEmpty(baseFilter))
            {
                filter = string.IsNullOrEmpty(filter) ? baseFilter : "(" + baseFilter + ") AND (" + filter + ")";
            }
            // Criteria that only DevExpress's criteria language knows, such as the function
            // Contains([Name], 'x'), throw a DataException from RowFilter and leave the view
            // filtered only by the bound DataView's own filter; DevExpress would apply them.
            try
            {
                _view.RowFilter = filter;
            }
            catch (DataException)
            {
                // A filter the table cannot evaluate (a field it lacks, unfinished text) filters nothing.
                _view.RowFilter = baseFilter;
            }
            List<GridColumn> sorted = new List<GridColumn>();
            foreach (GridColumn column in Columns)
            {
                if (column.SortOrder != ColumnSortOrder.None && _table.Columns.Contains(column.FieldName))
                {
                    sorted.Add(column);
                }
            }
            sorted.Sort((a, b) => a.SortIndex.CompareTo(b.SortIndex));
            List<string> parts = new List<string>();
            foreach (GridColumn column in sorted)
            {
                parts.Add("[" + column.FieldName + "]" + (column.SortOrder == ColumnSortOrder.Descending ? " DESC" : " ASC"));
            }
            string sort = parts.Count > 0 ? string.Join(", ", parts.ToArray()) : (_sourceList != null && _sourceList != _table.DefaultView ? _sourceList.Sort : "");
            if (_view.Sort != sort)
            {
                _view.Sort = sort;
            }
        }

        /// <summary>The criteria string as a DataView RowFilter: the syntax is the same, except that LIKE on a non-text field compares its text.</summary>
        private string TranslateFilter(string criteria)
        {
            if (string.IsNullOrEmpty(criteria) || _table == null)
            {
                return criteria ?? "";
            }
            return Regex.Replace(criteria, @"(\[[^\]]+\]|\b[A-Za-z_][A-Za-z0-9_]*)(\s+like\s+)", m =>
            {
                string name = m.Groups[1].Value.Trim('[', ']');
                if (_table.Columns.Contains(name) && _table.Columns[name].DataType != typeof(string))
                {
                    return "Convert([" + name + "], 'System.String')" + m.Groups[2].Value;
                }
                return m.Value;
            }, RegexOptions.IgnoreCase);
        }

        internal int NextSortIndex()
        {
            return ++_sortCounter;
        }

        internal void OnSortChanged()
        {
            ApplyFilterAndSort();
            UpdateSortGlyphs();
        }

        internal Type GetFieldType(string fieldName)
        {
            if (_table == null || !_table.Columns.Contains(fieldName))
            {
                return typeof(object);
            }
            return _table.Columns[fieldName].DataType;
        }

        #endregion

        #region the DataGridView

        /// <summary>True when this view is the one its grid control shows.</summary>
        private bool IsShown
        {
            get { return GridControl != null && GridControl.MainView == this; }
        }

        private DataGridView ShownGrid
        {
            get { return IsShown ? GridControl.DataGridView : null; }
        }

        internal void OnColumnsChanged()
        {
            if (_columnsBatch == 0)
            {
                RebuildShownColumns();
            }
        }

        internal void OnColumnChanged(GridColumn column, bool structural)
        {
            if (_columnsBatch > 0)
            {
                return;
            }
            if (structural)
            {
                if (column.SortOrder != ColumnSortOrder.None)
                {
                    ApplyFilterAndSort();
                }
                RebuildShownColumns();
                return;
            }
            DataGridViewColumn shown = FindShownColumn(column);
            if (shown != null)
            {
                ApplyColumnLook(column, shown);
            }
            UpdateFooter();
        }

        internal int GetShownColumnWidth(GridColumn column)
        {
            DataGridViewColumn shown = FindShownColumn(column);
            return shown == null ? -1 : shown.Width;
        }

        internal void BestFitColumn(GridColumn column)
        {
            DataGridViewColumn shown = FindShownColumn(column);
            if (shown == null)
            {
                return;
            }
            try
            {
                shown.DataGridView.AutoResizeColumn(shown.Index, DataGridViewAutoSizeColumnMode.AllCells);
                column.StoredWidth = shown.Width;
            }
            catch (InvalidOperationException)
            {
                // The grid is in fill mode (ColumnAutoWidth): the width follows the grid.
            }
        }

        private DataGridViewColumn FindShownColumn(GridColumn column)
        {
            DataGridView grid = ShownGrid;
            if (grid == null)
            {
                return null;
            }
            foreach (DataGridViewColumn shown in grid.Columns)
            {
                if (shown.Tag == column)
                {
                    return shown;
                }
            }
            return null;
        }

        private void ApplyViewOptions()
        {
            DataGridView grid = ShownGrid;
            if (grid == null)
            {
                return;
            }
            grid.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            grid.RowHeadersVisible = OptionsView.ShowIndicator;
            grid.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            if (_indicatorWidth > 4)
            {
                grid.RowHeadersWidth = _indicatorWidth;
            }
            grid.MultiSelect = OptionsSelection.MultiSelect;
            grid.SelectionMode = _focusRectStyle == DrawFocusRectStyle.RowFocus || _focusRectStyle == DrawFocusRectStyle.RowFullFocus
                ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;
            UpdateFooter();
        }

        private void UpdateShownColumns()
        {
            DataGridView grid = ShownGrid;
            if (grid == null)
            {
                return;
            }
            foreach (DataGridViewColumn shown in grid.Columns)
            {
                GridColumn column = shown.Tag as GridColumn;
                if (column != null)
                {
                    ApplyColumnLook(column, shown);
                }
            }
        }

        private bool IsColumnEditable(GridColumn column)
        {
            if (!OptionsBehavior.Editable || !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly)
            {
                return false;
            }
            if (column.ColumnEdit != null && column.ColumnEdit.ReadOnly)
            {
                return false;
            }
            if (_table == null || !_table.Columns.Contains(column.FieldName))
            {
                return false;
            }
            DataColumn dc = _table.Columns[column.FieldName];
            return !dc.ReadOnly && string.IsNullOrEmpty(dc.Expression);
        }

        private bool IsCheckColumn(GridColumn column)
        {
            return column.ColumnEdit is RepositoryItemCheckEdit || (column.ColumnEdit == null && GetFieldType(column.FieldName) == typeof(bool));
        }

        private void ApplyColumnLook(GridColumn column, DataGridViewColumn shown)
        {
            shown.HeaderText = column.Caption;
            shown.ReadOnly = !IsColumnEditable(column) || IsCheckColumn(column) || column.ColumnEdit is RepositoryItemComboBox;
            if (shown.AutoSizeMode != DataGridViewAutoSizeColumnMode.Fill && !OptionsView.ColumnAutoWidth && shown.Width != column.StoredWidth)
            {
                shown.Width = Math.Max(column.StoredWidth, 5);
            }
            AppearanceObject cell = column.AppearanceCell;
            if (!cell.ForeColor.IsEmpty)
            {
                shown.DefaultCellStyle.ForeColor = cell.ForeColor;
            }
            if (!cell.BackColor.IsEmpty)
            {
                shown.DefaultCellStyle.BackColor = cell.BackColor;
            }
            if (cell.Font != null)
            {
                shown.DefaultCellStyle.Font = cell.Font;
            }
            AppearanceObject head = column.AppearanceHeader;
            if (!head.ForeColor.IsEmpty)
            {
                shown.HeaderCell.Style.ForeColor = head.ForeColor;
            }
            if (head.Font != null)
            {
                shown.HeaderCell.Style.Font = head.Font;
            }
        }

        private DataGridViewColumn CreateShownColumn(GridColumn column)
        {
            DataGridViewColumn shown;
            if (IsCheckColumn(column))
            {
                shown = new DataGridViewCheckBoxColumn();
                shown.ValueType = typeof(bool);
            }
            else if (column.ColumnEdit is RepositoryItemComboBox)
            {
                // Shown as text; the drop-down editor is this view's own (GridView.ComboEditor.cs).
                shown = new DataGridViewTextBoxColumn();
                shown.ValueType = typeof(string);
            }
            else
            {
                shown = new DataGridViewTextBoxColumn();
                Type type = GetFieldType(column.FieldName);
                shown.ValueType = type == typeof(object) ? typeof(string) : type;
            }
            shown.Tag = column;
            shown.Name = string.IsNullOrEmpty(column.Name) ? column.FieldName : column.Name;
            shown.SortMode = DataGridViewColumnSortMode.Programmatic;
            shown.Width = Math.Max(column.StoredWidth, 5);
            ApplyColumnLook(column, shown);
            return shown;
        }

        /// <summary>Puts the shown columns (by VisibleIndex) into the DataGridView.</summary>
        private void RebuildShownColumns()
        {
            DataGridView grid = ShownGrid;
            if (grid == null || _columnsBatch > 0)
            {
                return;
            }
            CloseComboEditor();
            _syncing++;
            try
            {
                if (grid.IsCurrentCellInEditMode)
                {
                    grid.CancelEdit();
                    grid.EndEdit();
                }
                grid.Rows.Clear();
                grid.Columns.Clear();
                foreach (GridColumn column in Columns.VisibleColumns)
                {
                    grid.Columns.Add(CreateShownColumn(column));
                }
                ApplyViewOptions();
            }
            finally
            {
                _syncing--;
            }
            SyncRows();
            UpdateSortGlyphs();
            SyncCurrentCell();
            UpdateFooter();
        }

        /// <summary>Gives the DataGridView one row per row of the DataView.</summary>
        private void SyncRows()
        {
            DataGridView grid = ShownGrid;
            if (grid == null)
            {
                return;
            }
            int count = grid.Columns.Count > 0 ? DataRowCount : 0;
            _syncing++;
            try
            {
                if (grid.RowCount != count)
                {
                    if (count == 0)
                    {
                        grid.Rows.Clear();
                    }
                    else
                    {
                        grid.RowCount = count;
                    }
                }
                grid.Invalidate();
            }
            finally
            {
                _syncing--;
            }
            SyncCurrentCell();
        }

        /// <summary>Moves the DataGridView's current cell to the focused row and column.</summary>
        internal void SyncCurrentCell()
        {
            DataGridView grid = ShownGrid;
            if (grid == null || _syncing > 0)
            {
                return;
            }
            _syncing++;
            try
            {
                if (_focusedHandle < 0 || _focusedHandle >= grid.RowCount || grid.Columns.Count == 0)
                {
                    if (grid.CurrentCell != null && grid.RowCount == 0)
                    {
                        grid.CurrentCell = null;
                    }
                    return;
                }
                DataGridViewColumn shown = FindShownColumn(FocusedColumn) ?? grid.Columns[0];
                DataGridViewCell current = grid.CurrentCell;
                if (current == null || current.RowIndex != _focusedHandle || current.ColumnIndex != shown.Index)
                {
                    grid.CurrentCell = grid.Rows[_focusedHandle].Cells[shown.Index];
                }
            }
            catch (InvalidOperationException)
            {
                // The grid refused to leave the cell (its value was refused); the focus stays.
            }
            finally
            {
                _syncing--;
            }
        }

        private void UpdateSortGlyphs()
        {
            DataGridView grid = ShownGrid;
            if (grid == null)
            {
                return;
            }
            foreach (DataGridViewColumn shown in grid.Columns)
            {
                GridColumn column = shown.Tag as GridColumn;
                if (column == null)
                {
                    continue;
                }
                shown.HeaderCell.SortGlyphDirection = column.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending
                    : column.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
            }
        }

        private void CancelEditor()
        {
            CloseComboEditor();
            DataGridView grid = ShownGrid;
            if (grid != null && grid.IsCurrentCellInEditMode)
            {
                _syncing++;
                try
                {
                    grid.CancelEdit();
                    grid.EndEdit();
                }
                catch (InvalidOperationException)
                {
                }
                finally
                {
                    _syncing--;
                }
            }
        }

        private void FinishPush()
        {
            _hasValidatedValue = false;
            if (_dirtyWhileLocked && !IsLocked)
            {
                _dirtyWhileLocked = false;
                SyncAfterDataChange(null);
            }
        }

        internal void HandleCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            GridColumn column = ShownGrid.Columns[e.ColumnIndex].Tag as GridColumn;
            object value = e.RowIndex < DataRowCount ? GetRowCellValue(e.RowIndex, column) : null;
            e.Value = ToCellValue(column, value);
        }

        internal void HandleCellValuePushed(DataGridViewCellValueEventArgs e)
        {
            GridColumn column = ShownGrid.Columns[e.ColumnIndex].Tag as GridColumn;
            object value = _hasValidatedValue ? _validatedValue : FromCellValue(column, e.Value);
            _hasValidatedValue = false;
            _pushing = true;
            try
            {
                SetRowCellValue(e.RowIndex, column, value);
                ShownGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "";
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is ArgumentException || ex is OverflowException)
            {
                ShownGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = ex.Message;
            }
            finally
            {
                _pushing = false;
            }
        }

        internal void HandleCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= DataRowCount || e.ColumnIndex < 0)
            {
                return;
            }
            GridColumn column = ShownGrid.Columns[e.ColumnIndex].Tag as GridColumn;
            if (column == null)
            {
                return;
            }
            if (column.ColumnEdit != null && e.Value != null && !(column.ColumnEdit is RepositoryItemCheckEdit) && !(column.ColumnEdit is RepositoryItemComboBox))
            {
                e.Value = column.ColumnEdit.GetDisplayText(GetRowCellValue(e.RowIndex, column));
                e.FormattingApplied = true;
            }
            if (CustomDrawCell == null)
            {
                return;
            }
            AppearanceObject appearance = new AppearanceObject();
            appearance.Assign(column.AppearanceCell);
            object value = GetRowCellValue(e.RowIndex, column);
            RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(e.RowIndex, column, value, Convert.ToString(e.Value, CultureInfo.CurrentCulture), appearance);
            // CustomDrawCell is raised here while the cell is formatted, not while it is painted,
            // and only the Appearance colors and font are carried over. A changed DisplayText or
            // Handled has no effect, unlike DevExpress, where a handler can change the text drawn
            // or paint the cell itself and set Handled.
            CustomDrawCell(this, args);
            if (!appearance.ForeColor.IsEmpty)
            {
                e.CellStyle.ForeColor = appearance.ForeColor;
                e.CellStyle.SelectionForeColor = appearance.ForeColor;
            }
            if (!appearance.BackColor.IsEmpty)
            {
                e.CellStyle.BackColor = appearance.BackColor;
            }
            if (appearance.Font != null)
            {
                e.CellStyle.Font = appearance.Font;
            }
        }

        internal void HandleCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            DataGridView grid = ShownGrid;
            _hasValidatedValue = false;
            if (_syncing > 0 || !grid.IsCurrentCellInEditMode || e.RowIndex >= DataRowCount)
            {
                return;
            }
            GridColumn column = grid.Columns[e.ColumnIndex].Tag as GridColumn;
            object value = grid.EditingControl != null ? grid.EditingControl.Text : e.FormattedValue;
            object current = ToCellValue(column, GetRowCellValue(e.RowIndex, column));
            if (!grid.IsCurrentCellDirty && string.Equals(Convert.ToString(current, CultureInfo.CurrentCulture), Convert.ToString(value, CultureInfo.CurrentCulture)))
            {
                // The editor was opened but not changed.
                return;
            }
            BaseContainerValidateEditorEventArgs args = new BaseContainerValidateEditorEventArgs(FromCellValue(column, value));
            ValidatingEditor?.Invoke(this, args);
            DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (!args.Valid)
            {
                // A refused value keeps the cell in edit and shows ErrorText on it; this stub has
                // no InvalidValueException event, which in DevExpress follows a refusal and by
                // default shows an error message.
                e.Cancel = true;
                cell.ErrorText = string.IsNullOrEmpty(args.ErrorText) ? "Invalid value" : args.ErrorText;
                return;
            }
            cell.ErrorText = "";
            _validatedValue = args.Value;
            _hasValidatedValue = true;
        }

        internal void HandleCellEndEdit(DataGridViewCellEventArgs e)
        {
            FinishPush();
        }

        internal void HandleCurrentCellChanged()
        {
            DataGridView grid = ShownGrid;
            if (_syncing > 0 || grid.CurrentCell == null || ((GridDataGridView)grid).IsRebinding)
            {
                return;
            }
            if (IsComboEditorOpen)
            {
                CommitComboEditor(true);
            }
            GridColumn column = grid.Columns[grid.CurrentCell.ColumnIndex].Tag as GridColumn;
            if (column != null)
            {
                _focusedColumn = column;
            }
            int row = grid.CurrentCell.RowIndex;
            if (row != _focusedHandle && row >= 0 && row < DataRowCount)
            {
                DataRow previous = GetDataRow(_focusedHandle);
                if (previous != null && previous.RowState != DataRowState.Deleted && previous.HasVersion(DataRowVersion.Proposed))
                {
                    previous.EndEdit();
                }
                SetFocus(row, true);
            }
        }

        internal void HandleCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.RowIndex >= DataRowCount || e.ColumnIndex < 0)
            {
                return;
            }
            GridColumn column = ShownGrid.Columns[e.ColumnIndex].Tag as GridColumn;
            if (column != null && IsCheckColumn(column) && IsColumnEditable(column))
            {
                ToggleCheck(e.RowIndex, column);
            }
            else if (column != null && column.ColumnEdit is RepositoryItemComboBox && IsColumnEditable(column) && e.RowIndex == _focusedHandle)
            {
                OpenComboEditor();
            }
        }

        /// <summary>Ticks or unticks a check box cell (the DataGridView's own check box cells are kept read-only, so every runtime behaves alike).</summary>
        private void ToggleCheck(int rowHandle, GridColumn column)
        {
            bool isChecked = (bool)ToCellValue(column, GetRowCellValue(rowHandle, column));
            BaseContainerValidateEditorEventArgs args = new BaseContainerValidateEditorEventArgs(FromCellValue(column, !isChecked));
            ValidatingEditor?.Invoke(this, args);
            DataGridViewCell cell = FindShownColumn(column) == null ? null : ShownGrid.Rows[rowHandle].Cells[FindShownColumn(column).Index];
            if (!args.Valid)
            {
                if (cell != null)
                {
                    cell.ErrorText = string.IsNullOrEmpty(args.ErrorText) ? "Invalid value" : args.ErrorText;
                }
                return;
            }
            if (cell != null)
            {
                cell.ErrorText = "";
            }
            SetRowCellValue(rowHandle, column, args.Value);
            RepositoryItemCheckEdit check = column.ColumnEdit as RepositoryItemCheckEdit;
            if (check != null)
            {
                check.RaiseCheckedChanged(this, EventArgs.Empty);
                check.RaiseEditValueChanged(this, EventArgs.Empty);
            }
        }

        internal void HandleDataError(DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && e.Exception != null && (e.Context & DataGridViewDataErrorContexts.Commit) != 0)
            {
                ShownGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = e.Exception.Message;
            }
        }

        internal void HandleEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            if (_hookedEditor != null)
            {
                _hookedEditor.KeyPress -= OnEditorKeyPress;
            }
            _hookedEditor = e.Control ?? ShownGrid.EditingControl;
            if (_hookedEditor != null)
            {
                _hookedEditor.KeyPress += OnEditorKeyPress;
            }
        }

        private void OnEditorKeyPress(object sender, KeyPressEventArgs e)
        {
            RaiseKeyPress(e);
        }

        internal void HandleColumnHeaderClick(DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || !OptionsCustomization.AllowSort)
            {
                return;
            }
            GridColumn column = ShownGrid.Columns[e.ColumnIndex].Tag as GridColumn;
            if (column == null || !column.OptionsColumn.AllowSort)
            {
                return;
            }
            // Each click makes this column the only sort, turning ascending into descending and
            // anything else into ascending. Modifier keys are not looked at, whereas DevExpress
            // adds a column to the sort on Shift+click and clears its sort on Ctrl+click.
            ColumnSortOrder next = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            foreach (GridColumn other in Columns)
            {
                if (other != column && other.SortOrder != ColumnSortOrder.None)
                {
                    other.SortOrder = ColumnSortOrder.None;
                }
            }
            column.SortOrder = next;
        }

        internal void HandleColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            GridColumn column = e.Column.Tag as GridColumn;
            if (column != null && _syncing == 0)
            {
                column.StoredWidth = e.Column.Width;
            }
        }

        /// <summary>A key pressed in the grid or its cell editor: KeyDown first, then Enter as the real grid treats it.</summary>
        internal bool HandleKey(Keys keyData)
        {
            Keys code = keyData & Keys.KeyCode;
            if (code == Keys.ShiftKey || code == Keys.ControlKey || code == Keys.Menu)
            {
                return false;
            }
            DataGridView grid = ShownGrid;
            if (IsComboEditorOpen && HandleComboEditorKey(keyData))
            {
                return true;
            }
            if (grid != null && (grid.IsCurrentCellInEditMode && grid.EditingControl != null || IsComboEditorOpen) && IsEditorKey(keyData) || IsComboListKey(keyData))
            {
                // The open text editor keeps the keys it edits with, an open drop-down list those it picks with.
                return false;
            }
            KeyEventArgs e = new KeyEventArgs(keyData);
            if (RaiseKeyDown(e))
            {
                return true;
            }
            if (keyData == Keys.Space && grid != null && grid.CurrentCell != null && !grid.IsCurrentCellInEditMode)
            {
                GridColumn column = grid.Columns[grid.CurrentCell.ColumnIndex].Tag as GridColumn;
                if (column != null && IsCheckColumn(column) && IsColumnEditable(column) && IsValidRowHandle(_focusedHandle))
                {
                    ToggleCheck(_focusedHandle, column);
                    return true;
                }
            }
            if (code != Keys.Enter || keyData != Keys.Enter)
            {
                return false;
            }
            if (grid == null || grid.CurrentCell == null)
            {
                return true;
            }
            if (grid.IsCurrentCellInEditMode || IsComboEditorOpen)
            {
                if (!PostEditor())
                {
                    return true;
                }
                if (OptionsNavigation.EnterMoveNextColumn)
                {
                    MoveNextColumn(grid);
                }
            }
            else if (OptionsNavigation.EnterMoveNextColumn)
            {
                MoveNextColumn(grid);
            }
            else
            {
                ShowEditor();
            }
            return true;
        }

        private static bool IsEditorKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Enter:
                case Keys.Escape:
                case Keys.Tab:
                case Keys.Up:
                case Keys.Down:
                case Keys.PageUp:
                case Keys.PageDown:
                    return false;
                default:
                    return (keyData & Keys.KeyCode) < Keys.F1 || (keyData & Keys.KeyCode) > Keys.F24;
            }
        }

        private void MoveNextColumn(DataGridView grid)
        {
            int column = grid.CurrentCell.ColumnIndex + 1;
            int row = grid.CurrentCell.RowIndex;
            if (column >= grid.Columns.Count)
            {
                if (row + 1 >= grid.RowCount)
                {
                    return;
                }
                column = 0;
                row++;
            }
            try
            {
                grid.CurrentCell = grid.Rows[row].Cells[column];
            }
            catch (InvalidOperationException)
            {
            }
        }

        #endregion

        #region values

        private object ToCellValue(GridColumn column, object value)
        {
            if (column != null && IsCheckColumn(column))
            {
                RepositoryItemCheckEdit check = column.ColumnEdit as RepositoryItemCheckEdit;
                if (check != null)
                {
                    return check.IsChecked(value);
                }
                return value is bool && (bool)value;
            }
            return value is DBNull ? null : value;
        }

        private object FromCellValue(GridColumn column, object value)
        {
            if (column != null && IsCheckColumn(column))
            {
                bool isChecked = value is bool ? (bool)value : string.Equals(Convert.ToString(value, CultureInfo.InvariantCulture), "true", StringComparison.OrdinalIgnoreCase);
                RepositoryItemCheckEdit check = column.ColumnEdit as RepositoryItemCheckEdit;
                if (check != null)
                {
                    return isChecked ? check.ValueChecked : check.ValueUnchecked;
                }
                return isChecked;
            }
            return value;
        }

        private static object ConvertToField(object value, Type type)
        {
            if (value == null || value is DBNull)
            {
                return DBNull.Value;
            }
            if (type.IsInstanceOfType(value))
            {
                return value;
            }
            string text = value as string;
            if (text != null && type != typeof(string) && text.Trim().Length == 0)
            {
                return DBNull.Value;
            }
            if (type == typeof(Guid))
            {
                return new Guid(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            if (type == typeof(bool) && text != null)
            {
                return text.Trim() == "1" || bool.Parse(text.Trim());
            }
            return Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
        }

        private static bool ValuesEqual(object cell, object value)
        {
            bool cellEmpty = cell == null || cell is DBNull;
            bool valueEmpty = value == null || value is DBNull;
            if (cellEmpty || valueEmpty)
            {
                return cellEmpty && valueEmpty;
            }
            if (cell.Equals(value))
            {
                return true;
            }
            return string.Equals(Convert.ToString(cell, CultureInfo.InvariantCulture), Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        private static bool IsNumber(object value)
        {
            return value is byte || value is sbyte || value is short || value is ushort || value is int || value is uint
                || value is long || value is ulong || value is float || value is double || value is decimal;
        }

        #endregion
    }
}
