/*
 * Lets a user build a list of goods by scanning barcodes one at a time or by importing a collector
 * text file, and shows the result in a grid bound to one in-memory DataSet that holds a goods
 * table and an error table. On Enter, a scan resolves either a single barcode through the goods
 * service, adding its count to the row for the same goods, color, length, size and location, or a
 * carton barcode that expands into one row per non-zero size. Failed lookups are appended to the
 * error table, and a toggle button swaps that table into the grid. The file import looks up all
 * its rows in one call, moves rejected ones into the error table and rewrites the source file with
 * the rows it did not take. The lookups read the work type, reference set, current bill, carton
 * list, warehouse and location flag, so these must be set before the form is shown.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;
using Dorvitec;
using Dorvitec.Common;
using Dorvitec.Generic;
using QuabeNia;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils;
using DevExpress.Data;
using Dorvitec.Windows;
using Torvoza.Fgs.Agent;
using Torvoza.Eip.BusinessCommon;

namespace QuabeNia
{
    /// <summary>
    /// The designer gives the OK and Cancel buttons DialogResult values, so either one closes the
    /// dialog without a handler here; the caller reads the scanned goods through SamplingData.
    /// </summary>
    public class FormWarehouseBarcodeScan : Dorvitec.Windows.FormDialogDorvitec
    {
        /// <summary>
        /// Only ShopWorkType.出货单, together with a non-null reference set, turns on the quantity
        /// limit in CheckDifferent. The default 未定义 leaves scans unlimited.
        /// </summary>
        ShopWorkType _ShopWorkType = ShopWorkType.未定义;
        /// <summary>
        /// Used only to pick the rejection text when CheckDifferent refuses a quantity. It does not
        /// decide whether the limit applies.
        /// </summary>
        ShopWorkType _ShopWorkTypeRef = ShopWorkType.未定义;
        /// <summary>
        /// Reference set for CheckDifferent. Its GoodsTable rows link to ColorLongSizeTable rows
        /// through PrimaryKey and ForeignKey, and the size columns there hold the allowed
        /// quantities.
        /// </summary>
        private DataSet _DsDifferent = null;
        /// <summary>
        /// Bill being edited, whose quantities count toward the limit. CheckDifferent reads its
        /// tables without a null check whenever the limit applies, so it must be set in that case.
        /// </summary>
        private DataSet _DsCurrentBill = null;
        /// <summary>
        /// 是否是代配单
        /// </summary>
        public bool isDp = false;
        /// <summary>
        /// Passed to GetGoodsByUser on every scan. Goods this user cannot get are reported with the
        /// same NoBarcode message as an unknown code.
        /// </summary>
        public string UserID = string.Empty;
        /// <summary>
        /// Selects the batch price when isDp is set, and is passed to the file lookup.
        /// </summary>
        public string CustomerID = string.Empty;


        /// <summary>
        /// Created in GenerateDataSet during Load and written by every scan, import, delete and
        /// clear. It stays null until Load has run.
        /// </summary>
        private DataSet _dsReadData;
        /// <summary>
        /// Plays the success or failure sound after each manual scan.
        /// </summary>
        private BarcodeScanSoundFile bSFile = new BarcodeScanSoundFile();
        /// <summary>
        /// Goods service client used for barcode, user-goods and batch-price lookups on manual
        /// scans.
        /// </summary>
        WebServiceDorvitecGeneric wsDorvitecGeneric = new WebServiceDorvitecGeneric();
        /// <summary>
        /// The file import keeps only rows whose 编号 equals this value (trimmed, case-insensitive).
        /// Rows of a file without a 编号 column are stamped with it.
        /// </summary>
        string _WarehouseNo = "";

        /// <summary>
        /// Trimmed carton barcodes already accepted. It is shared by reference through ListCarton
        /// and must be non-null before any carton scan. A carton stays refused for as long as the
        /// caller keeps passing the same list.
        /// </summary>
        ArrayList listCarton = null;

        #region 属性
        /// <summary>
        /// Valid only after Load, because _dsReadData is null before GenerateDataSet runs.
        /// </summary>
        public DataTable SamplingData
        {
            get { return _dsReadData.Tables["GoodsTable"]; }
        }

        /// <summary>
        /// These setters are write-only and store values that scans and imports read later, so a
        /// change applies from the next scan onward.
        /// </summary>
        public DataSet DsDifferent
        {
            set { _DsDifferent = value; }
        }
        public DataSet DsCurrentBill
        {
            set { _DsCurrentBill = value; }
        }
        public ShopWorkType ShopWorkType
        {
            set { _ShopWorkType = value; }
        }
        public ShopWorkType ShopWorkTypeRef
        {
            set { _ShopWorkTypeRef = value; }
        }
        public ArrayList ListCarton
        {
            get { return listCarton; }
            set { listCarton = value; }
        }
        public string WarehouseNo
        {
            set { _WarehouseNo = value; }
        }

        private bool _IsHasLocation = false;
        /// <summary>
        /// Must be set before Load. GenerateDataSet adds the Location column only if the flag is
        /// already true. The setter also shows the location label and box, which exist from the
        /// constructor on.
        /// </summary>
        public bool IsHasLocation
        {
            set
            {
                _IsHasLocation = value;
                lblLocation.Visible = value;
                txtLocation.Visible = value;
            }
        }
        private System.ComponentModel.IContainer components = null;
        private ButtonDorvitec btnSelectFile;
        private ImageList imageList1;
        private ButtonDorvitec btnCancel;
        private ButtonDorvitec btnOK;
        private DataGridViewDorvitec gcData;
        private DevExpress.XtraGrid.Views.Grid.GridView gvData;
        private OpenFileDialog fileDialog;
        private ButtonDorvitec btnExchange;
        private TextBoxDorvitec txtBarcode;
        private LabelDorvitec lblBarcode;
        private LabelDorvitec lblCount;
        private TextBoxDorvitec txtCount;
        private ButtonDorvitec btnClear;
        private CheckBoxDorvitec chkBoxNo;
        private TextBoxDorvitec txtLocation;
        private LabelDorvitec lblLocation;
        #endregion
        public FormWarehouseBarcodeScan()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Builds both tables once per form. The grid shows whichever table DataMember names, and
        /// the rest of the class reads and writes the tables by name.
        /// </summary>
        private void GenerateDataSet()
        {
            _dsReadData = new DataSet("FileName");
            DataTable errTable = new DataTable("ErrorTable");
            errTable.Columns.Add(new DataColumn("Barcode", typeof(string)));
            // Counts is an int here, so a file quantity that arrives as text is converted when
            // written.
            errTable.Columns.Add(new DataColumn("Counts", typeof(int)));
            errTable.Columns.Add(new DataColumn("Message", typeof(string)));
            _dsReadData.Tables.Add(errTable);

            DataTable goodsTable = new DataTable("GoodsTable");
            goodsTable.Columns.Add(new DataColumn("Barcode", typeof(string)));
            goodsTable.Columns.Add(new DataColumn("Counts", typeof(int)));
            goodsTable.Columns.Add(new DataColumn("GoodsID", typeof(string)));
            goodsTable.Columns.Add(new DataColumn("GoodsName", typeof(string)));
            goodsTable.Columns.Add(new DataColumn("UnitPrice", typeof(decimal)));
            goodsTable.Columns.Add(new DataColumn("ColorID", typeof(string)));
            goodsTable.Columns.Add(new DataColumn("ColorName", typeof(string)));
            goodsTable.Columns.Add(new DataColumn("GoodsLong", typeof(string)));
            goodsTable.Columns.Add(new DataColumn("GoodsSize", typeof(string)));
            // Money is an expression column, so it recomputes whenever UnitPrice or Counts
            // changes. Example: 3 at 12.50 shows 37.50. A row with no UnitPrice, such as one whose
            // batch price was not found, has a null Money.
            goodsTable.Columns.Add(new System.Data.DataColumn("Money", typeof(decimal), "UnitPrice * Counts"));
            // The flag is read once at this point. Turning it on later shows the box, but the
            // table has no Location column to hold the value.
            if (_IsHasLocation)
            {
                goodsTable.Columns.Add(new DataColumn("Location", typeof(string)));
            }
            _dsReadData.Tables.Add(goodsTable);
            // Binding the whole set rather than one table lets the toggle and the import switch
            // tables by changing DataMember alone.
            gcData.DataSource = _dsReadData;
        }

        /// <summary>
        /// Captions are loaded first so that every GetCaption call below resolves. PopulateColumns
        /// must follow the DataMember assignment so the column list matches the goods table before
        /// SetGridCaptions formats it.
        /// </summary>
        private void FormBarcodeScan_Load(object sender, EventArgs e)
        {
            LoadCaptionsProperty("BarcodeScan");
            GenerateDataSet();
            gcData.DataMember = "GoodsTable";
            gvData.PopulateColumns();
            SetGridCaptions();

            this.Text = GetCaption("Title");
            lblBarcode.Text = GetCaption("Barcode");
            lblCount.Text = GetCaption("Counts");
            btnClear.Text = GetCaption("Clear");
            btnOK.Text = GetCaption("Ok");
            btnCancel.Text = GetCaption("Cancel");
            btnSelectFile.Text = GetCaption("SelectFile");
            // The toggle stays hidden until a file import. Its ButtonName names the table a click
            // will switch to, not the table on screen, so "Error" means the goods are showing.
            btnExchange.Visible = false;
            btnExchange.ButtonName = "Error";
            btnExchange.Text = GetCaption(btnExchange.ButtonName);
            txtBarcode.Select();
        }

        /// <summary>
        /// Flips between the goods and error tables and sets the caption to name the other one.
        /// Columns are rebuilt each time because the two tables have different columns.
        /// </summary>
        private void btnExchange_Click(object sender, EventArgs e)
        {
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
            gvData.PopulateColumns();
            SetGridCaptions();
        }

        /// <summary>
        /// Hides columns that the import's merge can add to the goods table (status, stock quantity
        /// and others), each only if present. It then sets the footer summaries and shows Location
        /// only when locations are on.
        /// </summary>
        private void SetGridCaptions()
        {
            base.SetGridViewCaptions(gvData);
            if (gvData.Columns["FieldName"] != null)
            {
                gvData.Columns["FieldName"].Visible = false;
            }
            if (gvData.Columns["StockQuantity"] != null)
            {
                gvData.Columns["StockQuantity"].Visible = false;
            }
            if (gvData.Columns["Status"] != null)
            {
                gvData.Columns["Status"].Visible = false;

            }
            if (gvData.Columns["Brand"] != null)
            {
                gvData.Columns["Brand"].Visible = false;
            }
            if (gvData.Columns["Location"] != null)
            {
                gvData.Columns["Location"].Caption = "仓位";
                gvData.Columns["Location"].Visible = _IsHasLocation;
            }
            if (gvData.Columns["Pattern"] != null)
            {
                gvData.Columns["Pattern"].Visible = false;
            }
            if (gvData.Columns["Item"] != null)
            {
                gvData.Columns["Item"].Visible = false;
            }
            if (gvData.Columns["CartonMark"] != null)
            {
                gvData.Columns["CartonMark"].Visible = false;
            }

            gvData.OptionsNavigation.AutoFocusNewRow = true;
            gvData.OptionsView.ShowFooter = true;
            gvData.OptionsView.ColumnAutoWidth = false;
            // Barcode and Counts exist in both tables, so these lines work for either. The Barcode
            // footer counts rows, not pieces; Counts sums pieces.
            gvData.Columns["Barcode"].SummaryItem.FieldName = "Barcode";
            gvData.Columns["Barcode"].SummaryItem.SummaryType = SummaryItemType.Count;
            gvData.Columns["Barcode"].SummaryItem.DisplayFormat = GetCaption("RecorderCount") + "{0}";
            gvData.Columns["Counts"].SummaryItem.FieldName = "Counts";
            gvData.Columns["Counts"].SummaryItem.SummaryType = SummaryItemType.Sum;
            // Money exists only in the goods table, so its sum is set only when that table is
            // shown; on the error table the lookup would return null.
            if (gcData.DataMember == "GoodsTable")
            {
                gvData.Columns["Money"].SummaryItem.FieldName = "Money";
                gvData.Columns["Money"].SummaryItem.SummaryType = SummaryItemType.Sum;
            }
            gvData.BestFitColumns();
        }

        /// <summary>
        /// If the error table is on screen, the toggle is flipped back to goods first, so the
        /// imported rows appear in the table the user is looking at.
        /// </summary>
        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            if (btnExchange.ButtonName == "Data")
            {
                btnExchange_Click(null, null);
            }
            GetDataFromFileByEachLine();
            txtBarcode.Select();
        }

        /// <summary>
        /// Reads a text file line by line after skipping its header. Each line is split on straight
        /// or curly quotes, ASCII or full-width commas and spaces. The first non-empty field
        /// becomes the barcode and the first later all-digit field the count. Each pair then goes
        /// through the same lookup as a manual scan.
        /// </summary>
        private void GetDataFromFile()
        {
            fileDialog.DefaultExt = "txt";
            fileDialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                gcData.DataMember = "GoodsTable";
                gvData.PopulateColumns();
                SetGridCaptions();

                StreamReader sr = new StreamReader(fileDialog.FileName);
                sr.ReadLine();
                string line = "";
                string[] fields;
                string barcode = "";
                int counts = 0;
                bool hasCounts = false;
                int i = 0;
                while ((line = sr.ReadLine()) != null)
                {
                    hasCounts = false;
                    barcode = "";
                    counts = 0;
                    // Example: the line "A123", 4 yields the fields A123 and 4, giving barcode
                    // A123 and count 4. A line holding only A123 has no count and goes to the
                    // error table with count 0 and the ReadError message.
                    fields = line.Split(new char[] { '"', '“', '”', ',', '，', ' ' });
                    for (i = 0; i < fields.Length; i++)
                    {
                        if (fields[i] == "")
                        {
                            continue;
                        }
                        if (barcode == "" && fields[i] != null)
                        {
                            barcode = fields[i];
                        }
                        else if (barcode != "" && Regex.IsMatch(fields[i], "^[0-9]+$"))
                        {
                            // The regex admits any run of digits, so a value beyond Int32.MaxValue
                            // makes Convert.ToInt32 throw, and this method catches nothing.
                            counts = Convert.ToInt32(fields[i]);
                            hasCounts = true;
                            break;
                        }
                    }
                    if (!hasCounts)
                    {
                        SetErrorMessage(barcode, counts, GetCaption("ReadError"));
                        continue;
                    }
                    else
                    {
                        // The location typed in the box applies to every line of the file.
                        if (!GetGoodsByBarcode(barcode, counts, txtLocation.Text))
                            SetErrorMessage(barcode, counts, ReturnMessage);
                    }
                }
                // Closed only on the normal path; an exception while reading leaves the reader
                // open.
                sr.Close();
                gvData.BestFitColumns();
                btnExchange.Visible = true;
                btnExchange.ButtonName = "Error";
                btnExchange.Text = GetCaption(btnExchange.ButtonName);
            }
        }

        /// <summary>
        /// 根据箱号条码获取箱子明细
        /// </summary>
        /// <param name="barcode"></param>
        /// <param name="counts"></param>
        /// <returns></returns>
        private bool GetGoodsByBoxNoBarcode(string barcode, int counts)
        {
            /*基本验证*/
            if (listCarton.Contains(barcode.Trim()))
            {
                // Checked on the trimmed code before any lookup, so a repeated carton costs no
                // service call.
                ReturnMessage = "箱条码不能扫两次";
                return false;
            }

            // Only the first detail row is read. It carries one goods with a quantity per size in
            // columns S1, S2 and so on, matched by position to the goods' size list. Row counts
            // come from those columns, not from the count box.
            DataTable dtContent = Torvoza.Fgs.Agent.Boxes.GetBoxDetail(barcode);
            if (GenericObject.IsHasRow(dtContent))
            {
                // The carton is recorded before the goods check below, so a rescan meets the
                // duplicate rule even when this call ends up returning false.
                listCarton.Add(barcode.Trim());

                DataRow drContent = dtContent.Rows[0];
                WsDorvitecGeneric.Goods goods = wsDorvitecGeneric.GetGoodsByUser(UserID, GenericObject.ConvertToString(drContent["Goods_No"]));
                string[] sizeArray = _DorvitecGeneric.GetGoodsSizeList(GenericObject.ConvertToString(drContent["Goods_No"]));
                if (goods != null)
                {
                    // Example: size list S, M, L with S1=2, S2=0, S3=5 adds two rows, 2 of S and 5
                    // of L, each with the carton code as Barcode. These rows are always appended
                    // rather than merged with existing ones, and they are not checked by
                    // CheckDifferent.
                    for (int i = 1; i <= sizeArray.Length; i++)
                    {
                        if (GenericObject.ConvertToInt(drContent["S" + i.ToString()]) == 0)
                        {
                            continue;
                        }
                        DataRow dr = _dsReadData.Tables["GoodsTable"].NewRow();
                        dr["Barcode"] = barcode;
                        dr["Counts"] = drContent["S" + i.ToString()];
                        dr["GoodsID"] = drContent["Goods_No"];
                        dr["GoodsName"] = drContent["Goods_Name"];
                        // With isDp the customer's batch price is used, and if none is returned
                        // UnitPrice stays null. Otherwise the user's goods price is used.
                        if (isDp)
                        {
                            WsDorvitecGeneric.CustomerGoodsPrice custprice = wsDorvitecGeneric.GetPriceByBatch(CustomerID, GenericObject.ConvertToString(drContent["Goods_No"]));
                            if (custprice != null)
                                dr["UnitPrice"] = custprice.DpPrice;
                        }
                        else
                            dr["UnitPrice"] = goods.UnitPrice;
                        dr["ColorID"] = drContent["ColorId"];
                        dr["ColorName"] = drContent["Color"];
                        dr["GoodsLong"] = drContent["Long"];
                        dr["GoodsSize"] = sizeArray[i - 1];
                        _dsReadData.Tables["GoodsTable"].Rows.Add(dr);
                    }
                    return true;
                }
                else
                {
                    ReturnMessage = GetCaption("NoBarcode");
                    return false;
                }
            }
            else
            {
                ReturnMessage = GetCaption("NoBarcode");
                return false;
            }
        }

        /// <summary>
        /// Resolves one code to goods, requires the user to have access to it and the quantity
        /// limit to pass, then adds the count to the matching grid row or to a new one. On failure
        /// it leaves the reason in ReturnMessage for the caller to log.
        /// </summary>
        private bool GetGoodsByBarcode(string barcode, int counts, string location)
        {
            /*获得码单的余额*/
            if (GlobalDorvitec.CacheManager.GetOption("Packing").Trim() == "1")
            {
                DataTable dtQty = Torvoza.Fgs.Agent.Generic.GetBarCodeQtyByBarCode(barcode);
                if (GenericObject.IsHasRow(dtQty))
                {
                    if (counts == 1)
                    {
                        counts = GenericObject.ConvertToInt(dtQty.Rows[0]["Quantity"]) == 0 ? counts : GenericObject.ConvertToInt(dtQty.Rows[0]["Quantity"]);
                    }
                    barcode = GenericObject.ConvertToString(dtQty.Rows[0]["barcode"]);
                }
            }

            WsDorvitecGeneric.Goods2 goodsInfo = wsDorvitecGeneric.GetGoods2ByBarcode(barcode);
            if (goodsInfo != null)
            {
                WsDorvitecGeneric.Goods userGoods = wsDorvitecGeneric.GetGoodsByUser(UserID, goodsInfo.GoodsId);
                if (userGoods == null)
                {
                    ReturnMessage = GetCaption("NoBarcode");
                    return false;
                }
                // The limit check sees the count after the packing-slip substitution, and runs
                // before any row is touched, so a rejected scan leaves the grid unchanged.
                if (!CheckDifferent(counts, goodsInfo.GoodsId, goodsInfo.ColorId, goodsInfo.GoodsLong, goodsInfo.GoodsSize))
                {
                    return false;
                }

                // A row's identity is goods, color, length and size, plus location when locations
                // are on. The location compared is the box's current text.
                string filter = "";
                if (_IsHasLocation)
                    filter = "GoodsID = '{0}' and ColorID = '{1}' and GoodsLong = '{2}' and GoodsSize = '{3}'and Location='{4}'";
                else
                    filter = "GoodsID = '{0}' and ColorID = '{1}' and GoodsLong = '{2}' and GoodsSize = '{3}'";
                DataRow[] drs = _dsReadData.Tables["GoodsTable"].Select(
                    string.Format(filter, goodsInfo.GoodsId, goodsInfo.ColorId, goodsInfo.GoodsLong, goodsInfo.GoodsSize, txtLocation.Text));
                DataRow dr;
                // The first match is reused. New rows are only created when nothing matches, so
                // each key normally has one row.
                if (drs.Length != 0)
                    dr = drs[0];
                else
                {
                    // The new row is added before its fields are filled, so its Counts is still
                    // null when read below.
                    dr = this._dsReadData.Tables["GoodsTable"].NewRow();
                    _dsReadData.Tables["GoodsTable"].Rows.Add(dr);
                }
                // Barcode is overwritten with the latest code. Example: scanning the same size
                // twice with count 2 leaves one row with Counts 4 showing the second barcode.
                dr["Barcode"] = barcode;
                dr["Counts"] = GenericObject.ConvertToInt(dr["Counts"]) + counts;
                dr["GoodsID"] = goodsInfo.GoodsId;
                dr["GoodsName"] = goodsInfo.GoodsName;
                // Same pricing rule as for cartons. With isDp and no batch price, an existing row
                // keeps its earlier UnitPrice.
                if (isDp)
                {
                    WsDorvitecGeneric.CustomerGoodsPrice custprice = wsDorvitecGeneric.GetPriceByBatch(CustomerID, goodsInfo.GoodsId);
                    if (custprice != null)
                        dr["UnitPrice"] = custprice.DpPrice;
                }
                else
                    dr["UnitPrice"] = goodsInfo.UnitPrice;
                dr["ColorID"] = goodsInfo.ColorId;
                dr["ColorName"] = goodsInfo.ColorName;
                dr["GoodsLong"] = goodsInfo.GoodsLong;
                dr["GoodsSize"] = goodsInfo.GoodsSize;
                // Writing Location only when the flag is on matches the column that
                // GenerateDataSet created.
                if (_IsHasLocation)
                {
                    dr["Location"] = location;
                }

                return true;
            }
            else
            {
                ReturnMessage = GetCaption("NoBarcode");
                return false;
            }
        }

        /// <summary>
        /// Used only for a 出货单 with a reference set supplied; every other work type passes. The
        /// allowed quantity comes from the reference set's size field for this goods, color and
        /// length. The requested total is this scan plus the matching rows already in the grid (one
        /// per location when locations are on) plus the matching quantity in the current bill.
        /// Example: allowed 10, grid 4, bill 3, scan 5 gives 12 &gt; 10, so the scan is rejected.
        /// Goods missing from the reference set leave the allowed quantity at 0, so any positive
        /// scan is rejected.
        /// </summary>
        private bool CheckDifferent(int barcodeQty, string goodsNo, string colorID, string goodsLong, string size)
        {
            DataRow[] colorDrs = null;
            int refQty = 0;
            string field = "";
            if (this._ShopWorkType == ShopWorkType.出货单 && this._DsDifferent != null)
            {
                DataRow[] drs = this._DsDifferent.Tables["GoodsTable"].Select(
                string.Format("GoodsID='{0}'", goodsNo));
                if (drs.Length != 0)
                {
                    colorDrs = this._DsDifferent.Tables["ColorLongSizeTable"].Select(
                    string.Format("ForeignKey='{0}' and ColorID = '{1}' and GoodsLong = '{2}'",
                    GenericObject.ConvertToString(drs[0]["PrimaryKey"]), colorID, goodsLong));
                    if (colorDrs.Length != 0)
                    {
                        // The size column name is looked up once and reused for the current bill
                        // below, so both sides read the same size.
                        field = _DorvitecGeneric.GetSizeFieldName(goodsNo, size);
                        refQty = GenericObject.ConvertToInt(colorDrs[0][field]);
                    }
                }
                //检查当前单据
                string filter = string.Format("GoodsID = '{0}' and ColorID = '{1}' and GoodsLong = '{2}' and GoodsSize = '{3}'",
                    goodsNo, colorID, goodsLong, size);
                foreach (DataRow currentRow in this._dsReadData.Tables["GoodsTable"].Select(filter))
                {
                    barcodeQty += GenericObject.ConvertToInt(currentRow["Counts"]);
                }
                filter = string.Format("GoodsID = '{0}'", goodsNo);
                // The bill is matched first on goods, then on its color and length row through
                // ForeignKey, and only the first match at each step is read. If either step finds
                // nothing, the bill adds 0.
                DataRow currentBillRow = GenericObject.GetDataRowByDataTableSelect(this._DsCurrentBill.Tables["GoodsTable"], filter);
                if (currentBillRow != null)
                {
                    filter = string.Format("ForeignKey = '{0}' and ColorID = '{1}' and GoodsLong = '{2}'",
                        currentBillRow["PrimaryKey"].ToString(), colorID, goodsLong, size);
                    currentBillRow = GenericObject.GetDataRowByDataTableSelect(this._DsCurrentBill.Tables["ColorLongSizeTable"], filter);

                    if (currentBillRow != null)
                    {
                        if (string.IsNullOrEmpty(field))
                        {
                            field = _DorvitecGeneric.GetSizeFieldName(goodsNo, size);
                        }
                        barcodeQty += GenericObject.ConvertToInt(currentBillRow[field]);
                    }
                }

                // When the reference type is neither 配货单 nor _300订货单, the result is still false
                // but ReturnMessage is not set here.
                if (barcodeQty > refQty)
                {
                    if (this._ShopWorkTypeRef == ShopWorkType.配货单)
                    {
                        ReturnMessage = "出货单数量不能超过配货单数量";
                    }
                    else if (this._ShopWorkTypeRef == ShopWorkType._300订货单)
                    {
                        ReturnMessage = "出货单数量不能超过订货单数量";
                    }
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Only appends. Errors build up until Clear, and repeats of the same code are kept as
        /// separate rows.
        /// </summary>
        private void SetErrorMessage(string barcode, int counts, string msg)
        {
            DataRow dr = this._dsReadData.Tables["ErrorTable"].NewRow();
            dr["Barcode"] = barcode;
            dr["Counts"] = counts;
            dr["Message"] = msg;
            this._dsReadData.Tables["ErrorTable"].Rows.Add(dr);
        }

        /// <summary>
        /// Only the Return key acts, and the box's whole trimmed text is treated as one code.
        /// </summary>
        private void txtBarcode_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                string barcode = "";

                // With Packing 1 the raw text is passed on, because GetGoodsByBarcode resolves
                // packing slips itself. Otherwise the text goes through
                // Utility.GetBarcodeByOption, and an empty result skips the scan without clearing
                // the box.
                if (GlobalDorvitec.CacheManager.GetOption("Packing").Trim() == "1")//只需要扫描一次码单，就能获得scanData
                {
                    barcode = txtBarcode.Text.Trim();
                }
                else
                {
                    barcode = Utility.GetBarcodeByOption(txtBarcode.Text.Trim());
                }

                if (barcode != "")
                {
                    // The count box is read on every scan and is not reset, so it keeps its value
                    // (1 from the designer) for the scans that follow.
                    int counts = GenericObject.ConvertToInt(this.txtCount.Text);
                    bool isHas = false;
                    // The checkbox routes the code to the carton path, which ignores the count box
                    // and the location.
                    if (chkBoxNo.Checked)//箱号条码
                    {
                        isHas = GetGoodsByBoxNoBarcode(barcode, counts);
                    }
                    else
                    {
                        isHas = GetGoodsByBarcode(barcode, counts, txtLocation.Text);
                    }

                    if (isHas)
                    {
                        gvData.BestFitColumns();
                        bSFile.BarcodeScanSoundFileResult(true);
                    }
                    else  //如果出错，则打印出错信息
                    {
                        // A failure is signalled three ways: the failure sound, a row in the error
                        // table, and a message box.
                        bSFile.BarcodeScanSoundFileResult(false);
                        SetErrorMessage(barcode, counts, ReturnMessage);
                        Utility.ShowMessage(ReturnMessage, null);
                    }
                    // The box is cleared after success and after failure alike, ready for the next
                    // scan.
                    txtBarcode.Text = "";
                }
            }

        }

        /// <summary>
        /// Empties both tables but not the carton list, so cartons scanned before a clear are still
        /// refused.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            _dsReadData.Tables["GoodsTable"].Rows.Clear();
            _dsReadData.Tables["ErrorTable"].Rows.Clear();
            txtBarcode.Select();
        }

        private void txtBarcode_Enter(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Delete removes the focused row from whichever table is shown, with no confirmation. For
        /// the goods table this drops that row's whole accumulated count.
        /// </summary>
        private void gvData_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DataRow dr = gvData.GetDataRow(gvData.FocusedRowHandle);
                if (dr != null)
                    ((DataView)gvData.DataSource).Table.Rows.Remove(dr);
            }

        }
        /// <summary>
        /// 重写根据文件获得条形码数据的方法
        /// </summary>
        private void GetDataFromFileByEachLine()
        {
            // Imports a comma-separated collector file whose header names columns 编号, 条形码 and 数量,
            // in any order; only 条形码 is required. A missing 数量 means 1 per row and a missing 编号
            // means this warehouse. Good rows merge into the goods table, rejected ones go to the
            // error table, and the file is rewritten to hold what was not imported.
            StreamReader sr = null;

            WaitDialogForm wd = null;
            try
            {
                fileDialog.DefaultExt = "txt";
                fileDialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    wd = new WaitDialogForm();
                    wd.Caption = GetCaption("LoadingFile");
                    this.Cursor = Cursors.WaitCursor;
                    // Rebinds to the goods table whatever was showing, so the merge below is
                    // visible.
                    gcData.DataSource = _dsReadData;
                    gcData.DataMember = "GoodsTable";
                    gvData.PopulateColumns();
                    SetGridCaptions();

                    this.Cursor = Cursors.WaitCursor;

                    // Encoding.Default reads with the system ANSI code page. DatasetToTxtFile
                    // writes back with the same encoding.
                    sr = new StreamReader(fileDialog.FileName, Encoding.Default);
                    string line = "";
                    line = sr.ReadLine();
                    // An empty first line counts as a missing header. The method returns before
                    // anything is read, changed or copied.
                    if (string.IsNullOrEmpty(line))
                    {
                        MessageBox.Show(GetCaption("PleaseCheckFileFormat"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // The header is split on ASCII or full-width commas. Column names compare
                    // trimmed and case-insensitively.
                    string[] columnsText = line.Split(new char[] { ',', '，' });
                    int idIndex = GetColumnIndex("编号", columnsText);
                    int barcodeIndex = GetColumnIndex("条形码", columnsText);
                    int qtyIndex = GetColumnIndex("数量", columnsText);
                    if (barcodeIndex == -1)
                    {
                        MessageBox.Show(GetCaption("CheckFormat"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    System.Data.DataSet dsTxt = new DataSet();
                    System.Data.DataTable txtDt = new DataTable();
                    dsTxt.Tables.Add(txtDt);
                    // The staging table always holds its columns in the order 编号, 条形码, 数量,
                    // whatever order the header uses. The rewritten file uses this order too.
                    if (idIndex != -1)
                    {
                        txtDt.Columns.Add("编号", typeof(string));
                    }
                    if (barcodeIndex != -1)
                    {
                        txtDt.Columns.Add("条形码", typeof(string));
                    }
                    if (qtyIndex != -1)
                    {
                        txtDt.Columns.Add("数量", typeof(string));

                    }
                    DataRow workRow = null;
                    string[] rowText = null;
                    int qty = 0;
                    this.Cursor = Cursors.WaitCursor;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // Straight quotes and the left and right curly quotes are stripped before
                        // splitting.
                        line = line.Replace("\"", "");
                        line = line.Replace("“", "");
                        line = line.Replace("”", "");



                        // Blank lines, including lines made only of quotes, are skipped and never
                        // reach the lookup or the rewritten file.
                        if (string.IsNullOrEmpty(line))
                        {
                            continue;
                        }
                        // Data lines are indexed with the header's positions. A line with fewer
                        // fields than the highest index used throws, and the catch below reports
                        // it.
                        rowText = line.Split(new char[] { ',', '，' });
                        workRow = txtDt.NewRow();
                        txtDt.Rows.Add(workRow);
                        if (idIndex != -1)
                        {
                            workRow["编号"] = rowText[idIndex].Trim();
                        }
                        if (barcodeIndex != -1)
                        {
                            workRow["条形码"] = rowText[barcodeIndex].Trim();
                        }
                        if (qtyIndex != -1)
                        {
                            qty = 0;
                            // A quantity that does not parse becomes 0. It is stored as text,
                            // because the staging column is a string.
                            int.TryParse(rowText[qtyIndex], out qty);
                            workRow["数量"] = qty;
                        }
                    }

                    sr.Close();
                    this.Cursor = Cursors.WaitCursor;

                    if (dsTxt.Tables[0].Rows.Count > 0)
                    {
                        // Backup copy made before any rewrite: scan.txt is copied to scan.txt.txt,
                        // replacing any earlier backup. A file with no data rows gets no backup.
                        File.Copy(fileDialog.FileName, fileDialog.FileName + ".txt", true);
                    }
                    bool hasIDColumn = true;

                    if (!dsTxt.Tables[0].Columns.Contains("编号"))
                    {
                        dsTxt.Tables[0].Columns.Add("编号", typeof(string));
                        foreach (DataRow row in dsTxt.Tables[0].Rows)
                        {
                            row["编号"] = this._WarehouseNo;
                        }
                        hasIDColumn = false;
                    }

                    System.Data.DataSet dsClone = null;
                    // dsClone starts as a full copy, taken after 编号 has been stamped, so the rows
                    // are split by warehouse the same way in both sets.
                    if (dsTxt.Tables[0].Columns.Contains("编号"))
                    {
                        //过滤数据
                        dsClone = dsTxt.Copy();
                        if (hasIDColumn)//有编号列的话，就是从远程仓库文件，接收的货物，需要清除掉，不是此远程仓库的数据
                        {
                            for (int i = dsTxt.Tables[0].Rows.Count - 1; i >= 0; i--)
                            {
                                System.Data.DataRow row = dsTxt.Tables[0].Rows[i];
                                if (!GenericObject.ConvertToString(row["编号"]).Trim().Equals(this._WarehouseNo, StringComparison.OrdinalIgnoreCase))
                                {
                                    dsTxt.Tables[0].Rows.Remove(row);
                                }
                            }
                        }
                        // The copy keeps the opposite set, the rows for other warehouses, and is
                        // written back over the source file once the lookup has answered. Each
                        // import therefore removes the rows it takes from the file. Example: 10
                        // rows, 6 for this warehouse, imports 6 and leaves 4 in the file.
                        for (int i = dsClone.Tables[0].Rows.Count - 1; i >= 0; i--)
                        {
                            System.Data.DataRow row = dsClone.Tables[0].Rows[i];
                            if (GenericObject.ConvertToString(row["编号"]).Trim().Equals(this._WarehouseNo, StringComparison.OrdinalIgnoreCase))
                            {
                                dsClone.Tables[0].Rows.Remove(row);
                            }
                        }
                        // Without an ID column every row was stamped with this warehouse, so the
                        // copy ends up empty and is written without the added ID column. Only the
                        // header line and the rows the lookup rejects remain in the file.
                        if (!hasIDColumn)
                        {
                            dsClone.Tables[0].Columns.Remove("编号");
                        }
                    }


                    // The 数量 column added here is an int set to 1. It exists only in the staging
                    // table and its copy, not in dsClone.
                    if (!dsTxt.Tables[0].Columns.Contains("数量"))
                    {
                        dsTxt.Tables[0].Columns.Add("数量", typeof(int));
                        foreach (DataRow row in dsTxt.Tables[0].Rows)
                        {
                            row["数量"] = 1;
                        }
                    }
                    // This warehouse's rows as the file has them, for writing back the rejected ones.
                    System.Data.DataTable txtRows = dsTxt.Tables[0].Copy();
                    // The conversion changes only the table sent to the lookup, so txtRows keeps
                    // each code as written in the file.
                    foreach (DataRow row in dsTxt.Tables[0].Rows)
                    {
                        row["条形码"] = Utility.GetBarcodeByOption(GenericObject.ConvertToString(row["条形码"]));
                    }
                    // The whole table is looked up in one call. A negative ReturnID aborts before
                    // anything is merged, so the grid keeps its earlier rows and the file all of its
                    // rows.
                    System.Data.DataSet ds = _DorvitecGeneric.GetGoodsInfoByBarcodeEx(GlobalDorvitec.StaticUserID, this.CustomerID, this._WarehouseNo, dsTxt, false, false, false, true);
                    if (_DorvitecGeneric.ReturnID < 0)
                    {
                        MessageBox.Show(_DorvitecGeneric.ReturnMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    // Merge appends the result rows, including those with negative Status, which
                    // the loop below moves out. Merge also adds result columns that the goods
                    // table lacks, and they stay for later imports; SetGridCaptions hides the
                    // known ones.
                    this._dsReadData.Tables["GoodsTable"].Merge(ds.Tables[0]);
                    DataRow[] badRows = this._dsReadData.Tables["GoodsTable"].Select("Status < 0");
                    string errorMsg = "";
                    string strStatus = "";
                    foreach (DataRow badRow in badRows)
                    {
                        strStatus = GenericObject.ConvertToString(badRow["Status"]);
                        // Status codes -1 to -7 map to caption keys. -3 appends the stock quantity
                        // the service returned to its message.
                        switch (strStatus)
                        {
                            case "-1":
                                errorMsg = GetCaption("NoBarcode");
                                break;
                            case "-2":
                                errorMsg = GetCaption("NoAccessRight");
                                break;
                            case "-3":
                                errorMsg = GetCaption("StockNotEnough") + GenericObject.ConvertToString(badRow["StockQuantity"]);
                                break;
                            case "-4":
                                errorMsg = GetCaption("BarcodeGoodsNotExist");
                                break;
                            case "-5":
                                errorMsg = GetCaption("BarcodeColorNotExist");
                                break;
                            case "-6":
                                errorMsg = GetCaption("BarcodeLongNotExist");
                                break;
                            case "-7":
                                errorMsg = GetCaption("BarcodeSizeNotExist");
                                break;
                            default:
                                break;
                        }
                        SetErrorMessage(GenericObject.ConvertToString(badRow["Barcode"]), GenericObject.ConvertToInt(badRow["Counts"]), errorMsg);
                        // Rejected rows leave the goods table after being logged, so the grid
                        // keeps only accepted rows.
                        this._dsReadData.Tables["GoodsTable"].Rows.Remove(badRow);
                    }
                    // The file is rewritten only now, keeping the rows of this warehouse that the
                    // lookup rejected (one result row per file row) beside the other warehouses'.
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        if (GenericObject.ConvertToInt(ds.Tables[0].Rows[i]["Status"]) < 0)
                        {
                            // ImportRow keeps only columns that dsClone has. Rejected rows
                            // therefore go back with the file's own columns and barcodes as read,
                            // with no added 编号 or 数量.
                            dsClone.Tables[0].ImportRow(txtRows.Rows[i]);
                        }
                    }
                    // Overwrites the chosen file. String values are quoted, and the quote
                    // stripping above removes those quotes again on a later import of the same
                    // file.
                    DatasetToTxtFile(dsClone, fileDialog.FileName);

                    // Captions are redone because the merge may have added columns that need
                    // hiding.
                    SetGridCaptions();

                    gvData.BestFitColumns();
                    this.btnExchange.Visible = true;
                    this.btnExchange.ButtonName = "Error";
                    this.btnExchange.Text = this.GetCaption(this.btnExchange.ButtonName);

                }


            }
            catch (Exception ex)
            {
                // Any failure, such as a short data line or an unreadable file, ends in a message.
                // Rows merged before the failure stay in the grid.
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // The reader may already be closed on the normal path; closing it again has no
                // effect.
                if (sr != null)
                {
                    sr.Close();
                }
                this.Cursor = Cursors.Default;
                // The wait dialog exists only once a file was chosen, so a cancelled dialog skips
                // this.
                if (wd != null)
                {
                    wd.Caption = GetCaption("Done");
                    wd.Close();
                }
            }
        }

        /// <summary>
        /// Returns the position of the first header matching the name (trimmed, case-insensitive),
        /// or -1. With duplicate headers the leftmost one wins.
        /// </summary>
        private int GetColumnIndex(string columnName, string[] textColumns)
        {
            string column = "";
            for (int i = 0; i < textColumns.Length; i++)
            {
                column = textColumns[i];
                if (columnName.Trim().Equals(column.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }

            return -1;
        }
        /// <summary>
        /// 以数据集里的table的结构生成字符串，用逗号进行分割，保存在文件里
        /// 注意：如果字段是字符串，前后加上双引号
        /// </summary>
        /// <param name="ds">数据集</param>
        /// <param name="fullFileName">文件名，包含路径。如：d:\a.txt</param>
        private void DatasetToTxtFile(DataSet ds, string fullFileName)
        {
            // Opens with append set to false, so the file is replaced, not extended.
            // Encoding.Default matches the reader above.
            StreamWriter sw = new StreamWriter(fullFileName, false, Encoding.Default);
            string txtLine = "";
            int colCount = 0;
            //保存列名
            string columnName = "";
            // The header is the column names joined by commas, without quotes.
            foreach (DataColumn column in ds.Tables[0].Columns)
            {
                if (colCount != 0)
                {
                    columnName += ",";
                }
                columnName += column.ColumnName;
                colCount++;
            }
            sw.WriteLine(columnName);
            colCount = 0;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                //根据字段类型，确定是否加上双引号
                foreach (DataColumn column in ds.Tables[0].Columns)
                {
                    if (colCount != 0)
                    {
                        txtLine += ",";
                    }
                    // Quoting depends on the column type, not the value. Example: a staging row 编号
                    // W1, 条形码 A1, 数量 3 is written as "W1","A1","3", because all three staging
                    // columns are strings.
                    if (column.DataType.Equals(typeof(string)))
                    {
                        txtLine += "\"" + row[column].ToString() + "\"";
                    }
                    else
                    {
                        // Non-string values use ToString under the current culture.
                        txtLine += row[column].ToString();
                    }
                    colCount++;
                }
                sw.WriteLine(txtLine);
                txtLine = "";
                colCount = 0;
            }
            sw.Close();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the image list created by the designer. Other controls are released
            // through the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWarehouseBarcodeScan));
            this.btnSelectFile = new Dorvitec.Windows.ButtonDorvitec();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnCancel = new Dorvitec.Windows.ButtonDorvitec();
            this.btnOK = new Dorvitec.Windows.ButtonDorvitec();
            this.gcData = new Dorvitec.Windows.DataGridViewDorvitec();
            this.gvData = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.fileDialog = new System.Windows.Forms.OpenFileDialog();
            this.btnExchange = new Dorvitec.Windows.ButtonDorvitec();
            this.txtBarcode = new Dorvitec.Windows.TextBoxDorvitec();
            this.lblBarcode = new Dorvitec.Windows.LabelDorvitec();
            this.lblCount = new Dorvitec.Windows.LabelDorvitec();
            this.txtCount = new Dorvitec.Windows.TextBoxDorvitec();
            this.btnClear = new Dorvitec.Windows.ButtonDorvitec();
            this.chkBoxNo = new Dorvitec.Windows.CheckBoxDorvitec();
            this.txtLocation = new Dorvitec.Windows.TextBoxDorvitec();
            this.lblLocation = new Dorvitec.Windows.LabelDorvitec();
            ((System.ComponentModel.ISupportInitialize)(this.gcData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarcode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBoxNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocation.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSelectFile
            // 
            this.btnSelectFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectFile.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.btnSelectFile.Appearance.Options.UseForeColor = true;
            this.btnSelectFile.ButtonName = "SelectFile";
            this.btnSelectFile.ImageIndex = 2;
            this.btnSelectFile.ImageList = this.imageList1;
            this.btnSelectFile.Location = new System.Drawing.Point(15, 313);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.Size = new System.Drawing.Size(152, 30);
            this.btnSelectFile.TabIndex = 4;
            this.btnSelectFile.Text = "选择采集器文件";
            this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "261.gif");
            this.imageList1.Images.SetKeyName(1, "qr1.gif");
            this.imageList1.Images.SetKeyName(2, "011.gif");
            this.imageList1.Images.SetKeyName(3, "221.gif");
            this.imageList1.Images.SetKeyName(4, "qx1.gif");
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.btnCancel.Appearance.Options.UseForeColor = true;
            this.btnCancel.ButtonName = "";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ImageIndex = 0;
            this.btnCancel.ImageList = this.imageList1;
            this.btnCancel.Location = new System.Drawing.Point(589, 313);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 30);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.btnOK.Appearance.Options.UseForeColor = true;
            this.btnOK.ButtonName = "";
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.ImageIndex = 1;
            this.btnOK.ImageList = this.imageList1;
            this.btnOK.Location = new System.Drawing.Point(493, 313);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 30);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确定";
            // 
            // gcData
            // 
            this.gcData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // gcData.EmbeddedNavigator
            // 
            this.gcData.EmbeddedNavigator.Name = "";
            this.gcData.Location = new System.Drawing.Point(15, 38);
            this.gcData.MainView = this.gvData;
            this.gcData.Name = "gcData";
            this.gcData.Size = new System.Drawing.Size(667, 269);
            this.gcData.TabIndex = 5;
            this.gcData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvData});
            // 
            // gvData
            // 
            this.gvData.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gvData.GridControl = this.gcData;
            this.gvData.Name = "gvData";
            this.gvData.OptionsBehavior.Editable = false;
            this.gvData.OptionsCustomization.AllowFilter = false;
            this.gvData.OptionsView.ShowGroupPanel = false;
            this.gvData.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this.gvData.SynchronizeClones = false;
            this.gvData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvData_KeyDown);
            // 
            // btnExchange
            // 
            this.btnExchange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExchange.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.btnExchange.Appearance.Options.UseForeColor = true;
            this.btnExchange.ButtonName = "";
            this.btnExchange.ImageIndex = 3;
            this.btnExchange.ImageList = this.imageList1;
            this.btnExchange.Location = new System.Drawing.Point(183, 313);
            this.btnExchange.Name = "btnExchange";
            this.btnExchange.Size = new System.Drawing.Size(135, 30);
            this.btnExchange.TabIndex = 8;
            this.btnExchange.Text = "查看出错信息";
            this.btnExchange.Click += new System.EventHandler(this.btnExchange_Click);
            // 
            // txtBarcode
            // 
            this.txtBarcode.Location = new System.Drawing.Point(99, 11);
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new System.Drawing.Size(144, 21);
            this.txtBarcode.TabIndex = 9;
            this.txtBarcode.Enter += new System.EventHandler(this.txtBarcode_Enter);
            this.txtBarcode.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBarcode_KeyUp);
            // 
            // lblBarcode
            // 
            this.lblBarcode.BackColor = System.Drawing.Color.Transparent;
            this.lblBarcode.Location = new System.Drawing.Point(12, 9);
            this.lblBarcode.Name = "lblBarcode";
            this.lblBarcode.Size = new System.Drawing.Size(81, 24);
            this.lblBarcode.TabIndex = 10;
            this.lblBarcode.Text = "条形码";
            this.lblBarcode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCount
            // 
            this.lblCount.BackColor = System.Drawing.Color.Transparent;
            this.lblCount.Location = new System.Drawing.Point(323, 9);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(56, 24);
            this.lblCount.TabIndex = 11;
            this.lblCount.Text = "数量";
            this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCount
            // 
            this.txtCount.EditValue = "1";
            this.txtCount.Location = new System.Drawing.Point(385, 11);
            this.txtCount.Name = "txtCount";
            this.txtCount.Size = new System.Drawing.Size(48, 21);
            this.txtCount.TabIndex = 12;
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.btnClear.Appearance.Options.UseForeColor = true;
            this.btnClear.ButtonName = "";
            this.btnClear.ImageIndex = 4;
            this.btnClear.ImageList = this.imageList1;
            this.btnClear.Location = new System.Drawing.Point(397, 313);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(90, 30);
            this.btnClear.TabIndex = 13;
            this.btnClear.Text = "清空";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // chkBoxNo
            // 
            this.chkBoxNo.Location = new System.Drawing.Point(261, 12);
            this.chkBoxNo.Name = "chkBoxNo";
            this.chkBoxNo.Properties.Caption = "箱条码";
            this.chkBoxNo.Size = new System.Drawing.Size(75, 19);
            this.chkBoxNo.TabIndex = 14;
            // 
            // txtLocation
            // 
            this.txtLocation.EditValue = "";
            this.txtLocation.Location = new System.Drawing.Point(527, 10);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.Size = new System.Drawing.Size(119, 21);
            this.txtLocation.TabIndex = 70;
            this.txtLocation.Visible = false;
            // 
            // lblLocation
            // 
            this.lblLocation.BackColor = System.Drawing.Color.Transparent;
            this.lblLocation.Location = new System.Drawing.Point(462, 13);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(65, 14);
            this.lblLocation.TabIndex = 69;
            this.lblLocation.Text = "仓位：";
            this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblLocation.Visible = false;
            // 
            // FormWarehouseBarcodeScan
            // 
            this.ClientSize = new System.Drawing.Size(691, 355);
            this.Controls.Add(this.txtLocation);
            this.Controls.Add(this.lblLocation);
            this.Controls.Add(this.chkBoxNo);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.txtCount);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.lblBarcode);
            this.Controls.Add(this.txtBarcode);
            this.Controls.Add(this.btnExchange);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gcData);
            this.Controls.Add(this.btnSelectFile);
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "FormWarehouseBarcodeScan";
            this.Text = "条形码、数据采集方式录入";
            this.Load += new System.EventHandler(this.FormBarcodeScan_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gcData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarcode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBoxNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocation.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
