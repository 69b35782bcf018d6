/*
 * Hosts an editable grid of accounting lines, one row per account type, account (户口) and price
 * type, with a second, read-only goods grid below it that prices goods for whichever line is
 * focused. Init must run first: SetView builds both bound tables and the combo editors, and
 * SetCustomer caches the customer list that the validation and the Enter-key picker both search.
 * Callers then load lines through DataSource or MakeDataByCustomerID, set ModuleID and BillID
 * beforehand so new rows get stamped with them, check the lines with CheckData, and read them back
 * through DataSource. The goods grid is filled by DisplayGcGoods, and its prices are refreshed by
 * the focused-row handler only while the lines grid is read-only.
 */
#region ------------- Using -----------

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SqlClient;
using Dorvitec.Generic;
using DevExpress.LookAndFeel;
using Dorvitec.Common;
using Dorvitec.Windows;
using Torvoza.Fgs.Agent;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

#endregion

namespace QuabeNia
{
    /// <summary>
    /// 表头与明细联动的单元明细
    /// </summary>
    public partial class FormAccounting : UserControl
    {
        #region ------------------ custom class and enum -------------

        #endregion

        #region ------------ extern control declare variable ---------
        #endregion

        #region --------------------- local variable and others-----
        /// <summary>销售客户信息(ShopID,ShopAbbrev,ShopName)</summary>
        private DataTable _CustomerDt = null;
        /// <summary>明细列表</summary>
        private DataTable _detailDt = null;

        /// <summary>票据会计类型信息(AccountingType,AccountingName)</summary>
        private DataTable _dtAccountingType = null;
        /// <summary>模块编号</summary>
        private string moduleID = "";
        /// <summary>单据编号</summary>
        private string billID = "";


        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region --------------- attribute -----------------

        /// <summary>
        /// Write-only. The value is copied into the ModuleID column of rows created afterwards by
        /// InitNewRow and MakeDataByCustomerID; rows that already exist keep their old value. It
        /// also selects the unit-price lookup in gvAccounting_FocusedRowChanged.
        /// </summary>
        public string ModuleID
        {
            set { moduleID = value; }
        }

        /// <summary>
        /// Write-only. Like ModuleID, it is stamped only onto rows created after it is set.
        /// </summary>
        public string BillID
        {
            set { billID = value; }
        }

        /// <summary>
        /// Besides toggling cell editing, this flag gates the Enter, Down and Delete handling in
        /// gvAccounting_KeyDown, and switches on goods pricing in gvAccounting_FocusedRowChanged,
        /// which runs only while editing is off.
        /// </summary>
        public bool Editable
        {
            set
            {
              gvAccounting.OptionsBehavior.Editable = value;
            }
        }

        /// <summary>
        /// 原始数据集
        /// </summary>
        public DataTable DataSource
        {
            get
            {
                // Returns null until Init or the setter has created the table.
                if (_detailDt != null)
                {
                    // 强制结束编辑
                    gvAccounting.PostEditor();
                    // PostEditor pushes the open cell editor's text into the grid, and
                    // UpdateCurrentRow commits that row to _detailDt, so a value still being typed
                    // is not lost.
                    gvAccounting.UpdateCurrentRow();

                    // Accepting first makes rows marked Deleted go away for good and turns Added
                    // rows into Unchanged ones, so the Remove below drops rows outright instead of
                    // leaving them in a deleted state.
                    _detailDt.AcceptChanges();
                    // The loop runs backwards so removing row i does not shift the rows still to
                    // be visited.
                    for (int i = _detailDt.Rows.Count - 1; i >= 0; i--)
                    {
                        DataRow dr = _detailDt.Rows[i];
                        // A row is dropped if any one of the three key fields is empty. This
                        // removes it from the bound table itself, so reading the property also
                        // removes such rows from the grid.
                        if (GenericObject.ConvertToString(dr["AccountingType"]) == "" || GenericObject.ConvertToString(dr["RegistrationID"]) == ""||
                            GenericObject.ConvertToString(dr["PriceType"]) =="")
                        {
                            _detailDt.Rows.Remove(dr);
                        }
                    }
                    // This is the table bound to the grid, not a copy, so later edits in the grid
                    // show up in it.
                    return _detailDt;
                }
                return null;
            }
            set
            {
                // A null value is ignored and the previous table stays bound.
                if (value != null)
                {
                    // The copy keeps the caller's table apart from grid edits.
                    _detailDt = value.Copy();
                    dgAccounting.DataSource = _detailDt;
                    // Accepting the loaded rows makes them the baseline that CancelData's
                    // RejectChanges returns to.
                    _detailDt.AcceptChanges();
                }
            }
        }
      
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public FormAccounting()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 验证数据
        /// </summary>
        /// <returns></returns>
        public bool CheckData()
        {
            // Same commit sequence as the DataSource getter. The AcceptChanges also moves the
            // baseline, so a later CancelData restores the rows as they are at this call.
            gvAccounting.PostEditor();
            gvAccounting.UpdateCurrentRow();
            _detailDt.AcceptChanges();
            // Needs _detailDt to exist, so Init or the DataSource setter must have run first.
            for (int i = 0; i < _detailDt.Rows.Count; i++)
            {
                DataRow dr = _detailDt.Rows[i];
                // A row with all three fields empty is skipped as a blank line; the DataSource
                // getter later drops it.
                if (GenericObject.ConvertToString(dr["AccountingType"]) == "" && GenericObject.ConvertToString(dr["RegistrationID"]) == "" &&
                    GenericObject.ConvertToString(dr["PriceType"]) == "")
                {
                    continue;
                }
                // A row with only one or two of the fields filled fails the check. For example, if
                // the row at index 2 lacks PriceType, the message names row 3 and focus moves to
                // that row.
                if (GenericObject.ConvertToString(dr["AccountingType"]) == "" ||
                            GenericObject.ConvertToString(dr["RegistrationID"]) == "" ||
                            GenericObject.ConvertToString(dr["PriceType"]) == "")
                {
                    Utility.ShowMessage("核算设置第" + (i + 1).ToString() + "行数据不完整", "提示");
                    dgAccounting.Select();
                    // GetRowHandle turns the data-source index into the grid's row handle, which
                    // can differ once the view is sorted.
                    gvAccounting.FocusedRowHandle = gvAccounting.GetRowHandle(i);
                    return false;
                }
            }
            return true;
        }

        #region ------------------ view event --------------
        #region -------------- view status event ---------
        private void FormAccounting_Load(object sender, EventArgs e)
        {
        }
        #endregion
        #endregion

        #region ---------- property, return array and other -------
        #region --------------- init and wrap action -------------

        /// <summary>
        /// Order matters. SetView replaces _detailDt with a new empty table and rebinds the grid,
        /// so calling Init after DataSource has been set throws the loaded rows away.
        /// </summary>
        public void Init()
        {
            SetView();
            SetCustomer();
        }


        /// <summary>
        /// AccountingType is stored as an int but is hidden. The user picks AccountingName from a
        /// combo, and cbox_SelectedValueChanged writes the matching number back into
        /// AccountingType.
        /// </summary>
        private void SetView()
        {
            _detailDt = new DataTable();
            _detailDt.Columns.Add("ModuleID", typeof(string));
            _detailDt.Columns.Add("BillID", typeof(string));
            _detailDt.Columns.Add("AccountingType", typeof(int));
            _detailDt.Columns.Add("AccountingName", typeof(string));
            _detailDt.Columns.Add("RegistrationID", typeof(string));
            _detailDt.Columns.Add("RegistrationAbbrev", typeof(string));
            _detailDt.Columns.Add("PriceType", typeof(string));

            dgAccounting.DataSource = _detailDt;
            // PopulateColumns builds one grid column per table column, and the caption and editor
            // setup below looks them up by field name.
            gvAccounting.PopulateColumns();
            gvAccounting.Columns["ModuleID"].Visible = false;
            gvAccounting.Columns["BillID"].Visible = false;
            gvAccounting.Columns["AccountingName"].Caption = "类型";
            gvAccounting.Columns["RegistrationID"].Caption = "户口";
            gvAccounting.Columns["RegistrationAbbrev"].Caption = "户口简称";
            gvAccounting.Columns["PriceType"].Caption = "价格类型";
            
            gvAccounting.Columns["RegistrationAbbrev"].OptionsColumn.AllowEdit = false;
            gvAccounting.Columns["AccountingType"].Visible = false;
            // The empty first entry lets the user clear a price type. An empty PriceType marks the
            // row as incomplete for CheckData and the DataSource getter.
            RepositoryItemComboBox cbx = new RepositoryItemComboBox();
            cbx.Items.Add("");
            cbx.Items.Add("期货");
            cbx.Items.Add("补货");
            cbx.Items.Add("铺货");
            cbx.Items.Add("买断");
            gvAccounting.Columns["PriceType"].ColumnEdit = cbx;

            // The names listed in the combo come from the DictAccountingType dictionary table,
            // which is kept in _dtAccountingType for the name-to-number lookup.
            _dtAccountingType = Torvoza.Fgs.Agent.Generic.GetTableData("DictAccountingType");
            RepositoryItemComboBox cbox = new RepositoryItemComboBox();
            foreach (DataRow dr in _dtAccountingType.Rows)
            {
                cbox.Items.Add(GenericObject.ConvertToString(dr["AccountingName"]));
            }
            // With text entry disabled, only names from the dictionary can be chosen, so the
            // lookup in cbox_SelectedValueChanged can find each of them.
            cbox.TextEditStyle = TextEditStyles.DisableTextEditor;
            gvAccounting.Columns["AccountingName"].ColumnEdit = cbox;
            cbox.SelectedValueChanged += new EventHandler(cbox_SelectedValueChanged);

            #region init goods control
            DataTable goodsTable = new DataTable();
            goodsTable.Columns.Add("GoodsID", typeof(string));
            goodsTable.Columns.Add("Goods_Name", typeof(string));
            goodsTable.Columns.Add("UnitPrice", typeof(decimal));
            goodsTable.Columns.Add("Price", typeof(decimal));
            // Discount is a computed column. For example, UnitPrice 200 and Price 150 give 0.75,
            // and a UnitPrice of 0 gives 0 so there is no division by zero.
            goodsTable.Columns.Add("Discount", typeof(decimal), "IIF(UnitPrice = 0, 0, Price/UnitPrice)");
            goodsTable.Columns.Add("Quantity", typeof(int));
            // Amount is also computed, so Price 150 and Quantity 3 give 450. Both values update by
            // themselves when the pricing calls fill Price or UnitPrice.
            goodsTable.Columns.Add("Amount", typeof(decimal), "Price*Quantity");
            
            gcGoodsAccounting.DataSource = goodsTable;
            gridView2.PopulateColumns();
            gridView2.Columns["GoodsID"].Caption = "货号";
            gridView2.Columns["Goods_Name"].Caption = "品名";
            gridView2.Columns["UnitPrice"].Caption = "吊牌价";
            gridView2.Columns["Discount"].Caption = "折扣";
            gridView2.Columns["Price"].Caption = "价格";
            gridView2.Columns["Quantity"].Caption = "数量";
            gridView2.Columns["Amount"].Caption = "金额";

            // These totals show in the footer that the designer turned on for gridView2.
            gridView2.Columns["Quantity"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            gridView2.Columns["Amount"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            // Columns are populated in table order (GoodsID, Goods_Name, UnitPrice, Price,
            // Discount, …), so index 3 moves Discount between UnitPrice and Price.
            gridView2.Columns["Discount"].VisibleIndex = 3;
            #endregion
        }

        /// <summary>
        /// 选择票据会计类型后带出相应的应收应付类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbox_SelectedValueChanged(object sender, EventArgs e)
        {
            // EditingValue holds the name just picked in the combo, before it is posted to the
            // row.
            string value = GenericObject.ConvertToString(gvAccounting.EditingValue);
            DataRow[] rows = _dtAccountingType.Select("AccountingName='" + value + "'");
            // If no dictionary row matches, AccountingType keeps its previous value.
            if (rows.Length > 0)
            {
                gvAccounting.SetRowCellValue(gvAccounting.FocusedRowHandle, "AccountingType", GenericObject.ConvertToInt(rows[0]["AccountingType"]));
            }
        }

        private void SetCustomer()
        {
            // The list is loaded only once per control, so calling Init again reuses the cached
            // customers.
            if (_CustomerDt == null)
            {
                _CustomerDt = new DataTable();
                _CustomerDt.Columns.Add("ShopID", typeof(string));
                _CustomerDt.Columns.Add("ShopAbbrev", typeof(string));
                _CustomerDt.Columns.Add("ShopName", typeof(string));

                DataSet custDataSet = Utility.GetFilterDataSet();
                DataTable dt = Customer.Find(custDataSet);
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        DataRow drNew = _CustomerDt.NewRow();
                        // The source columns Customer_Id, Abbrev and Customer_na are mapped to
                        // ShopID, ShopAbbrev and ShopName, the names that the validation lookup
                        // and the FormFilterTable picker use.
                        drNew[0] = dr["Customer_Id"].ToString();
                        drNew[1] = dr["Abbrev"].ToString();
                        drNew[2] = dr["Customer_na"].ToString();

                        _CustomerDt.Rows.Add(drNew);
                    }
                }
            }
        }

        /// <summary>
        /// 清除数据
        /// </summary>
        public void Reset()
        {
            DataTable dt = dgAccounting.DataSource as DataTable;
            if (dt != null)
            {
                // Rows.Clear removes rows without marking them Deleted, so CancelData cannot bring
                // them back.
                dt.Rows.Clear();
            }
            // Adds a fresh default row, but only while the grid is visible.
            NewRow();
        }
        /// <summary>
        /// 取消数据
        /// </summary>
        public void CancelData()
        {
            DataTable dtCurr = dgAccounting.DataSource as DataTable;
            // 恢复原始集
            dtCurr.RejectChanges();
        }

      

        public void NewRow()
        {
            // Adds a row only to a visible, empty grid. AddNewRow fires gvAccounting_InitNewRow,
            // which fills the defaults, and UpdateCurrentRow commits the row into _detailDt.
            if (!dgAccounting.Visible) return;
            if (gvAccounting.RowCount==0)
            {
            gvAccounting.AddNewRow();
            gvAccounting.UpdateCurrentRow();
            }
        }
        /// <summary>
        /// 收发类单据 通过客户ID批量产生核算设置
        /// + 组合客户
        /// </summary>
        public void MakeDataByCustomerID(string fromID, string toID, int billType, string priceType1, string priceType2)
        {
            DataTable dt;
            // If either ID is empty, every existing line is cleared and no query is made.
            if (fromID == "" || toID == "")
            {
                // Delete removes Added rows at once but only marks loaded rows as Deleted, so the
                // loop runs backwards and CancelData can still restore the marked rows.
                for (int i = _detailDt.Rows.Count-1; i >= 0; i--)
				{
				   _detailDt.Rows[i].Delete();
				}
                return;
            }
            dt = Customer.SelectParentChannel(fromID, toID, billType,"cus.Customer_ID,cus.Abbrev");
            // If the query returns nothing, the existing lines are kept unchanged.
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = _detailDt.Rows.Count - 1; i >= 0; i--)
                {
                    _detailDt.Rows[i].Delete();
                }

                foreach (DataRow dr in dt.Rows)
                {
                    DataRow newRow = _detailDt.NewRow();
                    // The row is added first and then filled, so it is already counted in
                    // _detailDt when its values are set.
                    _detailDt.Rows.Add(newRow);
                    newRow["RegistrationID"] = GenericObject.ConvertToString(dr["Customer_ID"]).Trim();
                    newRow["RegistrationAbbrev"] = dr["Abbrev"];
                    newRow["ModuleID"] = moduleID;
                    newRow["BillID"] = billID;

                    string accName = GenericObject.ConvertToString(dr["AccountingName"]).Trim();
                    // The name 应收增加 maps to AccountingType 1; any other name maps to 2.
                    if (accName == "应收增加")
                    {
                        newRow["AccountingType"] = 1;
                    }
                    else
                    {
                        newRow["AccountingType"] = 2;
                    }
                    newRow["AccountingName"] = accName;
                    // With only priceType1 given, every row gets it. With both given, 应收增加 rows
                    // get priceType1 and the others get priceType2; for example, with "期货" and
                    // "买断", a 应收增加 row gets "期货" and any other row gets "买断".
                    if (priceType2 == "")
                    {
                        newRow["PriceType"] = priceType1;
                    }
                    else
                    {
                        if (accName== "应收增加")
                        {
                            newRow["PriceType"] = priceType1;
                        }
                        else
                        {
                            newRow["PriceType"] = priceType2;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 显示或者不显示商品控件
        /// 货品明细
        /// visible:是否显示
        /// goodsTable:商品列表(Goods_No,Goods_Name,quantity)
        /// </summary>
        /// <param name="visible"></param>
        /// <param name="goodsTable"></param>
        public void DisplayGcGoods(bool visible, DataTable goodsTable, string priceField)
        {
            if (visible)
            {
                licView2.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                // The goods table exists only after Init has run SetView.
                DataTable dt = gcGoodsAccounting.DataSource as DataTable;
                dt.Rows.Clear();
                // If there are no accounting lines, the goods grid is shown but left empty,
                // because there is no account to price against.
                if (gvAccounting.RowCount == 0) return;
                foreach (DataRow dr in goodsTable.Rows)
                {
                    DataRow newDr = dt.NewRow();
                    dt.Rows.Add(newDr);
                    // The source column is Goods_No, copied into GoodsID. Only ID, name and
                    // quantity are copied; the prices start empty until the focused-row handler
                    // fills them.
                    newDr["GoodsID"] = dr["Goods_No"];
                    newDr["Goods_Name"] = dr["Goods_Name"];
                    newDr["Quantity"] = dr["Quantity"];
                }
                // The handler ignores both arguments, so passing null runs the pricing for the
                // currently focused line.
                gvAccounting_FocusedRowChanged(null,null);
            }
            else
            {
                licView2.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }

        }
        #endregion
        #endregion

        #region ---------- panel event -----------

        #endregion

        #region------------- grid event -------------
        private void gvAccounting_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            // Each new row gets the module and bill set at that moment, the 应收增加 type (1), and
            // empty account and price type.
            gvAccounting.SetRowCellValue(e.RowHandle, "ModuleID", moduleID);
            gvAccounting.SetRowCellValue(e.RowHandle, "BillID", billID);
            gvAccounting.SetRowCellValue(e.RowHandle, "AccountingType", 1);
            gvAccounting.SetRowCellValue(e.RowHandle, "AccountingName", "应收增加");
            gvAccounting.SetRowCellValue(e.RowHandle, "RegistrationID", "");
            gvAccounting.SetRowCellValue(e.RowHandle, "PriceType", "");
            
            // Focus moves to the type combo so the user starts on the first editable field.
            gvAccounting.FocusedColumn = gvAccounting.Columns["AccountingName"];
        }

        private void gvAccounting_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            // 获取正在编辑的户口与价格类型
            string accountingType = GenericObject.ConvertToString(gvAccounting.GetFocusedRowCellValue("AccountingType"));
            // For the column being edited, the value is replaced below by e.Value, because the new
            // value has not reached the row yet.
            string registrationID = GenericObject.ConvertToString(gvAccounting.GetFocusedRowCellValue("RegistrationID"));
            string priceType = GenericObject.ConvertToString(gvAccounting.GetFocusedRowCellValue("PriceType"));
            switch (gvAccounting.FocusedColumn.FieldName)
            {
                case "RegistrationID":
                    registrationID = GenericObject.ConvertToString(e.Value);
                    // An empty account is accepted and skips the duplicate check. CheckData
                    // reports such a row later if its other fields are filled.
                    if (registrationID == "") return;
                    // The account must exist in the cached customer list. Single quotes are
                    // doubled so the account can be used inside the filter string.
                    DataRow[] drcustomer = _CustomerDt.Select(string.Format("ShopID='{0}'", registrationID.Replace("'", "''")));
                    if (drcustomer.Length == 0)
                    {
                        e.ErrorText = "户口不正确";
                        e.Valid = false;
                        return;
                    }
                    // The short name is filled only after the account is found in the list.
                    gvAccounting.SetRowCellValue(gvAccounting.FocusedRowHandle, "RegistrationAbbrev", GenericObject.ConvertToString(drcustomer[0]["ShopAbbrev"]));
                    break;
                case "AccountingType":
                    accountingType = GenericObject.ConvertToString(e.Value);
                    break;
                case "PriceType":
                    priceType = GenericObject.ConvertToString(e.Value);
                    break;
            }
            // 检测正在编辑的户口与价格类型在其他行是否已经存在,如果存在，不允许修改
            if (accountingType != "" && registrationID != "" && priceType != "")
            {
                // The focused row's index in the table, so the row can skip comparing with itself.
                int focusedRow = _detailDt.Rows.IndexOf(gvAccounting.GetDataRow(gvAccounting.FocusedRowHandle));
                for (int i = 0; i < _detailDt.Rows.Count; i++)
                {
                    // Rows marked Deleted are skipped, since reading their fields would throw.
                    if (_detailDt.Rows[i].RowState == DataRowState.Deleted)
                        continue;
                    // The row being edited is excluded by its table index, taken from its data
                    // row, so sorting or deleted rows do not shift it.
                    if (i == focusedRow)
                        continue;
                    DataRow dr = _detailDt.Rows[i];
                    // The three values are compared as strings on both sides, so the int
                    // AccountingType and the entered text compare the same way.
                    if (GenericObject.ConvertToString(dr["AccountingType"]) == accountingType &&
                        GenericObject.ConvertToString(dr["RegistrationID"]) == registrationID &&
                        GenericObject.ConvertToString(dr["PriceType"]) == priceType)
                    {
                        e.ErrorText = "核算类型+户口+价格类型不允许重复！";
                        e.Valid = false;
                        return;
                    }
                }
            }
            
        }

        private void gvAccounting_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void gvAccounting_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (gvAccounting.Editable == false)
                    return;
                if (gvAccounting.GetFocusedRow() != null)
                {
                    // Enter on an empty account cell opens a shop picker built on _CustomerDt; a
                    // cell that already has text is left to the normal validation.
                    if (gvAccounting.FocusedColumn.FieldName == "RegistrationID")
                    {
                        if (GenericObject.ConvertToString(gvAccounting.EditingValue) == "")
                        {
                            FormFilterTable f = new FormFilterTable();
                            f.Language = GlobalDorvitec.GlobalDorvitecObject.LanguageID;
                            f.FormID = "WarehouseReturned";
                            f.Text = "选择店铺";
                            f.FilterFieldID = "ShopID";
                            f.FilterTagID = "店铺编号";
                            f.FilterTable = _CustomerDt;
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                DataRow dr = f.DataRowReturn;
                                // SetRowCellValue writes straight to the row, so the picked shop
                                // does not pass through ValidatingEditor's lookup.
                                gvAccounting.SetRowCellValue(gvAccounting.FocusedRowHandle, "RegistrationID", GenericObject.ConvertToString(dr["ShopID"]));
                                gvAccounting.SetRowCellValue(gvAccounting.FocusedRowHandle, "RegistrationAbbrev", GenericObject.ConvertToString(dr["ShopAbbrev"]));
                            }
                            f.Close();
                            f.Dispose();
                        }
                    }
                }
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (gvAccounting.Editable == false)
                    return;
                gvAccounting.PostEditor(); // 结束编辑
                // Down on the last row, or in an empty grid, appends a new row, which gets its
                // defaults from InitNewRow.
                if (gvAccounting.FocusedRowHandle == gvAccounting.RowCount - 1 || gvAccounting.RowCount == 0)
                {
                    gvAccounting.AddNewRow();
                }
            }
            else if (e.KeyCode == Keys.Delete)
            {
                if (gvAccounting.Editable == false)
                    return;
                else
                {
                    // Delete asks first, with No as the default button.
                    if (XtraMessageBox.Show("是否删除当前行？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        gvAccounting.DeleteRow(gvAccounting.FocusedRowHandle);
                    }
                }
            }
        }

        private void gvAccounting_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Pricing runs only while the grid is read-only and has rows; a line with no account
            // leaves the goods prices unchanged.
            if (!gvAccounting.Editable&&gvAccounting.RowCount>0)
            {
                string registrationID = GenericObject.ConvertToString(gvAccounting.GetFocusedRowCellValue("RegistrationID"));
                string priceType = GenericObject.ConvertToString(gvAccounting.GetFocusedRowCellValue("PriceType"));
                if (registrationID != "")
                {
                    // WSorting and Renotice fill unit prices with GetDpPriceByBatch; ApplyOut and
                    // ShopApplyOut fill UnitPrice from the retail-price lookup; other modules fill
                    // no unit price.
                    switch (moduleID)
                    {
                        case "WSorting":
                        case "Renotice":
                            Utility.GetDpPriceByBatch("", registrationID, gcGoodsAccounting.DataSource as DataTable);
                            break;
                        case "ApplyOut":
                        case "ShopApplyOut":
                       Utility.GetBatchRetailPrice(gcGoodsAccounting.DataSource as DataTable,gcGoodsAccounting.DataSource as DataTable, registrationID, "UnitPrice", "DpPrice",true);
                            break;
                    }
                    // Every module then fills Price from the balance price for this account and
                    // price type, and the Discount and Amount expressions recompute from it.
                    Utility.GetBatchBalancePriceByBatch(gcGoodsAccounting.DataSource as DataTable, registrationID, gcGoodsAccounting.DataSource as DataTable, priceType,"Price",true,"",true);
                }
            }
        }
        #endregion
    }
}
