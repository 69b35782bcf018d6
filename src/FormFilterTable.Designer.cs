namespace QuabeNia {
    partial class FormFilterTable {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFilterTable));
            this.groupInput = new Dorvitec.Windows.GroupBoxDorvitec();
            this.txtFilterID = new Dorvitec.Windows.TextBoxDorvitec();
            this.txtCustomerAbv = new Dorvitec.Windows.TextBoxDorvitec();
            this.labelDorvitec1 = new Dorvitec.Windows.LabelDorvitec();
            this.lnkKeyboard = new System.Windows.Forms.LinkLabel();
            this.btnQuery = new DevExpress.XtraEditors.SimpleButton();
            this.lblFilterID = new Dorvitec.Windows.LabelDorvitec();
            this.gridControlTable = new Dorvitec.Windows.DataGridViewDorvitec();
            this.gridViewTable = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnOK = new Dorvitec.Windows.ButtonDorvitec();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnCancel = new Dorvitec.Windows.ButtonDorvitec();
            ((System.ComponentModel.ISupportInitialize)(this.groupInput)).BeginInit();
            this.groupInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustomerAbv.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTable)).BeginInit();
            this.SuspendLayout();
            // 
            // groupInput
            // 
            this.groupInput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupInput.Controls.Add(this.txtFilterID);
            this.groupInput.Controls.Add(this.txtCustomerAbv);
            this.groupInput.Controls.Add(this.labelDorvitec1);
            this.groupInput.Controls.Add(this.lnkKeyboard);
            this.groupInput.Controls.Add(this.btnQuery);
            this.groupInput.Controls.Add(this.lblFilterID);
            this.groupInput.Location = new System.Drawing.Point(14, 14);
            this.groupInput.Name = "groupInput";
            this.groupInput.Size = new System.Drawing.Size(745, 69);
            this.groupInput.TabIndex = 0;
            this.groupInput.Text = "请输入过滤条件";
            // 
            // txtFilterID
            // 
            this.txtFilterID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFilterID.Location = new System.Drawing.Point(216, 33);
            this.txtFilterID.Name = "txtFilterID";
            this.txtFilterID.Size = new System.Drawing.Size(163, 21);
            this.txtFilterID.TabIndex = 1;
            this.txtFilterID.EditValueChanged += new System.EventHandler(this.txtFilterID_EditValueChanged);
            this.txtFilterID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFilterID_KeyDown);
            // 
            // txtCustomerAbv
            // 
            this.txtCustomerAbv.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCustomerAbv.Location = new System.Drawing.Point(470, 33);
            this.txtCustomerAbv.Name = "txtCustomerAbv";
            this.txtCustomerAbv.Size = new System.Drawing.Size(163, 21);
            this.txtCustomerAbv.TabIndex = 37;
            this.txtCustomerAbv.EditValueChanged += new System.EventHandler(this.txtFilterID_EditValueChanged);
            this.txtCustomerAbv.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFilterID_KeyDown);
            // 
            // labelDorvitec1
            // 
            this.labelDorvitec1.BackColor = System.Drawing.Color.Transparent;
            this.labelDorvitec1.Location = new System.Drawing.Point(386, 35);
            this.labelDorvitec1.Name = "labelDorvitec1";
            this.labelDorvitec1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelDorvitec1.Size = new System.Drawing.Size(80, 16);
            this.labelDorvitec1.TabIndex = 36;
            this.labelDorvitec1.Text = "渠道简称";
            // 
            // lnkKeyboard
            // 
            this.lnkKeyboard.AutoSize = true;
            this.lnkKeyboard.BackColor = System.Drawing.Color.Transparent;
            this.lnkKeyboard.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lnkKeyboard.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lnkKeyboard.Location = new System.Drawing.Point(5, 49);
            this.lnkKeyboard.Name = "lnkKeyboard";
            this.lnkKeyboard.Size = new System.Drawing.Size(55, 14);
            this.lnkKeyboard.TabIndex = 35;
            this.lnkKeyboard.TabStop = true;
            this.lnkKeyboard.Text = "屏幕键盘";
            this.lnkKeyboard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkKeyboard_LinkClicked);
            this.lnkKeyboard.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lnkKeyboard_MouseMove);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(640, 30);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(87, 27);
            this.btnQuery.TabIndex = 2;
            this.btnQuery.Text = "查询(&Q)";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // lblFilterID
            // 
            this.lblFilterID.BackColor = System.Drawing.Color.Transparent;
            this.lblFilterID.Location = new System.Drawing.Point(7, 35);
            this.lblFilterID.Name = "lblFilterID";
            this.lblFilterID.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblFilterID.Size = new System.Drawing.Size(205, 16);
            this.lblFilterID.TabIndex = 0;
            this.lblFilterID.Text = "lblFilterID";
            // 
            // gridControlTable
            // 
            this.gridControlTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControlTable.Location = new System.Drawing.Point(14, 90);
            this.gridControlTable.MainView = this.gridViewTable;
            this.gridControlTable.Name = "gridControlTable";
            this.gridControlTable.Size = new System.Drawing.Size(745, 213);
            this.gridControlTable.TabIndex = 1;
            this.gridControlTable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTable});
            // 
            // gridViewTable
            // 
            this.gridViewTable.GridControl = this.gridControlTable;
            this.gridViewTable.Name = "gridViewTable";
            this.gridViewTable.OptionsView.ColumnAutoWidth = false;
            this.gridViewTable.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridViewTable_KeyDown);
            this.gridViewTable.DoubleClick += new System.EventHandler(this.gridViewTable_DoubleClick);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.btnOK.Appearance.Options.UseForeColor = true;
            this.btnOK.ButtonName = "";
            this.btnOK.ImageIndex = 1;
            this.btnOK.ImageList = this.imageList1;
            this.btnOK.Location = new System.Drawing.Point(537, 317);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(105, 35);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "261.gif");
            this.imageList1.Images.SetKeyName(1, "qr1.gif");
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
            this.btnCancel.Location = new System.Drawing.Point(654, 317);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(105, 35);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormFilterTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(773, 360);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gridControlTable);
            this.Controls.Add(this.groupInput);
            this.Name = "FormFilterTable";
            this.Text = "请选择一行数据";
            this.Load += new System.EventHandler(this.FormFilterTable_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormFilterTable_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.groupInput)).EndInit();
            this.groupInput.ResumeLayout(false);
            this.groupInput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilterID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustomerAbv.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTable)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Dorvitec.Windows.GroupBoxDorvitec groupInput;
        private Dorvitec.Windows.TextBoxDorvitec txtFilterID;
        private Dorvitec.Windows.LabelDorvitec lblFilterID;
        private Dorvitec.Windows.DataGridViewDorvitec gridControlTable;
        public DevExpress.XtraGrid.Views.Grid.GridView gridViewTable;
        private Dorvitec.Windows.ButtonDorvitec btnOK;
        private Dorvitec.Windows.ButtonDorvitec btnCancel;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.SimpleButton btnQuery;
        private System.Windows.Forms.LinkLabel lnkKeyboard;
        private Dorvitec.Windows.LabelDorvitec labelDorvitec1;
        private Dorvitec.Windows.TextBoxDorvitec txtCustomerAbv;
    }
}
