/*
 * A picker dialog that shows a caller-supplied DataTable in a DevExpress grid, narrows it as the
 * user types, and hands back either the focused row or, in multi-select mode, a table of the rows
 * whose added "selected" checkbox is ticked. Callers set the write-only properties before the form
 * loads. The Load handler decides whether the abbreviation box appears, builds the filter, loads
 * captions, binds the grid through InitGrid and hides listed columns. Any text change reruns
 * FilterTheData. Double-click, Enter in the grid or OK all call GetRowValue, which sets
 * DialogResult to OK only when rows are visible.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Dorvitec.Windows;

namespace QuabeNia {
    public partial class FormFilterTable : FormDialogDorvitec {
        #region 变量及属性
        /// <summary>
        /// When true, rows are picked with a "selected" checkbox column and the result is
        /// DataTabelReturn. Otherwise the single focused row becomes DataRowReturn.
        /// </summary>
        private bool _IsDataTableReturn = false;
        public event SetViewEventHandler setView = null;
        private DataRow _DataRowReturn;
        private DataTable _DataTableReturn;
        private string _FormID = "FilterTable";
        private string _FilterTagID = "";
        /// <summary>
        /// Semicolon-separated column names, each matched with LIKE against the filter text. The
        /// values "Customer_ID" and "ShopID" also turn on the abbreviation box when IsCustomer is
        /// true.
        /// </summary>
        private string _FilterFieldID = "";
        private string _FilterValueID = "";
        private DataTable _FilterTable = new DataTable();
        private string[] _InvisibleColumns = null;
        /// <summary>
        /// If this is empty when filtering, FilterTheData sets it to the first of Customer_Abv,
        /// ShopAbbrev or Abbrev found among the grid columns.
        /// </summary>
        private string _CustomerAbvFieldName = "";
        private bool _IsCustomer = true;

        public string FormID {
            set { _FormID = value; }
        }

        public string FilterFieldID {
            set { _FilterFieldID = value; }
        }

        public string FilterValueID {
            set {
                _FilterValueID = value;
                // The text box, not this field, is what FilterTheData reads, so the value is
                // copied into it here.
                txtFilterID.Text = value;
            }
        }

        public string FilterTagID {
            set { _FilterTagID = value; }
        }

        public DataTable FilterTable {
            set { _FilterTable = value; }
        }
        public DataRow DataRowReturn {
            get { return _DataRowReturn; }
        }

        public bool IsDataTableReturn {
            set { _IsDataTableReturn = value; }
        }
        /// <summary>
        /// Filled only by a successful multi-select GetRowValue.
        /// </summary>
        public DataTable DataTabelReturn {
            get {
                return _DataTableReturn;
            }
        }

        public string[] InvisibleColumns {
            set { _InvisibleColumns = value; }
        }

        public string CustomerAbvFieldName {
            set { _CustomerAbvFieldName = value; }
        }

        public bool IsCustomer {
            get { return _IsCustomer; }
            set { _IsCustomer = value; }
        }
        #endregion

        /// <summary>
        /// The constructor leaves the view read-only. InitGrid later re-enables editing, but only
        /// for the checkbox column.
        /// </summary>
        public FormFilterTable() {
            InitializeComponent();
            gridViewTable.OptionsBehavior.Editable = false;
            gridViewTable.OptionsCustomization.AllowFilter = false;
            gridViewTable.OptionsView.ColumnAutoWidth = false;
            gridViewTable.OptionsView.ShowFooter = false;
            gridViewTable.OptionsView.ShowGroupPanel = false;
            gridViewTable.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            gridViewTable.FocusRectStyle = DrawFocusRectStyle.CellFocus;
        }
        /// <summary>
        /// Returns false and shows a message when the filtered grid has no rows.
        /// </summary>
        private bool GetRowValue() {
            if (gridViewTable.DataRowCount>0) {
                if (_IsDataTableReturn) {
                    // Matching rows are copied into a clone of the schema, and the helper column
                    // is then removed, so the caller gets the table's own columns. Select would
                    // fail without "selected", which InitGrid adds whenever multi-select is on.
                    DataTable dt = ((DataView)gridViewTable.DataSource).ToTable();
                    DataRow[] drs = dt.Select("selected=true");
                    _DataTableReturn = dt.Clone();
                    foreach (DataRow dr in drs) {
                        _DataTableReturn.Rows.Add(dr.ItemArray);
                    }
                    if (_DataTableReturn.Columns.Contains("selected"))
                        _DataTableReturn.Columns.Remove("selected");
                } else {
                    _DataRowReturn = gridViewTable.GetDataRow(gridViewTable.FocusedRowHandle);
                }
                // Setting DialogResult ends a modal ShowDialog call with OK.
                DialogResult = System.Windows.Forms.DialogResult.OK;
                return true;
            } else {
                Common.Utility.ShowMessage("没有数据");
                return false;
            }
        }

        private void gridViewTable_DoubleClick(object sender, EventArgs e) {
            GetRowValue();
        }

        private void FormFilterTable_Load(object sender, EventArgs e) {

            // The abbreviation box is shown only for customer or shop lookups, and the ID box
            // shrinks from 358 to 140 to make room.
            if ((_IsCustomer && (_FilterFieldID=="Customer_ID" || _FilterFieldID=="ShopID"))) {

                labelDorvitec1.Visible = txtCustomerAbv.Visible = true;
                txtFilterID.Width = 140;
            } else {
                labelDorvitec1.Visible = txtCustomerAbv.Visible = false;
                txtFilterID.Width = 358;
            }

            FilterTheData();
            LoadCaptionsProperty(_FormID);
            gridViewTable.BestFitColumns();
            string strCaption = GetCaption("Title1");
            // A caption equal to its own key is treated as missing, so the designer title stays.
            if (!string.IsNullOrEmpty(strCaption) &&  strCaption != "Title1")
                this.Text = GetCaption("Title1");
            groupInput.Text = GetCaption("FilterCaption");
            string strOk = Common.LanguageManager.GetLanguage("Common", "Ok", base.Language);
            btnOK.Text = strOk;
            string strCancel = Common.LanguageManager.GetLanguage("Common", "Cancel", base.Language);
            btnCancel.Text = strCancel;
            if(string.IsNullOrEmpty(_FilterTagID)) {
                lblFilterID.Text = this.GetCaption("FilterTagID");
            } else {
                lblFilterID.Text = _FilterTagID;
            }
            txtFilterID.Focus();
            InitGrid();
            SetGridViewCaptions(gridViewTable);
            // Subscribers can adjust the grid after columns and captions exist but before the
            // invisible columns are hidden.
            if (setView != null) {
                setView(this);
            }
            if (_InvisibleColumns != null) {
                foreach (string s in _InvisibleColumns) {
                    // Names that match no grid column are skipped.
                    if(gridViewTable.Columns[s] != null) {
                        gridViewTable.Columns[s].Visible = false;
                    }
                }
            }
            Common.Utility.BestFitAllColumns(gridViewTable);
        }

        /// <summary>
        /// Filter the DataTable.
        /// </summary>
        private void FilterTheData() {
            // For fields "Code;Name" and text "ab" this builds "1=2 OR [Code] LIKE '%ab%' OR
            // [Name] LIKE '%ab%'". The always-false 1=2 lets every term start with OR, and single
            // quotes are doubled. Empty text gives LIKE '%%'.
            _FilterValueID = txtFilterID.Text.Trim();
            string[] strID = _FilterFieldID.Split(';');
            string strValue = "1=2";
            int i = 0;
            do {
                strValue += " OR [" + strID[i].Trim() + "] LIKE '%" + _FilterValueID.Replace("'", "''") + "%'";
                i++;
            } while (i < strID.Length);

            if (txtCustomerAbv.Visible) {
                string strCustomer = txtCustomerAbv.Text.Trim();
                if (_CustomerAbvFieldName == "") {
                    if (gridViewTable.Columns["Customer_Abv"] != null) {
                        _CustomerAbvFieldName = "Customer_Abv";
                    } else if (gridViewTable.Columns["ShopAbbrev"] != null) {
                        _CustomerAbvFieldName = "ShopAbbrev";
                    } else if (gridViewTable.Columns["Abbrev"] != null) {
                        _CustomerAbvFieldName = "Abbrev";
                    }
                }
                // The abbreviation condition is added only when its box has text, with quotes
                // doubled in the same way.
                if (strCustomer != "")
                    strValue += " and " + _CustomerAbvFieldName + " like '%" + strCustomer.Replace("'", "''") + "%'";
            }
            gridViewTable.ActiveFilterString = strValue;
            gridViewTable.BestFitColumns();
        }
        private void InitGrid() {
            // This adds a column to the caller's own table and sets it to false on every row. The
            // Contains check stops repeated calls, such as Enter in a text box, from adding it
            // twice.
            if (_IsDataTableReturn && !_FilterTable.Columns.Contains("selected")) {
                DataColumn dc = new DataColumn("selected", typeof(bool));
                _FilterTable.Columns.Add(dc);
                foreach (DataRow row in _FilterTable.Rows) {
                    row["selected"] = false;
                }
            }

            gridControlTable.DataSource = _FilterTable;
            if (_FilterTable.Columns.Contains("selected")) {
                gridViewTable.Columns["selected"].OptionsColumn.AllowEdit = true;
                gridViewTable.Columns["selected"].Caption = "选择";
                gridViewTable.Columns["selected"].VisibleIndex = 0;
                
            }
            // Editing is switched on for the view, but the loop below locks every column except
            // "selected", so only the checkbox can change.
            gridViewTable.OptionsBehavior.Editable = true;
            foreach (GridColumn column in gridViewTable.Columns) {
                if (column.FieldName == "selected")
                    column.OptionsColumn.AllowEdit = true;
                else
                    column.OptionsColumn.AllowEdit = false;
            }
            gridControlTable.Select();
            // The first row is focused so that Enter or OK without a click returns it.
            gridViewTable.FocusedRowHandle = 0;
            Common.Utility.BestFitAllColumns(gridViewTable);
        }

        private void BestFit() {
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in gridViewTable.Columns) {
                column.BestFit();
            }
        }
        private void btnOK_Click(object sender, EventArgs e) {
            GetRowValue();
        }

        private void txtFilterID_KeyDown(object sender, KeyEventArgs e) {
            // Enter in either text box re-binds the grid; the filtering itself already happened on
            // each edit.
            if(e.KeyCode == Keys.Return) {
                InitGrid();
            }
        }

        private void txtFilterID_EditValueChanged(object sender, EventArgs e) {
            FilterTheData();
        }

        private void gridViewTable_KeyDown(object sender, KeyEventArgs e) {
            if(e.KeyCode == Keys.Return) {
                GetRowValue();
            }
        }

        private void btnQuery_Click(object sender, EventArgs e) {
            // Query routes through txtFilterID_KeyDown by focusing the ID box and sending Enter.
            txtFilterID.Focus();
            SendKeys.Send("{Enter}");
        }

        /// <summary>
        /// One on-screen keyboard is reused until it is disposed, and FormClosed closes it along
        /// with the dialog.
        /// </summary>
        ScreenKeyboard.ScreenKeyboard frmScreenKeyboard = null;
        private void lnkKeyboard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            if (frmScreenKeyboard == null || frmScreenKeyboard.IsDisposed)
                frmScreenKeyboard = new ScreenKeyboard.ScreenKeyboard(this, _PrevControl);
            frmScreenKeyboard.TopMost = true;
            frmScreenKeyboard.Show();
        }

        private void FormFilterTable_FormClosed(object sender, FormClosedEventArgs e) {
            if (frmScreenKeyboard != null && !frmScreenKeyboard.IsDisposed) frmScreenKeyboard.Close();
            frmScreenKeyboard = null;
        }

        private Control _PrevControl = null;
        private void lnkKeyboard_MouseMove(object sender, MouseEventArgs e) {
            // Clicking the link moves focus, so the active control is recorded on hover and passed
            // to the keyboard's constructor.
            _PrevControl = this.ActiveControl;
        }

        /// <summary>
        /// Closing is handled by the Cancel DialogResult set on this button in the designer.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
        }

    }
}
