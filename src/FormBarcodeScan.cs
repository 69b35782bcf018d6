/*
 * Collects goods lines into a table for a caller from three inputs: a barcode typed or scanned
 * into the embedded input control, a goods number with color, long and size picked in that
 * control, or a collector text file. Load builds the goods table and the error table and binds the
 * grid, so ShopID, IsCheckStock, IsHasLocation and WorkType take full effect only when set before
 * the form is shown, and SamplingData is null until then. Barcode and goods-number entries go
 * through GetGoodsByBarcode or GetGoodsByGoodsNo. These may call CheckStock, then add the count to
 * the row with the same goods, color, long and size, or append a new row. A file import keeps this
 * shop's rows, looks them up one by one offline or in one service call online, and sends failures
 * to the error table. It then rewrites the file with the rows it did not take in, and the grid
 * shows either table, switched by the exchange button whose ButtonName holds that state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;
using Dorvitec.Common;
using Dorvitec.Generic;
using Dorvitec.Generic.WsDorvitecGeneric;
using Dorvitec.Windows;
using Torvoza.Fgs.Agent;
using Torvoza.Eip;
using DevExpress.Utils;

namespace QuabeNia
{
    public partial class FormBarcodeScan : FormDialogDorvitec
    {
        /// <summary>
        /// Created by GenerateDataSet during Load and bound to the grid. Both the entry paths and
        /// the grid's Counts editing change it in place. SamplingData hands out this same instance.
        /// </summary>
        private DataTable _DtGoodsTable;
        /// <summary>
        /// Holds one row per rejected entry (Barcode, Counts, Message), appended by
        /// SetErrorMessage. It is only emptied by the clear button, so errors from several imports
        /// pile up.
        /// </summary>
        private DataTable _DtErrorTable;
        private GlobalDorvitec _GlobalDorvitec;
        /// <summary>
        /// Empty means no shop. GetGoodsByBarcode and GetGoodsByGoodsNo then use the lookups
        /// without a shop, and a file import keeps only rows whose number trims to an empty string
        /// or was filled from this value.
        /// </summary>
        private string _ShopID = "";

        /// <summary>
        /// Told the outcome of each Enter in the barcode box: true after a row was added or
        /// updated, false after a rejection.
        /// </summary>
        private BarcodeScanSoundFile bSFile = new BarcodeScanSoundFile();

        /// <summary>
        /// This constructor leaves _IsExtentOfPower at false and does not touch the input control's
        /// extender label.
        /// </summary>
        public FormBarcodeScan(GlobalDorvitec gr)
        {
            InitializeComponent();
            _GlobalDorvitec = gr;
            // This constructor wires the same three input handlers as the extender
            // constructor. Keep both in step when adding a handler.
            this.inputGoods1.txtBarcode.KeyUp += new KeyEventHandler(txtBarcode_KeyUp);
            this.inputGoods1.btnOkBarcode.Click += new EventHandler(btnOkBarcode_Click);
            this.inputGoods1.BtnOkGoodsClick += new EventHandler<EventArgs>(inputGoods1_BtnOkGoodsClick);
            inputGoods1.SetGlobalObject = _GlobalDorvitec;
        }

        /// <summary>
        /// 带扩展器功能带有参数的构造函数
        /// </summary>
        /// <param name="gr"></param>
        /// <param name="isExtentOfPower">是否能使用扩展器功能</param>
        public FormBarcodeScan(GlobalDorvitec gr, bool isExtentOfPower)
        {
            InitializeComponent();
            _GlobalDorvitec = gr;
            _IsExtentOfPower = isExtentOfPower;

            inputGoods1.labFkes.Visible = isExtentOfPower;//控制对扩展器可见性
            inputGoods1._IsVisible = isExtentOfPower;//控制对扩展器可见性

            this.inputGoods1.txtBarcode.KeyUp += new KeyEventHandler(txtBarcode_KeyUp);
            this.inputGoods1.btnOkBarcode.Click += new EventHandler(btnOkBarcode_Click);
            this.inputGoods1.BtnOkGoodsClick += new EventHandler<EventArgs>(inputGoods1_BtnOkGoodsClick);
            inputGoods1.SetGlobalObject = _GlobalDorvitec;
        }

        /// <summary>
        /// Raised by the input control when a goods number entry is confirmed. The quantity comes
        /// from txtCount, whose default mask also allows a leading minus, so a count of -2 on a row
        /// holding 5 leaves 3. On failure GetGoodsByGoodsNo has set ReturnMessage, which is shown
        /// here.
        /// </summary>
        void inputGoods1_BtnOkGoodsClick(object sender, EventArgs e)
        {
            if (!GetGoodsByGoodsNo(GenericObject.ConvertToInt(txtCount.Text)))
            {
                Utility.ShowMessage(ReturnMessage, null);
            }
        }

        /// <summary>
        /// Fakes an Enter key so the button and the keyboard share txtBarcode_KeyUp. A null sender
        /// is fine because that handler only reads the key code.
        /// </summary>
        void btnOkBarcode_Click(object sender, EventArgs e)
        {
            KeyEventArgs kEventArgs = new KeyEventArgs(Keys.Return);

            txtBarcode_KeyUp(null, kEventArgs);
        }

        /// <summary>
        /// 生成DataSet
        /// </summary>
        private void GenerateDataSet()
        {
            //出错信息表
            DataTable errorTable = new DataTable("ErrorTable");
            // Column names match what SetErrorMessage writes, and Barcode and Counts share names
            // with the goods table so SetGridCaptions can set summaries on either table without
            // null checks.
            errorTable.Columns.Add(new DataColumn("Barcode", typeof(string)));
            errorTable.Columns.Add(new DataColumn("Counts", typeof(int)));
            errorTable.Columns.Add(new DataColumn("Message", typeof(string)));
            _DtErrorTable = errorTable;

            //数据表
            DataTable dt = new DataTable("GoodsTable");

            // GetGoodsByBarcode and GetGoodsByGoodsNo write these columns by name. The file import
            // renames the service result's columns to these names before merging.
            dt.Columns.Add(new DataColumn("Barcode", typeof(string)));
            dt.Columns.Add(new DataColumn("Counts", typeof(int)));
            dt.Columns.Add(new DataColumn("GoodsID", typeof(string)));
            dt.Columns.Add(new DataColumn("GoodsName", typeof(string)));
            dt.Columns.Add(new DataColumn("Pattern", typeof(string)));
            dt.Columns.Add(new DataColumn("Item", typeof(string)));
            dt.Columns.Add(new DataColumn("UnitPrice", typeof(decimal)));
            dt.Columns.Add(new DataColumn("ColorID", typeof(string)));
            dt.Columns.Add(new DataColumn("ColorName", typeof(string)));
            dt.Columns.Add(new DataColumn("GoodsLong", typeof(string)));
            dt.Columns.Add(new DataColumn("GoodsSize", typeof(string)));
            // An expression column that the DataTable computes itself and nothing writes to:
            // UnitPrice 12.5 with Counts 4 shows 50. The footer sums it when the goods table is
            // shown.
            dt.Columns.Add(new DataColumn("Money", typeof(decimal), "UnitPrice * Counts"));
            // FieldName, StockQuantity and Status are filled only by rows merged from the online
            // file lookup. A Status below zero marks a rejected row, which the import then moves
            // to the error table.
            dt.Columns.Add(new DataColumn("FieldName", typeof(string)));
            dt.Columns.Add(new DataColumn("StockQuantity", typeof(int)));
            dt.Columns.Add(new DataColumn("Status", typeof(int)));
            dt.Columns.Add(new DataColumn("Brand", typeof(string)));//品牌
            //最新需求
            if (_IsHasLocation)
            {
                // The column exists only if IsHasLocation was true when Load ran.
                // GetGoodsByBarcode filters and writes on Location whenever the flag is true, so
                // the flag must not turn true after Load.
                dt.Columns.Add(new DataColumn("Location", typeof(string)));
            }

            _DtGoodsTable = dt;
            // PopulateColumns in Load builds the grid columns from this binding, so the binding
            // must come first.
            gcData.DataSource = _DtGoodsTable;
        }

        /// <summary>
        /// 设置门市编号
        /// </summary>
        public string ShopID
        {
            // Write-only: used to pick shop-specific goods and stock lookups, and to split a
            // collector file into this shop's rows and the rest.
            set { _ShopID = value; }
        }


        /// <summary>
        /// 取得抽样数据（条形码、编号、数量）
        /// </summary>
        public System.Data.DataTable SamplingData
        {
            // Returns the live table, not a copy, so counts edited in the grid and rows deleted
            // with the Delete key are reflected. It is null before Load.
            get { return _DtGoodsTable; }
        }

        /// <summary>
        /// 设置是否检查库存
        /// </summary>
        public bool IsCheckStock
        {
            // Read by both barcode and goods-number entry before CheckStock, and passed to the
            // service in the online file import.
            set { _IsCheckStock = value; }
        }

        /// <summary>
        /// 设置系统是否带有仓位模块
        /// </summary>
        public bool IsHasLocation
        {
            // Also reveals the location label and text box that the designer hides. Per the rule
            // at the Location column, set it before the form loads.
            set 
            { 
                _IsHasLocation = value;
                lblLocation.Visible = value;
                txtLocation.Visible = value;
            }
        }


        /// <summary>
        /// Only PakingWork is tested, in Load, where it narrows the count mask to digits without a
        /// minus sign.
        /// </summary>
        private ShopWorkType _WorkType = ShopWorkType.BuyingCheckWork;

        /// <summary>
        /// 设置工作模块
        /// </summary>
        public ShopWorkType WorkType
        {
            set { _WorkType = value; }
        }

        /// <summary>
        /// Each lookup is followed by a read of ReturnID on the same instance, so these objects
        /// carry the result of the last call.
        /// </summary>
        WebServiceDorvitecGeneric wsDorvitecGeneric = new Dorvitec.Generic.WebServiceDorvitecGeneric();
        WebServiceDorvitecModule wsDorvitecModule = new Dorvitec.Generic.WebServiceDorvitecModule();

        /// <summary>
        /// 是否能对工具栏上的功能进行控制
        /// </summary>
        private bool _IsExtentOfPower = false;
        /// <summary>
        /// 标识是否检查库存
        /// </summary>
        private bool _IsCheckStock = false;

        /// <summary>
        /// 系统是否带有仓位，由调用方提供
        /// </summary>
        private bool _IsHasLocation = false;

        /// <summary>
        /// 窗体启动时执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormBarcodeScan_Load(object sender, EventArgs e)
        {
            // Captions must be loaded before any GetCaption call. GenerateDataSet must run before
            // PopulateColumns, and SetGridCaptions needs the Barcode and Counts columns that
            // PopulateColumns creates.
            LoadCaptionsProperty("BarcodeScan");
            GenerateDataSet();
            gvData.PopulateColumns();
            SetGridCaptions();
            this.Text = GetCaption("Title");
            lblCount.Text = GetCaption("Counts");
            btnClear.Text = GetCaption("Clear");   
            btnOK.Text = GetCaption("Ok");
            btnCancel.Text = GetCaption("Cancel");
            btnExportToExcel.Text = GetCaption("btnExportToExcel");
            btnSelectFile.Text = GetCaption("SelectFile");
            // The exchange button stays hidden until a file import has run. ButtonName "Error"
            // means the grid shows goods and the button offers the error list, and its caption key
            // is the same name.
            btnExchange.Visible = false;
            btnExchange.ButtonName = "Error";
            btnExchange.Text = GetCaption(btnExchange.ButtonName);
            this.inputGoods1.txtBarcode.Select();
            // UnitPrice is shown only when BillIsShowDpPrice allows it, and Money follows it.
            // BillInvisiablePriceFeild can then hide both again.
            gvData.Columns["UnitPrice"].Visible = BillIsShowDpPrice(_GlobalDorvitec);
            this.gvData.Columns["Money"].Visible = gvData.Columns["UnitPrice"].Visible;
            //入库单、销售单防止开单人员录入单价
            this.BillInvisiablePriceFeild(this.gvData);


            if (_WorkType == ShopWorkType.PakingWork)
            {
                // Drops the optional minus, so packing work cannot enter negative counts that
                // would reduce existing rows.
                this.txtCount.Properties.Mask.EditMask = @"\d*";
            }
            // Language is read from the form's base class, and the value "C" hides the file import
            // button.
            if (Language == "C")
            {
                btnSelectFile.Visible = false;
            }
        }

        /// <summary>
        /// 开单界面是否能看到批发价
        /// </summary>
        /// <param name="gr"></param>
        /// <returns></returns>
        private bool BillIsShowDpPrice(GlobalDorvitec gr)
        {
            // Both conditions are needed: the user must hold the "ShowDpPrice" module right, and
            // the trimmed "NotShowDpPrice" option must not be "1". With the right held and the
            // option "1", the result is false.
            bool isShow = gr.RightListObject.IsHaveModuleRight("ShowDpPrice");
            string notShowDpPrice = GlobalDorvitec.CacheManager.GetOption("NotShowDpPrice").Trim();
            if (isShow && notShowDpPrice != "1")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 是否允许修改零售价
        /// </summary>
        /// <returns></returns>
        private bool IsPosAllowModifyRetailPrice()
        {
            // True only when the "PosAllowModifyRetailPrice" option trims to "1" and
            // GenericObject.IsCheck on CustomerMathod is false. Every other combination gives
            // false.
            string AllowModRetPrice = GlobalDorvitec.CacheManager.GetOption("PosAllowModifyRetailPrice").Trim();
            if (AllowModRetPrice == "1" && !GenericObject.IsCheck(GlobalDorvitec.CustomerMathod))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 防止开单人员录入单价
        /// </summary>
        /// <param name="gv"></param>
        private void BillInvisiablePriceFeild(DevExpress.XtraGrid.Views.Grid.GridView gv)
        {
            // Does nothing unless IsPosAllowModifyRetailPrice is true. Then every column whose
            // field name contains "Price", "Amount" or "Money" is hidden (ordinal,
            // case-sensitive), which overrides the visibility Load and SetGridCaptions just gave
            // UnitPrice and Money.
            if (!IsPosAllowModifyRetailPrice())
                return;

            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gv.Columns)
            {
                if (col.FieldName.Contains("Price") || col.FieldName.Contains("Amount") || col.FieldName.Contains("Money"))
                {
                    col.Visible = false;
                }
            }//foreach    
        }

        /// <summary>
        /// 正确信息表和出错信息表切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExchange_Click(object sender, EventArgs e)
        {
            // The two tables have different columns, so the old columns are dropped and
            // PopulateColumns rebuilds them from the new source. After the switch, ButtonName
            // names the table the button would show next.
            gvData.Columns.Clear();
            if (btnExchange.ButtonName == "Error")
            {
                btnExchange.ButtonName = "Data";
                gcData.DataSource = _DtErrorTable;
            }
            else
            {
                btnExchange.ButtonName = "Error";
                gcData.DataSource = _DtGoodsTable;
            }
            btnExchange.Text = GetCaption(btnExchange.ButtonName);
            gvData.PopulateColumns();
            // Rebuilt columns come back visible and editable, so captions, hidden columns,
            // summaries and the edit rule are applied again.
            SetGridCaptions();
        }

        /// <summary>
        /// 设置Gridview的caption
        /// </summary>
        private void SetGridCaptions()
        {
            // Works for either bound table. Columns that only the goods table or merged service
            // data can have are checked for null, while Barcode and Counts exist in both tables
            // and are indexed directly.
            SetGridViewCaptions(gvData);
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
            if (gvData.Columns["Brand"] != null)//隐藏品牌信息
            {
                gvData.Columns["Brand"].Visible = false;
            }
            //仓位-最新需求
            if (gvData.Columns["Location"] != null)
            {
                gvData.Columns["Location"].Caption = "仓位";
                gvData.Columns["Location"].Visible = _IsHasLocation;
            }
            if (gvData.Columns["Pattern"] != null)//隐藏款式编码
            {
                gvData.Columns["Pattern"].Visible = false;
            }
            if (gvData.Columns["Item"] != null)//隐藏品类编码
            {
                gvData.Columns["Item"].Visible = false;
            }
            if (gvData.Columns["CartonMark"] != null)//隐藏明细
            {
                gvData.Columns["CartonMark"].Visible = false;
            }
            // The footer must be on for the summaries below to appear, and AutoFocusNewRow moves
            // focus to rows added while the grid is bound.
            this.gvData.OptionsNavigation.AutoFocusNewRow = true;
            this.gvData.OptionsView.ShowFooter = true;
            this.gvData.OptionsView.ColumnAutoWidth = false;
            // Barcode shows a row count after a caption prefix and Counts shows a sum, so rows
            // with counts 2, 5 and 1 show 3 records and 8.
            this.gvData.Columns["Barcode"].SummaryItem.FieldName = "Barcode";
            this.gvData.Columns["Barcode"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            this.gvData.Columns["Barcode"].SummaryItem.DisplayFormat = GetCaption("RecorderCount") + "{0}";
            this.gvData.Columns["Counts"].SummaryItem.FieldName = "Counts";
            this.gvData.Columns["Counts"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            // Compares the bound source with the goods table by reference. Money and UnitPrice
            // exist only there, so the error table skips this block.
            if (gcData.DataSource.Equals(this._DtGoodsTable))
            {
                this.gvData.Columns["Money"].SummaryItem.FieldName = "Money";
                this.gvData.Columns["Money"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                // Rebuilt columns are all visible: the price rule of the Load is applied again.
                gvData.Columns["UnitPrice"].Visible = BillIsShowDpPrice(_GlobalDorvitec);
                this.gvData.Columns["Money"].Visible = gvData.Columns["UnitPrice"].Visible;
                this.BillInvisiablePriceFeild(this.gvData);
            }

            // 处理条形码数量编辑操作的问题
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gvData.Columns)
            {
                // Only the Counts column stays editable, compared case-insensitively. Every other
                // column, including prices, is read-only in the grid.
                if (col.FieldName.ToLower() == "counts")
                {
                    col.OptionsColumn.AllowEdit = true;
                }
                else
                {
                    col.OptionsColumn.AllowEdit = false;
                }
            }

            gvData.BestFitColumns();
        }

        /// <summary>
        /// 载入数采器文件的数据到进货表中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            // If the grid currently shows the error table, it is switched back first so imported
            // rows appear in the goods view.
            if (btnExchange.ButtonName == "Data")
            {
                this.btnExchange_Click(null, null);
            }
            GetDataFromFileByEachLine();
            this.inputGoods1.txtBarcode.Select();
        }

        /// <summary>
        /// 按旧格式读取采集器文件
        /// </summary>
        private void GetDataFromFileOld()
        {
            // Reads the older collector format: the first line is skipped as a header, and each
            // later line is split on straight and curly quotes, ASCII and full-width commas, and
            // spaces.
            fileDialog.DefaultExt = "txt";
            fileDialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                this.gvData.Columns.Clear();
                gcData.DataSource = _DtGoodsTable;
                SetGridCaptions();
                StreamReader reader = new StreamReader(fileDialog.FileName);
                reader.ReadLine();
                string lineStr = "";
                string[] lines;
                string barcodeStr = "";
                int counts = 0;
                bool checkOK = false;
                while ((lineStr = reader.ReadLine()) != null)
                {
                    checkOK = false;
                    barcodeStr = "";
                    counts = 0;
                    // For the line "6901234",3 the tokens are "", "6901234", "" and "3": empties
                    // are skipped, the first non-empty token becomes the barcode and the first
                    // later all-digit token the count, here 3.
                    lines = lineStr.Split(new char[] { '"', '“', '”', ',', '，', ' ' });
                    for (int i = 0; i < lines.Length; i++)
                    {
                        if (lines[i] == "")
                        {
                            continue;
                        }
                        else if (barcodeStr == "" && lines[i] != null)
                        {
                            barcodeStr = lines[i];
                        }
                        else if (barcodeStr != "" && Regex.IsMatch(lines[i], @"^[0-9]+$"))
                        {
                            counts = Convert.ToInt32(lines[i]);
                            checkOK = true;
                            break;
                        }
                    }
                    // A line with no all-digit token after the barcode goes to the error table
                    // with the ReadError caption. A valid line is looked up on its own through
                    // GetGoodsByBarcode, using the location box.
                    if (checkOK)
                    {
                        if (!GetGoodsByBarcode(barcodeStr, counts,txtLocation.Text.Trim()))
                            SetErrorMessage(barcodeStr, counts, ReturnMessage);
                    }
                    else
                        SetErrorMessage(barcodeStr, counts, GetCaption("ReadError"));
                }
                reader.Close();
                gvData.BestFitColumns();
                // Once a file has been read, the button to view errors is revealed and reset to
                // offer the error list.
                btnExchange.Visible = true;
                btnExchange.ButtonName = "Error";
                btnExchange.Text = GetCaption(btnExchange.ButtonName);
            }
        }

        /// <summary>
        /// 得到某列的索引值
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="textColumns"></param>
        /// <returns></returns>
        private int GetColumnIndex(string columnName, string[] textColumns)
        {
            // Both names are trimmed and compared ordinally, ignoring case. The first match wins
            // and -1 means absent, so a header of "a, B ,c" finds "b" at index 1.
            string columnNameTmp = "";
            int resultIndex = -1;

            for (int i = 0; i < textColumns.Length; i++)
            {
                columnNameTmp = textColumns[i];
                if (columnName.Trim().Equals(columnNameTmp.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    resultIndex = i;
                    break;
                }
            }

            return resultIndex;
        }

        /// <summary>
        /// 根据每一行来选择指定的列
        /// </summary>
        private void GetDataFromFileByEachLine()
        {
            // Imports a collector file whose first line names its columns. The barcode column is
            // required, while the number and quantity columns are optional. This shop's rows are
            // taken into the goods table, and the file is rewritten with the rows left over.
            StreamReader sr = null;
            WaitDialogForm waitForm = null;
            try
            {
                fileDialog.DefaultExt = "txt";
                fileDialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";

                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    waitForm = new WaitDialogForm();
                    waitForm.Caption = GetCaption("LoadingFile");
                    this.Cursor = Cursors.WaitCursor;
                    gcData.DataSource = _DtGoodsTable;
                    gvData.PopulateColumns();
                    SetGridCaptions();
                    this.Cursor = Cursors.WaitCursor;
                    // The same system default encoding is used by DatasetToTxtFile when the file
                    // is written back, so a read-rewrite cycle keeps the text readable.
                    sr = new StreamReader(fileDialog.FileName, System.Text.Encoding.Default);//保证不会乱码
                    string lineStr = "";
                    lineStr = sr.ReadLine();
                    // An empty first line stops the import with a format message. The finally
                    // block still closes the reader, resets the cursor and closes the wait form.
                    if (string.IsNullOrEmpty(lineStr))
                    {
                        MessageBox.Show(GetCaption("PleaseCheckFileFormat"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // The header is split on ASCII and full-width commas without removing quotes,
                    // because DatasetToTxtFile writes header names unquoted.
                    string[] textColumns = lineStr.Split(new char[] { ',', '，' });
                    int colNo = GetColumnIndex("编号", textColumns);
                    int colBarcode = GetColumnIndex("条形码", textColumns);
                    int colCounts = GetColumnIndex("数量", textColumns);
                    // Without a barcode column nothing is read and the file is left as it is.
                    if (colBarcode == -1)
                    {
                        //如果格式存在问题，则这个提示
                        MessageBox.Show(GetCaption("CheckFormat"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // The working table holds only the columns that were found, always in the
                    // order number, barcode, quantity, and all typed as string. That order and set
                    // are what the rewritten file will have.
                    DataSet ds = new DataSet();
                    DataTable dt = new DataTable();
                    ds.Tables.Add(dt);
                    if (colNo != -1)
                    {
                        dt.Columns.Add("编号", typeof(string));
                    }
                    if (colBarcode != -1)
                    {
                        dt.Columns.Add("条形码", typeof(string));
                    }
                    if (colCounts != -1)
                    {
                        dt.Columns.Add("数量", typeof(string));
                    }
                    DataRow dr = null;
                    string[] lines = null;
                    int quantityInt = 0;
                    this.Cursor = Cursors.WaitCursor;
                    while ((lineStr = sr.ReadLine()) != null)
                    {
                        // Straight double quotes and both curly quotes are removed before
                        // splitting, because DatasetToTxtFile writes string values in quotes.
                        lineStr = lineStr.Replace(@"""", "");
                        lineStr = lineStr.Replace(@"“", "");
                        lineStr = lineStr.Replace(@"”", "");
                        // Lines left empty after quote removal are skipped. A data line with fewer
                        // fields than a found column's index throws, and the catch shows the
                        // message before any backup or rewrite happens.
                        if (string.IsNullOrEmpty(lineStr))
                        {
                            continue;
                        }
                        lines = lineStr.Split(new char[] { ',', '，' });
                        dr = dt.NewRow();
                        dt.Rows.Add(dr);
                        if (colNo != -1)
                        {
                            dr["编号"] = lines[colNo].Trim();
                        }
                        if (colBarcode != -1)
                        {
                            dr["条形码"] = lines[colBarcode].Trim();
                        }
                        if (colCounts != -1)
                        {
                            quantityInt = 0;
                            // int.TryParse accepts surrounding spaces, so " 3" gives 3. Text that
                            // does not parse leaves 0, and the value is stored as text in the
                            // string column.
                            int.TryParse(lines[colCounts], out quantityInt);
                            dr["数量"] = quantityInt;
                        }
                    }
                    sr.Close();
                    this.Cursor = Cursors.WaitCursor;
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Before anything is changed, a backup is written beside the file with
                        // ".txt" appended, e.g. data.txt to data.txt.txt, overwriting any earlier
                        // backup. It is made only when at least one data row was read.
                        File.Copy(fileDialog.FileName, fileDialog.FileName + ".txt", true);
                    }
                    bool containID = true;
                    if (!ds.Tables[0].Columns.Contains("编号"))
                    {
                        // Without a number column every row is stamped with this shop's number, so
                        // all of them count as this shop's. containID records that the column was
                        // added here.
                        ds.Tables[0].Columns.Add("编号", typeof(string));
                        foreach (DataRow drTmp in ds.Tables[0].Rows)
                        {
                            drTmp["编号"] = _ShopID;
                        }
                        containID = false;
                    }
                    //清除之前的Fgs3000.txt文件的信息
                    DataSet dsTmp = ds.Copy();
                    if (ds.Tables[0].Columns.Contains("编号"))
                    {
                        if (containID)
                        {
                            // Walks backwards so removing a row does not shift the rows still to
                            // be visited. Afterwards ds holds only rows whose trimmed number
                            // equals the shop number, ignoring case.
                            for (int i = ds.Tables[0].Rows.Count - 1; i >= 0; i--)
                            {
                                DataRow drWork = ds.Tables[0].Rows[i];
                                if (!GenericObject.ConvertToString(drWork["编号"]).Trim().Equals(_ShopID, StringComparison.OrdinalIgnoreCase))
                                {
                                    ds.Tables[0].Rows.Remove(drWork);
                                }
                            }//for
                        }
                        //清除其他门市的信息
                        for (int i = dsTmp.Tables[0].Rows.Count - 1; i >= 0; i--)
                        {
                            DataRow drWork = dsTmp.Tables[0].Rows[i];
                            if (GenericObject.ConvertToString(drWork["编号"]).Trim().Equals(_ShopID, StringComparison.OrdinalIgnoreCase))
                            {
                                dsTmp.Tables[0].Rows.Remove(drWork);
                            }
                        }//for
                        // The synthetic number column is dropped so that the rewritten file keeps
                        // its original header. With no number column, every row matched this shop,
                        // so only the header line and the rejected rows are written back.
                        if (!containID)
                        {
                            dsTmp.Tables[0].Columns.Remove("编号");
                        }
                    }

                    // A file without a quantity column counts each row as one piece.
                    if (!ds.Tables[0].Columns.Contains("数量"))
                    {
                        ds.Tables[0].Columns.Add("数量", typeof(int));
                        foreach (DataRow drTmp in ds.Tables[0].Rows)
                        {
                            drTmp["数量"] = 1;
                        }
                    }
                    string barcodeStr = "";
                    int counts = 1;

                    // Offline, each row is looked up on its own. The barcode is first passed
                    // through GetBarcodeByOption, and rows that GetGoodsByBarcode rejects go both
                    // to the error table and back into the rows kept for the file.
                    if (GenericObject.IsOffline)
                    {
                        //离线版本需要在此根据条码获取货品的信息并赋值到进货单
                        foreach (DataRow drData in ds.Tables[0].Rows)
                        {
                            barcodeStr = GenericObject.ConvertToString(drData["条形码"]);
                            barcodeStr = Dorvitec.Common.Utility.GetBarcodeByOption(barcodeStr);
                            counts = GenericObject.ConvertToInt(drData["数量"]);
                            if (!GetGoodsByBarcode(barcodeStr, counts, txtLocation.Text.Trim()))
                            {
                                SetErrorMessage(barcodeStr, counts, ReturnMessage);
                                dsTmp.Tables[0].ImportRow(drData);
                            }
                        }//foreach

                    }
                    else
                    {
                        // Online, all of this shop's rows go to the service in one call. The
                        // "IsSaveToTempTable" option and the stock-check flag are passed along.
                        bool isSaveToTempTable = GlobalDorvitec.CacheManager.GetOption("IsSaveToTempTable").Trim() == "1";
                        DataSet resultDataSet = _DorvitecGeneric.GetGoodsInfoByBarcode(_GlobalDorvitec.UserID, _ShopID, ds, _IsCheckStock, isSaveToTempTable);
                        // A negative ReturnID aborts before anything is merged. The collector file
                        // is not rewritten yet, so it keeps this shop's rows.
                        if (_DorvitecGeneric.ReturnID < 0)
                        {
                            MessageBox.Show(_DorvitecGeneric.ReturnMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        //2012-04-23为编辑窗口的记忆上遇到的问题修正的错误控制
                        if (resultDataSet.Tables[0].Columns.Contains("Goods_No") && _DtGoodsTable.Columns.Contains("GoodsID"))
                        {
                            // The result's column names are mapped onto the goods table's names,
                            // each only when both sides have the column, so that Merge puts the
                            // values into the existing columns.
                            resultDataSet.Tables[0].Columns["Goods_No"].ColumnName = "GoodsID";
                        }
                        if (resultDataSet.Tables[0].Columns.Contains("Goods_Name") && _DtGoodsTable.Columns.Contains("GoodsName"))
                        {
                            resultDataSet.Tables[0].Columns["Goods_Name"].ColumnName = "GoodsName";
                        }
                        if (resultDataSet.Tables[0].Columns.Contains("Color") && _DtGoodsTable.Columns.Contains("ColorName"))
                        {
                            resultDataSet.Tables[0].Columns["Color"].ColumnName = "ColorName";
                        }
                        if (resultDataSet.Tables[0].Columns.Contains("Size") && _DtGoodsTable.Columns.Contains("GoodsSize"))
                        {
                            resultDataSet.Tables[0].Columns["Size"].ColumnName = "GoodsSize";
                        }
                        // The goods table has no primary key, so Merge appends the result rows
                        // instead of adding to rows already in the grid. Result columns the table
                        // lacks are added to it under Merge's default schema action.
                        _DtGoodsTable.Merge(resultDataSet.Tables[0]);//20110112调整到前面来，否则会引起保证Datatable的刷新
                        // Rejected rows go back to the file with the other shops' rows.
                        for (int i = 0; i < resultDataSet.Tables[0].Rows.Count; i++)
                        {
                            // Relies on result row i answering sent row i: each rejected result
                            // puts its original file row, not the result row, back among the rows
                            // kept for the file.
                            if (GenericObject.ConvertToInt(resultDataSet.Tables[0].Rows[i]["Status"]) < 0)
                            {
                                dsTmp.Tables[0].ImportRow(ds.Tables[0].Rows[i]);
                            }
                        }
                        // The Select snapshot lets rows be removed inside the loop. Rows added by
                        // barcode entry have a null Status, which does not satisfy the condition,
                        // so they stay.
                        DataRow[] drs = _DtGoodsTable.Select("Status < 0");
                        string message = "";
                        string status = "";
                        foreach (DataRow drError in drs)
                        {
                            status = GenericObject.ConvertToString(drError["Status"]);
                            switch (status)
                            {
                                case "-1":
                                    message = GetCaption("NoBarcode");
                                    break;
                                case "-2":
                                    message = GetCaption("NoAccessRight");
                                    break;
                                case "-3":
                                    // A stock shortage appends the stock quantity the service
                                    // returned, e.g. the caption followed by 4.
                                    message = GetCaption("StockNotEnough") + GenericObject.ConvertToString(drError["StockQuantity"]);
                                    break;
                                case "-4":
                                    message = GetCaption("BarcodeGoodsNotExist");
                                    break;
                                case "-5":
                                    message = GetCaption("BarcodeColorNotExist");
                                    break;
                                case "-6":
                                    message = GetCaption("BarcodeLongNotExist");
                                    break;
                                case "-7":
                                    message = GetCaption("BarcodeSizeNotExist");
                                    break;
                                default:
                                    break;
                            }
                            // Each rejected row is recorded in the error table with its barcode,
                            // count and mapped message, then removed from the goods table.
                            SetErrorMessage(GenericObject.ConvertToString(drError["Barcode"]), GenericObject.ConvertToInt(drError["Counts"]), message);
                            _DtGoodsTable.Rows.Remove(drError);
                        }

                        // Rebinding and refreshing make the grid show the merged rows, and
                        // SetGridCaptions reapplies captions, hidden columns and summaries.
                        gcData.DataSource = _DtGoodsTable;

                        gcData.RefreshDataSource();
                        SetGridCaptions(); 
                    }
                    // The other shops' rows and this shop's rejected rows are written back only
                    // once this shop's rows are taken in.
                    //refresh可以重新计算，也可以用新的ds替换老的Ds
                    DatasetToTxtFile(dsTmp, fileDialog.FileName);

                    // After an import the error view becomes available, and the button is reset to
                    // offer it.
                    gvData.BestFitColumns();
                    btnExchange.Visible = true;
                    btnExchange.ButtonName = "Error";
                    btnExchange.Text = GetCaption(btnExchange.ButtonName);
                }
            }
            catch (Exception ex)
            {
                // Any failure during reading, lookup or writing is shown as a warning. The finally
                // block then releases the reader and restores the cursor and wait form, whatever
                // branch returned.
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
                this.Cursor = Cursors.Default;
                if (waitForm != null)
                {
                    waitForm.Caption = GetCaption("Done");
                    waitForm.Close();
                }
            }
        }

        /// <summary>
        /// Trims every column name in place, so " Qty " becomes "Qty". This lets name lookups match
        /// headers read with stray spaces.
        /// </summary>
        private void FixColumn(DataTable dt)
        {
            foreach (DataColumn dc in dt.Columns)
            {
                dc.ColumnName = dc.ColumnName.Trim();
            }
        }

        //使用odbc读取
        private DataSet GetDatasetFromTxtFile(string fullFileName)
        {
            // Reads a whole delimited text file through the ODBC text driver. The file's folder is
            // the data source and the file name is the table, bracketed with any "]" doubled. It
            // returns null when the file is missing, and after showing the error message when
            // opening or filling fails.
            System.Data.Odbc.OdbcConnection conn = null;
            try
            {
                if (!File.Exists(fullFileName))
                {
                    return null;
                }
                string fullDirectoryName = Path.GetDirectoryName(fullFileName);
                string fileName = Path.GetFileName(fullFileName);
                DataSet ds = null;

                string connectionString = "Driver={Microsoft Text Driver (*.txt; *.csv)};Dbq=" + fullDirectoryName + ";Extensions=asc,csv,tab,txt;Persist Security Info=False";
                conn = new System.Data.Odbc.OdbcConnection(connectionString.Trim());

                conn.Open();
                string sql = "select * from [" + fileName.Replace("]", "]]") + "]";
                System.Data.Odbc.OdbcDataAdapter daCommand = new System.Data.Odbc.OdbcDataAdapter(sql, conn);
                ds = new DataSet();
                // The rows land in a table named "table" inside a new DataSet, and the connection
                // is closed before returning.
                daCommand.Fill(ds, "table");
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
        
        private void DatasetToTxtFile(DataSet ds, string fullFileName)
        {
            // Overwrites the whole file. The header line lists the column names joined by commas
            // without quotes.
            StreamWriter sw = new StreamWriter(fullFileName, false, Encoding.Default);
            string valueStr = "";
            int valueIndex = 0;
            string fieldStr = "";

            foreach (DataColumn dc in ds.Tables[0].Columns)
            {
                if (valueIndex != 0)
                {
                    fieldStr += ",";
                }
                fieldStr += dc.ColumnName;
                valueIndex++;
            }
            sw.WriteLine(fieldStr);
            valueIndex = 0;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                foreach (DataColumn dc in ds.Tables[0].Columns)
                {
                    if (valueIndex != 0)
                    {
                        valueStr += ",";
                    }
                    // String columns are wrapped in double quotes and other types are written
                    // as-is, so a string "A1" and an int 2 become "A1",2. The import strips these
                    // quotes again before splitting.
                    if (dc.DataType.Equals(typeof(string))) //如果是字符型，都加上双引号
                    {
                        valueStr += "\"" + dr[dc].ToString() + "\"";
                    }
                    else
                    {
                        valueStr += dr[dc].ToString();
                    }
                    valueIndex++;
                }
                sw.WriteLine(valueStr);
                // The line buffer and separator counter are reset per row, so every line starts
                // without a leading comma.
                valueStr = "";
                valueIndex = 0;
            }
            sw.Close();
        }

        /// <summary>
        /// 检查库存量
        /// </summary>
        /// <param name="goods"></param>
        /// <param name="quantity"></param>
        /// <returns></returns>
        private bool CheckStock(Goods2 goods, int quantity)
        {
            // Answers whether the scanned quantity fits the shop's stock. A shop that allows
            // negative stock always passes. Otherwise the size's stock field name is looked up,
            // and the stock is read through the extended or plain service call according to the
            // "IsSaveToTempTable" option.
            bool result = false;
            Customer cus = _DorvitecGeneric.GetCustomer(_ShopID);
            if (cus.AllowMinusStock)
            {
                //如果允许负库存，则不会判断
                result = true;
            }
            else
            {
                string fieldName = _DorvitecGeneric.GetSizeFieldName(goods.GoodsId, goods.GoodsSize);
                int stockQuantity = 0;
                if (GlobalDorvitec.CacheManager.GetOption("IsSaveToTempTable").Trim() == "1")
                {
                    stockQuantity = wsDorvitecModule.GetCustomerStockByGoodsEx(_ShopID, goods.GoodsId,
                        goods.ColorId, goods.GoodsLong, fieldName);

                }
                else
                {
                    stockQuantity = wsDorvitecModule.GetCustomerStockByGoods(_ShopID, goods.GoodsId,
                                        goods.ColorId, goods.GoodsLong, fieldName);
                }
                // The grid's total of this cell, in any location, counts with the new quantity.
                quantity += GenericObject.ConvertToInt(_DtGoodsTable.Compute("Sum(Counts)", string.Format("GoodsID = '{0}' and ColorID = '{1}' and GoodsLong = '{2}' and GoodsSize = '{3}'", goods.GoodsId, goods.ColorId, goods.GoodsLong, goods.GoodsSize)));
                // Example: stock 10, grid already holding 7 of this cell, a scan of 4 gives 11 >
                // 10, so the scan fails and ReturnMessage ends with 10. The caller only returns
                // false and shows that message.
                if (quantity > stockQuantity)
                {
                    result = false;
                    ReturnMessage = GetCaption("StockNotEnough") + stockQuantity.ToString();
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// 检查库存量
        /// </summary>
        /// <param name="goods"></param>
        /// <param name="quantity"></param>
        /// <returns></returns>
        private bool CheckStock(Goods goods, int quantity)
        {
            // Same rule as the barcode overload, but color, long and size come from the input
            // control's combos. The color text is split on a full-width colon and its first part
            // is the color ID, so "01：Red" gives "01".
            bool result = false;
            Customer cus = _DorvitecGeneric.GetCustomer(_ShopID);
            if (cus.AllowMinusStock)
            {
                //如果允许负库存，则不会判断
                result = true;
            }
            else
            {
                string fieldName = _DorvitecGeneric.GetSizeFieldName(goods.GoodsId, inputGoods1.cboSize.Text);
                int stockQuantity = 0;
                string[] color = inputGoods1.cboColor.Text.Split(new char[] { '：' });
                if (GlobalDorvitec.CacheManager.GetOption("IsSaveToTempTable").Trim() == "1")
                {
                    stockQuantity = wsDorvitecModule.GetCustomerStockByGoodsEx(_ShopID, goods.GoodsId,
                        color[0], inputGoods1.cboLong.Text, fieldName);

                }
                else
                {
                    stockQuantity = wsDorvitecModule.GetCustomerStockByGoods(_ShopID, goods.GoodsId,
                        color[0], inputGoods1.cboLong.Text, fieldName);
                }
                // As in the other overload, quantities already in the grid for the same goods,
                // color, long and size, in any location, are added before comparing with stock.
                quantity += GenericObject.ConvertToInt(_DtGoodsTable.Compute("Sum(Counts)", string.Format("GoodsID = '{0}' and ColorID = '{1}' and GoodsLong = '{2}' and GoodsSize = '{3}'", goods.GoodsId, color[0], inputGoods1.cboLong.Text, inputGoods1.cboSize.Text)));
                if (quantity > stockQuantity)
                {
                    result = false;
                    ReturnMessage = GetCaption("StockNotEnough") + stockQuantity.ToString();
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// 根据条码将货品信息从数据库取出
        /// </summary>
        /// <param name="barcode"></param>
        /// <param name="counts"></param>
        /// <returns></returns>
        private bool GetGoodsByBarcode(string barcode, int counts, string location)
        {
            //将条码计包装的功能要求增加进来
            if (GlobalDorvitec.CacheManager.GetOption("Packing").Trim() == "1")
            {
                System.Data.DataTable dt = Torvoza.Fgs.Agent.Generic.GetBarCodeQtyByBarCode(barcode);
                if (GenericObject.IsHasRow(dt))
                {
                    if (counts == 1)
                    {
                        counts = GenericObject.ConvertToInt(dt.Rows[0]["Quantity"]) == 0 ? counts : GenericObject.ConvertToInt(dt.Rows[0]["Quantity"]);
                    }
                    barcode = GenericObject.ConvertToString(dt.Rows[0]["barcode"]);
                }
            }

            // Fails early when the user cannot see this barcode, before any goods lookup. The
            // message set here is what the caller shows.
            if (!wsDorvitecGeneric.IsExistBarcode(_GlobalDorvitec.UserID, barcode))
            {
                ReturnMessage = GetCaption("GoodsNotExistOrNoRight");
                return false;
            }
            Goods2 goods = null;
            // With a shop set, the lookup is made for that shop. Success is judged by ReturnID on
            // the same service object after the call.
            if (_ShopID.Trim() != "")
            {
                //门市中看到的也需要是要进货表的门市信息
                goods = wsDorvitecGeneric.GetGoods2ByBarcode2(barcode, _ShopID);
            }
            else
            {
                goods = wsDorvitecGeneric.GetGoods2ByBarcode(barcode);
            }
            if (wsDorvitecGeneric.ReturnID > 0)
            {
                if (_IsCheckStock)
                {
                    // The stock check sees the count after any packing expansion, and its failure
                    // message is already in ReturnMessage.
                    if (!CheckStock(goods, counts))
                    {
                        return false;
                    }
                }
                string filter = "";
                // Rows are merged per goods, color, long and size, and also per location when
                // locations are on, so the same item scanned under two locations gives two rows.
                if (_IsHasLocation)
                {
                    string row_filter = @"GoodsID = '{0}' and ColorID = '{1}' and GoodsLong = '{2}' and GoodsSize = '{3}'and Location='{4}'";
                    filter = string.Format(row_filter, goods.GoodsId, goods.ColorId, goods.GoodsLong, goods.GoodsSize, location);
                }
                else
                {
                    string row_filter = @"GoodsID = '{0}' and ColorID = '{1}' and GoodsLong = '{2}' and GoodsSize = '{3}'";
                    filter = string.Format(row_filter, goods.GoodsId, goods.ColorId, goods.GoodsLong, goods.GoodsSize);
                }
                DataRow[] drs = _DtGoodsTable.Select(filter);
                DataRow dr;
                // An existing row gets the count added, so scanning it twice with count 3 leaves
                // 6. A new row starts empty and gets the count as its first value. The barcode is
                // overwritten with the latest one scanned.
                if (drs.Length > 0)
                {
                    dr = drs[0];
                }
                else
                {
                    dr = _DtGoodsTable.NewRow();
                    _DtGoodsTable.Rows.Add(dr);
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
                //最新需求
                if (_IsHasLocation)
                {
                    dr["Location"] = location;
                }
                // The row's index in the table is mapped to a grid row handle so the focused row
                // is the one just changed.
                int index = _DtGoodsTable.Rows.IndexOf(dr);
                gvData.FocusedRowHandle = gvData.GetRowHandle(index);    

                return true;
            }
            else
            {
                ReturnMessage = GetCaption("NoBarcode");
                return false;
            }
        }

        /// <summary>
        /// 根据条码将货品信息从数据库取出,也是根据输入的条码
        /// </summary>
        /// <param name="counts"></param>
        /// <returns></returns>
        private bool GetGoodsByGoodsNo(int counts)
        {
             // Uses the goods number typed in the input control. Failing the existence check for
             // this user stops before any lookup.
             if (!wsDorvitecGeneric.IsExistGoods(_GlobalDorvitec.UserID, inputGoods1.txtGoodsID.Text))
            {
                ReturnMessage = GetCaption("GoodsNotExistOrNoRight");
                return false;
            }

            Goods goods = null;
            // With a shop, the lookup uses the color, long and size combos. Without one, only the
            // goods number is looked up.
            if (_ShopID.Trim() != "")
            {
                goods = wsDorvitecGeneric.GetGoods2ByDetail(inputGoods1.txtGoodsID.Text, _ShopID, inputGoods1.cboColor.Text, inputGoods1.cboLong.Text, inputGoods1.cboSize.Text);
            }
            else
            {
                goods = wsDorvitecGeneric.GetGoods(inputGoods1.txtGoodsID.Text);
            }
            if (wsDorvitecGeneric.ReturnID > 0)
            {
                if (_IsCheckStock)
                {
                    if (!CheckStock(goods, counts))
                    {
                        return false;
                    }
                }
                // Color, long and size come from the combos, not the goods object, so the merge
                // key matches what the user picked. This path takes no location into account.
                string[] color = inputGoods1.cboColor.Text.Split(new char[] { '：' });
                string row_filter = @"GoodsID = '{0}' and ColorID = '{1}' and GoodsLong = '{2}' and GoodsSize = '{3}' ";
                string filter = string.Format(row_filter, goods.GoodsId, color[0],
                               inputGoods1.cboLong.Text, inputGoods1.cboSize.Text);
                DataRow[] drs = _DtGoodsTable.Select(filter);
                DataRow dr;
                if (drs.Length > 0)
                {
                    dr = drs[0];
                }
                else
                {
                    dr = _DtGoodsTable.NewRow();
                    _DtGoodsTable.Rows.Add(dr);
                }
                // An existing row keeps the barcode it already had from a scan, while a new row
                // gets none.
                dr["Barcode"] = GenericObject.ConvertToString(dr["Barcode"]);
                dr["Counts"] = GenericObject.ConvertToInt(dr["Counts"]) + counts;
                dr["GoodsID"] = goods.GoodsId;
                dr["GoodsName"] = goods.GoodsName;
                dr["Pattern"] = goods.Pattern;
                dr["Item"] = goods.Item;
                dr["UnitPrice"] = goods.UnitPrice;
                dr["ColorID"] = color[0];
                // The name is the part after the full-width colon, or empty when the text has
                // none.
                dr["ColorName"] = color.Length > 1 ? color[1] : "";
                dr["GoodsLong"] = inputGoods1.cboLong.Text;
                dr["GoodsSize"] = inputGoods1.cboSize.Text;
                int index = _DtGoodsTable.Rows.IndexOf(dr);
                gvData.FocusedRowHandle = gvData.GetRowHandle(index);

                return true;
            }
            else
            {
                ReturnMessage = GetCaption("GoodsNotExist");
                return false;
            }
        }

        /// <summary>
        /// 设置出错信息
        /// </summary>
        /// <param name="barcode"></param>
        /// <param name="counts"></param>
        /// <param name="msg"></param>
        private void SetErrorMessage(string barcode, int counts, string msg)
        {
            // Appends one row per call without checking for duplicates, so the same barcode
            // rejected twice appears twice.
            DataRow dr = _DtErrorTable.NewRow();

            dr["Barcode"] = barcode;
            dr["Counts"] = counts;
            dr["Message"] = msg;
            _DtErrorTable.Rows.Add(dr);
        }

        /// <summary>
        /// 条码输入框中按下Enter后执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBarcode_KeyUp(object sender, KeyEventArgs e)
        {
            // Acts only on Enter, which btnOkBarcode_Click also fakes. With "Packing" on, the raw
            // trimmed text is kept because GetGoodsByBarcode resolves packing codes itself.
            // Otherwise GetBarcodeByOption transforms it first.
            if (e.KeyCode == Keys.Return)
            {
                //根据配置条码编码是销售模块输入的是9开头的编码，也是要支持在进货模块中处理
                string barcode = "";
                if (GlobalDorvitec.CacheManager.GetOption("Packing").Trim() == "1")
                {
                    barcode = this.inputGoods1.txtBarcode.Text.Trim();
                }
                else
                {
                    barcode = Dorvitec.Common.Utility.GetBarcodeByOption(this.inputGoods1.txtBarcode.Text.Trim());
                }

                // An empty barcode does nothing and leaves the box as it is.
                if (barcode != "")
                {
                    // The count is read from txtCount on every scan, so changing it affects only
                    // later scans.
                    int counts = GenericObject.ConvertToInt(txtCount.Text);
                    if (GetGoodsByBarcode(barcode, counts,txtLocation.Text.Trim()))
                    {
                        gvData.BestFitColumns();
                        bSFile.BarcodeScanSoundFileResult(true);
                    }
                    else
                    {

                        bSFile.BarcodeScanSoundFileResult(false);
                        
                        //暂时修改为错误信息进行加粗太消耗性能
                        Utility.ShowMessage(ReturnMessage, null);
                    }
                    // The box is emptied after both success and failure, ready for the next scan.
                    this.inputGoods1.txtBarcode.Text = "";
                }
            }
        }

        /// <summary>
        /// 清除按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Only rows are removed. Both schemas and the grid binding stay, so entry can continue
            // at once.
            _DtGoodsTable.Rows.Clear();
            _DtErrorTable.Rows.Clear();
            this.inputGoods1.txtBarcode.Select();
        }

        /// <summary>
        /// 条形码框获得焦点时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBarcode_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 删除Gridview中的行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvData_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete removes the focused row from whichever table the grid shows. It relies on the
            // view's data source being a DataView over that table.
            if (e.KeyCode == Keys.Delete)
            {
                DataRow dr = gvData.GetDataRow(gvData.FocusedRowHandle);
                if (dr != null)
                    ((DataView)gvData.DataSource).Table.Rows.Remove(dr);
            }
        }

        /// <summary>
        /// 导出到Excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExportToExcel_Click(object sender, EventArgs e)
        {
            // An empty grid only shows a message. Otherwise the table currently bound, goods or
            // errors, is exported.
            if (gvData.RowCount == 0)
            {
                MessageBox.Show(GetCaption("NoData"), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                DataTable dt = ((DataTable)gvData.GridControl.DataSource).Copy();
                // Walks backwards because RemoveAt shifts later columns. Columns hidden in the
                // grid are dropped, and the kept ones take the grid captions as their captions.
                for (int i = dt.Columns.Count - 1; i >= 0; i--)
                {
                    DataColumn dc = dt.Columns[i];
                    if ((gvData.Columns[dc.ColumnName] != null) && gvData.Columns[dc.ColumnName].Visible)
                        dc.Caption = gvData.Columns[dc.ColumnName].Caption;//重设列标题   
                    else
                        dt.Columns.RemoveAt(i);//删除隐藏列，也可以用SetCell的方法
                }
                // The success message appears only when ExportToExcel reports true.
                if (BusinessCommon.ExportToExcel(dt, "BarcodeImportInfo"))
                {
                    MessageBox.Show(GetCaption("ExportSuccessful"), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void FormBarcodeScan_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key pressed on the form is handed to the input control's SwitchInput.
            inputGoods1.SwitchInput(e);
        }
    }
}
