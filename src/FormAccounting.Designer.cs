namespace QuabeNia
{
    partial class FormAccounting
    {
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.dgAccounting = new Dorvitec.Windows.DataGridViewDorvitec();
            this.gvAccounting = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.gcGoodsAccounting = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.licView2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgAccounting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAccounting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcGoodsAccounting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.licView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // dgAccounting
            // 
            this.dgAccounting.EmbeddedNavigator.Name = "";
            this.dgAccounting.Location = new System.Drawing.Point(7, 7);
            this.dgAccounting.MainView = this.gvAccounting;
            this.dgAccounting.Name = "dgAccounting";
            this.dgAccounting.Size = new System.Drawing.Size(593, 139);
            this.dgAccounting.TabIndex = 1;
            this.dgAccounting.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvAccounting});
            // 
            // gvAccounting
            // 
            this.gvAccounting.GridControl = this.dgAccounting;
            this.gvAccounting.IndicatorWidth = 40;
            this.gvAccounting.Name = "gvAccounting";
            this.gvAccounting.OptionsBehavior.Editable = false;
            this.gvAccounting.OptionsCustomization.AllowGroup = false;
            this.gvAccounting.OptionsNavigation.EnterMoveNextColumn = true;
            this.gvAccounting.OptionsSelection.InvertSelection = true;
            this.gvAccounting.OptionsView.ColumnAutoWidth = false;
            this.gvAccounting.OptionsView.ShowGroupPanel = false;
            this.gvAccounting.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvAccounting_FocusedRowChanged);
            this.gvAccounting.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gvAccounting_ValidatingEditor);
            this.gvAccounting.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gvAccounting_InitNewRow);
            this.gvAccounting.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvAccounting_KeyDown);
            this.gvAccounting.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gvAccounting_KeyPress);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.gcGoodsAccounting);
            this.layoutControl1.Controls.Add(this.dgAccounting);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(606, 343);
            this.layoutControl1.TabIndex = 2;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // gcGoodsAccounting
            // 
            this.gcGoodsAccounting.EmbeddedNavigator.Name = "";
            this.gcGoodsAccounting.Location = new System.Drawing.Point(7, 163);
            this.gcGoodsAccounting.MainView = this.gridView2;
            this.gcGoodsAccounting.Name = "gcGoodsAccounting";
            this.gcGoodsAccounting.Size = new System.Drawing.Size(593, 174);
            this.gcGoodsAccounting.TabIndex = 10;
            this.gcGoodsAccounting.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            this.gcGoodsAccounting.Visible = false;
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gcGoodsAccounting;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsCustomization.AllowFilter = false;
            this.gridView2.OptionsView.ShowFooter = true;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.licView2,
            this.splitterItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(606, 343);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.dgAccounting;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(604, 150);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // licView2
            // 
            this.licView2.Control = this.gcGoodsAccounting;
            this.licView2.CustomizationFormText = "layoutControlItem2";
            this.licView2.Location = new System.Drawing.Point(0, 156);
            this.licView2.Name = "licView2";
            this.licView2.Size = new System.Drawing.Size(604, 185);
            this.licView2.Text = "licView2";
            this.licView2.TextLocation = DevExpress.Utils.Locations.Top;
            this.licView2.TextSize = new System.Drawing.Size(0, 0);
            this.licView2.TextToControlDistance = 0;
            this.licView2.TextVisible = false;
            this.licView2.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // splitterItem1
            // 
            this.splitterItem1.CustomizationFormText = "splitterItem1";
            this.splitterItem1.Location = new System.Drawing.Point(0, 150);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(604, 6);
            // 
            // FormAccounting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "FormAccounting";
            this.Size = new System.Drawing.Size(606, 343);
            this.Load += new System.EventHandler(this.FormAccounting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgAccounting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAccounting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcGoodsAccounting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.licView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Dorvitec.Windows.DataGridViewDorvitec dgAccounting;
        private DevExpress.XtraGrid.Views.Grid.GridView gvAccounting;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraGrid.GridControl gcGoodsAccounting;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraLayout.LayoutControlItem licView2;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
    }
}
