/*
 * A WinForms user control that lists records in a DevExpress grid and, as the user moves between
 * rows, asks the host work area to open the focused record. The WorkType string picks three
 * things: the column layout built in ClearUI, which query btnFind_Click runs, and which column
 * GetIDValue reads as the record key. Load builds the empty layout, fills it at once for three
 * WorkTypes, and subscribes to the host's Delete event so that a deleted record also leaves the
 * list. On each focus change, GetIDValue copies the key into _AcceptID, and GetBillToDisplay then
 * sends a synthetic "Display" button click to ToolsWork. OnFocusedRowChanged also raises the
 * public FocusedRowChanged event. WorkType must be set before the control loads, because ClearUI
 * reads it during Load.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Dorvitec.Common;
using Dorvitec.Generic;
using Dorvitec.Windows;
using Torvoza.Fgs.Agent;
using Torvoza.Eip.BusinessCommon;

namespace LookupGridTools.Tool
{
	public class BvipLookupGridTools : Dorvitec.Windows.AreaToolsBase
	{
        /// <summary>
        /// Compared with exact, case-sensitive string equality in ClearUI, btnFind_Click and
        /// GetIDValue. Any value that matches no branch, null included, falls to the
        /// BuisnessManID/Name/WorkDate layout and key.
        /// </summary>
        public string WorkType;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Dorvitec.Windows.DataGridViewDorvitec gridControlData;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewData;
        private Dorvitec.Windows.ButtonDorvitec btnFind;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        /// <summary>
        /// Written by ClearUI ("0"), by every loader, by the DataSource setter, and by
        /// gridViewData_RowCountChanged, whichever runs last.
        /// </summary>
        private Dorvitec.Windows.LabelDorvitec lblRowsCount;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Raised only from OnFocusedRowChanged, which means once per btnFind_Click and never for
        /// focus moves the user makes in the grid. It is raised with a null sender and the current
        /// _AcceptID as ObjectDorvitec.
        /// </summary>
        public event System.EventHandler<ObjectEventArgs> FocusedRowChanged;

        // 业务标识
        public string ModuleId
        {
            get { return _moduleId; }
            set { _moduleId = value; }
        }
        /// <summary>
        /// Written only by GetIDValue and read by GetBillToDisplay and OnFocusedRowChanged. While
        /// the grid is empty it keeps its previous key, or "" if none was ever read.
        /// </summary>
        private string _AcceptID = ""; // 接收最终查找到的单据ID。

        Dorvitec.Generic.WebServiceDorvitecGeneric wsDorvitecGeneric = new Dorvitec.Generic.WebServiceDorvitecGeneric();
        Dorvitec.Generic.GlobalDorvitec global = new Dorvitec.Generic.GlobalDorvitec();

        private string _moduleId = string.Empty;

        /// <summary>
        /// ToolsWork is not assigned here, so a caller using this constructor must set ToolsWork
        /// before the control loads, because the Load handler dereferences ToolsWork.MainConsole.
        /// </summary>
        public BvipLookupGridTools()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }
        /// <summary>
        /// Stores the host work area in ToolsWork, which Load, GetBillToDisplay and the Delete
        /// subscription all rely on. WorkType still has to be set separately.
        /// </summary>
        public BvipLookupGridTools(Dorvitec.Windows.AreaWorkBase awb, string moduleId)
        {
            InitializeComponent();
            ModuleId = moduleId;
            this.ToolsWork = awb;
        }
        private void BvipLookupGridTools_Load(object sender, EventArgs e)
        {
            // Set ahead of the caption calls below, which fill the button text and grid captions.
            Language = this.ToolsWork.MainConsole.globalDorvitec.LanguageID;
            
            LoadCaptionsProperty("BvipLookupGridTools");
            // Gives the grid the column layout for the current WorkType before any rows arrive, so
            // the loaders can write into the bound table by column name.
            ClearUI();
            // Whole-row focus, read-only cells, no filter menu and no group panel, so the grid
            // acts purely as a picker.
            this.gridViewData.FocusRectStyle =  DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewData.OptionsBehavior.Editable = false;
            this.gridViewData.OptionsCustomization.AllowFilter = false;
            this.gridViewData.OptionsView.ShowGroupPanel = false;
            this.btnFind.Text = GetCaption("btnFind");
            // Only these three WorkTypes load on their own at Load. For every other WorkType the
            // list stays empty until DataSource is assigned. The nulls are harmless because
            // btnFind_Click does not read sender or e.
            if (WorkType == "Right" || WorkType == "GroupRight" || WorkType == "ChannelGroup")
            {
                btnFind_Click(null, null);
            }
            // Subscribed on every Load, so a control that loads twice would handle each Delete
            // twice.
            this.ToolsWork.Delete += new EventHandler<BillOperateEventArgs>(ToolsWork_Delete);
        }
        private void ToolsWork_Delete(object sender, BillOperateEventArgs e)
        {
            // Searches from row 0 in the grid column named by e.BillIDFieldName. A negative handle
            // means no row holds e.BillID, and then nothing is removed.
            int row = this.gridViewData.LocateByValue(0, this.gridViewData.Columns[e.BillIDFieldName], e.BillID);
            if (row >= 0)
            {
                this.gridViewData.DeleteRow(row);
            }
            // After a deletion the grid focuses another row. This sends Display for that row, or
            // nothing if the list is now empty.
            GetBillToDisplay();
        }

        private void ClearUI()
        {
            // Each branch's column names must match the names used in GetIDValue and in the loader
            // that fills the layout. Positional loaders such as DisplayData also depend on the
            // order in which columns are added.
            DataTable dt = new DataTable();
            if (WorkType == "RetailPayments")
            {
                // The column name "Posted" is what turns on red/blue colouring in
                // gridViewData_CustomDrawCell. Among the layouts here, only RetailPayments,
                // TokenCoil and CreditShort have it.
                dt.Columns.Add(new DataColumn("Posted", typeof(bool)));
                dt.Columns.Add(new DataColumn("Payment_No", typeof(string)));
                dt.Columns.Add(new DataColumn("Pay_Date", typeof(string)));
                dt.Columns.Add(new DataColumn("Supply_No", typeof(string)));
                dt.Columns.Add(new DataColumn("Supply_Abv", typeof(string)));
            }
            else if (WorkType == "ChannelGroup")
            {
                dt.Columns.Add(new DataColumn("GroupID", typeof(string)));
                dt.Columns.Add(new DataColumn("GroupName", typeof(string)));
            }
            else if (WorkType == "RetailUnPostApply")
            {
                // DisplayDataUnPostApply fills this first column by index 0 from the source's
                // Posted field. Because the column is not named "Posted", these rows get no
                // red/blue colouring.
                dt.Columns.Add(new DataColumn("Chunli", typeof(bool)));
                dt.Columns.Add(new DataColumn("UnPostApplyID", typeof(string)));
                dt.Columns.Add(new DataColumn("UnPostApplyDate", typeof(string)));
            }
            else if (WorkType == "VIPUser")
            {
                dt.Columns.Add(new DataColumn("VIP", typeof(string)));
                dt.Columns.Add(new DataColumn("Name", typeof(string)));
                dt.Columns.Add(new DataColumn("Input_Date", typeof(string)));
            }
            else if (WorkType == "TokenCoil")
            {
                dt.Columns.Add(new DataColumn("Posted", typeof(bool)));
                dt.Columns.Add(new DataColumn("TokenCoilID", typeof(string)));
                dt.Columns.Add(new DataColumn("LapseDate", typeof(string)));
            }
            else if (WorkType == "Warehouse")
            {
                dt.Columns.Add(new DataColumn("Warehouse_No", typeof(string)));
                dt.Columns.Add(new DataColumn("Warehouse_Na", typeof(string)));
            }
            else if (WorkType == "AgentWarehouse")
            {
                // Same columns as Warehouse, so DisplayAgentWarehouseData and GetIDValue use
                // Warehouse_No for both WorkTypes.
                dt.Columns.Add(new DataColumn("Warehouse_No", typeof(string)));
                dt.Columns.Add(new DataColumn("Warehouse_Na", typeof(string)));
            }
            else if (WorkType == "Goods")
            {
                dt.Columns.Add(new DataColumn("Goods_No", typeof(string)));
                dt.Columns.Add(new DataColumn("Goods_Name", typeof(string)));
            }
            else if (WorkType == "CustomerInfo")
            {
                dt.Columns.Add(new DataColumn("Customer_id", typeof(string)));
                dt.Columns.Add(new DataColumn("Abbrev", typeof(string)));
            }
            else if (WorkType == "AgentCustomerInfo")
            {
                // These names differ from the source's Customer_ID/Abbrev. That works because
                // DisplayAgentData copies by position 0 and 1, not by name.
                dt.Columns.Add(new DataColumn("AgentCustomer_id", typeof(string)));
                dt.Columns.Add(new DataColumn("AgentAbbrev", typeof(string)));
            }
            else if (WorkType == "UserPurview")
            {
                dt.Columns.Add(new DataColumn("UserNo", typeof(string)));
                dt.Columns.Add(new DataColumn("UserName", typeof(string)));
            }
            else if (WorkType == "CustomerProfit")
            {
                dt.Columns.Add(new DataColumn("BalanceID", typeof(string)));
                dt.Columns.Add(new DataColumn("Customer_Id", typeof(string)));
            }
            else if (WorkType == "PromotionApply")
            {
                dt.Columns.Add(new DataColumn("SPromoApplyID", typeof(string)));
                dt.Columns.Add(new DataColumn("Subject", typeof(string)));
            }
            else if (WorkType == "Emulant")
            {
                dt.Columns.Add(new DataColumn("EmulantID", typeof(string)));
                dt.Columns.Add(new DataColumn("EmulantName", typeof(string)));
            }
            else if (WorkType == "MarketPlaceExplain")
            {
                dt.Columns.Add(new DataColumn("MarketExplainID", typeof(string)));
                dt.Columns.Add(new DataColumn("MarketPlace", typeof(string)));
            }
            else if (WorkType == "MarketPlaceOrder")
            {
                dt.Columns.Add(new DataColumn("MarketOrderID", typeof(string)));
                dt.Columns.Add(new DataColumn("MarketPlace", typeof(string)));
            }
            else if (WorkType == "RetailCharge")
            {
                dt.Columns.Add(new DataColumn("Charge_No", typeof(string)));
                dt.Columns.Add(new DataColumn("Item", typeof(string)));
            }
            else if (WorkType == "Right")
            {
                // GetRight writes these two columns by name, so renaming them here breaks that
                // loader.
                dt.Columns.Add(new DataColumn("UserNo", typeof(string)));
                dt.Columns.Add(new DataColumn("UserName", typeof(string)));
            }
            else if (WorkType == "GroupRight")
            {
                // GetGroupRight and GetChannelGroup write GroupID and GroupName by name, so both
                // layouts must keep these exact names.
                dt.Columns.Add(new DataColumn("GroupID", typeof(string)));
                dt.Columns.Add(new DataColumn("GroupName", typeof(string)));
            }
            else if (WorkType == "CreditShort")
            {
                dt.Columns.Add(new DataColumn("Posted", typeof(bool)));
                dt.Columns.Add(new DataColumn("CreditShortNo", typeof(string)));
                // AppDate is the only date column typed DateTime. The other date columns are
                // strings filled with ToShortDateString text.
                dt.Columns.Add(new DataColumn("AppDate", typeof(DateTime)));
                dt.Columns.Add(new DataColumn("Customer_ID", typeof(string)));                
                dt.Columns.Add(new DataColumn("Abbrev", typeof(string)));
            }
            else if (WorkType == "SalesPlan")
            {
                dt.Columns.Add(new DataColumn("SalesPlanID", typeof(string)));
                dt.Columns.Add(new DataColumn("Plan_Date", typeof(string)));
            }
            else if (WorkType == "SalesPlanTemplet")
            {
                dt.Columns.Add(new DataColumn("PlanMode", typeof(string)));
                dt.Columns.Add(new DataColumn("TempletName", typeof(string)));
            }
            else if (WorkType == "ReceivedPaymentsPlan")
            {
                dt.Columns.Add(new DataColumn("ReceivedPaymentsPlanID", typeof(string)));
                dt.Columns.Add(new DataColumn("Customer_ID", typeof(string)));
                dt.Columns.Add(new DataColumn("Abbrev", typeof(string)));
                // FinishPer is a string because DisplayDataReceivedPaymentsPlan stores formatted
                // percent text such as "85.67%" in it.
                dt.Columns.Add(new DataColumn("PaymentAmt", typeof(string)));
                dt.Columns.Add(new DataColumn("FinishPer", typeof(string)));
            }
            else
            {
                // Fallback layout for any WorkType not listed above. GetIDValue's final branch
                // reads BuisnessManID to match.
                dt.Columns.Add(new DataColumn("BuisnessManID", typeof(string)));
                dt.Columns.Add(new DataColumn("Name", typeof(string)));
                dt.Columns.Add(new DataColumn("WorkDate", typeof(string)));
            }


            // The loaders later cast DataSource back to DataTable and refill it in place, so this
            // table stays bound until the DataSource setter replaces it.
            this.gridControlData.DataSource = dt;
            Utility.BestFitAllColumns(this.gridViewData);
            SetGridViewCaptions(this.gridViewData);

            // Set directly to "0" because the new table has no rows.
            lblRowsCount.Text = "0";
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            // Detached while rows are cleared and refilled, so that each intermediate focus move
            // does not send its own Display to the host.
            this.gridViewData.FocusedRowChanged -= new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewData_FocusedRowChanged);

            // 可以进入此处的单据类型在这里添加判断。
            if (WorkType == "Right")
            {
                GetRight();
            }
            else if (WorkType == "ChannelGroup")
            {
                GetChannelGroup();
            }
            else if (WorkType == "GroupRight")
            {
                GetGroupRight();
            }
            else if (WorkType == "SalesPlanTemplet")
            {
            }

            // Runs while the handler is still detached, so it publishes the key of whatever row
            // the grid focused after the refill, without sending Display.
            OnFocusedRowChanged();

            this.gridViewData.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewData_FocusedRowChanged);
            // Focus is reset to the first row after the handler is reattached, so if focus
            // actually moves, the handler runs as well.
            this.gridViewData.FocusedRowHandle = 0;
            // Sends Display even when focus was already on row 0 and no event fired. When focus
            // did move, Display goes out twice.
            GetBillToDisplay();
            
        }
         
        private void GetRight()
        {
            // The filter set holds name/value rows in its first table, and Find receives the whole
            // DataSet. The IsAgent filter is added only in agent mode.
            DataSet ds = Utility.GetFilterDataSet();
            if (GlobalDorvitec.IsAgentMode)
            {
                Utility.AddFilter("IsAgent", "1", ds.Tables[0]);
            }
            Utility.AddFilter("__UserNO", GlobalDorvitec.StaticUserID, ds.Tables[0]);
            // The returned table must have UserNo and UserName columns. Each value goes through
            // GenericObject.ConvertToString before it is stored.
            DataTable dt = Torvoza.Fgs.Agent.Right.Find(ds);
            DataTable dtTarget = (DataTable)this.gridControlData.DataSource;
            // Cleared in place rather than replaced, so the grid stays bound to the table that
            // ClearUI created.
            dtTarget.Rows.Clear();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dtTarget.NewRow();
                row["UserNo"] = GenericObject.ConvertToString(dt.Rows[i]["UserNo"]);
                row["UserName"] = GenericObject.ConvertToString(dt.Rows[i]["UserName"]);
                dtTarget.Rows.Add(row);
            }
            // The count comes from the source table, which equals the number of rows just copied.
            this.lblRowsCount.Text = dt.Rows.Count.ToString();
            gridViewData.BestFitColumns();
        }

        private void GetChannelGroup()
        {
            DataSet ds = Utility.GetFilterDataSet();
            Utility.AddFilter("__UserNo", GlobalDorvitec.StaticUserID, ds.Tables[0]);
            // Same filter-then-copy pattern as GetRight, filtered only by the current user. The
            // result must carry GroupID and GroupName.
            DataTable dt = ChannelGroup.Find(ds);
            DataTable dtTarget = (DataTable)this.gridControlData.DataSource;
            dtTarget.Rows.Clear();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dtTarget.NewRow();
                row["GroupID"] = GenericObject.ConvertToString(dt.Rows[i]["GroupID"]);
                row["GroupName"] = GenericObject.ConvertToString(dt.Rows[i]["GroupName"]);
                dtTarget.Rows.Add(row);
            }
            this.lblRowsCount.Text = dt.Rows.Count.ToString();
            this.gridViewData.BestFitColumns();
        }

        private void GetGroupRight()
        {
            DataSet ds = Utility.GetFilterDataSet();
            Utility.AddFilter("__UserNo", GlobalDorvitec.StaticUserID, ds.Tables[0]);
            // Identical to GetChannelGroup apart from the Find call. It fills the GroupRight
            // layout, which has the same column names.
            DataTable dt = Torvoza.Fgs.Agent.RightGroup.Find(ds);
            DataTable dtTarget = (DataTable)this.gridControlData.DataSource;
            dtTarget.Rows.Clear();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dtTarget.NewRow();
                row["GroupID"] = GenericObject.ConvertToString(dt.Rows[i]["GroupID"]);
                row["GroupName"] = GenericObject.ConvertToString(dt.Rows[i]["GroupName"]);
                dtTarget.Rows.Add(row);
            }
            this.lblRowsCount.Text = dt.Rows.Count.ToString();
            this.gridViewData.BestFitColumns();
        }

        /// <summary>
        /// Copies by position, writing the id to column 0 and the short name to column 1, so it
        /// fits any two-column id/name layout such as CustomerInfo.
        /// </summary>
        private void DisplayData(Dorvitec.Generic.WsDorvitecGeneric.Customer[] customer)
        {
            DataTable dtTarget = (DataTable)this.gridControlData.DataSource;
            // Suspends grid refreshes while rows are added. The finally block ends the update even
            // if a row fails, and any rows added before the failure stay.
            this.gridViewData.BeginDataUpdate();
            try
            {
                dtTarget.Rows.Clear();
                foreach (Dorvitec.Generic.WsDorvitecGeneric.Customer cust in customer)
                {
                    DataRow row = dtTarget.NewRow();
                    row[0] = cust.CustomerId;
                    row[1] = cust.CustomerAbbrev;
                    dtTarget.Rows.Add(row);
                }
                // The count comes from the array length. A null array throws at the foreach before
                // this line, and EndDataUpdate still runs.
                this.lblRowsCount.Text = customer.Length.ToString();
            }
            finally
            {
                this.gridViewData.EndDataUpdate();
            }
        }
        private void DisplayAgentData(DataTable dtSource)
        {
            DataTable dtTarget = (DataTable)this.gridControlData.DataSource;
            this.gridViewData.BeginDataUpdate();
            try
            {
                dtTarget.Rows.Clear();
                foreach (DataRow row in dtSource.Rows)
                {
                    DataRow newRow = dtTarget.NewRow();
                    // Positional copy, so the target layout's first two columns receive
                    // Customer_ID and Abbrev whatever they are named.
                    newRow[0] = row["Customer_ID"];
                    newRow[1] = row["Abbrev"];
                    dtTarget.Rows.Add(newRow);
                }
                this.lblRowsCount.Text = dtSource.Rows.Count.ToString();
            }
            finally
            {
                this.gridViewData.EndDataUpdate();
            }
        }

        private void DisplayAgentWarehouseData(DataTable dtSource)
        {
            DataTable dtTarget = (DataTable)this.gridControlData.DataSource;
            this.gridViewData.BeginDataUpdate();
            try
            {
                dtTarget.Rows.Clear();
                foreach (DataRow row in dtSource.Rows)
                {
                    DataRow newRow = dtTarget.NewRow();
                    // Positional copy into the Warehouse/AgentWarehouse layout, whose first two
                    // columns are Warehouse_No and Warehouse_Na.
                    newRow[0] = row["Warehouse_No"];
                    newRow[1] = row["Warehouse_Na"];
                    dtTarget.Rows.Add(newRow);
                }
                this.lblRowsCount.Text = dtSource.Rows.Count.ToString();
            }
            finally
            {
                this.gridViewData.EndDataUpdate();
            }
        }

        /// <summary>
        /// 显示进货退出.
        /// </summary>
        /// <param name="dtSource"></param>
        private void DisplayDataPayments(DataTable dtSource)
        {
            DataTable dt = (DataTable)this.gridControlData.DataSource;
            this.gridViewData.BeginDataUpdate();
            try
            {
                dt.Rows.Clear();
                foreach (DataRow row in dtSource.Rows)
                {
                    DataRow newRow = dt.NewRow();
                    newRow[0] = row["Posted"];
                    newRow[1] = row["Payment_No"];
                    // The source value is turned into text, parsed, and written back as a short
                    // date in the current culture. A DBNull gives empty text, which makes
                    // DateTime.Parse throw a FormatException.
                    newRow[2] = DateTime.Parse(row["Pay_Date"].ToString()).ToShortDateString();
                    // Unlike the lines above, these two columns are written by name, so they
                    // depend on the RetailPayments column names rather than their order.
                    newRow["Supply_No"] = row["Supply_No"];
                    newRow["Supply_Abv"] = row["Supply_Abv"];
                    dt.Rows.Add(newRow);
                }
                this.lblRowsCount.Text = dtSource.Rows.Count.ToString();
            }
            finally
            {
                this.gridViewData.EndDataUpdate();
            }
        }

        /// <summary>
        /// 显示期初任务单
        /// </summary>
        /// <param name="dtSource"></param>
        private void DisplayDataUnPostApply(DataTable dtSource)
        {
            DataTable dt = (DataTable)this.gridControlData.DataSource;
            this.gridViewData.BeginDataUpdate();
            try
            {
                dt.Rows.Clear();
                foreach (DataRow row in dtSource.Rows)
                {
                    DataRow newRow = dt.NewRow();
                    newRow[0] = row["Posted"];
                    newRow[1] = row["UnPostApplyID"];
                    // Same parse-to-short-date step as DisplayDataPayments, so a missing
                    // UnPostApplyDate throws in the same way.
                    newRow[2] = DateTime.Parse(row["UnPostApplyDate"].ToString()).ToShortDateString();
                    dt.Rows.Add(newRow);
                }
                this.lblRowsCount.Text = dtSource.Rows.Count.ToString();
            }
            finally
            {
                this.gridViewData.EndDataUpdate();
            }
        }

        /// <summary>
        /// 显示销售计划
        /// </summary>
        /// <param name="dtSource"></param>
        private void DisplayDataSalesPlan(DataTable dtSource)
        {
            DataTable dt = (DataTable)this.gridControlData.DataSource;
            this.gridViewData.BeginDataUpdate();
            try
            {
                dt.Rows.Clear();
                foreach (DataRow row in dtSource.Rows)
                {
                    DataRow newRow = dt.NewRow();
                    newRow["SalesPlanID"] = row["SalesPlanID"];
                    // Converts the value directly instead of parsing its text. A DBNull here
                    // throws InvalidCastException.
                    newRow["Plan_Date"] = Convert.ToDateTime(row["Plan_Date"]).ToShortDateString();
                    dt.Rows.Add(newRow);
                }
                this.lblRowsCount.Text = dtSource.Rows.Count.ToString();
            }
            finally
            {
                this.gridViewData.EndDataUpdate();
            }
        }

        /// <summary>
        /// 显示销售计划模板
        /// </summary>
        /// <param name="dtSource"></param>
        private void DisplayDataSalesPlanTemplet(DataTable dtSource)
        {
            DataTable dt = (DataTable)this.gridControlData.DataSource;
            this.gridViewData.BeginDataUpdate();
            try
            {
                dt.Rows.Clear();
                foreach (DataRow row in dtSource.Rows)
                {
                    DataRow newRow = dt.NewRow();
                    // Written by name, so the layout's PlanMode-first order does not matter here.
                    newRow["TempletName"] = row["TempletName"];
                    newRow["PlanMode"] = row["PlanMode"];
                    dt.Rows.Add(newRow);
                }
                this.lblRowsCount.Text = dtSource.Rows.Count.ToString();
            }
            finally
            {
                this.gridViewData.EndDataUpdate();
            }
        }

        /// <summary>
        /// 显示销售回款计划
        /// </summary>
        /// <param name="dtSource"></param>
        private void DisplayDataReceivedPaymentsPlan(DataTable dtSource)
        {
            DataTable dt = (DataTable)this.gridControlData.DataSource;
            this.gridViewData.BeginDataUpdate();
            try
            {
                dt.Rows.Clear();
                foreach (DataRow row in dtSource.Rows)
                {
                    DataRow newRow = dt.NewRow();
                    newRow["ReceivedPaymentsPlanID"] = row["ReceivedPaymentsPlanID"];
                    newRow["Customer_ID"] = row["Customer_ID"];
                    // The source column CustomerAbv is stored in the layout's Abbrev column.
                    newRow["Abbrev"] = row["CustomerAbv"];
                    newRow["PaymentAmt"] = row["PaymentAmt"];
                    // The fraction is scaled to a percent and rounded to 2 places, using
                    // Math.Round's default round-half-to-even. For example, 0.8567 gives 85.6700,
                    // which rounds to 85.67 and becomes "85.67%". A midpoint such as 0.123450
                    // gives 12.3450, which rounds to 12.34.
                    newRow["FinishPer"] = Math.Round(GenericObject.ConvertToDecimal(row["FinishPer"]) * 100,2) + "%";
                    dt.Rows.Add(newRow);
                }
                this.lblRowsCount.Text = dtSource.Rows.Count.ToString();
            }
            finally
            {
                this.gridViewData.EndDataUpdate();
            }
        }

        private void gridViewData_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {            
            // Colouring applies only to layouts that contain a column named Posted. In every other
            // layout, cells keep their default appearance.
            if (this.gridViewData.Columns["Posted"] != null)
            {
                
                int rowHandle = e.RowHandle;
                // The focused row is left uncoloured so the focus highlight stays readable.
                if (rowHandle == this.gridViewData.FocusedRowHandle)
                {
                    return;
                }
                
                object value = this.gridViewData.GetDataRow(rowHandle)["Posted"];
                // A DBNull Posted value counts as not posted, so such rows are drawn blue. True
                // rows are drawn red.
                bool posted = value != DBNull.Value && Convert.ToBoolean(value);
                if (posted)
                    e.Appearance.ForeColor = System.Drawing.Color.Red;
                else
                    e.Appearance.ForeColor = System.Drawing.Color.Blue;
            }
        }
        private void gridViewData_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Runs for each focus move the user makes. During btnFind_Click it is detached, so the
            // reload itself does not trigger it.
            GetBillToDisplay();
        }

        /// <summary>
        /// Sends a button named "Display", carrying the focused key in ObjectDorvitec, through
        /// ToolsWork.ButtonsClick, so the host opens the record as if its Display button was
        /// pressed. Nothing is sent while the grid has no rows.
        /// </summary>
        private void GetBillToDisplay()//去指定的地方取数.
        {
            if (GetIDValue())
            {

                // A new button object is built for each call, and only ButtonName is set on it.
                // The host goes by that name and reads the key from the ObjectDorvitec property of
                // the event args.
                Dorvitec.Windows.ButtonDorvitec btn = new Dorvitec.Windows.ButtonDorvitec();
                btn.ButtonName = "Display";
                Dorvitec.Generic.ObjectEventArgs args = new Dorvitec.Generic.ObjectEventArgs();
                args.ObjectDorvitec = _AcceptID;
                this.ToolsWork.ButtonsClick(btn, args);
            }
        }
        
        /// <summary>
        /// 将不同单据的主键ID给_AcceptID
        /// </summary>
        /// <returns></returns>
        private bool GetIDValue()
        {
            // DataRowCount counts data rows only. When it is zero, _AcceptID keeps whatever it
            // held before.
            if (gridViewData.DataRowCount > 0)
            {
                if (WorkType == "RetailPayments")
                {
                    // Each branch casts the focused cell straight to string. A DBNull cell makes
                    // the cast throw, and a missing value gives null.
                    _AcceptID = (string)gridViewData.GetFocusedRowCellValue("Payment_No");
                }
                else if (WorkType == "ChannelGroup")
                {
                    _AcceptID = (string)gridViewData.GetFocusedRowCellValue("GroupID");
                }
                else if (WorkType == "RetailUnPostApply")
                {
                    _AcceptID = (string)gridViewData.GetFocusedRowCellValue("UnPostApplyID");
                }
                else if (WorkType == "VIPUser")
                {
                    _AcceptID = (string)gridViewData.GetFocusedRowCellValue("VIP");
                }
                else if (WorkType == "TokenCoil")
                {
                    _AcceptID = (string)gridViewData.GetFocusedRowCellValue("TokenCoilID");
                }
                else if (WorkType == "Warehouse")
                {
                    _AcceptID = (string)gridViewData.GetFocusedRowCellValue("Warehouse_No");
                }
                else if (WorkType == "AgentWarehouse")
                {
                    // Same key column as Warehouse, matching the shared layout in ClearUI.
                    _AcceptID = (string)gridViewData.GetFocusedRowCellValue("Warehouse_No");
                }
                else if (WorkType == "Goods")
                {
                    _AcceptID = (string)gridViewData.GetFocusedRowCellValue("Goods_No");
                }
                else if (WorkType == "CustomerInfo")
                {
                    _AcceptID = (string)gridViewData.GetFocusedRowCellValue("Customer_id");
                }
                else if (WorkType == "AgentCustomerInfo")
                {
                    _AcceptID = (string)gridViewData.GetFocusedRowCellValue("AgentCustomer_id");
                }
                else if (WorkType == "UserPurview")
                {
                    _AcceptID = (string)gridViewData.GetFocusedRowCellValue("UserNo");
                }
                else if (WorkType == "CustomerProfit")
                {
                    _AcceptID = (string)gridViewData.GetFocusedRowCellValue("BalanceID");
                }
                else if (WorkType == "PromotionApply")
                {
                    _AcceptID = (string)gridViewData.GetFocusedRowCellValue("SPromoApplyID");
                }
                else if (WorkType == "Emulant")
                {
                    _AcceptID = (string)gridViewData.GetFocusedRowCellValue("EmulantID");
                }
                else if (WorkType == "MarketPlaceExplain")
                {
                    _AcceptID = (string)gridViewData.GetFocusedRowCellValue("MarketExplainID");
                }
                else if (WorkType == "MarketPlaceOrder")
                {
                    _AcceptID = (string)gridViewData.GetFocusedRowCellValue("MarketOrderID");
                }
                else if (WorkType == "RetailCharge")
                {
                    _AcceptID = (string)gridViewData.GetFocusedRowCellValue("Charge_No");
                }
                else if (WorkType == "Right")
                {
                    // Same key column as UserPurview. Both layouts carry UserNo and UserName.
                    _AcceptID = (string)gridViewData.GetFocusedRowCellValue("UserNo");
                }
                else if (WorkType == "GroupRight")
                {
                    _AcceptID = (string)gridViewData.GetFocusedRowCellValue("GroupID");
                }
                else if (WorkType == "CreditShort")
                {
                    _AcceptID = (string)gridViewData.GetFocusedRowCellValue("CreditShortNo");
                }
                else if (WorkType == "SalesPlan")
                {
                    _AcceptID = (string)gridViewData.GetFocusedRowCellValue("SalesPlanID");
                }
                else if (WorkType == "SalesPlanTemplet")
                {
                    // The key is TempletName, not PlanMode, even though PlanMode is added first in
                    // the layout.
                    _AcceptID = (string)gridViewData.GetFocusedRowCellValue("TempletName");
                }
                else if (WorkType == "ReceivedPaymentsPlan")
                {
                    _AcceptID = (string)gridViewData.GetFocusedRowCellValue("ReceivedPaymentsPlanID");
                }
                else
                {
                    // Mirrors ClearUI's fallback layout, so any unlisted WorkType reads
                    // BuisnessManID.
                    _AcceptID = (string)gridViewData.GetFocusedRowCellValue("BuisnessManID");
                }
                // Returns true whenever rows exist, even if the value read was null.
                return true;
            }
            else return false;
        }
        #region gridview的RowCountChanged事件处理程序
        private void gridViewData_RowCountChanged(object sender, EventArgs e)
        {
            // RowCount is the view's visible row count, and it overwrites the count the loaders
            // just wrote. With filtering and grouping turned off, it matches the table's row
            // count.
            this.lblRowsCount.Text = this.gridViewData.RowCount.ToString();
        }
        #endregion
        #region OnFocusedRowChanged函数
        private void OnFocusedRowChanged()
        {
            // Only the side effect matters here, refreshing _AcceptID. On an empty grid, the event
            // still carries the previous key.
            if (GetIDValue())
            {
            }
            EventHandler<ObjectEventArgs> handler = this.FocusedRowChanged;
            ObjectEventArgs args = new ObjectEventArgs();
            args.ObjectDorvitec = _AcceptID;
            // Raised with a null sender, so subscribers must read the key from args rather than
            // from the sender.
            if (handler != null)
                handler(null, args);
        }
        #endregion
        /// <summary>
        /// 数据源.
        /// </summary>
        public DataTable DataSource
        {
            get
            {
                // Returns the live bound table, so rows a caller adds to it appear in the grid.
                return (DataTable)this.gridControlData.DataSource;
            }
            set
            {
                // Lets a caller push a finished result table. PopulateColumns rebuilds the grid's
                // columns from that table, so the layout follows the supplied table instead of
                // ClearUI's.
                this.gridControlData.DataSource = value;
                this.gridViewData.PopulateColumns();

                // For an empty table, a message is shown and then ClearUI replaces the DataSource
                // with a fresh empty layout for WorkType. The label below still shows 0.
                if (value.Rows.Count == 0)
                {
                    MessageBox.Show(this.GetCaption("NoBill"), this.GetCaption("GetBillInfo"));
                    ClearUI();
                    
                }
                SetGridViewCaptions(this.gridViewData);
                gridViewData.BestFitColumns();
                // The count is taken from the passed table, so it reads 0 after the empty-table
                // path above as well.
                this.lblRowsCount.Text = value.Rows.Count.ToString();
            }
        }
        #region Dispose函数
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The designer container is released only on an explicit Dispose, not during
            // finalization. The base class is disposed in both cases.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                    
                }
            }
            base.Dispose( disposing );
        }
        #endregion
        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BvipLookupGridTools));
            this.gridControlData = new Dorvitec.Windows.DataGridViewDorvitec();
            this.gridViewData = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.btnFind = new Dorvitec.Windows.ButtonDorvitec();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lblRowsCount = new Dorvitec.Windows.LabelDorvitec();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControlData
            // 
            this.gridControlData.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gridControlData.EmbeddedNavigator.Name = "";
            this.gridControlData.Location = new System.Drawing.Point(3, 46);
            this.gridControlData.MainView = this.gridViewData;
            this.gridControlData.Name = "gridControlData";
            this.gridControlData.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gridControlData.Size = new System.Drawing.Size(247, 295);
            this.gridControlData.TabIndex = 0;
            this.gridControlData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewData});
            // 
            // gridViewData
            // 
            this.gridViewData.GridControl = this.gridControlData;
            this.gridViewData.Name = "gridViewData";
            this.gridViewData.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewData.OptionsView.ColumnAutoWidth = false;
            this.gridViewData.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewData_FocusedRowChanged);
            this.gridViewData.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewData_CustomDrawCell);
            this.gridViewData.RowCountChanged += new EventHandler(this.gridViewData_RowCountChanged);
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // btnFind
            // 
            this.btnFind.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnFind.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.btnFind.Appearance.Options.UseForeColor = true;
            this.btnFind.ButtonName = "";
            this.btnFind.ImageIndex = 0;
            this.btnFind.ImageList = this.imageList1;
            this.btnFind.Location = new System.Drawing.Point(76, 10);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(100, 30);
            this.btnFind.TabIndex = 1;
            this.btnFind.Tag = "查找";
            this.btnFind.Text = "查找";
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "011.gif");
            // 
            // lblRowsCount
            // 
            this.lblRowsCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRowsCount.AutoSize = true;
            this.lblRowsCount.BackColor = System.Drawing.Color.Transparent;
            this.lblRowsCount.Location = new System.Drawing.Point(20, 349);
            this.lblRowsCount.Name = "lblRowsCount";
            this.lblRowsCount.Size = new System.Drawing.Size(80, 14);
            this.lblRowsCount.TabIndex = 2;
            this.lblRowsCount.Text = "lblRowsCount";
            // 
            // BvipLookupGridTools
            // 
            this.Controls.Add(this.lblRowsCount);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.gridControlData);
            this.Name = "BvipLookupGridTools";
            this.Size = new System.Drawing.Size(253, 371);
            this.Load += new System.EventHandler(this.BvipLookupGridTools_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
	}
}
