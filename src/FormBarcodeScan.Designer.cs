namespace QuabeNia
{
    partial class FormBarcodeScan
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBarcodeScan));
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
            this.txtLocation = new Dorvitec.Windows.TextBoxDorvitec();
            this.lblLocation = new Dorvitec.Windows.LabelDorvitec();
            ((System.ComponentModel.ISupportInitialize)(this.gcData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCount.Properties)).BeginInit();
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
            this.gvData.OptionsBehavior.Editable = true;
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
            // txtLocation
            // 
            this.txtLocation.EditValue = "";
            this.txtLocation.Location = new System.Drawing.Point(282, 67);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.Size = new System.Drawing.Size(119, 21);
            this.txtLocation.TabIndex = 68;
            this.txtLocation.Visible = false;
            // 
            // lblLocation
            // 
            this.lblLocation.BackColor = System.Drawing.Color.Transparent;
            this.lblLocation.Location = new System.Drawing.Point(217, 70);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(65, 14);
            this.lblLocation.TabIndex = 67;
            this.lblLocation.Text = "仓位：";
            this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblLocation.Visible = false;
            // 
            // FormBarcodeScan
            // 
            this.ClientSize = new System.Drawing.Size(691, 355);
            this.Controls.Add(this.txtLocation);
            this.Controls.Add(this.lblLocation);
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
            this.Name = "FormBarcodeScan";
            this.Text = "条形码、数据采集方式录入";
            this.Load += new System.EventHandler(this.FormBarcodeScan_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormBarcodeScan_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gcData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocation.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Dorvitec.Windows.ButtonDorvitec btnSelectFile;
        private System.Windows.Forms.ImageList imageList1;
        private Dorvitec.Windows.ButtonDorvitec btnCancel;
        private Dorvitec.Windows.ButtonDorvitec btnOK;
        private Dorvitec.Windows.DataGridViewDorvitec gcData;
        private DevExpress.XtraGrid.Views.Grid.GridView gvData;
        private System.Windows.Forms.OpenFileDialog fileDialog;
        private Dorvitec.Windows.ButtonDorvitec btnExchange;
        private Dorvitec.Windows.LabelDorvitec lblCount;
        private Dorvitec.Windows.TextBoxDorvitec txtCount;
        private Dorvitec.Windows.ButtonDorvitec btnClear;
        private Dorvitec.Windows.ButtonDorvitec btnExportToExcel;
        private InputGoods inputGoods1;
        private Dorvitec.Windows.TextBoxDorvitec txtLocation;
        private Dorvitec.Windows.LabelDorvitec lblLocation;
    }
}
