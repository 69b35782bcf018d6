namespace QuabeNia
{
    partial class InputGoods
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtGoodsID = new Dorvitec.Windows.TextBoxDorvitec();
            this.cboColor = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboLong = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboSize = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnOkBarcode = new Dorvitec.Windows.ButtonDorvitec();
            this.txtBarcode = new Dorvitec.Windows.TextBoxDorvitec();
            this.labFkes = new Dorvitec.Windows.LabelDorvitec();
            this.btnOkGoods = new Dorvitec.Windows.ButtonDorvitec();
            this.lblSize = new Dorvitec.Windows.LabelDorvitec();
            this.lblLong = new Dorvitec.Windows.LabelDorvitec();
            this.lblColor = new Dorvitec.Windows.LabelDorvitec();
            this.lblGoods = new Dorvitec.Windows.LabelDorvitec();
            this.lblBarcode = new Dorvitec.Windows.LabelDorvitec();
            ((System.ComponentModel.ISupportInitialize)(this.txtGoodsID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboLong.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarcode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtGoodsID
            // 
            this.txtGoodsID.Location = new System.Drawing.Point(64, 37);
            this.txtGoodsID.Name = "txtGoodsID";
            this.txtGoodsID.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.txtGoodsID.Size = new System.Drawing.Size(115, 21);
            this.txtGoodsID.TabIndex = 2;
            this.txtGoodsID.Visible = false;
            this.txtGoodsID.Validating += new System.ComponentModel.CancelEventHandler(this.txtGoodsID_Validating);
            this.txtGoodsID.EditValueChanged += new System.EventHandler(this.txtGoodsID_EditValueChanged);
            this.txtGoodsID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtGoodsID_KeyDown);
            // 
            // cboColor
            // 
            this.cboColor.EnterMoveNextControl = true;
            this.cboColor.Location = new System.Drawing.Point(226, 37);
            this.cboColor.Name = "cboColor";
            this.cboColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboColor.Size = new System.Drawing.Size(96, 21);
            this.cboColor.TabIndex = 3;
            this.cboColor.Visible = false;
            this.cboColor.Validating += new System.ComponentModel.CancelEventHandler(this.cboColor_Validating);
            // 
            // cboLong
            // 
            this.cboLong.EnterMoveNextControl = true;
            this.cboLong.Location = new System.Drawing.Point(369, 37);
            this.cboLong.Name = "cboLong";
            this.cboLong.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboLong.Size = new System.Drawing.Size(55, 21);
            this.cboLong.TabIndex = 4;
            this.cboLong.Visible = false;
            this.cboLong.Validating += new System.ComponentModel.CancelEventHandler(this.cboLong_Validating);
            // 
            // cboSize
            // 
            this.cboSize.EnterMoveNextControl = true;
            this.cboSize.Location = new System.Drawing.Point(470, 37);
            this.cboSize.Name = "cboSize";
            this.cboSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboSize.Size = new System.Drawing.Size(56, 21);
            this.cboSize.TabIndex = 5;
            this.cboSize.Visible = false;
            this.cboSize.Validating += new System.ComponentModel.CancelEventHandler(this.cboSize_Validating);
            this.cboSize.Validated += new System.EventHandler(this.cboSize_Validated);
            // 
            // btnOkBarcode
            // 
            this.btnOkBarcode.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.btnOkBarcode.Appearance.Options.UseForeColor = true;
            this.btnOkBarcode.ButtonName = "";
            this.btnOkBarcode.Location = new System.Drawing.Point(182, 8);
            this.btnOkBarcode.Name = "btnOkBarcode";
            this.btnOkBarcode.Size = new System.Drawing.Size(46, 24);
            this.btnOkBarcode.TabIndex = 1;
            this.btnOkBarcode.Text = "确定";
            // 
            // txtBarcode
            // 
            this.txtBarcode.Location = new System.Drawing.Point(64, 10);
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new System.Drawing.Size(115, 21);
            this.txtBarcode.TabIndex = 0;
            // 
            // labFkes
            // 
            this.labFkes.AutoSize = true;
            this.labFkes.BackColor = System.Drawing.Color.Transparent;
            this.labFkes.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labFkes.Font = new System.Drawing.Font("Tahoma", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.labFkes.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.labFkes.Location = new System.Drawing.Point(234, 13);
            this.labFkes.Name = "labFkes";
            this.labFkes.Size = new System.Drawing.Size(146, 14);
            this.labFkes.TabIndex = 75;
            this.labFkes.Text = "F11键切换条码货号输入";
            this.labFkes.Click += new System.EventHandler(this.labFkes_Click);
            // 
            // btnOkGoods
            // 
            this.btnOkGoods.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.btnOkGoods.Appearance.Options.UseForeColor = true;
            this.btnOkGoods.ButtonName = "";
            this.btnOkGoods.Location = new System.Drawing.Point(529, 35);
            this.btnOkGoods.Name = "btnOkGoods";
            this.btnOkGoods.Size = new System.Drawing.Size(46, 24);
            this.btnOkGoods.TabIndex = 6;
            this.btnOkGoods.Text = "确定";
            this.btnOkGoods.Visible = false;
            this.btnOkGoods.Click += new System.EventHandler(this.btnOkGoods_Click);
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.BackColor = System.Drawing.Color.Transparent;
            this.lblSize.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblSize.ForeColor = System.Drawing.Color.Black;
            this.lblSize.Location = new System.Drawing.Point(433, 40);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(43, 14);
            this.lblSize.TabIndex = 73;
            this.lblSize.Text = "尺码：";
            this.lblSize.Visible = false;
            // 
            // lblLong
            // 
            this.lblLong.AutoSize = true;
            this.lblLong.BackColor = System.Drawing.Color.Transparent;
            this.lblLong.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblLong.ForeColor = System.Drawing.Color.Black;
            this.lblLong.Location = new System.Drawing.Point(330, 40);
            this.lblLong.Name = "lblLong";
            this.lblLong.Size = new System.Drawing.Size(43, 14);
            this.lblLong.TabIndex = 74;
            this.lblLong.Text = "内长：";
            this.lblLong.Visible = false;
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.BackColor = System.Drawing.Color.Transparent;
            this.lblColor.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblColor.ForeColor = System.Drawing.Color.Black;
            this.lblColor.Location = new System.Drawing.Point(187, 40);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(43, 14);
            this.lblColor.TabIndex = 72;
            this.lblColor.Text = "颜色：";
            this.lblColor.Visible = false;
            // 
            // lblGoods
            // 
            this.lblGoods.AutoSize = true;
            this.lblGoods.BackColor = System.Drawing.Color.Transparent;
            this.lblGoods.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblGoods.ForeColor = System.Drawing.Color.Black;
            this.lblGoods.Location = new System.Drawing.Point(25, 40);
            this.lblGoods.Name = "lblGoods";
            this.lblGoods.Size = new System.Drawing.Size(43, 14);
            this.lblGoods.TabIndex = 71;
            this.lblGoods.Text = "货号：";
            this.lblGoods.Visible = false;
            // 
            // lblBarcode
            // 
            this.lblBarcode.AutoSize = true;
            this.lblBarcode.BackColor = System.Drawing.Color.Transparent;
            this.lblBarcode.Location = new System.Drawing.Point(13, 13);
            this.lblBarcode.Name = "lblBarcode";
            this.lblBarcode.Size = new System.Drawing.Size(55, 14);
            this.lblBarcode.TabIndex = 65;
            this.lblBarcode.Text = "条形码：";
            this.lblBarcode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // InputGoods
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtGoodsID);
            this.Controls.Add(this.cboColor);
            this.Controls.Add(this.cboLong);
            this.Controls.Add(this.cboSize);
            this.Controls.Add(this.btnOkBarcode);
            this.Controls.Add(this.txtBarcode);
            this.Controls.Add(this.labFkes);
            this.Controls.Add(this.btnOkGoods);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.lblLong);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.lblGoods);
            this.Controls.Add(this.lblBarcode);
            this.Name = "InputGoods";
            this.Size = new System.Drawing.Size(588, 69);
            this.Load += new System.EventHandler(this.InputGoods_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InputGoods_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.txtGoodsID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboLong.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBarcode.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Dorvitec.Windows.LabelDorvitec lblSize;
        private Dorvitec.Windows.LabelDorvitec lblLong;
        private Dorvitec.Windows.LabelDorvitec lblColor;
        private Dorvitec.Windows.LabelDorvitec lblGoods;
        private Dorvitec.Windows.LabelDorvitec lblBarcode;
        public Dorvitec.Windows.ButtonDorvitec btnOkBarcode;
        public Dorvitec.Windows.TextBoxDorvitec txtBarcode;
        public DevExpress.XtraEditors.ComboBoxEdit cboSize;
        public DevExpress.XtraEditors.ComboBoxEdit cboLong;
        public DevExpress.XtraEditors.ComboBoxEdit cboColor;
        public Dorvitec.Windows.ButtonDorvitec btnOkGoods;
        public Dorvitec.Windows.TextBoxDorvitec txtGoodsID;
        public Dorvitec.Windows.LabelDorvitec labFkes;
    }
}
