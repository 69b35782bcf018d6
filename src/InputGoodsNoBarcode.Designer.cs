namespace QuabeNia
{
    partial class InputGoodsNoBarcode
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
            this.lblSize = new Dorvitec.Windows.LabelDorvitec();
            this.lblLong = new Dorvitec.Windows.LabelDorvitec();
            this.lblColor = new Dorvitec.Windows.LabelDorvitec();
            this.lblGoods = new Dorvitec.Windows.LabelDorvitec();
            ((System.ComponentModel.ISupportInitialize)(this.txtGoodsID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboLong.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSize.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtGoodsID
            // 
            this.txtGoodsID.Location = new System.Drawing.Point(64, 7);
            this.txtGoodsID.Name = "txtGoodsID";
            this.txtGoodsID.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.txtGoodsID.Size = new System.Drawing.Size(115, 21);
            this.txtGoodsID.TabIndex = 67;
            this.txtGoodsID.Validating += new System.ComponentModel.CancelEventHandler(this.txtGoodsID_Validating);
            this.txtGoodsID.EditValueChanged += new System.EventHandler(this.txtGoodsID_EditValueChanged);
            this.txtGoodsID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtGoodsID_KeyDown);
            // 
            // cboColor
            // 
            this.cboColor.EnterMoveNextControl = true;
            this.cboColor.Location = new System.Drawing.Point(226, 7);
            this.cboColor.Name = "cboColor";
            this.cboColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboColor.Size = new System.Drawing.Size(96, 21);
            this.cboColor.TabIndex = 68;
            this.cboColor.Validating += new System.ComponentModel.CancelEventHandler(this.cboColor_Validating);
            // 
            // cboLong
            // 
            this.cboLong.EnterMoveNextControl = true;
            this.cboLong.Location = new System.Drawing.Point(369, 7);
            this.cboLong.Name = "cboLong";
            this.cboLong.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboLong.Size = new System.Drawing.Size(55, 21);
            this.cboLong.TabIndex = 69;
            this.cboLong.Validating += new System.ComponentModel.CancelEventHandler(this.cboLong_Validating);
            // 
            // cboSize
            // 
            this.cboSize.EnterMoveNextControl = true;
            this.cboSize.Location = new System.Drawing.Point(470, 7);
            this.cboSize.Name = "cboSize";
            this.cboSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboSize.Size = new System.Drawing.Size(56, 21);
            this.cboSize.TabIndex = 70;
            this.cboSize.Validating += new System.ComponentModel.CancelEventHandler(this.cboSize_Validating);
            this.cboSize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboSize_KeyDown);
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.BackColor = System.Drawing.Color.Transparent;
            this.lblSize.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblSize.ForeColor = System.Drawing.Color.Black;
            this.lblSize.Location = new System.Drawing.Point(433, 10);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(43, 14);
            this.lblSize.TabIndex = 73;
            this.lblSize.Text = "尺码：";
            // 
            // lblLong
            // 
            this.lblLong.AutoSize = true;
            this.lblLong.BackColor = System.Drawing.Color.Transparent;
            this.lblLong.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblLong.ForeColor = System.Drawing.Color.Black;
            this.lblLong.Location = new System.Drawing.Point(330, 10);
            this.lblLong.Name = "lblLong";
            this.lblLong.Size = new System.Drawing.Size(43, 14);
            this.lblLong.TabIndex = 74;
            this.lblLong.Text = "内长：";
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.BackColor = System.Drawing.Color.Transparent;
            this.lblColor.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblColor.ForeColor = System.Drawing.Color.Black;
            this.lblColor.Location = new System.Drawing.Point(187, 10);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(43, 14);
            this.lblColor.TabIndex = 72;
            this.lblColor.Text = "颜色：";
            // 
            // lblGoods
            // 
            this.lblGoods.AutoSize = true;
            this.lblGoods.BackColor = System.Drawing.Color.Transparent;
            this.lblGoods.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblGoods.ForeColor = System.Drawing.Color.Black;
            this.lblGoods.Location = new System.Drawing.Point(25, 10);
            this.lblGoods.Name = "lblGoods";
            this.lblGoods.Size = new System.Drawing.Size(43, 14);
            this.lblGoods.TabIndex = 71;
            this.lblGoods.Text = "货号：";
            // 
            // InputGoodsNoBarcode
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtGoodsID);
            this.Controls.Add(this.cboColor);
            this.Controls.Add(this.cboLong);
            this.Controls.Add(this.cboSize);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.lblLong);
            this.Controls.Add(this.lblColor);
            this.Controls.Add(this.lblGoods);
            this.Name = "InputGoodsNoBarcode";
            this.Size = new System.Drawing.Size(581, 35);
            this.Load += new System.EventHandler(this.InputGoods_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InputGoods_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.txtGoodsID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboLong.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSize.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private Dorvitec.Generic.GlobalDorvitec _GlobalDorvitec;

        private Dorvitec.Windows.LabelDorvitec lblSize;
        private Dorvitec.Windows.LabelDorvitec lblLong;
        private Dorvitec.Windows.LabelDorvitec lblColor;
        private Dorvitec.Windows.LabelDorvitec lblGoods;
        public DevExpress.XtraEditors.ComboBoxEdit cboSize;
        public DevExpress.XtraEditors.ComboBoxEdit cboLong;
        public DevExpress.XtraEditors.ComboBoxEdit cboColor;
        public Dorvitec.Windows.TextBoxDorvitec txtGoodsID;

        /// <summary>
        /// 选择货号事件。
        /// </summary>
        public event System.EventHandler<System.EventArgs> BtnOkGoodsClick;
        public event System.EventHandler<System.EventArgs> GoodsEnter;

        private Dorvitec.Common.Dictionary dictionary = new Dorvitec.Common.Dictionary();
        private Dorvitec.Generic.WebServiceDorvitecGeneric _WsGeneric = new Dorvitec.Generic.WebServiceDorvitecGeneric();

        /// <summary>
        /// 检查货号。
        /// </summary>
        private bool _checkGoodsNo = true;
    }
}
