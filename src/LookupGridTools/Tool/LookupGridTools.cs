/*
 * Lists bills, or VIP cards when ModuleId is "VIP", in a read-only DevExpress grid and asks the
 * host work area to display whichever row has focus. The Find button picks a loader by WorkType.
 * Each loader fetches a table by name, and DisplayData copies its rows into the fixed display
 * table that ClearUI built. Moving the focus reads the row's ID into _AcceptID through GetIDValue,
 * then forwards it to ToolsWork as a "Display" button click. ModuleId and ToolsWork must be set
 * before Load runs, because Load builds the column layout from ModuleId and subscribes to
 * ToolsWork's Delete event.
 */
namespace LookupGridTools.Tool
{
    #region LookupGrid
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using Dorvitec.Generic;
    using Dorvitec.Windows;
    
    /// <summary>
    /// A user control derived from AreaToolsBase. The two-argument constructor supplies ToolsWork.
    /// With the parameterless constructor, the caller has to assign it before Load, since Load
    /// dereferences ToolsWork.MainConsole.
    /// </summary>
    public class LookupGridTools : AreaToolsBase
    {
        #region WebServices
        private WebServiceDorvitecModule wsDorvitecModule = new WebServiceDorvitecModule();
        private WebServiceDorvitecGeneric wsDorvitecGeneric = new WebServiceDorvitecGeneric();
        #endregion
        #region Common
        /// <summary>
        /// ID of the focused row, written only by GetIDValue and read by GetBillToDisplay and
        /// OnFocusedRowChanged. When the grid is empty it keeps its last value.
        /// </summary>
        private string _AcceptID = "";
        private GlobalDorvitec global = new GlobalDorvitec();
        #endregion
        #region Properties
        /// <summary>
        /// Compared exactly with "VIP" in ClearUI and GetIDValue. Any other value, including empty,
        /// selects the bill layout.
        /// </summary>
        private string _moduleId = string.Empty;
        /// <summary>
        /// The Find switch has no case for Default, so Find with this value loads nothing and only
        /// re-runs the column, focus and display steps.
        /// </summary>
        private ShopWorkType _WorkType = ShopWorkType.Default;
        
        public string ModuleId
        {
            get { return _moduleId; }
            set { _moduleId = value; }
        }
        /// <summary>
        /// Write-only. Set it before Find is clicked, because btnFind_Click reads it on each click.
        /// </summary>
        public ShopWorkType WorkType
        {
            set { _WorkType = value; }
        }
        #endregion

        #region Constructor/Load

        public LookupGridTools()
        {
            InitializeComponent();
        }
        /// <summary>
        /// ModuleId is stored here so that ClearUI, called from Load, builds the matching columns.
        /// </summary>
        public LookupGridTools(AreaWorkBase awb, string moduleId)
        {
            InitializeComponent();
            ModuleId = moduleId;
            ToolsWork = awb;
        }

        /// <summary>
        /// Language is set before LoadCaptionsProperty and GetCaption, so the captions come in that
        /// language. ClearUI then binds an empty table, which gives the grid its columns before
        /// anything is loaded.
        /// </summary>
        private void LookupGridTools_Load(object sender, EventArgs e)
        {
            Language = ToolsWork.MainConsole.globalDorvitec.LanguageID;
            LoadCaptionsProperty("LookupGrid");
            ClearUI();
            gridViewData.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            gridViewData.OptionsBehavior.Editable = false;
            gridViewData.OptionsCustomization.AllowFilter = false;
            gridViewData.OptionsView.ShowGroupPanel = false;
            btnFind.Text = GetCaption("Find");
            // The grid follows bills deleted in the host work area. Each Load adds one more
            // subscription.
            this.ToolsWork.Delete += new EventHandler<BillOperateEventArgs>(ToolsWork_Delete);
        }
        #endregion

        #region DataManager

        /// <summary>
        /// Finds the first grid row, searching from row 0, whose column named by e.BillIDFieldName
        /// equals e.BillID. LocateByValue returns a negative handle when no row matches, so nothing
        /// is removed. Either way, GetBillToDisplay then asks the host to show the bill that now
        /// has focus.
        /// </summary>
        void ToolsWork_Delete(object sender, BillOperateEventArgs e)
        {
            int index = gridViewData.LocateByValue(0, gridViewData.Columns[e.BillIDFieldName], e.BillID);
            if (index >= 0)
            {
                gridViewData.DeleteRow(index);
            }
            GetBillToDisplay();
        }

        /// <summary>
        /// Replaces the grid's data source with a new, empty table whose layout depends on
        /// _moduleId. This drops any rows shown before.
        /// </summary>
        private void ClearUI()
        {
            DataTable dataTable = new DataTable();
            if (_moduleId == "VIP")
            {
                dataTable.Columns.Add(new DataColumn("VipID", typeof(string)));
                dataTable.Columns.Add(new DataColumn("VipName", typeof(string)));
                dataTable.Columns.Add(new DataColumn("Date", typeof(DateTime)));
            }
            else
            {
                // In the bill layout the order matters: DisplayData writes by index 0, 1 and 2,
                // which must stay Posted, Bill and Date.
                dataTable.Columns.Add(new DataColumn("Posted", typeof(bool)));
                dataTable.Columns.Add(new DataColumn("Bill", typeof(string)));
                // Date is text here, because DisplayData stores short-date strings produced by
                // ToShortDateString.
                dataTable.Columns.Add(new DataColumn("Date", typeof(string)));
                dataTable.Columns.Add(new DataColumn("Customer_ID", typeof(string)));
                dataTable.Columns.Add(new DataColumn("Abbrev", typeof(string)));
                dataTable.Columns.Add(new DataColumn("Warehouse_no", typeof(string)));
                dataTable.Columns.Add(new DataColumn("Warehouse_na", typeof(string)));
            }



            gridControlData.DataSource = dataTable;
            // The column checks identify which of the two layouts was just bound, and the captions
            // are set only for that layout.
            if (gridViewData.Columns["VipID"] != null)
            {
                gridViewData.Columns["VipID"].Caption = "VIP卡号";
                gridViewData.Columns["VipName"].Caption = "名称";
                gridViewData.Columns["Date"].Caption = "日期";
            }
            if (gridViewData.Columns["Bill"] != null)
            {
                // Runs on an empty table here, so all four customer and warehouse columns start
                // hidden.
                SetVisibleColumns();
                // Sorts by the Bill text, highest first. Rows added later are placed by this sort,
                // not in the order they were inserted.
                gridViewData.Columns["Bill"].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
                SetGridViewCaptions(gridViewData);
            }
            lblRowsCount.Text = "0";
        }
        #endregion

        #region Event
        /// <summary>
        /// The focus handler is detached while the grid is refilled, so rows added or removed do
        /// not send a "Display" request for each focus change. It is attached again once loading is
        /// done.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            this.gridViewData.FocusedRowChanged -= new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewData_FocusedRowChanged);
            // Work types whose loader has an empty body leave the current rows in place.
            switch (_WorkType)
            {
                case ShopWorkType.WarehouseMoveIn://进库
                    WarehouseMoveIn();
                    break;
                case ShopWorkType.WarehouseMoveOut://出库
                    WarehouseMoveOut();
                    break;
                case ShopWorkType.WarehouseReturned://退货
                    WarehouseReturned();
                    break;
                case ShopWorkType.CheckWarehouse://盘点
                    CheckWarehouse();
                    break;
                case ShopWorkType.WarehouseBalance://库存平衡
                    WarehouseBalance();
                    break;
                case ShopWorkType.Fee://费用作业
                    Fee();
                    break;
                case ShopWorkType.Fund://资金作业
                    Fund();
                    break;
                case ShopWorkType.Pureceipt:
                    Pureceipt();
                    break;
                case ShopWorkType.PuReturn:
                    PuReturn();
                    break;
                case ShopWorkType.WarehouseBack:
                    WarehouseBack();
                    break;
                case ShopWorkType.GetCarton:
                    GetCarton();
                    break;
                case ShopWorkType.GetSorting:
                    GetSorting();
                    break;
                case ShopWorkType.GetApply:
                    GetApply();
                    break;
                case ShopWorkType.GetApplyOut:
                    GetApplyOut();
                    break;
                case ShopWorkType.AgentPurchase:
                    AgentPurchase();
                    break;
                case ShopWorkType.AgentPuReceipt:
                    AgentPuReceipt();
                    break;
                case ShopWorkType.OtherStorage:
                    OtherStorage();
                    break;
                case ShopWorkType.AgentShopTin:
                    AgentShopTin();
                    break;
                case ShopWorkType.AgentRenotice:
                    AgentRenotice();
                    break;
                case ShopWorkType.AgentPurchasePuReturn:
                    AgentPurchasePuReturn();
                    break;
                case ShopWorkType.AgentDealeReturn:
                    AgentDealeReturn();
                    break;
                case ShopWorkType.AgentPuReNoticePuReturn:
                    AgentPuReNoticePuReturn();
                    break;
                case ShopWorkType.GetSubscription:
                    GetSubscription();
                    break;
                case ShopWorkType.GetSubscriptionCF:
                    GetSubscriptionCF();
                    break;
                case ShopWorkType.GetShopMove:
                    GetShopMove();
                    break;
                case ShopWorkType.WareLoadOutCarton:
                    WareLoadOutCarton();
                    break;
                case ShopWorkType.WarehouseSale:
                    WarehouseSale();
                    break;
            }
            SetVisibleColumns();
            // The width pass measures every row. Above 1000 rows it is skipped and the existing
            // column widths stay.
            if (gridViewData.RowCount <= 1000)
            {
                gridViewData.BestFitColumns();
            }
            // Raised while the focus handler is still detached, so this reports the current ID to
            // subscribers of FocusedRowChanged without sending a "Display" request.
            OnFocusedRowChanged();
            this.gridViewData.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewData_FocusedRowChanged);
            // Setting the handle to 0 fires the reattached handler only if the focus actually
            // moves. The explicit GetBillToDisplay call that follows makes sure a display request
            // goes out even when row 0 was already focused, so when the focus does move the
            // request is sent twice.
            this.gridViewData.FocusedRowHandle = 0;
            GetBillToDisplay();
        }


        /// <summary>
        /// 设置缺省显示的列
        /// </summary>
        private void SetVisibleColumns()
        {
            // Acts only on the bill layout and checks only the first row. For example, if row 0
            // has Customer_ID "  ", it trims to empty, and Customer_ID and Abbrev are hidden even
            // when later rows have values.
            if (gridViewData.Columns["Bill"] != null)
            {
                // Assumes the data source is a DataTable, as ClearUI, DisplayData and the
                // DataSource setter all bind one.
                DataTable dataTable = (DataTable)gridControlData.DataSource;
                if (GenericObject.IsHasRow(dataTable))
                {
                    string Customer_ID = dataTable.Rows[0]["Customer_ID"].ToString().Trim();
                    bool isDisplayCustomer = !string.IsNullOrEmpty(Customer_ID);
                    gridViewData.Columns["Customer_ID"].Visible = isDisplayCustomer;
                    gridViewData.Columns["Abbrev"].Visible = isDisplayCustomer;
                    string Warehouse_no = dataTable.Rows[0]["Warehouse_no"].ToString().Trim();
                    bool isDisplayWarehouse = !string.IsNullOrEmpty(Warehouse_no);
                    gridViewData.Columns["Warehouse_no"].Visible = isDisplayWarehouse;
                    gridViewData.Columns["Warehouse_na"].Visible = isDisplayWarehouse;
                }
                else
                {
                    // An empty table hides all four optional columns.
                    gridViewData.Columns["Warehouse_na"].Visible = false;
                    gridViewData.Columns["Warehouse_no"].Visible = false;
                    gridViewData.Columns["Abbrev"].Visible = false;
                    gridViewData.Columns["Customer_ID"].Visible = false;
                }
            }
        }


        #region Methodes
        /// <summary>
        /// 出库
        /// </summary>
        private void WarehouseMoveOut()
        {
        }


        /// <summary>
        /// Each loader below passes its work type, together with a table name for the shared
        /// GetTableData helper, to DisplayData. The work type chooses which source columns become
        /// Bill and Date.
        /// </summary>
        private void WareLoadOutCarton()
        {
            DisplayData(ShopWorkType.WareLoadOutCarton, Torvoza.Fgs.Agent.Generic.GetTableData("WareLoadOutCarton"));
        }



        /// <summary>
        /// 资金作业
        /// </summary>
        private void Fund()
        {
        }

        /// <summary>
        /// 费用作业
        /// </summary>
        private void Fee()
        {
        }
        /// <summary>
        /// 库存平衡
        /// </summary>
        private void WarehouseBalance()
        {
        }

        /// <summary>
        /// 退货
        /// </summary>
        private void WarehouseReturned()
        {
        }

        /// <summary>
        /// 进库
        /// </summary>
        private void WarehouseMoveIn()
        {
        }

        /// <summary>
        /// 盘点
        /// </summary>
        private void CheckWarehouse()
        {
        }

        /// <summary>
        /// 采购
        /// </summary>
        private void Pureceipt()
        {
        }

        /// <summary>
        /// 退货
        /// </summary>
        private void PuReturn()
        {
        }


        private void WarehouseBack()
        {
        }


        /// <summary>
        /// Loads the "Purchase" table. Its rows fill only Bill and Date.
        /// </summary>
        private void AgentPurchase()
        {
            DisplayData(ShopWorkType.AgentPurchase, Torvoza.Fgs.Agent.Generic.GetTableData("Purchase"));
        }

        private void AgentPuReceipt()
        {
            DisplayData(ShopWorkType.AgentPuReceipt, Torvoza.Fgs.Agent.Generic.GetTableData("PuReceipt"));
        }

        private void OtherStorage()
        {
            DisplayData(ShopWorkType.OtherStorage, Torvoza.Fgs.Agent.Generic.GetTableData("OtherStorage"));
        }

        private void AgentShopTin()
        {
            DisplayData(ShopWorkType.AgentShopTin, Torvoza.Fgs.Agent.Generic.GetTableData("ShopTin"));
        }


        private void AgentRenotice()
        {
            DisplayData(ShopWorkType.AgentRenotice, Torvoza.Fgs.Agent.Generic.GetTableData("Renotice"));
        }

        private void AgentPurchasePuReturn()
        {
            // The table name passed in differs from the method name ("PuReturn" for
            // AgentPurchasePuReturn), so the mapping in DisplayData is what ties the two together.
            DisplayData(ShopWorkType.AgentPurchasePuReturn, Torvoza.Fgs.Agent.Generic.GetTableData("PuReturn"));
        }

        private void AgentDealeReturn()
        {
            DisplayData(ShopWorkType.AgentDealeReturn, Torvoza.Fgs.Agent.Generic.GetTableData("DealeReturn"));
        }

        private void AgentPuReNoticePuReturn()
        {
            // Loads "PuRenotice". It shares the PuRenoticeID and Esti_Date columns with
            // AgentRenotice, but maps customer fields instead of warehouse fields.
            DisplayData(ShopWorkType.AgentPuReNoticePuReturn, Torvoza.Fgs.Agent.Generic.GetTableData("PuRenotice"));
        }

        private void GetSubscription()
        {
            DisplayData(ShopWorkType.GetSubscription, Torvoza.Fgs.Agent.Generic.GetTableData("Subscription"));
        }

        private void GetSubscriptionCF()
        {
            DisplayData(ShopWorkType.GetSubscriptionCF, Torvoza.Fgs.Agent.Generic.GetTableData("SubscriptionCF"));
        }

        private void GetShopMove()
        {
            DisplayData(ShopWorkType.GetShopMove, Torvoza.Fgs.Agent.Generic.GetTableData("ShopMove"));
        }

        private void GetCarton()
        {
            DisplayData(ShopWorkType.GetCarton, Torvoza.Fgs.Agent.Generic.GetTableData("Carton"));
        }

        private void GetSorting()
        {
            DisplayData(ShopWorkType.GetSorting, Torvoza.Fgs.Agent.Generic.GetTableData("Sorting"));
        }

        private void GetApply()
        {
            DisplayData(ShopWorkType.GetApply, Torvoza.Fgs.Agent.Generic.GetTableData("Apply"));
        }

        private void GetApplyOut()
        {
            DisplayData(ShopWorkType.GetApplyOut, Torvoza.Fgs.Agent.Generic.GetTableData("ApplyOut"));
        }

        private void WarehouseSale()
        {
        }

        /// <summary>
        /// 数据显示
        /// </summary>
        /// <param name="shopWorkType"></param>
        /// <param name="dtRs"></param>
        private void DisplayData(ShopWorkType shopWorkType, DataTable dtRs)
        {
            // Refills the currently bound table in place. It needs the bill layout, because the
            // named columns such as Warehouse_no exist only there.
            DataTable dtDisplay = (DataTable)gridControlData.DataSource;
            // Batches the grid refresh until EndDataUpdate. The finally block ends the update even
            // if a row throws partway through, and rows added before that point stay in the table.
            gridViewData.BeginDataUpdate();
            try
            {
                // Each call replaces the earlier rows instead of appending to them.
                dtDisplay.Rows.Clear();
                for (int i = 0; i < dtRs.Rows.Count; i++)
                {
                    DataRow drDisplay = dtDisplay.NewRow();
                    // Every work type copies the source Posted column into index 0. The source
                    // table must therefore have a Posted column.
                    drDisplay[0] = dtRs.Rows[i]["Posted"].ToString();

                    // GetCarton is tested on its own. None of the else-if branches below match it,
                    // so each row still takes exactly one branch.
                    if (shopWorkType == ShopWorkType.GetCarton)
                    {
                        drDisplay[1] = dtRs.Rows[i]["CartonID"].ToString();
                        // Parses the text of the date and reformats it as a short date in the
                        // current culture. An empty or DBNull date gives empty text, and
                        // DateTime.Parse throws on it.
                        drDisplay[2] = DateTime.Parse(dtRs.Rows[i]["CartonDate"].ToString()).ToShortDateString();
                        drDisplay["Warehouse_no"] = dtRs.Rows[i]["Warehouse_no"].ToString();
                        drDisplay["Warehouse_na"] = dtRs.Rows[i]["Warehouse_na"].ToString();
                        drDisplay["Customer_ID"] = dtRs.Rows[i]["Customer_ID"].ToString();
                        drDisplay["Abbrev"] = dtRs.Rows[i]["Abbrev"].ToString();
                    }
                    if (shopWorkType == ShopWorkType.GetSorting)
                    {
                        drDisplay[1] = dtRs.Rows[i]["SortingID"].ToString();
                        drDisplay[2] = DateTime.Parse(dtRs.Rows[i]["Sorting_Date"].ToString()).ToShortDateString();
                        drDisplay["Warehouse_no"] = dtRs.Rows[i]["Warehouse_no"].ToString();
                        drDisplay["Warehouse_na"] = dtRs.Rows[i]["Warehouse_na"].ToString();
                        drDisplay["Customer_ID"] = dtRs.Rows[i]["Customer_ID"].ToString();
                        drDisplay["Abbrev"] = dtRs.Rows[i]["Abbrev"].ToString();
                    }
                    else if (shopWorkType == ShopWorkType.GetApply)
                    {
                        drDisplay[1] = dtRs.Rows[i]["ApplyID"].ToString();
                        drDisplay[2] = DateTime.Parse(dtRs.Rows[i]["ApplyDate"].ToString()).ToShortDateString();
                        drDisplay["Warehouse_no"] = dtRs.Rows[i]["Warehouse_no"].ToString();
                        drDisplay["Warehouse_na"] = dtRs.Rows[i]["Warehouse_na"].ToString();
                    }
                    else if (shopWorkType == ShopWorkType.GetApplyOut)
                    {
                        drDisplay[1] = dtRs.Rows[i]["ApplyOutID"].ToString();
                        drDisplay[2] = DateTime.Parse(dtRs.Rows[i]["Esti_Date"].ToString()).ToShortDateString();
                        // For ApplyOut, the shown warehouse comes from the ToutWarehouse_no and
                        // ToutWarehouse_na columns.
                        drDisplay["Warehouse_no"] = dtRs.Rows[i]["ToutWarehouse_no"].ToString();
                        drDisplay["Warehouse_na"] = dtRs.Rows[i]["ToutWarehouse_na"].ToString();
                    }
                    else if (shopWorkType == ShopWorkType.AgentPurchase)
                    {
                        // The customer and warehouse cells stay DBNull. SetVisibleColumns turns
                        // DBNull into empty text and then hides those columns.
                        drDisplay[1] = dtRs.Rows[i]["Purchase_ID"].ToString();
                        drDisplay[2] = DateTime.Parse(dtRs.Rows[i]["Purch_Date"].ToString()).ToShortDateString();

                    }
                    else if (shopWorkType == ShopWorkType.AgentPuReceipt)
                    {
                        drDisplay[1] = dtRs.Rows[i]["PuReceiptID"].ToString();
                        drDisplay[2] = DateTime.Parse(dtRs.Rows[i]["Receipt_Date"].ToString()).ToShortDateString();
                        drDisplay["Warehouse_no"] = dtRs.Rows[i]["Warehouse_no"].ToString();
                        drDisplay["Warehouse_na"] = dtRs.Rows[i]["Warehouse_na"].ToString();
                    }
                    else if (shopWorkType == ShopWorkType.OtherStorage)
                    {
                        // Reads the same source columns as AgentPuReceipt.
                        drDisplay[1] = dtRs.Rows[i]["PuReceiptID"].ToString();
                        drDisplay[2] = DateTime.Parse(dtRs.Rows[i]["Receipt_Date"].ToString()).ToShortDateString();
                        drDisplay["Warehouse_no"] = dtRs.Rows[i]["Warehouse_no"].ToString();
                        drDisplay["Warehouse_na"] = dtRs.Rows[i]["Warehouse_na"].ToString();
                    }
                    else if (shopWorkType == ShopWorkType.AgentShopTin)
                    {
                        drDisplay[1] = dtRs.Rows[i]["ShopTinID"].ToString();
                        drDisplay[2] = DateTime.Parse(dtRs.Rows[i]["Tin_Date"].ToString()).ToShortDateString();
                        // ShopTin rows put TinShop and TinShopAbv into the customer columns.
                        drDisplay["Customer_ID"] = dtRs.Rows[i]["TinShop"].ToString();
                        drDisplay["Abbrev"] = dtRs.Rows[i]["TinShopAbv"].ToString();
                    }
                    else if (shopWorkType == ShopWorkType.AgentRenotice)
                    {
                        drDisplay[1] = dtRs.Rows[i]["PuRenoticeID"].ToString();
                        drDisplay[2] = DateTime.Parse(dtRs.Rows[i]["Esti_Date"].ToString()).ToShortDateString();
                        drDisplay["Warehouse_no"] = dtRs.Rows[i]["Warehouse_no"].ToString();
                        drDisplay["Warehouse_na"] = dtRs.Rows[i]["Warehouse_na"].ToString();
                    }

                    else if (shopWorkType == ShopWorkType.AgentPurchasePuReturn)
                    {
                        drDisplay[1] = dtRs.Rows[i]["PuReturnID"].ToString();
                        drDisplay[2] = DateTime.Parse(dtRs.Rows[i]["Receipt_Date"].ToString()).ToShortDateString();
                        drDisplay["Warehouse_no"] = dtRs.Rows[i]["Warehouse_no"].ToString();
                        drDisplay["Warehouse_na"] = dtRs.Rows[i]["Warehouse_na"].ToString();
                    }

                    else if (shopWorkType == ShopWorkType.AgentDealeReturn)
                    {
                        drDisplay[1] = dtRs.Rows[i]["DealeReturnID"].ToString();
                        drDisplay[2] = DateTime.Parse(dtRs.Rows[i]["Return_Date"].ToString()).ToShortDateString();
                        drDisplay["Customer_ID"] = dtRs.Rows[i]["Customer_ID"].ToString();
                        drDisplay["Abbrev"] = dtRs.Rows[i]["Abbrev"].ToString();
                    }

                    else if (shopWorkType == ShopWorkType.AgentPuReNoticePuReturn)
                    {
                        drDisplay[1] = dtRs.Rows[i]["PuRenoticeID"].ToString();
                        drDisplay[2] = DateTime.Parse(dtRs.Rows[i]["Esti_Date"].ToString()).ToShortDateString();
                        drDisplay["Customer_ID"] = dtRs.Rows[i]["Customer_ID"].ToString();
                        drDisplay["Abbrev"] = dtRs.Rows[i]["Abbrev"].ToString();
                    }
                    else if (shopWorkType == ShopWorkType.GetSubscription)
                    {
                        drDisplay[1] = dtRs.Rows[i]["SubscriptionID"].ToString();
                        drDisplay[2] = DateTime.Parse(dtRs.Rows[i]["Subscription_Date"].ToString()).ToShortDateString();
                        drDisplay["Customer_ID"] = dtRs.Rows[i]["Customer_ID"].ToString();
                        drDisplay["Abbrev"] = dtRs.Rows[i]["Abbrev"].ToString();
                    }
                    else if (shopWorkType == ShopWorkType.GetSubscriptionCF)
                    {
                        drDisplay[1] = dtRs.Rows[i]["SubscriptionCFID"].ToString();
                        drDisplay[2] = DateTime.Parse(dtRs.Rows[i]["SubscriptionCF_Date"].ToString()).ToShortDateString();
                        drDisplay["Customer_ID"] = dtRs.Rows[i]["Customer_ID"].ToString();
                        drDisplay["Abbrev"] = dtRs.Rows[i]["Abbrev"].ToString();
                    }
                    else if (shopWorkType == ShopWorkType.GetShopMove)
                    {
                        drDisplay[1] = dtRs.Rows[i]["ShopMoveID"].ToString();
                        drDisplay[2] = DateTime.Parse(dtRs.Rows[i]["Move_Date"].ToString()).ToShortDateString();
                        // Writes Posted again by name. It is the same value already stored at
                        // index 0.
                        drDisplay["Posted"] = dtRs.Rows[i]["Posted"].ToString();
                    }
                    else if (shopWorkType == ShopWorkType.WareLoadOutCarton)
                    {
                        drDisplay[1] = dtRs.Rows[i]["WareLoadOutCartonID"].ToString();
                        drDisplay[2] = DateTime.Parse(dtRs.Rows[i]["WareLoadOutCarton_Date"].ToString()).ToShortDateString();
                        drDisplay["Posted"] = dtRs.Rows[i]["Posted"].ToString();
                    }

                    dtDisplay.Rows.Add(drDisplay);
                }
                // The label shows the number of source rows copied, which matches the number of
                // rows added when no row throws.
                lblRowsCount.Text = dtRs.Rows.Count.ToString();
            }
            finally
            {
                gridViewData.EndDataUpdate();
            }
        }
        /// <summary>
        /// 筛选字段表
        /// </summary>
        /// <param name="id"></param>
        /// <param name="data"></param>
        private void AddFilter(string id, object data, DataTable dtFilter)
        {
            // The row is added before its fields are set. dtFilter must already have columns named
            // ID and Data.
            DataRow drFilter = dtFilter.NewRow();
            dtFilter.Rows.Add(drFilter);
            drFilter["ID"] = id;
            drFilter["Data"] = data;
        }
        #endregion

        /// <summary>
        /// Colors text by posting state only in the bill layout, where a Posted column exists. The
        /// focused row is skipped so it keeps the grid's focus colors.
        /// </summary>
        private void gridViewData_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            int rowHandle = e.RowHandle;
            if (rowHandle == gridViewData.FocusedRowHandle)
                return;
            if (gridViewData.GetDataRow(rowHandle) != null)
            {
                if (gridViewData.Columns["Posted"] != null)
                {
                    // A DBNull counts as false, so a row with no value shows as unposted.
                    object value = gridViewData.GetDataRow(rowHandle)["Posted"];
                    // Convert.ToBoolean accepts both a bool and the text "True" or "False", which
                    // covers how DisplayData stores Posted.
                    bool posted = value != DBNull.Value && Convert.ToBoolean(value);
                    if (posted)
                        e.Appearance.ForeColor = System.Drawing.Color.Red;
                    else
                        e.Appearance.ForeColor = System.Drawing.Color.Blue;
                }
            }
        }

        /// <summary>
        /// Wired in InitializeComponent. btnFind_Click detaches and reattaches it around each
        /// reload.
        /// </summary>
        private void gridViewData_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            GetBillToDisplay();
        }

        /// <summary>
        /// 获取单据并显示
        /// </summary>
        private void GetBillToDisplay()
        {
            if (GetIDValue())
            {
                ButtonDorvitec btn = new ButtonDorvitec();
                btn.ButtonName = "Display";
                ObjectEventArgs args = new ObjectEventArgs();
                args.ObjectDorvitec = _AcceptID;
                ToolsWork.ButtonsClick(btn, args);//获取单据
            }
        }
        /// <summary>
        /// 获取ID号
        /// </summary>
        /// <returns></returns>
        private bool GetIDValue()
        {
            // Returns false without changing _AcceptID when the view has no data rows. Otherwise
            // it reads VipID in the VIP layout or Bill in the bill layout, and the cast throws if
            // that cell holds DBNull.
            if (gridViewData.DataRowCount > 0)
            {
                if (_moduleId == "VIP")
                {
                    _AcceptID = (string)(gridViewData.GetFocusedRowCellValue("VipID"));
                }
                else
                {
                    _AcceptID = (string)(gridViewData.GetFocusedRowCellValue("Bill"));
                }
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// 当前行改变
        /// </summary>
        #region FocusedRowChanged
        public event EventHandler<ObjectEventArgs> FocusedRowChanged;
        /// <summary>
        /// Refreshes _AcceptID, then raises FocusedRowChanged with a null sender. On an empty grid
        /// the event still fires and carries the previous _AcceptID. The handler is copied to a
        /// local variable before the null check.
        /// </summary>
        private void OnFocusedRowChanged()
        {
            if (GetIDValue())
            {
            }
            EventHandler<ObjectEventArgs> handler = FocusedRowChanged;
            ObjectEventArgs e = new ObjectEventArgs();
            e.ObjectDorvitec = _AcceptID;
            if (handler != null) handler(null, e);
        }
        #endregion

        #endregion

        #region Properties
        /// <summary>
        /// The getter assumes a DataTable is bound.
        /// </summary>
        public DataTable DataSource
        {
            get
            {
                return (DataTable)gridControlData.DataSource;
            }
            // An empty table shows a message and then calls ClearUI, which binds a new empty table
            // in place of the assigned value. A null value throws at Rows.
            set
            {
                gridControlData.DataSource = value;
                if (value.Rows.Count == 0)
                {
                    MessageBox.Show(GetCaption("NoBill"), GetCaption("GetBillInfo"));
                    ClearUI();
                }
                // Unlike Find, this always runs the width pass, whatever the row count.
                gridViewData.BestFitColumns();
                lblRowsCount.Text = value.Rows.Count.ToString();
            }
        }
        #endregion

        /// <summary>
        /// Keeps the label equal to the count of rows in the view whenever it changes, for example
        /// after a row is deleted.
        /// </summary>
        private void gridViewData_RowCountChanged(object sender, EventArgs e)
        {
            lblRowsCount.Text = gridViewData.RowCount.ToString();
        }

        #region Designer
        private DataGridViewDorvitec gridControlData;
        public DevExpress.XtraGrid.Views.Grid.GridView gridViewData;
        private ButtonDorvitec btnFind;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private LabelDorvitec lblRowsCount;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the components container, which owns imageList1, and then lets the base class
        /// dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires up the handlers: grid focus, cell drawing and row count, the
        /// Find click, and Load. With ColumnAutoWidth off, the widths from BestFitColumns are kept
        /// and the grid scrolls horizontally instead of squeezing the columns.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LookupGridTools));
            this.gridControlData = new DataGridViewDorvitec();
            this.gridViewData = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.btnFind = new ButtonDorvitec();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lblRowsCount = new LabelDorvitec();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControlData
            // 
            this.gridControlData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControlData.EmbeddedNavigator.Name = "";
            gridLevelNode1.RelationName = "Level1";
            this.gridControlData.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridControlData.Location = new System.Drawing.Point(3, 46);
            this.gridControlData.MainView = this.gridViewData;
            this.gridControlData.Name = "gridControlData";
            this.gridControlData.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gridControlData.Size = new System.Drawing.Size(209, 295);
            this.gridControlData.TabIndex = 0;
            this.gridControlData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewData});
            this.gridControlData.UseDisabledStatePainter = false;
            // 
            // gridViewData
            // 
            this.gridViewData.GridControl = this.gridControlData;
            this.gridViewData.Name = "gridViewData";
            this.gridViewData.OptionsView.ColumnAutoWidth = false;
            this.gridViewData.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewData_FocusedRowChanged);
            this.gridViewData.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewData_CustomDrawCell);
            this.gridViewData.RowCountChanged += new System.EventHandler(this.gridViewData_RowCountChanged);
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // btnFind
            // 
            this.btnFind.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnFind.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 64);
            this.btnFind.Appearance.Options.UseForeColor = true;
            this.btnFind.ButtonName = "";
            this.btnFind.ImageIndex = 0;
            this.btnFind.ImageList = this.imageList1;
            this.btnFind.Location = new System.Drawing.Point(57, 10);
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
            // LookupGridTools
            // 
            this.Controls.Add(this.lblRowsCount);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.gridControlData);
            this.Name = "LookupGridTools";
            this.Size = new System.Drawing.Size(215, 371);
            this.Load += new System.EventHandler(this.LookupGridTools_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
    #endregion
}
