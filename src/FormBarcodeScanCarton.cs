/*
 * Builds a list of packed goods rows, each keyed by goods, colour, length, size and carton number,
 * from three inputs: a scanned or typed barcode, a goods number picked in the inputGoods1 control,
 * and a comma-separated data-collector text file. Each input looks up goods details through the
 * web-service objects and may check stock (CheckStock) and the reference bill's quantity limit
 * (CheckDifferent). Accepted rows go into _DtGoodsTable, which the caller reads back through
 * SamplingData; rejected file rows go into _DtErrorTable. The caller sets the write-only
 * properties before showing the form, and both tables exist only after the Load handler has run
 * GenerateDataSet. A successful file import rewrites the chosen file so that it keeps only the
 * rows not taken into this bill.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.Resources;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Dorvitec.Common;
using Dorvitec.Generic;

using Dorvitec.Windows;

using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;

using DorvitecCommon;

namespace QuabeNia
{
    /// <summary>
    /// 用条码扫描器读取商品条码的窗口
    /// </summary>
    public class FormBarcodeScanCarton : FormDialogDorvitec
    {
        #region 属性
        /// <summary>
        /// Holds the accepted rows. It is created in GenerateDataSet during Load, bound to the grid
        /// and handed out as-is through SamplingData. Barcode and goods-number entries add to an
        /// existing row with the same goods, colour, length, size and carton; file imports append
        /// rows instead.
        /// </summary>
        private DataTable _DtGoodsTable = null; //存放浏览商品记录的数据集
        /// <summary>
        /// Holds one row per file row the lookup rejected: barcode, count and the caption for its
        /// Status code. btnExchange switches the grid to this table, and btnClear empties it.
        /// </summary>
        private DataTable _DtErrorTable;

        /// <summary>
        /// Passed to every service lookup and stock query. An empty or blank value makes the two
        /// entry paths use the lookups that take no shop (GetGoods2ByBarcode, GetGoods).
        /// </summary>
        private string _ShopID = "";
        public string ShopID
        {
            set { _ShopID = value; }
        }
        /// <summary>
        /// The file import compares this value, trimmed and case-insensitively, with the file's 编号
        /// column to pick this bill's rows. It also stamps rows of files that have no such column,
        /// and it is passed to GetGoodsInfoByBarcodeEx.
        /// </summary>
        private string _WarehouseNo = ""; //分拣单号
        public string WarehouseNo
        {
            set { _WarehouseNo = value; }
        }
        /// <summary>
        /// Returns the live table, not a copy, so rows the form adds or removes after the caller
        /// reads it still show up in it. It is null until the form's Load has run.
        /// </summary>
        public DataTable SamplingData
        {
            get { return _DtGoodsTable; }
        }
        private GlobalDorvitec _GlobalDorvitec;
        /// <summary>
        /// Plays the success or failure sound after each barcode entry. The goods-number path does
        /// not use it.
        /// </summary>
        private BarcodeScanSoundFile bSFile = new BarcodeScanSoundFile(); //声音文件
        /// <summary>
        /// When true, both the barcode and goods-number paths call CheckStock before adding a row.
        /// The file import does not call CheckStock; it leaves any checking to the flags it passes
        /// to the service.
        /// </summary>
        private bool _IsCheckStock = false; 
        public bool IsCheckStock
        {
            set { _IsCheckStock = value; }
        }
        /// <summary>
        /// DispatchIn narrows the count mask to non-negative digits in Load. It also chooses which
        /// limit message CheckDifferent reports.
        /// </summary>
        private ShopWorkType _WorkType = ShopWorkType.DispatchOut;//分拣单业务类型
        public ShopWorkType WorkType
        {
            set { _WorkType = value; }
        }

        /// <summary>
        /// When set, CheckDifferent caps each colour/length/size cell at this bill's quantity. It
        /// must hold a "GoodsTable" with GoodsID and PrimaryKey, and a "ColorLongSizeTable" with
        /// ForeignKey, ColorID, GoodsLong and one column per size field.
        /// </summary>
        private DataSet _DsReferenceBill;

        public DataSet DsReferenceBill
        {
            set { _DsReferenceBill = value; }
        }
        /// <summary>
        /// Read by CheckDifferent only while DsReferenceBill is set. It must then be set too,
        /// because its tables are queried without a null check.
        /// </summary>
        private DataSet _DsCurrentBill;

        public DataSet DsCurrentBill
        {
            set { _DsCurrentBill = value; }
        }

        #endregion

        #region //需要用的网络服务
        /// <summary>
        /// Each lookup on this object is followed by a read of its ReturnID, so a call and its
        /// check must stay next to each other. Another call in between would replace the result
        /// being checked.
        /// </summary>
        Dorvitec.Generic.WebServiceDorvitecGeneric wsDorvitecGeneric = new WebServiceDorvitecGeneric();
        private WebServiceDorvitecModule wsDorvitecModule = new WebServiceDorvitecModule();
        #endregion

        #region 控件
        private ButtonDorvitec btnSelectFile;
        private ImageList imageList1;
        private ButtonDorvitec btnCancel;
        private ButtonDorvitec btnOK;
        private DataGridViewDorvitec gcData;
        private GridView gvData;
        private System.Windows.Forms.OpenFileDialog fileDialog;
        private ButtonDorvitec btnExchange;
        private LabelDorvitec lblCount;
        private TextBoxDorvitec txtCount;
        private ButtonDorvitec btnClear;
        private ButtonDorvitec btnExportToExcel;
        private InputGoods inputGoods1;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region 设计器生成的代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The carton number typed by the user. Its trimmed text becomes the CartonID of new rows
        /// and is part of the key for merging entries, so the same goods scanned under two carton
        /// numbers stay as two rows.
        /// </summary>
        private TextBoxDorvitec txtCarton;
        private LabelDorvitec lblCarton;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBarcodeScanCarton));
            this.btnSelectFile = new Dorvitec.Windows.ButtonDorvitec();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnCancel = new Dorvitec.Windows.ButtonDorvitec();
            this.btnOK = new Dorvitec.Windows.ButtonDorvitec();
            this.gcData = new Dorvitec.Windows.DataGridViewDorvitec();
            this.gvData = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.fileDialog = new System.Windows.Forms.OpenFileDialog();
            this.btnExchange = new Dorvitec.Windows.ButtonDorvitec();
            this.lblCount = new Dorvitec.Windows.LabelDorvitec();
            this.txtCount = new Dorvitec.Windows.TextBoxDorvitec();
            this.btnClear = new Dorvitec.Windows.ButtonDorvitec();
            this.btnExportToExcel = new Dorvitec.Windows.ButtonDorvitec();
            this.inputGoods1 = new QuabeNia.InputGoods();
            this.txtCarton = new Dorvitec.Windows.TextBoxDorvitec();
            this.lblCarton = new Dorvitec.Windows.LabelDorvitec();
            ((System.ComponentModel.ISupportInitialize)(this.gcData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCarton.Properties)).BeginInit();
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
            this.btnSelectFile.Size = new System.Drawing.Size(132, 30);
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
            // 
            // 
            this.gcData.EmbeddedNavigator.Name = "";
            this.gcData.Location = new System.Drawing.Point(15, 94);
            this.gcData.MainView = this.gvData;
            this.gcData.Name = "gcData";
            this.gcData.Size = new System.Drawing.Size(667, 213);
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
            this.btnExchange.Location = new System.Drawing.Point(153, 313);
            this.btnExchange.Name = "btnExchange";
            this.btnExchange.Size = new System.Drawing.Size(112, 30);
            this.btnExchange.TabIndex = 8;
            this.btnExchange.Text = "查看出错信息";
            this.btnExchange.Click += new System.EventHandler(this.btnExchange_Click);
            // 
            // lblCount
            // 
            this.lblCount.BackColor = System.Drawing.Color.Transparent;
            this.lblCount.Location = new System.Drawing.Point(35, 70);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(61, 14);
            this.lblCount.TabIndex = 11;
            this.lblCount.Text = "数量：";
            this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCount
            // 
            this.txtCount.EditValue = "1";
            this.txtCount.Location = new System.Drawing.Point(98, 67);
            this.txtCount.Name = "txtCount";
            this.txtCount.Properties.Mask.EditMask = "-?\\d*";
            this.txtCount.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtCount.Size = new System.Drawing.Size(115, 21);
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
            // btnExportToExcel
            // 
            this.btnExportToExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExportToExcel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.btnExportToExcel.Appearance.Options.UseForeColor = true;
            this.btnExportToExcel.ButtonName = "";
            this.btnExportToExcel.Image = global::QuabeNia.Properties.Resources.Export;
            this.btnExportToExcel.ImageIndex = 3;
            this.btnExportToExcel.Location = new System.Drawing.Point(271, 313);
            this.btnExportToExcel.Name = "btnExportToExcel";
            this.btnExportToExcel.Size = new System.Drawing.Size(112, 30);
            this.btnExportToExcel.TabIndex = 8;
            this.btnExportToExcel.Text = "导出Excel";
            this.btnExportToExcel.Click += new System.EventHandler(this.btnExportToExcel_Click);
            // 
            // inputGoods1
            // 
            this.inputGoods1.Language = "A";
            this.inputGoods1.Location = new System.Drawing.Point(34, 2);
            this.inputGoods1.Name = "inputGoods1";
            this.inputGoods1.ReturnID = 0;
            this.inputGoods1.ReturnMessage = "没有数据";
            this.inputGoods1.Size = new System.Drawing.Size(588, 68);
            this.inputGoods1.TabIndex = 64;
            // 
            // txtCarton
            // 
            this.txtCarton.EditValue = "";
            this.txtCarton.Location = new System.Drawing.Point(298, 67);
            this.txtCarton.Name = "txtCarton";
            this.txtCarton.Properties.Mask.EditMask = "-?\\d*";
            this.txtCarton.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtCarton.Size = new System.Drawing.Size(115, 21);
            this.txtCarton.TabIndex = 66;
            // 
            // lblCarton
            // 
            this.lblCarton.BackColor = System.Drawing.Color.Transparent;
            this.lblCarton.Location = new System.Drawing.Point(235, 70);
            this.lblCarton.Name = "lblCarton";
            this.lblCarton.Size = new System.Drawing.Size(61, 14);
            this.lblCarton.TabIndex = 65;
            this.lblCarton.Text = "箱号：";
            this.lblCarton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FormBarcodeScanCarton
            // 
            this.ClientSize = new System.Drawing.Size(691, 355);
            this.Controls.Add(this.txtCarton);
            this.Controls.Add(this.lblCarton);
            this.Controls.Add(this.txtCount);
            this.Controls.Add(this.inputGoods1);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.btnExportToExcel);
            this.Controls.Add(this.btnExchange);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gcData);
            this.Controls.Add(this.btnSelectFile);
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "FormBarcodeScanCarton";
            this.Text = "条形码、数据采集方式录入";
            this.Load += new System.EventHandler(this.FormBarcodeScanCarton_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormBarcodeScanCarton_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gcData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCarton.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public FormBarcodeScanCarton(GlobalDorvitec gr)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            // The global object is stored before anything else, because BillIsShowDpPrice and the
            // inputGoods1 control read it later.
            _GlobalDorvitec = gr;
            // The barcode box is handled on KeyUp, and txtBarcode_KeyUp reacts only to Enter.
            this.inputGoods1.txtBarcode.KeyUp += new KeyEventHandler(this.txtBarcode_KeyUp);
            this.inputGoods1.btnOkBarcode.Click += new EventHandler(this.btnOkBarcode_Click);
            // Picking a goods number in inputGoods1 and confirming raises this event, which is the
            // goods-number path into the table.
            this.inputGoods1.BtnOkGoodsClick +=new EventHandler<EventArgs>(inputGoods1_BtnOkGoodsClick);
            this.inputGoods1.SetGlobalObject = _GlobalDorvitec;
        }

        /// <summary>
        /// Reads the quantity from txtCount and runs the goods-number lookup. On failure it shows
        /// the ReturnMessage left by GetGoodsByGoodsNo, CheckStock or CheckDifferent. Unlike the
        /// barcode path, it plays no sound and does not clear the input.
        /// </summary>
        private void inputGoods1_BtnOkGoodsClick(object sender, EventArgs e)
        {
            if (!GetGoodsByGoodsNo(GenericObject.ConvertToInt(this.txtCount.Text)))
            {
                Common.Utility.ShowMessage(ReturnMessage);
            }
        }
        #endregion

        #region  其他方法
        /// <summary>
        /// Makes the barcode OK button behave the same as pressing Enter in the barcode box, by
        /// passing a made-up Enter key event. A null sender does no harm because txtBarcode_KeyUp
        /// reads only the key code.
        /// </summary>
        private void btnOkBarcode_Click(object sender, EventArgs e)
        {
            KeyEventArgs args = new KeyEventArgs(Keys.Enter);
            txtBarcode_KeyUp(null, args);
        }

        /// <summary>
        /// Creates both tables and binds the goods table to the grid. Load calls it before
        /// PopulateColumns, which builds the grid columns from this schema. Calling it again would
        /// replace both table instances.
        /// </summary>
        private void GenerateDataSet()
        {
            DataTable dtErrorTable = new DataTable("ErrorTable");
            dtErrorTable.Columns.Add(new DataColumn("Barcode", typeof(string)));
            dtErrorTable.Columns.Add(new DataColumn("Counts", typeof(int)));
            dtErrorTable.Columns.Add(new DataColumn("Message", typeof(string)));
            _DtErrorTable = dtErrorTable;

            DataTable dtGoodsTable = new DataTable("GoodsTable");
            dtGoodsTable.Columns.Add(new DataColumn("Barcode", typeof(string)));
            dtGoodsTable.Columns.Add(new DataColumn("Counts", typeof(int)));
            //新增了一列 装箱单里要，用来记录上次的装箱单号
            dtGoodsTable.Columns.Add(new DataColumn("CartonID", typeof(string)));

            dtGoodsTable.Columns.Add(new DataColumn("GoodsID", typeof(string)));
            dtGoodsTable.Columns.Add(new DataColumn("GoodsName", typeof(string)));
            dtGoodsTable.Columns.Add(new DataColumn("Pattern", typeof(string)));
            dtGoodsTable.Columns.Add(new DataColumn("Item", typeof(string)));
            dtGoodsTable.Columns.Add(new DataColumn("UnitPrice", typeof(decimal)));

            dtGoodsTable.Columns.Add(new DataColumn("ColorID", typeof(string)));
            dtGoodsTable.Columns.Add(new DataColumn("ColorName", typeof(string)));
            dtGoodsTable.Columns.Add(new DataColumn("GoodsLong", typeof(string)));
            dtGoodsTable.Columns.Add(new DataColumn("GoodsSize", typeof(string)));
            // Money is an expression column and cannot be written directly. For example, UnitPrice
            // 59.90 and Counts 3 give 179.70. When either operand is empty, Money is empty too.
            dtGoodsTable.Columns.Add(new DataColumn("Money", typeof(decimal), "UnitPrice * Counts"));
            //条码文件的货号列存储的字段名称
            dtGoodsTable.Columns.Add(new DataColumn("FieldName", typeof(string)));
            // StockQuantity and Status are filled only by rows merged from
            // GetGoodsInfoByBarcodeEx. Rows entered by hand leave them empty, so the later Status
            // < 0 filter never matches those rows.
            dtGoodsTable.Columns.Add(new DataColumn("StockQuantity", typeof(int)));
            //数据是否可导入(1,2,3,4)
            dtGoodsTable.Columns.Add(new DataColumn("Status", typeof(int)));

            dtGoodsTable.Columns.Add(new DataColumn("Brand", typeof(string)));//品牌

            _DtGoodsTable = dtGoodsTable;
            gcData.DataSource = _DtGoodsTable;

        }

        /// <summary>
        /// The order matters here. Captions are loaded before any GetCaption call, the tables are
        /// built before PopulateColumns, and SetGridCaptions then needs the Barcode, Counts, Money
        /// and UnitPrice columns to exist.
        /// </summary>
        private void FormBarcodeScanCarton_Load(object sender, EventArgs e)
        {
            LoadCaptionsProperty("BarcodeScan");
            GenerateDataSet();
            gvData.PopulateColumns();
            SetGridCaptions();
            this.Text = GetCaption("Title");
            lblCount.Text = GetCaption("Counts");
            btnClear.Text = GetCaption("Clear");
            btnOK.Text = GetCaption("Ok");
            btnCancel.Text = GetCaption("Cancel");
            this.btnExportToExcel.Text = GetCaption("btnExportToExcel");
            btnSelectFile.Text = GetCaption("SelectFile");
            btnExchange.Visible = false;
            btnExchange.ButtonName = "Error";
            btnExchange.Text = GetCaption(btnExchange.ButtonName);
            this.inputGoods1.txtBarcode.Select();

            // The price column is shown only when BillIsShowDpPrice allows it, and Money follows
            // it. BillInvisiablePriceFeild may then hide both again.
            gvData.Columns["UnitPrice"].Visible = BillIsShowDpPrice(_GlobalDorvitec);
            gvData.Columns["Money"].Visible = gvData.Columns["UnitPrice"].Visible; //目前金额列一直与单价列相关联
            BillInvisiablePriceFeild(gvData);
            // This replaces the designer mask "-?\d*", which allows a leading minus, so negative
            // quantities cannot be typed here.
            if (_WorkType == ShopWorkType.DispatchIn)
            {
                //如果是分拣单发货业务 ，数量不能为负数
                txtCount.Properties.Mask.EditMask = @"\d*";
            }

            // For language "C" the file import button is hidden, so only scanning and goods-number
            // entry remain.
            if (Language == "C")
                btnSelectFile.Visible = false;
        }

        /// <summary>
        /// Returns true only when the user has the "ShowDpPrice" module right and the trimmed
        /// "NotShowDpPrice" option is not "1". For example, having the right with the option set to
        /// "0" shows prices, while having the right with the option set to "1" hides them.
        /// </summary>
        private bool BillIsShowDpPrice(GlobalDorvitec gr)
        {
            bool right = gr.RightListObject.IsHaveModuleRight("ShowDpPrice");
            string option = GlobalDorvitec.CacheManager.GetOption("NotShowDpPrice").Trim();
            if (right == true && option != "1")
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Returns true only when the trimmed "PosAllowModifyRetailPrice" option is "1" and
        /// GenericObject.IsCheck(CustomerMathod) is false. In that case BillInvisiablePriceFeild
        /// hides the price columns.
        /// </summary>
        private bool IsPosAllowModifyRetailPrice()
        {
            string option = GlobalDorvitec.CacheManager.GetOption("PosAllowModifyRetailPrice").Trim();
            if (option == "1" && GenericObject.IsCheck(GlobalDorvitec.CustomerMathod) == false)
            {
                return true;
            }
            else
            {
                return false;
            }


        }
        /// <summary>
        /// 设置销售单金额
        /// </summary>
        /// <param name="gv"></param>
        private void BillInvisiablePriceFeild(GridView gv)
        {
            //不允许修改零售价时不处理
            if (!IsPosAllowModifyRetailPrice()) 
            {
                return;
            }

            // Hides every column whose field name contains "Price", "Amount" or "Money"
            // (case-sensitive). On the goods table that means UnitPrice and Money. This overrides
            // any earlier visibility choice for those columns.
            foreach (GridColumn col in gv.Columns)
            {
                if (col.FieldName.Contains("Price") || col.FieldName.Contains("Amount") || col.FieldName.Contains("Money"))
                {
                    col.Visible = false;
                }
            }
        }

        /// <summary>
        /// 查看出错信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExchange_Click(object sender, EventArgs e)
        {
            // ButtonName records which table the button will show next. "Error" means the grid
            // shows goods and the button offers errors; "Data" means the opposite. The columns are
            // cleared and rebuilt because the two tables have different schemas.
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
            SetGridCaptions();
        }

        /// <summary>
        /// 设置Grid中字段的中文标题和其他属性
        /// </summary>
        private void SetGridCaptions()
        {
            // Each optional column is hidden only if it is present, because the error table lacks
            // most of them and merged service results may add others. Barcode and Counts are used
            // without checks because both tables have them.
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
            //品牌列不显示
            if (gvData.Columns["Brand"] != null)
            {
                gvData.Columns["Brand"].Visible = false;
            }
            if (gvData.Columns["Location"] != null)
            {
                gvData.Columns["Location"].Visible = false;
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
            //不自动调整列宽，避免列太多时左右来回调整
            gvData.OptionsView.ColumnAutoWidth = false;

            gvData.Columns["Barcode"].SummaryItem.FieldName = "Barcode";
            gvData.Columns["Barcode"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            gvData.Columns["Barcode"].SummaryItem.DisplayFormat = GetCaption("RecorderCount") + "{0}";

            gvData.Columns["Counts"].SummaryItem.FieldName = "Counts";
            gvData.Columns["Counts"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            // This is a reference comparison. The Money summary and the price rules apply only
            // while the goods table is bound, because the error table has no Money or UnitPrice
            // column.
            if (gcData.DataSource.Equals(_DtGoodsTable))
            {
                gvData.Columns["Money"].SummaryItem.FieldName = "Money";
                gvData.Columns["Money"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                // Rebuilt columns are all visible: the price rule of the Load is applied again.
                gvData.Columns["UnitPrice"].Visible = BillIsShowDpPrice(_GlobalDorvitec);
                gvData.Columns["Money"].Visible = gvData.Columns["UnitPrice"].Visible;
                BillInvisiablePriceFeild(gvData);
            }
            gvData.BestFitColumns();
        }

        /// <summary>
        /// 从采集器导入某一天的扫描数据到DataTable中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            // If the grid is currently showing errors, switch it back first so that ButtonName
            // returns to "Error" and matches the goods view the import binds.
            if (btnExchange.ButtonName == "Data")
            {
                btnExchange_Click(null, null);
            }
            GetDataFromFileByEachLine();
            //获取条码文件后，焦点设置到条码输入框
            this.inputGoods1.txtBarcode.Select();
        }

        /// <summary>
        /// 取得列名在表头中的位置，找不到返回-1
        /// </summary>
        private int GetColumnIndex(string columnName, string[] textColumns)
        {
            // Trims both sides and compares case-insensitively, returning the first match. For
            // example, the header "编号, 条形码 ,数量" gives 1 for "条形码" and -1 for "箱号".
            string tempName = "";
            for (int index = 0; index < textColumns.Length; index++)
            {
                tempName = textColumns[index];
                if (columnName.Trim().Equals(tempName.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    return index;
                }
            }
            return -1;
        }

        /// <summary>
        /// 从采集器扫描数据文件中读取数据，逐行读取
        /// </summary>
        private void GetDataFromFileByEachLine()
        {

            // Reads the chosen file into dsFile, a table of strings. It splits the rows into this
            // bill's rows (dsFile) and all other rows (dsOther). This bill's rows are sent to
            // GetGoodsInfoByBarcodeEx and the results merged into the goods table. Rejected
            // results are moved to the error table and written back to the file together with
            // dsOther. Every early return and every exception still passes through the finally
            // block.
            StreamReader srReader = null;
            WaitDialogForm frm = null;
            try
            {
                fileDialog.DefaultExt = @"txt";
                fileDialog.Filter = @"Text files (*.txt)|*.txt|All files (*.*)|*.*";
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    frm = new WaitDialogForm();
                    frm.Caption = GetCaption("LoadingFile");
                    this.Cursor = Cursors.WaitCursor;

                    gcData.DataSource = _DtGoodsTable;
                    gvData.PopulateColumns();
                    SetGridCaptions();
                    this.Cursor = Cursors.WaitCursor;
                    // Encoding.Default reads the file in the system's ANSI code page, and
                    // DatasetToTxtFile writes it back in the same encoding.
                    srReader = new StreamReader(fileDialog.FileName, System.Text.Encoding.Default);
                    //每次读取文件中的一行
                    string line = "";

                    //读取表头行，如果没有任何内容，说明格式有问题，提示后返回
                    line = srReader.ReadLine();
                    if (string.IsNullOrEmpty(line))
                    {
                        MessageBox.Show(GetCaption("PleaseCheckFileFormat"), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    // Splits on both the ASCII comma and the full-width comma, so headers written
                    // with either one parse the same way.
                    string[] textColumns = line.Split(new char[] { ',', '，' });
                    int numIndex = GetColumnIndex("编号", textColumns);
                    int barcodeIndex = GetColumnIndex("条形码", textColumns);
                    int quantityIndex = GetColumnIndex("数量", textColumns);
                    int cartonIndex = GetColumnIndex("箱号", textColumns);
                    // Only the barcode column is required. The number, quantity and carton columns
                    // are optional, and each one is added to dtFile only if the header has it.
                    if (barcodeIndex == -1)
                    {
                        MessageBox.Show(GetCaption("CheckFormat"), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    DataSet dsFile = new DataSet();
                    DataTable dtFile = new DataTable();
                    dsFile.Tables.Add(dtFile);
                    if (numIndex != -1)
                    {
                        dtFile.Columns.Add("编号", typeof(string));
                    }
                    if (barcodeIndex != -1)
                    {
                        dtFile.Columns.Add("条形码", typeof(string));
                    }
                    if (quantityIndex != -1)
                    {
                        dtFile.Columns.Add("数量", typeof(string));
                    }
                    if (cartonIndex != -1)
                    {
                        dtFile.Columns.Add("箱号", typeof(string));
                    }
                    DataRow dr = null;
                    string[] textValues = null;
                    int iQuantity = 0;
                    this.Cursor = Cursors.WaitCursor;
                    // Straight and curly double quotes are removed before splitting, so values
                    // that DatasetToTxtFile wrote in quotes read back bare. Blank lines are
                    // skipped. A line with fewer fields than its header index makes the indexer
                    // throw, and the catch below then stops the import before the file is
                    // rewritten.
                    while ((line = srReader.ReadLine()) != null)
                    {
                        line = line.Replace("\"", "");
                        line = line.Replace("“", "");
                        line = line.Replace("”", "");
                        if (string.IsNullOrEmpty(line))
                        {
                            continue;
                        }
                        textValues = line.Split(new char[] { ',', '，' });
                        dr = dtFile.NewRow();
                        dtFile.Rows.Add(dr);
                        if (numIndex != -1)
                        {
                            dr["编号"] = textValues[numIndex].Trim();
                        }
                        if (barcodeIndex != -1)
                        {
                            dr["条形码"] = textValues[barcodeIndex].Trim();
                        }
                        if (quantityIndex != -1)
                        {
                            iQuantity = 0;
                            // TryParse allows surrounding spaces and leaves 0 on failure. For
                            // example, " 3" gives 3, while "abc" or an empty field gives 0.
                            int.TryParse(textValues[quantityIndex], out iQuantity);
                            dr["数量"] = iQuantity;
                        }
                        if (cartonIndex != -1)
                        {
                            dr["箱号"] = textValues[cartonIndex].Trim();
                        }
                    }
                    srReader.Close();
                    this.Cursor = Cursors.WaitCursor;
                    //无论是否成功都备份已导入过的文件
                    if (dsFile.Tables[0].Rows.Count > 0)
                    {
                        // Keeps a copy under the same name plus ".txt" (data.txt becomes
                        // data.txt.txt) and overwrites any earlier copy. It happens only when the
                        // file has at least one data row, and before anything else can fail.
                        File.Copy(fileDialog.FileName, fileDialog.FileName + ".txt", true);
                    }

                    // When the file has no number column, every row is stamped with the current
                    // bill number. That makes all rows count as belonging to this bill, and the
                    // leftover file then gets only the rows the lookup rejects.
                    bool isContainNumCol = true;
                    //原来的条码文件过来的没有编号列，不包含编号的情况下 手工加个编号列，赋值为分拣单号，以保证后面判断的正确
                    if (!dsFile.Tables[0].Columns.Contains("编号"))
                    {
                        dsFile.Tables[0].Columns.Add("编号", typeof(string));
                        foreach (DataRow drRow in dsFile.Tables[0].Rows)
                        {
                            drRow["编号"] = _WarehouseNo;
                        }
                        isContainNumCol = false;
                    }
                    // dsOther starts as a full copy of the file's rows and loses this bill's rows,
                    // while dsFile keeps only this bill's rows. For example, with rows numbered A,
                    // B and A and a bill number of "a", dsFile keeps both A rows and dsOther keeps
                    // B.
                    DataSet dsOther = null;
                    if (dsFile.Tables[0].Columns.Contains("编号"))
                    {
                        dsOther = dsFile.Copy();
                        if (isContainNumCol)
                        {
                            for (int index = dsFile.Tables[0].Rows.Count - 1; index >= 0; index--)
                            {
                                DataRow drTemp = dsFile.Tables[0].Rows[index];
                                if (!GenericObject.ConvertToString(drTemp["编号"]).Trim().Equals(_WarehouseNo, StringComparison.OrdinalIgnoreCase))
                                {
                                    dsFile.Tables[0].Rows.Remove(drTemp);
                                }
                            }
                        }
                        for (int index = dsOther.Tables[0].Rows.Count - 1; index >= 0; index--)
                        {
                            DataRow drTemp = dsOther.Tables[0].Rows[index];
                            if (GenericObject.ConvertToString(drTemp["编号"]).Trim().Equals(_WarehouseNo, StringComparison.OrdinalIgnoreCase))
                            {
                                dsOther.Tables[0].Rows.Remove(drTemp);
                            }
                        }
                        // Removes the number column that was added above, so the rewritten file
                        // has the same headers as the original.
                        if (!isContainNumCol)
                        {
                            dsOther.Tables[0].Columns.Remove("编号");
                        }
                    }


                    //如果没有数量列 ，默认给 为1
                    if (!dsFile.Tables[0].Columns.Contains("数量"))
                    {
                        // This column is added after dsOther was copied, so the rewritten file
                        // does not gain a 数量 column it never had.
                        dsFile.Tables[0].Columns.Add("数量", typeof(int));
                        foreach (DataRow drRow in dsFile.Tables[0].Rows)
                        {
                            drRow["数量"] = 1;
                        }
                    }
                    // This bill's rows as the file has them, for writing back the rejected ones.
                    DataTable dtFileRows = dsFile.Tables[0].Copy();
                    foreach (DataRow drRow in dsFile.Tables[0].Rows)
                    {
                        // Barcodes are converted by GetBarcodeByOption only in dsFile. dtFileRows
                        // keeps the text exactly as the file had it.
                        drRow["条形码"] = Common.Utility.GetBarcodeByOption(GenericObject.ConvertToString(drRow["条形码"]));
                    }
                    DataSet rdsGoods = _DorvitecGeneric.GetGoodsInfoByBarcodeEx(GlobalDorvitec.StaticUserID, _ShopID, _WarehouseNo, dsFile, false, false, false, true);
                    //装箱单用的列名与上面的不一样 改下
                    rdsGoods.Tables[0].Columns["CartonMark"].ColumnName = "CartonID";
                    // A negative ReturnID stops the import before the merge and before the
                    // rewrite. The file is left as it was, apart from the backup copy.
                    if (_DorvitecGeneric.ReturnID < 0)
                    {
                        MessageBox.Show(_DorvitecGeneric.ReturnMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // The goods table has no primary key, so Merge appends the result rows rather
                    // than adding them to existing rows for the same goods. Merge with default
                    // options also adds any result columns the goods table lacks.
                    _DtGoodsTable.Merge(rdsGoods.Tables[0]);
                    //找找数据里有没有问题的
                    DataRow[] drError = _DtGoodsTable.Select("Status < 0");

                    string strError = "";
                    string strStatus = "";
                    foreach (DataRow drRow in drError)
                    {
                        strStatus = GenericObject.ConvertToString(drRow["Status"]);

                        switch (strStatus)
                        {
                            case "-1":
                                strError = GetCaption("NoBarcode");
                                break;
                            case "-2":
                                strError = GetCaption("NoAccessRight");
                                break;
                            case "-3":
                                // For the stock failure, the available quantity is appended to the
                                // caption. A stock of 4 shows the StockNotEnough text followed by
                                // "4".
                                strError = GetCaption("StockNotEnough") + GenericObject.ConvertToString(drRow["StockQuantity"]);
                                break;
                            case "-4":
                                strError = GetCaption("BarcodeGoodsNotExist");
                                break;
                            case "-5":
                                strError = GetCaption("BarcodeColorNotExist");
                                break;
                            case "-6":
                                strError = GetCaption("BarcodeLongNotExist");
                                break;
                            case "-7":
                                strError = GetCaption("BarcodeSizeNotExist");
                                break;
                            default:
                                break;
                        }
                        SetErrorMessage(GenericObject.ConvertToString(drRow["Barcode"]), GenericObject.ConvertToInt(drRow["Counts"]), strError);
                        //移除错误数据
                        _DtGoodsTable.Rows.Remove(drRow);
                    }
                    // Only now is the source file rewritten: it keeps the other bills' rows and the
                    // rows of this bill the lookup rejected (one result row per file row), so a
                    // failed import leaves the file whole.
                    for (int index = 0; index < rdsGoods.Tables[0].Rows.Count; index++)
                    {
                        // Result rows are paired by index with dtFileRows, so this assumes the
                        // service returns one row per row sent, in the same order.
                        if (GenericObject.ConvertToInt(rdsGoods.Tables[0].Rows[index]["Status"]) < 0)
                        {
                            // ImportRow copies only the columns dsOther has. The added 编号 column
                            // and the default 数量 column of dtFileRows are therefore dropped, and
                            // the rejected row goes back to the file in its original form.
                            dsOther.Tables[0].ImportRow(dtFileRows.Rows[index]);
                        }
                    }
                    // Overwrites the chosen file. Rows of this bill that were accepted are no
                    // longer in it, so importing the same file again does not add them twice.
                    DatasetToTxtFile(dsOther, fileDialog.FileName);

                    gcData.DataSource = _DtGoodsTable;
                    gcData.RefreshDataSource();
                    SetGridCaptions();
                    Common.Utility.BestFitAllColumns(gvData);

                    // The error toggle button appears only after an import, and it starts in the
                    // state that offers the error view.
                    btnExchange.Visible = true;
                    btnExchange.ButtonName = "Error";
                    btnExchange.Text = GetCaption(btnExchange.ButtonName);
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from reading, the lookup or writing, is shown as a
                // warning. Any step after the point of failure is skipped.
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // The reader may already have been closed after the loop; closing it again does
                // nothing. The cursor is restored on every path, including the early returns.
                if (srReader != null)
                {
                    srReader.Close();
                }
                //恢复鼠标指针形式
                this.Cursor = Cursors.Default;
                if (frm != null)
                {
                    frm.Caption = GetCaption("Done");
                    frm.Close();
                }
            }
        }

        /// <summary>
        /// Trims every column name in place, so " 条形码 " becomes "条形码". If two names would become
        /// the same after trimming, the rename throws a DuplicateNameException.
        /// </summary>
        private void FixColumn(DataTable dt)
        {
            foreach (DataColumn dc in dt.Columns)
            {
                dc.ColumnName = dc.ColumnName.Trim();
            }
        }

        /// <summary>
        /// Reads a text file through the ODBC text driver, using the folder as the database and the
        /// file name as the table. A "]" in the name is doubled for bracket quoting, so "a]b.txt"
        /// becomes "[a]]b.txt]". It returns null when the file does not exist, or after showing the
        /// message of any error.
        /// </summary>
        private DataSet GetDatasetFromTxtFile(string fullFileName)
        {
            OdbcConnection conn = null;
            try
            {
                if (!File.Exists(fullFileName))
                {
                    return null;
                }

                string path = Path.GetDirectoryName(fullFileName);
                string fileName = Path.GetFileName(fullFileName);

                DataSet ds = null;
                string connectionString = "Driver={Microsoft Text Driver (*.txt; *.csv)};Dbq=" + path + ";Extensions=asc,csv,tab,txt;Persist Security Info=False";

                conn = new OdbcConnection(connectionString.Trim());
                conn.Open();
                string sql = "select * from [" + fileName.Replace("]", "]]") + "]";
                OdbcDataAdapter adapter = new OdbcDataAdapter(sql, conn);
                ds = new DataSet();
                adapter.Fill(ds, "table");
                conn.Close();
                return ds;
            }
            catch (Exception ex)
            {
                if (conn != null)
                {
                    conn.Close();
                }
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
        }

        /// <summary>
        /// DataSet保存为文本文件
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="fullFileName"></param>
        private void DatasetToTxtFile(DataSet ds, string fullFileName)
        {
            // Overwrites the file in the system ANSI encoding. It writes a header of column names
            // joined by commas, then one line per row. String values are wrapped in straight
            // double quotes, which the import removes when reading; other types use ToString,
            // which leaves an empty field for DBNull. For example, a row of string columns holding
            // A01, 6901 and 2 is written as "A01","6901","2".
            StreamWriter writer = new StreamWriter(fullFileName, false, System.Text.Encoding.Default);

            string rowText = "";
            int colIndex = 0;
            //cols
            string titleText = "";
            foreach (DataColumn dc in ds.Tables[0].Columns)
            {
                // colIndex is reset after each line so that only the first field of each line has
                // no comma in front of it.
                if (colIndex != 0)
                {
                    titleText += ",";
                }
                titleText += dc.ColumnName;
                colIndex++;
            }
            writer.WriteLine(titleText);
            colIndex = 0;
            //rows
            foreach (DataRow drRow in ds.Tables[0].Rows)
            {
                foreach (DataColumn dc in ds.Tables[0].Columns)
                {
                    if (colIndex != 0)
                    {
                        rowText += ",";
                    }
                    if (dc.DataType.Equals(typeof(string)))
                    {
                        rowText += "\"" + drRow[dc].ToString() + "\"";
                    }
                    else
                    {
                        rowText += drRow[dc].ToString();
                    }
                    colIndex++;
                }
                writer.WriteLine(rowText);
                rowText = "";
                colIndex = 0;
            }
            writer.Close();
        }

        /// <summary>
        /// 检查库存，满足即返回TRUE
        /// </summary>
        /// <returns></returns>
        private bool CheckStock(Dorvitec.Generic.WsDorvitecGeneric.Goods2 goods, int quantity)
        {
            // Returns true at once when the customer allows negative stock. Otherwise it compares
            // the new quantity plus what is already entered with the shop's stock, and on failure
            // sets ReturnMessage with the stock figure.
            bool isCheck = false;
            Dorvitec.Generic.WsDorvitecGeneric.Customer customer = _DorvitecGeneric.GetCustomer(_ShopID);
            if (customer.AllowMinusStock)
            {
                isCheck = true;
            }
            else
            {
                string fieldName = _DorvitecGeneric.GetSizeFieldName(goods.GoodsId, goods.GoodsSize);
                int stockQuantity = 0;

                // When the option "IsSaveToTempTable" is "1", stock is read with
                // GetCustomerStockByGoodsEx; otherwise GetCustomerStockByGoods is used.
                if (GlobalDorvitec.CacheManager.GetOption("IsSaveToTempTable").Trim() == "1")  //查询临时销售所用
                {
                    stockQuantity = wsDorvitecModule.GetCustomerStockByGoodsEx(_ShopID, goods.GoodsId, goods.ColorId, goods.GoodsLong, fieldName);
                }
                else //传统源销售所用
                {
                    stockQuantity = wsDorvitecModule.GetCustomerStockByGoods(_ShopID, goods.GoodsId, goods.ColorId, goods.GoodsLong, fieldName);
                }

                // The rows already packed of this cell, in any carton, draw on the same stock.
                quantity += GenericObject.ConvertToInt(_DtGoodsTable.Compute("sum(Counts)", string.Format("GoodsID = '{0}' and ColorID = '{1}' and GoodsLong = '{2}' and GoodsSize = '{3}'", goods.GoodsId, goods.ColorId, goods.GoodsLong, goods.GoodsSize)));
                // For example, with stock 10, rows already totalling 7 and a new count of 4, the
                // total is 11, which is more than 10, so the check fails with the StockNotEnough
                // text followed by "10".
                if (quantity > stockQuantity)
                {
                    isCheck = false;
                    ReturnMessage = GetCaption("StockNotEnough") + stockQuantity.ToString();
                }
                else
                {
                    isCheck = true;
                }
            }
            return isCheck;
        }

        /// <summary>
        /// Same rule as the barcode overload, but colour, length and size come from the inputGoods1
        /// boxes instead of the goods object.
        /// </summary>
        private bool CheckStock(Dorvitec.Generic.WsDorvitecGeneric.Goods goods, int quantity)
        {
            bool isCheck = false;
            Dorvitec.Generic.WsDorvitecGeneric.Customer customer = _DorvitecGeneric.GetCustomer(_ShopID);
            if (customer.AllowMinusStock)
            {
                isCheck = true;
            }
            else
            {
                string fieldName = _DorvitecGeneric.GetSizeFieldName(goods.GoodsId, inputGoods1.cboSize.Text);
                int stockQuantity = 0;
                // The colour box text is split on the full-width colon, and the first part is used
                // as the colour ID. For example, "01：Red" gives "01".
                string[] colors = inputGoods1.cboColor.Text.Split(new char[] { '：' });

                if (GlobalDorvitec.CacheManager.GetOption("IsSaveToTempTable").Trim() == "1")  //查询临时销售所用
                {
                    stockQuantity = wsDorvitecModule.GetCustomerStockByGoodsEx(_ShopID, goods.GoodsId, colors[0], inputGoods1.cboLong.Text, fieldName);
                }
                else //传统源销售所用
                {
                    stockQuantity = wsDorvitecModule.GetCustomerStockByGoods(_ShopID, goods.GoodsId, colors[0], inputGoods1.cboLong.Text, fieldName);
                }
                quantity += GenericObject.ConvertToInt(_DtGoodsTable.Compute("sum(Counts)", string.Format("GoodsID = '{0}' and ColorID = '{1}' and GoodsLong = '{2}' and GoodsSize = '{3}'", goods.GoodsId, colors[0], inputGoods1.cboLong.Text, inputGoods1.cboSize.Text)));
                if (quantity > stockQuantity)
                {
                    isCheck = false;
                    ReturnMessage = GetCaption("StockNotEnough") + stockQuantity.ToString();
                }
                else
                {
                    isCheck = true;
                }
            }
            return isCheck;
        }

        /// <summary>
        /// 输入一个条码，在服务器上检索并填充到DataGrid
        /// </summary>
        /// <returns></returns>
        //添加装箱单号的输入
        private bool GetGoodsByBarcode(string barcode, int counts, string cartonID)
        {
            //打包专用
            if (GlobalDorvitec.CacheManager.GetOption("Packing").Trim() == "1")
            {
                DataTable dt = Torvoza.Fgs.Agent.Generic.GetBarCodeQtyByBarCode(barcode);

                if (GenericObject.IsHasRow(dt))
                {
                    // Packing mode: when the barcode is in the quantity table and the count is
                    // exactly 1, a non-zero Quantity replaces the count. For example, a count of 1
                    // with Quantity 12 gives 12, while a count of 3 stays 3. The table's barcode
                    // also replaces the one entered.
                    if (counts == 1)
                        counts = GenericObject.ConvertToInt(dt.Rows[0]["Quantity"]) == 0 ? counts : GenericObject.ConvertToInt(dt.Rows[0]["Quantity"]);
                    barcode = GenericObject.ConvertToString(dt.Rows[0]["barcode"]);
                }
            }
            // The steps are existence check, detail lookup, stock check, reference-bill limit,
            // then add or update a row. Each failure sets ReturnMessage and returns false before
            // the table is changed.
            if (!wsDorvitecGeneric.IsExistBarcode(_GlobalDorvitec.UserID, barcode))
            {
                ReturnMessage = GetCaption("GoodsNotExistOrNoRight");
                return false;
            }

            Dorvitec.Generic.WsDorvitecGeneric.Goods2 goodsInfo = null;
            if (_ShopID.Trim() != "")
            {
                goodsInfo = wsDorvitecGeneric.GetGoods2ByBarcode2(barcode, _ShopID);
            }
            else
            {
                goodsInfo = wsDorvitecGeneric.GetGoods2ByBarcode(barcode);
            }
            // A ReturnID of zero or less from the detail lookup counts as not found. This relies
            // on ReturnID being read right after that call.
            if (wsDorvitecGeneric.ReturnID <= 0)
            {
                ReturnMessage = GetCaption("NoBarcode");
                return false;
            }

            if (_IsCheckStock)
            {
                if (!CheckStock(goodsInfo, counts))
                {
                    return false;
                }
            }
            // CheckStock and CheckDifferent each add up the quantities already entered themselves,
            // so only the new count is passed in.
            if (!CheckDifferent(counts, goodsInfo.GoodsId, goodsInfo.ColorId, goodsInfo.GoodsLong, goodsInfo.GoodsSize))
            {
                return false;
            }

            //按货号、颜色、长度、尺码和箱号查找已有的行
            String filterStr = "GoodsID = '{0}' and ColorID = '{1}' and GoodsLong = '{2}' and GoodsSize = '{3}' and CartonID = '{4}'";
            // The filter key includes the carton text as it is now. This is the same trimmed value
            // the caller passed as cartonID, so the new row's CartonID matches its key.
            filterStr = string.Format(filterStr, goodsInfo.GoodsId, goodsInfo.ColorId, goodsInfo.GoodsLong, goodsInfo.GoodsSize, txtCarton.Text.Trim());
            DataRow[] drs = _DtGoodsTable.Select(filterStr);
            DataRow dr;
            // Entries with the same goods, colour, length, size and carton add up. For example,
            // scanning 2 and then 3 gives one row with 5, while a different carton number starts a
            // new row.
            if (drs.Length <= 0)
            {
                dr = _DtGoodsTable.NewRow();
                _DtGoodsTable.Rows.Add(dr);
            }
            else
            {
                dr = drs[0];
            }

            // The row keeps the barcode of the latest scan, and the goods details are overwritten
            // with the latest lookup.
            dr["Barcode"] = barcode;
            dr["Counts"] = GenericObject.ConvertToInt(dr["Counts"]) + counts;
            //装箱单里的装箱单号
            dr["CartonID"] = cartonID;

            dr["GoodsID"] = goodsInfo.GoodsId;
            dr["GoodsName"] = goodsInfo.GoodsName;
            dr["Pattern"] = goodsInfo.Pattern;
            dr["Item"] = goodsInfo.Item;
            dr["UnitPrice"] = goodsInfo.UnitPrice;
            dr["ColorID"] = goodsInfo.ColorId;
            dr["ColorName"] = goodsInfo.ColorName;
            dr["GoodsLong"] = goodsInfo.GoodsLong;
            dr["GoodsSize"] = goodsInfo.GoodsSize;
            // IndexOf gives the data-table position, and GetRowHandle turns it into the grid
            // handle, so the changed row gets focus.
            int index = this._DtGoodsTable.Rows.IndexOf(dr);
            gvData.FocusedRowHandle = gvData.GetRowHandle(index);
            return true;

        }

        /// <summary>
        /// The goods-number counterpart of GetGoodsByBarcode. It uses the goods number, colour,
        /// length and size chosen in inputGoods1 and returns false with ReturnMessage set on each
        /// failed step.
        /// </summary>
        private bool GetGoodsByGoodsNo(int counts)
        {
            if (!wsDorvitecGeneric.IsExistGoods(_GlobalDorvitec.UserID, this.inputGoods1.txtGoodsID.Text))
            {
                ReturnMessage = GetCaption("GoodsNotExistOrNoRight");
                return false;
            }

            Dorvitec.Generic.WsDorvitecGeneric.Goods goodsInfo = null;
            if (_ShopID.Trim() != "")
            {
                // With a shop set, the lookup uses the chosen colour, length and size; without
                // one, it uses only the goods number.
                goodsInfo = wsDorvitecGeneric.GetGoods2ByDetail(this.inputGoods1.txtGoodsID.Text, _ShopID, this.inputGoods1.cboColor.Text, this.inputGoods1.cboLong.Text, this.inputGoods1.cboSize.Text);
            }
            else
            {
                goodsInfo = wsDorvitecGeneric.GetGoods(this.inputGoods1.txtGoodsID.Text);
            }
            if (wsDorvitecGeneric.ReturnID <= 0)
            {
                ReturnMessage = GetCaption("GoodsNotExist");
                return false;
            }

            if (_IsCheckStock)
            {
                if (!CheckStock(goodsInfo, counts))
                {
                    return false;
                }
            }

            string[] colors = this.inputGoods1.cboColor.Text.Split(new char[] { '：' });
            if (!CheckDifferent(counts, goodsInfo.GoodsId, colors[0], this.inputGoods1.cboLong.Text, this.inputGoods1.cboSize.Text))
            {
                return false;
            }
            string filterStr = "GoodsID = '{0}' and ColorID = '{1}' and GoodsLong = '{2}' and GoodsSize = '{3}' and CartonID = '{4}' ";
            filterStr = string.Format(filterStr, goodsInfo.GoodsId, colors[0], this.inputGoods1.cboLong.Text, this.inputGoods1.cboSize.Text, txtCarton.Text.Trim());
            DataRow[] drs = _DtGoodsTable.Select(filterStr);
            DataRow dr;
            if (drs.Length <= 0)
            {
                dr = _DtGoodsTable.NewRow();
                _DtGoodsTable.Rows.Add(dr);
            }
            else
            {
                dr = drs[0];
            }

            // This path has no barcode, so the row keeps whatever barcode an earlier scan left,
            // and a new row gets an empty one.
            dr["Barcode"] = GenericObject.ConvertToString(dr["Barcode"]);
            dr["Counts"] = GenericObject.ConvertToInt(dr["Counts"]) + counts;
            // The carton comes from txtCarton here as well, matching the carton value used in the
            // filter key above.
            dr["CartonID"] = txtCarton.Text.Trim();

            dr["GoodsID"] = goodsInfo.GoodsId;
            dr["GoodsName"] = goodsInfo.GoodsName;
            dr["Pattern"] = goodsInfo.Pattern;
            dr["Item"] = goodsInfo.Item;
            dr["UnitPrice"] = goodsInfo.UnitPrice;
            dr["ColorID"] = colors[0];
            // Takes the text after the full-width colon as the colour name. For example, "01：Red"
            // gives "Red", and text with no colon gives "".
            dr["ColorName"] = (colors.Length > 1) ? colors[1] : "";
            dr["GoodsLong"] = this.inputGoods1.cboLong.Text;
            dr["GoodsSize"] = this.inputGoods1.cboSize.Text;
            int index = _DtGoodsTable.Rows.IndexOf(dr);
            gvData.FocusedRowHandle = gvData.GetRowHandle(index);
            return true;

        }

        /// <summary>
        /// 添加一条出错信息
        /// </summary>
        /// <param name="barcode"></param>
        /// <param name="counts"></param>
        /// <param name="msg"></param>
        private void SetErrorMessage(string barcode, int counts, string msg)
        {
            // Called by the file import for each rejected row. The row appears in the grid only
            // when btnExchange has switched the view to errors.
            DataRow drError = _DtErrorTable.NewRow();
            drError["Barcode"] = barcode;
            drError["Counts"] = counts;
            drError["Message"] = msg;
            _DtErrorTable.Rows.Add(drError);
        }

        #endregion

        #region 事件函数

        private void txtBarcode_KeyUp(object sender, KeyEventArgs e)
        {
            // Only Enter starts a lookup. The packing option takes the raw text, so the packing
            // quantity table sees exactly what was typed; otherwise the text is converted by
            // GetBarcodeByOption first.
            if (e.KeyCode == Keys.Enter)
            {
                string strBarcode = "";
                //打包登记临时别的不允许空条码
                if (GlobalDorvitec.CacheManager.GetOption("Packing").Trim() == "1")
                {
                    strBarcode = this.inputGoods1.txtBarcode.Text.Trim();
                }
                else
                {
                    strBarcode = Common.Utility.GetBarcodeByOption(this.inputGoods1.txtBarcode.Text.Trim());
                }
                // An empty barcode does nothing and leaves the box as it is. Any other entry
                // clears the box afterwards, whether the lookup succeeded or not.
                if (strBarcode != "")
                {
                    // The count mask allows a minus sign unless the work type is DispatchIn. For
                    // example, "-2" takes two from a matching row, and then passes CheckStock and
                    // CheckDifferent more easily.
                    int counts = GenericObject.ConvertToInt(txtCount.Text);
                    if (GetGoodsByBarcode(strBarcode, counts, txtCarton.Text.Trim()))
                    {
                        gvData.BestFitColumns();
                        bSFile.BarcodeScanSoundFileResult(true);
                    }
                    else
                    {
                        bSFile.BarcodeScanSoundFileResult(false);
                        Common.Utility.ShowMessage(ReturnMessage);
                    }

                    this.inputGoods1.txtBarcode.Text = "";
                }
            }

        }
        #endregion

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Clears the rows but keeps both table instances, so the grid binding and the
            // SamplingData reference stay valid.
            _DtGoodsTable.Rows.Clear();
            _DtErrorTable.Rows.Clear();
            this.inputGoods1.txtBarcode.Select();
        }

        private void txtBarcode_Enter(object sender, EventArgs e)
        {

        }

        private void gvData_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // GetDataRow returns null when no row has focus. The row is removed from whichever
                // table the grid is showing, so Delete works on the goods view and the error view
                // alike.
                DataRow row = this.gvData.GetDataRow(this.gvData.FocusedRowHandle);
                if (row != null)
                this.gvData.GetDataRow(this.gvData.FocusedRowHandle).Table.Rows.Remove(row);
            }
        }

        private void btnExportToExcel_Click(object sender, EventArgs e)
        {
            // Counts the rows of the current view, so the export holds either goods or errors,
            // depending on what btnExchange last selected.
            if (gvData.RowCount == 0)
            {
                MessageBox.Show(GetCaption("NoData"), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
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
                gvData.ExportToXls(fileName);
                MessageBox.Show(GetCaption("ExportSuccessful"), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void FormBarcodeScanCarton_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key pressed on the form is passed to inputGoods1.SwitchInput, which receives
            // the same event arguments.
            this.inputGoods1.SwitchInput(e);
        }

        private bool CheckDifferent(int barcodeQty, string goodsNo, string colorID, string goodsLong, string size)
        {
            // Only applies while a reference bill is set. The new quantity, plus this cell's
            // entries in every carton, plus the current bill's quantity for the cell, must not be
            // more than the reference bill's quantity.
            DataRow[] drDifferent = null;
            int refQty = 0;
            string fieldName = "";
            if (_DsReferenceBill != null)
            {
                //该商品的数量   对应的原单据数量 
                DataRow[] drRef = _DsReferenceBill.Tables["GoodsTable"].Select(string.Format("GoodsID='{0}'", goodsNo));
                // Only the first reference row for the goods is read. A cell that is not on the
                // reference bill leaves refQty at 0, so any positive total is rejected.
                if (drRef.Length > 0)
                {
                    //原单据当前货号颜色长度的 数量 
                    drDifferent = _DsReferenceBill.Tables["ColorLongSizeTable"].Select(string.Format("ForeignKey='{0}' and ColorID = '{1}' and GoodsLong = '{2}'", GenericObject.ConvertToString(drRef[0]["PrimaryKey"]), colorID, goodsLong));
                    if (drDifferent.Length > 0)
                    {
                        fieldName = _DorvitecGeneric.GetSizeFieldName(goodsNo, size);
                        // GetSizeFieldName maps the size to the name of the column that holds that
                        // size's quantity in ColorLongSizeTable.
                        refQty = GenericObject.ConvertToInt(drDifferent[0][fieldName]);
                    }
                }

                //当前单据的数量 
                String filterStr = "GoodsID = '{0}' and ColorID = '{1}' and GoodsLong = '{2}' and GoodsSize = '{3}'";
                filterStr = string.Format(filterStr, goodsNo, colorID, goodsLong, size);
                barcodeQty += GenericObject.ConvertToInt(_DtGoodsTable.Compute("sum(Counts)", filterStr));

                filterStr = string.Format("GoodsID = '{0}'", goodsNo);
                drRef = _DsCurrentBill.Tables["GoodsTable"].Select(filterStr);
                // Unlike the reference side, every current-bill row for the goods and every
                // matching colour/length row is added up.
                foreach (DataRow currentBillRow in drRef)
                {
                    filterStr = string.Format("ForeignKey = '{0}' and ColorID = '{1}' and GoodsLong = '{2}'", currentBillRow["PrimaryKey"].ToString(), colorID, goodsLong, size);
                    drDifferent = _DsCurrentBill.Tables["ColorLongSizeTable"].Select(filterStr);
                    foreach (DataRow dr in drDifferent)
                    {
                        if (string.IsNullOrEmpty(fieldName))
                        {
                            fieldName = _DorvitecGeneric.GetSizeFieldName(goodsNo, size);
                        }
                        barcodeQty += GenericObject.ConvertToInt(dr[fieldName]);
                    }
                }
                // For example, with a reference of 20, 12 already entered, 5 on the current bill
                // and 4 new, the total is 21, which is more than 20, so the entry is rejected.
                if (barcodeQty > refQty)
                {
                    // These two messages are fixed Chinese text rather than captions. DispatchOut
                    // picks the first; any other work type picks the second.
                    if (_WorkType == ShopWorkType.DispatchOut)
                        ReturnMessage = "装箱单数量不能超过调出通知单数量";
                    else
                        ReturnMessage = "装箱单数量不能超过配货单数量";
                    return false;
                }
            }
            return true;
        }
    }
}
