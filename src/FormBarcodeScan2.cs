/*
 * Collects goods quantities for a bill into an in-memory DataSet whose "GoodsTable" is shown in
 * the grid and whose "ErrorTable" keeps rejected entries. Entries come from the bill data passed
 * to the constructor, from a scanned or typed barcode, from a goods number chosen in inputGoods1,
 * or from a collector text file; the barcode and file paths go through GetGoodsByBarcode and the
 * goods-number path through GetGoodsByGoodsNo, and both merge quantities into one row per goods,
 * color, length and size. Load must build the DataSet before the bill rows are merged, because
 * SetDataFromBill reads the grid's DataSource. ShopID and IsCheckStock take part in every lookup
 * and stock check, so callers set them before scanning, and they read SamplingData once the dialog
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data.Odbc;
using System.IO;
using System.Data;
using Dorvitec.Generic;
using Dorvitec.Windows;

namespace QuabeNia
{
    public partial class FormBarcodeScan2 : Dorvitec.Windows.FormDialogDorvitec
    {
        #region -- Fields ----------------------------------------

        /// <summary>
        /// Shop used for goods lookups and stock queries, and to decide which collector file rows
        /// belong to this bill; it is set only through ShopID and stays null until then.
        /// </summary>
        private string _ShopID;
        /// <summary>
        /// Created by GenerateDataSet during Load and bound to the grid; it is null before Load, so
        /// SamplingData and the lookup methods depend on Load having run.
        /// </summary>
        private DataSet _dsReadData;
        /// <summary>
        /// Private copy of the bill's actual data; its size quantities go into the Counts column.
        /// </summary>
        private DataSet _BillPracticalData;
        /// <summary>
        /// Private copy of the bill's original data; its size quantities go into the OriginalQty
        /// column.
        /// </summary>
        private DataSet _BillOriginalData;

        /// <summary>
        /// Number of size slots S1..Sn read from each color row; slot i is matched to entry i-1 of
        /// the goods' size list.
        /// </summary>
        private int _MaxSizeCount;
        private GlobalDorvitec _GlobalDorvitec;
        /// <summary>
        /// Plays the result sound after each barcode entry: true on success, false on failure.
        /// </summary>
        private BarcodeScanSoundFile bSFile = new BarcodeScanSoundFile();
        private WebServiceDorvitecGeneric wsDorvitecGeneric = new WebServiceDorvitecGeneric();
        private WebServiceDorvitecModule wsDorvitecModule = new WebServiceDorvitecModule();
        private bool _IsExtentOfPower = false;
        /// <summary>
        /// When true, both lookup methods call CheckStock and refuse quantities above the shop's
        /// stock.
        /// </summary>
        private bool _IsCheckStock = false;

        #endregion

        #region -- Properties ------------------------------------

        /// <summary>
        /// Write-only; the value is read by the lookups, the stock checks and the file filter.
        /// </summary>
        public string ShopID
        {
            set { _ShopID = value; }
        }

        /// <summary>
        /// Returns the form's own table rather than a copy, so it reflects every merge, delete and
        /// clear made in the dialog.
        /// </summary>
        public DataTable SamplingData
        {
            get { return _dsReadData.Tables["GoodsTable"]; }
        }

        public bool IsCheckStock
        {
            set { _IsCheckStock = value; }

        }

        #endregion

        #region -- 构造函数 ---------------------------------------

        /// <summary>
        /// Works on copies of both DataSets, so merging and editing here never touches the caller's
        /// bill data.
        /// </summary>
        public FormBarcodeScan2(DataSet billPracticalData, DataSet billOriginalData, int maxSizeCount, GlobalDorvitec gr)
        {
            InitializeComponent();
            _BillOriginalData = billOriginalData.Copy();
            _BillPracticalData = billPracticalData.Copy();
            _MaxSizeCount = maxSizeCount;
            _GlobalDorvitec = gr;
            // Enter in the barcode box, the barcode OK button and the goods OK button all lead to
            // the lookup methods below.
            inputGoods1.txtBarcode.KeyUp += new KeyEventHandler(txtBarcode_KeyUp);
            inputGoods1.btnOkBarcode.Click += new EventHandler(btnOkBarcode_Click);
            inputGoods1.BtnOkGoodsClick += new EventHandler<EventArgs>(inputGoods1_BtnOkGoodsClick);
            inputGoods1.SetGlobalObject = _GlobalDorvitec;
        }

        /// <summary>
        /// 可设置参数（ 是否启用扩展版权限控制）
        /// </summary>
        public FormBarcodeScan2(DataSet billPracticalData, DataSet billOriginalData, int maxSizeCount, GlobalDorvitec gr, bool isExtentOfPower)
        {
            InitializeComponent();
            _BillOriginalData = billOriginalData.Copy();
            _BillPracticalData = billPracticalData.Copy();
            _MaxSizeCount = maxSizeCount;
            _GlobalDorvitec = gr;
            _IsExtentOfPower = isExtentOfPower;
            // The extra label in inputGoods1 and its visibility flag follow isExtentOfPower; apart
            // from this the constructor matches the one above.
            inputGoods1.labFkes.Visible = isExtentOfPower;
            inputGoods1._IsVisible = isExtentOfPower;
            inputGoods1.txtBarcode.KeyUp += new KeyEventHandler(txtBarcode_KeyUp);
            inputGoods1.btnOkBarcode.Click += new EventHandler(btnOkBarcode_Click);
            inputGoods1.BtnOkGoodsClick += new EventHandler<EventArgs>(inputGoods1_BtnOkGoodsClick);
            inputGoods1.SetGlobalObject = _GlobalDorvitec;
        }

        /// <summary>
        /// Both bills merge into the same rows, so a cell present in both ends with Counts from the
        /// actual bill and OriginalQty from the original one, and DiffQty shows the gap between
        /// them.
        /// </summary>
        private void ShowBillData()
        {
            SetDataFromBill(_BillPracticalData, false);
            SetDataFromBill(_BillOriginalData, true);
        }

        /// <summary>
        /// Walks each live color row and each size slot S1..S_max with a non-zero quantity, finds
        /// the parent goods row through ForeignKey = PrimaryKey, maps the slot to a size name from
        /// the web service, and merges the quantity into the grid row keyed by goods, color, length
        /// and size.
        /// </summary>
        private void SetDataFromBill(DataSet dsSource, bool isOriginal)  //isOriginal-true：原始系统数据
        {
            DataTable dt = (gcData.DataSource as DataSet).Tables["GoodsTable"];
            DataRow drGoodsTable = null;
            DataRow dr = null;
            DataRow[] drs;
            DataRow drGoods = null;
            string[] size;

            //取出码单中的数据，并填充至采集界面中
            #region 取出码单中的数据
            int Quantity = 0;
            string goodsID = "";
            foreach (DataRow drColorData in dsSource.Tables["ColorLongSizeTable"].Rows)
            {
                // Deleted rows are skipped because reading the current values of a deleted DataRow
                // throws.
                if (drColorData.RowState == DataRowState.Deleted) continue;
                for (int i = 1; i <= _MaxSizeCount; i++)
                {
                    // Example: with S3 = 5 and a size list of {"S","M","L"}, slot 3 gives size "L"
                    // with quantity 5; a value of 0 skips the slot.
                    Quantity = Dorvitec.Generic.GenericObject.ConvertToInt(drColorData["S" + i.ToString()]);
                    if (Quantity == 0) continue;

                    drs = dsSource.Tables["GoodsTable"].Select("PrimaryKey = '" + drColorData["ForeignKey"].ToString() + "'");
                    if (drs.Length > 0)
                    {
                        drGoods = drs[0];
                        goodsID = drs[0]["GoodsID"].ToString();
                    }
                    // One web service call per non-zero slot, made before the grid row is looked
                    // up, because the size name is part of the row's key.
                    size = wsDorvitecGeneric.GetGoodsSizeList(goodsID);
                    
                    drs = dt.Select("GoodsID = '" + goodsID + "' AND ColorID = '" + drColorData["ColorID"].ToString() + "' AND GoodsLong = '" + drColorData["GoodsLong"]?.ToString() + "' AND GoodsSize = '" + size[i - 1] + "'");
                    if (drs.Length > 0)
                    {
                        dr = drs[0];
                    }
                    else
                    {
                        // New rows start with both quantities at 0, so DiffQty has numbers on both
                        // sides even when only one bill holds the cell.
                        dr = dt.NewRow();
                        dt.Rows.Add(dr);

                        dr["Counts"] = 0;
                        dr["OriginalQty"] = 0;
                    }
                    dr["GoodsID"] = goodsID;
                    dr["GoodsName"] = drGoods["GoodsName"];
                    dr["Pattern"] = drGoods["Pattern"];
                    dr["Item"] = drGoods["Item"];
                    dr["ColorID"] = drColorData["ColorID"];
                    dr["ColorName"] = drColorData["ColorName"];
                    dr["GoodsLong"] = drColorData["GoodsLong"];
                    dr["GoodsSize"] = size[i - 1];
                    // The quantity overwrites the column for this bill instead of adding to it;
                    // the other bill's column keeps what an earlier pass wrote.
                    if (isOriginal)
                    {
                        dr["OriginalQty"] = Quantity;
                    }
                    else
                    {
                        dr["Counts"] = Quantity;
                    }
                    dr["UnitPrice"] = drGoods["UnitPrice"];
                }
            }
            #endregion
        }

        #endregion

        #region -- 功能函数区 -------------------------------------

        /// <summary>
        /// create dataset for store data of code
        /// </summary>
        private void GenerateDataSet()
        {
            // Builds the two tables the whole form shares: ErrorTable for rejected entries, and
            // GoodsTable for merged goods rows with computed DiffQty and Money columns.
            _dsReadData = new DataSet("FileName");
            //create table structure for error
            DataTable dtError = new DataTable("ErrorTable");
            dtError.Columns.Add(new DataColumn("Barcode", typeof(string)));
            dtError.Columns.Add(new DataColumn("Counts", typeof(int)));
            dtError.Columns.Add(new DataColumn("Message", typeof(string)));
            _dsReadData.Tables.Add(dtError);

            //create table structure for store goods data
            DataTable dtBarcode = new DataTable("GoodsTable");
            dtBarcode.Columns.Add(new DataColumn("Barcode", typeof(string)));
            dtBarcode.Columns.Add(new DataColumn("GoodsID", typeof(string)));
            dtBarcode.Columns.Add(new DataColumn("GoodsName", typeof(string)));
            dtBarcode.Columns.Add(new DataColumn("Pattern", typeof(string)));
            dtBarcode.Columns.Add(new DataColumn("Item", typeof(string)));
            dtBarcode.Columns.Add(new DataColumn("ColorID", typeof(string)));
            dtBarcode.Columns.Add(new DataColumn("ColorName", typeof(string)));
            dtBarcode.Columns.Add(new DataColumn("GoodsLong", typeof(string)));
            dtBarcode.Columns.Add(new DataColumn("GoodsSize", typeof(string)));
            dtBarcode.Columns.Add(new DataColumn("OriginalQty", typeof(int)));
            dtBarcode.Columns.Add(new DataColumn("Counts", typeof(int)));
            // ISNULL treats a missing side as 0; for example OriginalQty 10 and Counts 7 give
            // DiffQty 3, and Counts 12 gives -2.
            dtBarcode.Columns.Add(new DataColumn("DiffQty", typeof(int), "ISNULL(OriginalQty, 0) - ISNULL(Counts, 0)"));
            dtBarcode.Columns.Add(new DataColumn("UnitPrice", typeof(decimal)));
            dtBarcode.Columns.Add(new DataColumn("Money", typeof(decimal), "UnitPrice * Counts"));
            _dsReadData.Tables.Add(dtBarcode);

            // The whole DataSet is bound, and DataMember selects which of the two tables the view
            // shows.
            gcData.DataSource = _dsReadData;
        }

        /// <summary>
        /// Order matters here: captions are loaded before any GetCaption call, the DataSet exists
        /// before DataMember is set, and PopulateColumns builds the columns that SetGridCaptions
        /// and the price rules look up by name.
        /// </summary>
        private void FormBarcodeScan2_Load(object sender, EventArgs e)
        {
            LoadCaptionsProperty("BarcodeScan");
            
            
            GenerateDataSet();
            gcData.DataMember = "GoodsTable";
            gvData.PopulateColumns();
            SetGridCaptions();
            this.Text = GetCaption("Title");
            lblCount.Text = GetCaption("Counts");
            btnClear.Text = GetCaption("Clear");
            btnOK.Text = GetCaption("Ok");
            btnCancel.Text = GetCaption("Cancel");
            btnExportToExcel.Text = GetCaption("btnExportToExcel");
            btnSelectFile.Text = GetCaption("SelectFile");
            // The error-view toggle stays hidden until a collector file has been imported.
            btnExchange.Visible = false;
            btnExchange.ButtonName = "Error";
            btnExchange.Text = GetCaption(btnExchange.ButtonName);

            // Bill rows are merged after the grid columns exist, and only then are column widths
            // fitted to the data.
            inputGoods1.txtBarcode.Select();
            ShowBillData();
            gvData.BestFitColumns();

            //控制含价格列的显示权限
            gvData.Columns["UnitPrice"].Visible = BillIsShowDpPrice(_GlobalDorvitec);
            gvData.Columns["Money"].Visible = gvData.Columns["UnitPrice"].Visible;
            BillInvisiablePriceFeild(gvData);
        }

        /// <summary>
        /// 单据显示批发价权限
        /// </summary>
        private bool BillIsShowDpPrice(GlobalDorvitec gr)
        {
            // Both conditions are needed: the user must hold the ShowDpPrice right and the
            // NotShowDpPrice option must not be "1". A user with the right gets false when the
            // option is "1".
            bool isShow = gr.RightListObject.IsHaveModuleRight("ShowDpPrice");
            string optionValue = wsDorvitecGeneric.GetOptions("NotShowDpPrice").Trim();
            if (isShow && optionValue != "1") //权限开关和系统选项权限开关均启用时，才可以显示批发价格
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Web系统设置中的选项：PosAllowModifyRetailPrice=1 时返回 true
        /// </summary>
        private bool IsPosAllowModifyRetailPrice()
        {
            // True only when the option is exactly "1" after trimming and the customer check
            // returns false.
            string optionStr = wsDorvitecGeneric.GetOptions("PosAllowModifyRetailPrice").Trim();
            if (optionStr == "1" && !GenericObject.IsCheck(GlobalDorvitec.CustomerMathod))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 单据隐藏字段名含 Price、Amount 或 Money 的列
        /// </summary>
        private void BillInvisiablePriceFeild(DevExpress.XtraGrid.Views.Grid.GridView gv)
        {
            // Runs after the price visibility has been set and can only hide columns, so under
            // this option every column whose field name contains Price, Amount or Money ends up
            // hidden.
            if (!IsPosAllowModifyRetailPrice()) return;
            foreach (DevExpress.XtraGrid.Columns.GridColumn c in gv.Columns)
            {
                if (c.FieldName.Contains("Price") || c.FieldName.Contains("Amount") || c.FieldName.Contains("Money"))
                {
                    c.Visible = false;
                }
            }
        }

        /// <summary>
        /// change the item of grid view
        /// </summary>
        private void btnExchange_Click(object sender, EventArgs e)
        {
            // ButtonName names the view the button will switch to and also serves as its caption
            // key; after a switch it holds the name of the other view.
            if (btnExchange.ButtonName == "Error")
            {
                btnExchange.ButtonName = "Data";
                gcData.DataMember = "ErrorTable";
            }
            else
            {
                btnExchange.ButtonName = "Error";
                gcData.DataMember = "GoodsTable";
            }
            btnExchange.Text = GetCaption(btnExchange.ButtonName);
            // Switching DataMember changes the column set, so the columns are rebuilt and the
            // captions, summaries and price rules applied again.
            gvData.PopulateColumns();
            SetGridCaptions();
        }

        /// <summary>
        /// Serves both tables: columns that only one table has are checked for null first, while
        /// Barcode and Counts, present in both, are used directly.
        /// </summary>
        private void SetGridCaptions()
        {
            SetGridViewCaptions(gvData);
            if (gvData.Columns["OriginalQty"] != null)
            {
                gvData.Columns["OriginalQty"].Caption = "原单数";
                gvData.Columns["OriginalQty"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            }
            if (gvData.Columns["Counts"] != null)
            {
                gvData.Columns["Counts"].Caption = "实收数";
            }
            if (gvData.Columns["DiffQty"] != null)
            {
                gvData.Columns["DiffQty"].Caption = "差异数";
                gvData.Columns["DiffQty"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            }
            
            if (gvData.Columns["FieldName"] != null) gvData.Columns["FieldName"].Visible = false;
            if (gvData.Columns["StockQuantity"] != null) gvData.Columns["StockQuantity"].Visible = false;
            if (gvData.Columns["Status"] != null) gvData.Columns["Status"].Visible = false;
            if (gvData.Columns["Brand"] != null) gvData.Columns["Brand"].Visible = false;
            if (gvData.Columns["Location"] != null) gvData.Columns["Location"].Visible = false;
            if (gvData.Columns["Pattern"] != null) gvData.Columns["Pattern"].Visible = false;
            if (gvData.Columns["Item"] != null) gvData.Columns["Item"].Visible = false;
            if (gvData.Columns["CartonMark"] != null) gvData.Columns["CartonMark"].Visible = false;
            
            // The footer shows a record count under Barcode and a sum under Counts for either
            // table.
            gvData.OptionsNavigation.AutoFocusNewRow = true;
            gvData.OptionsView.ShowFooter = true;
            gvData.OptionsView.ColumnAutoWidth = false;
            gvData.Columns["Barcode"].SummaryItem.FieldName = "Barcode";
            gvData.Columns["Barcode"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            gvData.Columns["Barcode"].SummaryItem.DisplayFormat = GetCaption("RecorderCount") + "{0}";
            gvData.Columns["Counts"].SummaryItem.FieldName = "Counts";
            gvData.Columns["Counts"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;

            // Money, UnitPrice and the Barcode hiding apply only to GoodsTable, which is the only
            // table with the price columns.
            if (gcData.DataMember == "GoodsTable")
            {
                //Amount Column
                gvData.Columns["Money"].SummaryItem.FieldName = "Money";
                gvData.Columns["Money"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;

                //Barcode Column
                gvData.Columns["Barcode"].Visible = false;
                // Rebuilt columns are all visible: the price rule of the Load is applied again.
                gvData.Columns["UnitPrice"].Visible = BillIsShowDpPrice(_GlobalDorvitec);
                gvData.Columns["Money"].Visible = gvData.Columns["UnitPrice"].Visible;
                BillInvisiablePriceFeild(gvData);
            }
            
            gvData.BestFitColumns();
        }

        /// <summary>
        /// Focus goes back to the barcode box after an import, whether it succeeded or not.
        /// </summary>
        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            GetDataFromFileByEachLine();
            inputGoods1.txtBarcode.Select();
        }

        /// <summary>
        /// Returns the index of the first header equal to columnName after trimming both sides,
        /// ignoring case, or -1 when none matches.
        /// </summary>
        private int GetColumnIndex(string columnName, string[] textColumns)
        {
            string textColumn = "";
            for (int i = 0; i < textColumns.Length; i++)
            {
                textColumn = textColumns[i];
                if (columnName.Trim().Equals(textColumn.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Imports a collector file: reads the header and data lines into a temporary table, keeps
        /// the rows for this shop, looks each barcode up, logs failures, and rewrites the file with
        /// the rows that were not imported.
        /// </summary>
        private void GetDataFromFileByEachLine()
        {
            StreamReader aStreamReader = null;
            DevExpress.Utils.WaitDialogForm dlg = null;
            try
            {
                fileDialog.DefaultExt = "txt";
                fileDialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";

                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    dlg = new DevExpress.Utils.WaitDialogForm();
                    dlg.Caption = GetCaption("LoadingFile");
                    this.Cursor = Cursors.WaitCursor;
                    // Imported rows go into GoodsTable, so the grid is switched back to it first
                    // in case the error view was showing.
                    gcData.DataMember = "GoodsTable";
                    btnExchange.ButtonName = "Error";
                    btnExchange.Text = GetCaption(btnExchange.ButtonName);
                    gvData.PopulateColumns();
                    SetGridCaptions();

                    this.Cursor = Cursors.WaitCursor;

                    #region 从TXT文件中读取数据

                    // Encoding.Default is the system code page; DatasetToTxtFile writes with the
                    // same encoding, so the rewritten file reads back the same way.
                    aStreamReader = new StreamReader(fileDialog.FileName, Encoding.Default);
                    string fileLine = "";
                    fileLine = aStreamReader.ReadLine();
                    // An empty or missing header line ends the import with a message; the finally
                    // block still closes the reader and the wait dialog.
                    if (string.IsNullOrEmpty(fileLine))
                    {
                        MessageBox.Show(GetCaption("PleaseCheckFileFormat"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                      
                        return;
                    }
                    // Headers and fields are split on both the ASCII comma and the full-width
                    // comma.
                    string[] textColumns = fileLine.Split(new char[] { ',', '，' });

                    //查找列在文本中的索引
                    int colNo = GetColumnIndex("编号", textColumns);
                    int colBarcode = GetColumnIndex("条形码", textColumns);
                    int colCounts = GetColumnIndex("数量", textColumns);
                    if (colBarcode == -1)
                    {
                        MessageBox.Show(GetCaption("CheckFormat"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        
                        return;
                    }
                    
                    DataSet dsNeedUpload = new DataSet();
                    DataTable dt = new DataTable();
                    dsNeedUpload.Tables.Add(dt);

                    //增加表头
                    if (colNo != -1)
                        dt.Columns.Add("编号", typeof(string));
                    if (colBarcode != -1)
                        dt.Columns.Add("条形码", typeof(string));
                    if (colCounts != -1)
                        dt.Columns.Add("数量", typeof(string));

                    //新建临时变量用来保存读取的条码行的数据
                    DataRow drReadLine = null;
                    string[] lineContent = null;
                    int counts = 0;
                    this.Cursor = Cursors.WaitCursor;
                    // Each data line has its quotes stripped before splitting, which is how the
                    // quoted strings written by DatasetToTxtFile are read back as plain values;
                    // blank lines are skipped.
                    while ((fileLine = aStreamReader.ReadLine()) != null)
                    {
                        //去掉条码中的双引号
                        fileLine = fileLine.Replace("\"", ""); //半角双引号
                        fileLine = fileLine.Replace("“", ""); //全角双引号
                        fileLine = fileLine.Replace("”", "");
                        if (string.IsNullOrEmpty(fileLine)) continue;
                        lineContent = fileLine.Split(new char[] { ',', '，' });
                        drReadLine = dt.NewRow();
                        dt.Rows.Add(drReadLine);

                        if (colNo != -1)
                        {
                            drReadLine["编号"] = lineContent[colNo].Trim();
                        }
                        if (colBarcode != -1)
                        {
                            drReadLine["条形码"] = lineContent[colBarcode].Trim();
                        }

                        if (colCounts != -1)
                        {
                            counts = 0;
                            // A non-numeric quantity leaves counts at 0, since TryParse sets its
                            // out value to 0 on failure.
                            int.TryParse(lineContent[colCounts], out counts);
                            drReadLine["数量"] = counts;

                        }
                    }
                    aStreamReader.Close();

                    this.Cursor = Cursors.WaitCursor;

                    if (dsNeedUpload.Tables[0].Rows.Count > 0)
                    {
                        // A backup named after the file plus ".txt" is made before the file is
                        // rewritten, replacing any earlier backup; for example a.txt is copied to
                        // a.txt.txt.
                        File.Copy(fileDialog.FileName, fileDialog.FileName + ".txt", true);
                    }
                    //根据shopId过滤，只保留单据相关商店的数据
                    bool isExistsNoAndProcess = true;
                    // isExistsNoAndProcess records whether the file had its own shop-number
                    // column, which decides both filters below.
                    if (!dsNeedUpload.Tables[0].Columns.Contains("编号"))
                    {
                        // Without a shop-number column, every row is stamped with _ShopID. All
                        // rows are then kept, and only the rejected ones are left for the rewrite.
                        dsNeedUpload.Tables[0].Columns.Add("编号", typeof(string));
                        foreach (System.Data.DataRow drRow in dsNeedUpload.Tables[0].Rows)
                        { drRow["编号"] = _ShopID; }
                        isExistsNoAndProcess = false;
                    }
                    // dsOther collects what will be written back: it starts as a full copy, then
                    // keeps only rows for other shops and gains this shop's rejected rows.
                    DataSet dsOther = dsNeedUpload.Copy();
                    if (dsNeedUpload.Tables[0].Columns.Contains("编号"))
                    {
                        if (isExistsNoAndProcess)
                        {
                            // Loops backwards so that removing a row does not shift the rows not
                            // yet visited.
                            for (int index = dsNeedUpload.Tables[0].Rows.Count - 1; index >= 0; index--)
                            {
                                DataRow row = dsNeedUpload.Tables[0].Rows[index];
                                if (!GenericObject.ConvertToString(row["编号"]).Trim().Equals(_ShopID, StringComparison.OrdinalIgnoreCase))
                                    dsNeedUpload.Tables[0].Rows.Remove(row);
                            }
                        }
                        // Rows for this shop are removed from dsOther because they are about to be
                        // imported; rows for other shops stay in the file.
                        for (int index = dsOther.Tables[0].Rows.Count - 1; index >= 0; index--)
                        {
                            DataRow row = dsOther.Tables[0].Rows[index];
                            if (GenericObject.ConvertToString(row["编号"]).Trim().Equals(_ShopID, StringComparison.OrdinalIgnoreCase))
                                dsOther.Tables[0].Rows.Remove(row);
                        }
                        // When the shop number was added here, the column is dropped again so the
                        // rewritten file keeps the file's own layout.
                        if (!isExistsNoAndProcess)
                        {
                            dsOther.Tables[0].Columns.Remove("编号");
                        }
                    }
                    // Without a quantity column each row counts as one piece.
                    if (!dsNeedUpload.Tables[0].Columns.Contains("数量"))
                    {
                        dsNeedUpload.Tables[0].Columns.Add("数量", typeof(int));
                        foreach (System.Data.DataRow drRow in dsNeedUpload.Tables[0].Rows)
                        { drRow["数量"] = 1; }
                    }

                    //开始数据校验
                    string barcode = "";
                    // Each barcode is normalized by the system option before lookup; on failure
                    // the error logs the normalized barcode, while dsOther gets the row as read
                    // from the file.
                    counts = 1;
                    foreach (System.Data.DataRow drRow in dsNeedUpload.Tables[0].Rows)
                    {
                        barcode = GenericObject.ConvertToString(drRow["条形码"]);
                        barcode = Dorvitec.Common.Utility.GetBarcodeByOption(barcode);
                        counts = GenericObject.ConvertToInt(drRow["数量"]);

                        // On success GetGoodsByBarcode has already merged the quantity into
                        // GoodsTable and focused that row.
                        if (!GetGoodsByBarcode(barcode, counts))
                        {
                            SetErrorMessage(barcode, counts, ReturnMessage);
                            dsOther.Tables[0].ImportRow(drRow);
                        }
                    }
                    // The collector file is overwritten with the rows for other shops and this
                    // shop's rejected rows, so accepted rows are not imported twice. This comes
                    // after the lookups, so a failed import leaves the file whole.
                    DatasetToTxtFile(dsOther, fileDialog.FileName);

                    gvData.BestFitColumns();

                    #endregion

                    // After an import the toggle is shown so the user can switch to the errors.
                    btnExchange.Visible = true;
                    btnExchange.ButtonName = "Error";
                    btnExchange.Text = GetCaption(btnExchange.ButtonName);
   
                }
            }
            catch (Exception ex)
            {
                // Any failure during the import, including file or web service errors, is shown as
                // a warning and ends the import without a further rewrite of the file.
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (aStreamReader != null) aStreamReader.Close();
                this.Cursor = Cursors.Default;
                if (dlg != null)
                {
                    dlg.Caption = GetCaption("Done");
                    dlg.Close();
                }
            }
        }

        /// <summary>
        /// Trims the name of each column of the table in place.
        /// </summary>
        private void FixColumn(DataTable dt)
        {
            foreach (DataColumn dc in dt.Columns)
            {
                dc.ColumnName = dc.ColumnName.Trim();
            }
        }

        /// <summary>
        /// Reads a text file through the ODBC text driver: the folder serves as the database and
        /// the file name as the table. Returns null when the file is missing, or after showing a
        /// message when opening or reading fails.
        /// </summary>
        private DataSet GetDatasetFromTxtFile(string fullFileName)
        {
            OdbcConnection conn = null;
            try
            {
                if (!File.Exists(fullFileName)) return null;
                string fileDirectory = Path.GetDirectoryName(fullFileName);
                string fileName = Path.GetFileName(fullFileName);

                DataSet ds = null;
                string strConnectString = @"Driver={Microsoft Text Driver (*.txt; *.csv)};Dbq=" + fileDirectory +
                    ";Extensions=asc,csv,tab,txt;Persist Security Info=False";
                conn = new OdbcConnection(strConnectString.Trim());
                conn.Open();
                string sql = "select * from [" + fileName + "]";
                OdbcDataAdapter adapter = new OdbcDataAdapter(sql, conn);
                ds = new DataSet();
                adapter.Fill(ds, "table");
                conn.Close();

                return ds;
            }
            catch (Exception ex)
            {
                if (conn != null) conn.Close();
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
           
        }

        /// <summary>
        /// Overwrites the file with a header line of column names and one comma-separated line per
        /// row, wrapping string columns in double quotes and writing other columns as plain text.
        /// </summary>
        private void DatasetToTxtFile(DataSet ds, string fullFileName)
        {
            StreamWriter writer = new StreamWriter(fullFileName, false, Encoding.Default);
            string line = "";
            int colIndex = 0;
            //add caption line
            string captionLine = "";
            foreach (DataColumn dc in ds.Tables[0].Columns)
            {
                if (colIndex > 0) captionLine += ",";
                captionLine += dc.ColumnName;
                colIndex++;
            }
            writer.WriteLine(captionLine);

            // colIndex is reset per row so the comma goes only between fields of the same line.
            colIndex = 0;
            //write datarows
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                foreach (DataColumn dc in ds.Tables[0].Columns)
                {
                    if (colIndex > 0) line += ",";
                    if (dc.DataType.Equals(typeof(string)))
                    {
                        line += "\"" + dr[dc].ToString() + "\"";
                    }
                    else line += dr[dc].ToString();
                    colIndex++;
                }
                writer.WriteLine(line);
                line = "";
                colIndex = 0;
            }
            writer.Close();
        }

        /// <summary>
        /// check customer allow minus stock; check goodsno stock
        /// </summary>
        /// <param name="goods"></param>
        /// <param name="quantity"></param>
        /// <returns></returns>
        private bool CheckStock(WsDorvitecGeneric.Goods2 goods, int quantity)
        {
            // Passes when the customer allows negative stock; otherwise it compares the new
            // quantity plus the grid's current total for the cell with the shop's stock. Example:
            // stock 10, 8 already in the grid and 3 scanned gives 11 > 10, which fails with the
            // StockNotEnough caption followed by 10.
            bool isOk = false;
            WsDorvitecGeneric.Customer customer = _DorvitecGeneric.GetCustomer(_ShopID);
            if (customer.AllowMinusStock)
            {
                isOk = true;
            }
            else
            {
                string fieldName;
                fieldName = _DorvitecGeneric.GetSizeFieldName(goods.GoodsId, goods.GoodsSize);
                int stock = 0;
                // The IsSaveToTempTable option picks which of the two stock queries is called;
                // both take the same arguments.
                if (wsDorvitecGeneric.GetOptions("IsSaveToTempTable").Trim() == "1")
                {
                    stock = wsDorvitecModule.GetCustomerStockByGoodsEx(_ShopID, goods.GoodsId, goods.ColorId, goods.GoodsLong, fieldName);//WebService
                }
                else
                {
                    stock = wsDorvitecModule.GetCustomerStockByGoods(_ShopID, goods.GoodsId, goods.ColorId, goods.GoodsLong, fieldName);//WebService
                }
                // The grid's total of this cell counts with the new quantity.
                quantity += GenericObject.ConvertToInt(_dsReadData.Tables["GoodsTable"].Compute("Sum(Counts)", string.Format("GoodsID = '{0}' and ColorID = '{1}' and GoodsLong = '{2}' and GoodsSize = '{3}'", goods.GoodsId, goods.ColorId, goods.GoodsLong, goods.GoodsSize)));

                if (quantity > stock)
                {
                    isOk = false;
                    ReturnMessage = GetCaption("StockNotEnough") + stock.ToString();
                }
                else
                {
                    isOk = true;
                }

            }
            return isOk;
        }

        /// <summary>
        /// Same rule as the overload above, but color, length and size come from the inputGoods1
        /// boxes; the color ID is the text before the first full-width colon of the color box.
        /// </summary>
        private bool CheckStock(WsDorvitecGeneric.Goods goods, int quantity)
        {
            bool isOk = false;
            WsDorvitecGeneric.Customer customer = _DorvitecGeneric.GetCustomer(_ShopID);
            if (customer.AllowMinusStock)
            {
                isOk = true;
            }
            else
            {
                string fieldName;
                fieldName = _DorvitecGeneric.GetSizeFieldName(goods.GoodsId, inputGoods1.cboSize.Text);
                int stock = 0;
                string[] color = inputGoods1.cboColor.Text.Split(new char[] { '：' });
                if (wsDorvitecGeneric.GetOptions("IsSaveToTempTable").Trim() == "1")
                {
                    stock = wsDorvitecModule.GetCustomerStockByGoodsEx(_ShopID, goods.GoodsId, color[0], inputGoods1.cboLong.Text, fieldName);//WebService
                }
                else
                {
                    stock = wsDorvitecModule.GetCustomerStockByGoods(_ShopID, goods.GoodsId, color[0], inputGoods1.cboLong.Text, fieldName);//WebService
                }
                // The color part alone is used in the filter because the grid stores only the
                // color ID in ColorID.
                quantity += GenericObject.ConvertToInt(_dsReadData.Tables["GoodsTable"].Compute("Sum(Counts)", string.Format("GoodsID = '{0}' and ColorID = '{1}' and GoodsLong = '{2}' and GoodsSize = '{3}'", goods.GoodsId, color[0], inputGoods1.cboLong.Text, inputGoods1.cboSize.Text)));

                if (quantity > stock)
                {
                    isOk = false;
                    ReturnMessage = GetCaption("StockNotEnough") + stock.ToString();
                }
                else
                {
                    isOk = true;
                }

            }
            return isOk;
        }

        /// <summary>
        /// Looks a barcode up and merges counts into GoodsTable, returning false with ReturnMessage
        /// set when the barcode is unknown, not allowed, or short of stock.
        /// </summary>
        private bool GetGoodsByBarcode(string barcode, int counts)
        {
            // With the Packing option on, a packing barcode is replaced by the barcode from its
            // packing record. When counts is 1, the record's Quantity is used if non-zero: for
            // example counts 1 with Quantity 12 adds 12, while counts 3 stays 3.
            if (_DorvitecGeneric.GetOptions("Packing").Trim() == "1")
            {
                System.Data.DataTable dt = Torvoza.Fgs.Agent.Generic.GetBarCodeQtyByBarCode(barcode);
                if (GenericObject.IsHasRow(dt))
                {
                    if (counts == 1)
                        counts = GenericObject.ConvertToInt(dt.Rows[0]["Quantity"]) == 0 ? counts : GenericObject.ConvertToInt(dt.Rows[0]["Quantity"]);
                    barcode = GenericObject.ConvertToString(dt.Rows[0]["barcode"]);
                    
                }
            }

            // Checks that the barcode exists and is allowed for the current user before the goods
            // are fetched.
            if (!wsDorvitecGeneric.IsExistBarcode(_GlobalDorvitec.UserID, barcode))
            {
                ReturnMessage = GetCaption("GoodsNotExistOrNoRight");
                return false;
            }
            WsDorvitecGeneric.Goods2 goods;

            goods = wsDorvitecGeneric.GetGoods2ByBarcode2(barcode, _ShopID);
            // A positive ReturnID from the service is treated as a successful lookup.
            if (wsDorvitecGeneric.ReturnID > 0)
            {
                if (_IsCheckStock)
                {
                    if (!CheckStock(goods, counts))
                    {
                        return false;
                    }
                }
                string filter = "GoodsID = '{0}' and ColorID = '{1}' and GoodsLong = '{2}' and GoodsSize = '{3}'";
                filter = string.Format(filter, goods.GoodsId, goods.ColorId, goods.GoodsLong, goods.GoodsSize);
                // One row per goods, color, length and size: a repeat scan adds to that row's
                // Counts, and Barcode holds the barcode of the last scan merged into it.
                DataRow[] rows = _dsReadData.Tables["GoodsTable"].Select(filter);
                DataRow dr;
                if (rows.Length > 0)
                {
                    dr = rows[0];
                }
                else
                {
                    dr = _dsReadData.Tables["GoodsTable"].NewRow();
                    _dsReadData.Tables["GoodsTable"].Rows.Add(dr);
                }
                dr["Barcode"] = barcode;
                dr["Counts"] = GenericObject.ConvertToInt(dr["Counts"]) + counts;
                dr["GoodsID"] = goods.GoodsId;
                dr["GoodsName"] = goods.GoodsName;
                dr["Pattern"] = goods.Pattern;
                dr["Item"] = goods.Item;
                dr["UnitPrice"] = goods.UnitPrice;
                dr["ColorID"] = goods.ColorId;
                dr["ColorName"] = goods.ColorName;
                dr["GoodsLong"] = goods.GoodsLong;
                dr["GoodsSize"] = goods.GoodsSize;
                // The row's index in the table is turned into a grid row handle so the view
                // focuses the row just changed.
                int iFocusedRow = _dsReadData.Tables["GoodsTable"].Rows.IndexOf(dr);
                gvData.FocusedRowHandle = gvData.GetRowHandle(iFocusedRow);

                return true;
            }
            else
            {
                ReturnMessage = GetCaption("NoBarcode");
                return false;
            }
        }
        /// <summary>
        /// Like GetGoodsByBarcode, but the goods come from the goods number, color, length and size
        /// chosen in inputGoods1, and the row key is built from those boxes.
        /// </summary>
        private bool GetGoodsByGoodsNo(int counts)
        {
            if (!wsDorvitecGeneric.IsExistGoods(_GlobalDorvitec.UserID, inputGoods1.txtGoodsID.Text))
            {
                ReturnMessage = GetCaption("GoodsNotExistOrNoRight");
                return false;
            }
            WsDorvitecGeneric.Goods goods = wsDorvitecGeneric.GetGoods2ByDetail(inputGoods1.txtGoodsID.Text, _ShopID, inputGoods1.cboColor.Text, inputGoods1.cboLong.Text, inputGoods1.cboSize.Text);

            if (wsDorvitecGeneric.ReturnID > 0)
            {
                if (_IsCheckStock)
                {
                    if (!CheckStock(goods, counts))
                    {
                        return false;
                    }
                }
                string[] color = inputGoods1.cboColor.Text.Split(new char[] { '：' });
                string filter = "GoodsID = '{0}' and ColorID = '{1}' and GoodsLong = '{2}' and GoodsSize = '{3}' ";
                filter = string.Format(filter, goods.GoodsId, color[0], inputGoods1.cboLong.Text, inputGoods1.cboSize.Text);
                DataRow[] rows = _dsReadData.Tables["GoodsTable"].Select(filter);
                DataRow dr;
                if (rows.Length > 0)
                {
                    dr = rows[0];
                }
                else
                {
                    dr = _dsReadData.Tables["GoodsTable"].NewRow();
                    _dsReadData.Tables["GoodsTable"].Rows.Add(dr);
                }
                // Keeps the row's current barcode, passed through ConvertToString, so a row first
                // created by a scan keeps its barcode.
                dr["Barcode"] = GenericObject.ConvertToString(dr["Barcode"]);
                dr["Counts"] = GenericObject.ConvertToInt(dr["Counts"]) + counts;
                dr["GoodsID"] = goods.GoodsId;
                dr["GoodsName"] = goods.GoodsName;
                dr["Pattern"] = goods.Pattern;
                dr["Item"] = goods.Item;
                dr["UnitPrice"] = goods.UnitPrice;
                dr["ColorID"] = color[0];
                // The color name is the text after the full-width colon, or empty when the box
                // holds no colon.
                dr["ColorName"] = color.Length > 1 ? color[1] : "";
                dr["GoodsLong"] = inputGoods1.cboLong.Text;
                dr["GoodsSize"] = inputGoods1.cboSize.Text;
                int iFocusedRow = _dsReadData.Tables["GoodsTable"].Rows.IndexOf(dr);
                gvData.FocusedRowHandle = gvData.GetRowHandle(iFocusedRow);

                return true;
            }
            else
            {
                ReturnMessage = GetCaption("GoodsNotExist");
                return false;
            }
        }

        /// <summary>
        /// Appends one rejected entry; the error view shows these rows until Clear is used.
        /// </summary>
        private void SetErrorMessage(string barcode, int counts, string msg)
        {
            DataRow drError = _dsReadData.Tables["ErrorTable"].NewRow();
            drError["Barcode"] = barcode;
            drError["Counts"] = counts;
            drError["Message"] = msg;
            _dsReadData.Tables["ErrorTable"].Rows.Add(drError);
        }

        /// <summary>
        /// Acts only on Enter. With the Packing option on, the trimmed text goes to the lookup as
        /// typed; otherwise it is first normalized by the barcode option.
        /// </summary>
        private void txtBarcode_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                string barCode = "";
                if (GlobalDorvitec.CacheManager.GetOption("Packing").Trim() == "1")
                {
                    barCode = inputGoods1.txtBarcode.Text.Trim();
                }
                else
                {
                    barCode = Dorvitec.Common.Utility.GetBarcodeByOption(inputGoods1.txtBarcode.Text.Trim());
                }
                if (barCode != "")
                {
                    // The count box mask allows a minus sign, so a negative count subtracts: a row
                    // at 5 scanned with -2 drops to 3.
                    int counts = GenericObject.ConvertToInt(txtCount.Text);
                    if (GetGoodsByBarcode(barCode, counts))
                    {
                        gvData.BestFitColumns();
                        bSFile.BarcodeScanSoundFileResult(true);
                    }
                    else
                    {
                        SetErrorMessage(barCode, counts, ReturnMessage);
                        Dorvitec.Common.Utility.ShowMessage(ReturnMessage);
                        bSFile.BarcodeScanSoundFileResult(false);
                    }
                    // The box is cleared after every non-empty attempt, success or failure, ready
                    // for the next scan.
                    inputGoods1.txtBarcode.Text = "";
                }
            }
        }

        /// <summary>
        /// Empties both tables, including the rows merged from the bill at Load; neither bill is
        /// merged again.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            _dsReadData.Tables["GoodsTable"].Rows.Clear();
            _dsReadData.Tables["ErrorTable"].Rows.Clear();
            inputGoods1.txtBarcode.Select();
        }

        /// <summary>
        /// Switches the grid back to GoodsTable and rebuilds its columns and captions.
        /// </summary>
        private void txtBarcode_Enter(object sender, EventArgs e)
        {
            gcData.DataMember = "GoodsTable";
            gvData.PopulateColumns();
            SetGridCaptions();
        }

        /// <summary>
        /// Delete removes the focused row from whichever table the view shows; the null check
        /// covers the case where no data row is focused.
        /// </summary>
        private void gvData_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DataRow dr = gvData.GetDataRow(gvData.FocusedRowHandle);
                if (dr != null)
                    (gvData.DataSource as DataView).Table.Rows.Remove(dr);
            }
        }

        private void btnExportToExcel_Click(object sender, EventArgs e)
        {
            // RowCount counts the rows of the table currently shown, so the error view can be
            // exported too.
            if (gvData.RowCount == 0)
            {
                MessageBox.Show(GetCaption("NoData"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.FileName = "BarcodeImportInfo.xls";
            saveDialog.DefaultExt = "xls";
            saveDialog.Filter = "Excel files (*.xls)|*.xls|All files (*.*)|*.*";
            string fileName = "";
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                fileName = saveDialog.FileName;
                // ExportToXls writes the view as shown, so hidden columns are not exported.
                gvData.ExportToXls(fileName);
                MessageBox.Show(GetCaption("ExportSuccessful"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        #endregion

        #region -- Event Function -------------------------------

        void inputGoods1_BtnOkGoodsClick(object sender, EventArgs e)
        {
            // Failure messages from the goods-number path are shown but, unlike barcode entries,
            // not added to ErrorTable.
            if (!GetGoodsByGoodsNo(GenericObject.ConvertToInt(txtCount.Text)))
            {
                Dorvitec.Common.Utility.ShowMessage(ReturnMessage);
            }
        }

        void btnOkBarcode_Click(object sender, EventArgs e)
        {
            // Synthesizes an Enter key so the button runs the same path as pressing Enter in the
            // barcode box.
            KeyEventArgs args = new KeyEventArgs(Keys.Return);
            txtBarcode_KeyUp(null, args);
        }

        private void FormBarcodeScan2_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key press on the form goes to inputGoods1.SwitchInput.
            inputGoods1.SwitchInput(e);
        }

        #endregion
 
    }
}
