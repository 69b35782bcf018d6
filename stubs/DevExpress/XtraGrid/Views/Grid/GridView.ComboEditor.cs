// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView (commercial, not in the repo): the in-place
// drop-down editor of a column whose ColumnEdit is a RepositoryItemComboBox. Mono's DataGridView
// combo cells do not edit, so the view lays its own ComboBox over the focused cell: picking an item
// raises the repository item's SelectedIndexChanged / SelectedValueChanged (EditingValue is the text
// shown), and closing it saves the text through ValidatingEditor like any other editor.
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid
{
    public partial class GridView
    {
        private ComboBox _comboEditor;
        private GridColumn _comboColumn;
        private DataRow _comboRow;
        private bool _comboLoading;

        /// <summary>True while the drop-down editor is shown over a cell.</summary>
        private bool IsComboEditorOpen
        {
            get { return _comboEditor != null && _comboColumn != null; }
        }

        private string ComboEditorText
        {
            get { return _comboEditor.Text; }
            set { _comboEditor.Text = value; }
        }

        /// <summary>Shows the drop-down editor over the focused cell, holding the cell's text.</summary>
        private void OpenComboEditor()
        {
            DataGridView grid = ShownGrid;
            GridColumn column = FocusedColumn;
            RepositoryItemComboBox item = column == null ? null : column.ColumnEdit as RepositoryItemComboBox;
            DataGridViewColumn shown = FindShownColumn(column);
            DataRow row = GetDataRow(_focusedHandle);
            if (grid == null || item == null || shown == null || row == null || _focusedHandle >= grid.RowCount)
            {
                return;
            }
            CloseComboEditor();
            if (_comboEditor == null)
            {
                _comboEditor = new ComboBox();
                _comboEditor.Visible = false;
                _comboEditor.SelectedIndexChanged += OnComboEditorSelectedIndexChanged;
                _comboEditor.Leave += (s, e) => CommitComboEditor(true);
                _comboEditor.KeyPress += (s, e) => RaiseKeyPress(e);
                grid.Controls.Add(_comboEditor);
            }
            _comboLoading = true;
            try
            {
                _comboEditor.DropDownStyle = item.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                _comboEditor.Items.Clear();
                foreach (object value in item.Items)
                {
                    _comboEditor.Items.Add(Convert.ToString(value, CultureInfo.CurrentCulture));
                }
                string text = GetRowCellDisplayText(_focusedHandle, column);
                int index = _comboEditor.Items.IndexOf(text);
                if (index >= 0)
                {
                    _comboEditor.SelectedIndex = index;
                }
                else if (_comboEditor.DropDownStyle == ComboBoxStyle.DropDown)
                {
                    _comboEditor.SelectedIndex = -1;
                    _comboEditor.Text = text;
                }
                else
                {
                    _comboEditor.SelectedIndex = -1;
                }
                System.Drawing.Rectangle bounds = grid.GetCellDisplayRectangle(shown.Index, _focusedHandle, false);
                _comboEditor.SetBounds(bounds.X, bounds.Y, Math.Max(bounds.Width, 20), bounds.Height);
                _comboColumn = column;
                _comboRow = row;
                _comboEditor.Visible = true;
                _comboEditor.BringToFront();
                _comboEditor.Focus();
            }
            finally
            {
                _comboLoading = false;
            }
        }

        /// <summary>Saves the editor's text (after ValidatingEditor) and closes it; false when the text was refused.</summary>
        private bool CommitComboEditor(bool closeWhenRefused)
        {
            if (!IsComboEditorOpen)
            {
                return true;
            }
            GridColumn column = _comboColumn;
            DataRow row = _comboRow;
            string text = _comboEditor.Text;
            object current = row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached || !row.Table.Columns.Contains(column.FieldName)
                ? null : row[column.FieldName];
            if (current is DBNull)
            {
                current = null;
            }
            if (string.Equals(Convert.ToString(current, CultureInfo.CurrentCulture) ?? "", text))
            {
                CloseComboEditor();
                return true;
            }
            BaseContainerValidateEditorEventArgs args = new BaseContainerValidateEditorEventArgs(text);
            ValidatingEditor?.Invoke(this, args);
            DataGridViewColumn shown = FindShownColumn(column);
            int handle = IndexOfRow(row);
            DataGridViewCell cell = shown != null && handle >= 0 && handle < ShownGrid.RowCount ? ShownGrid.Rows[handle].Cells[shown.Index] : null;
            if (!args.Valid)
            {
                if (cell != null)
                {
                    cell.ErrorText = string.IsNullOrEmpty(args.ErrorText) ? "Invalid value" : args.ErrorText;
                }
                if (closeWhenRefused)
                {
                    CloseComboEditor();
                }
                return false;
            }
            if (cell != null)
            {
                cell.ErrorText = "";
            }
            CloseComboEditor();
            if (handle >= 0)
            {
                SetRowCellValue(handle, column, args.Value);
            }
            return true;
        }

        /// <summary>Hides the editor without saving.</summary>
        private void CloseComboEditor()
        {
            if (!IsComboEditorOpen)
            {
                return;
            }
            bool hadFocus = _comboEditor.ContainsFocus;
            _comboColumn = null;
            _comboRow = null;
            _comboEditor.Visible = false;
            if (hadFocus)
            {
                ShownGrid?.Focus();
            }
        }

        /// <summary>True for Up and Down while the editor's list is open: the list keeps them to move its selection.</summary>
        private bool IsComboListKey(Keys keyData)
        {
            return IsComboEditorOpen && _comboEditor.DroppedDown && (keyData == Keys.Up || keyData == Keys.Down);
        }

        /// <summary>Keys of the open editor: Escape cancels; F4 / Alt+Down open or close the list, Enter takes its item and closes it; Up / Down (list closed) save and move the focus, after KeyDown.</summary>
        private bool HandleComboEditorKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                CloseComboEditor();
                return true;
            }
            if (keyData == Keys.F4 || keyData == (Keys.Alt | Keys.Down) || keyData == Keys.Enter && _comboEditor.DroppedDown)
            {
                _comboEditor.DroppedDown = !_comboEditor.DroppedDown;
                return true;
            }
            if ((keyData == Keys.Up || keyData == Keys.Down) && !_comboEditor.DroppedDown)
            {
                if (!CommitComboEditor(false))
                {
                    return true;
                }
                KeyEventArgs e = new KeyEventArgs(keyData);
                if (!RaiseKeyDown(e))
                {
                    int target = _focusedHandle + (keyData == Keys.Up ? -1 : 1);
                    if (target >= 0 && target < DataRowCount)
                    {
                        FocusedRowHandle = target;
                    }
                }
                return true;
            }
            return false;
        }

        private void OnComboEditorSelectedIndexChanged(object sender, EventArgs e)
        {
            if (_comboLoading || !IsComboEditorOpen)
            {
                return;
            }
            RepositoryItemComboBox item = _comboColumn.ColumnEdit as RepositoryItemComboBox;
            if (item == null)
            {
                return;
            }
            item.RaiseSelectedIndexChanged(sender, e);
            item.RaiseSelectedValueChanged(sender, e);
            item.RaiseEditValueChanged(sender, e);
        }
    }
}
