/*
 * Builds and rebuilds a row of bill-operation buttons for a document screen, one set per screen
 * state. SetButtons takes a state or button name, clears the current buttons through
 * ClearShopButtons and calls GenerateShopButton for each wanted name. GenerateShopButton drops a
 * button when its Show flag is off, sets Enabled from the module's rights held in rightAdd, places
 * it by the running slot count indexButton and wires it to Button_Click. Button_Click lets
 * ToolsWork.ButtonsClick handle the click and, when that returns true, passes the button's name
 * back to SetButtons to switch state. The caller sets the Show flags and the bill flags (IsPosted,
 * IsCancel, IsJiZhang, IsDepose) before a set is built, because they are read only during
 * building.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Resources;


using Dorvitec.Generic.WsDorvitecGeneric;
using Dorvitec.Generic.WsEipBusinessCommon;

#endregion

namespace QuabeNia {
	/// <summary>
	/// 专用于单据界面的按钮工具。
	/// </summary>
	public class ShopButtonTools : Windows.AreaToolsBase {
		/// <summary>
		/// Separate GlobalDorvitec instance; the constructor copies the main console's UserID into
		/// it.
		/// </summary>
		Generic.GlobalDorvitec global = new Generic.GlobalDorvitec();
        /// <summary>
        /// Rights of ModuleId, filled in the constructor. When it is null, GenerateShopButton
        /// disables every button but Close, and SetShopButtonEnable treats Modify, Delete and Post
        /// as not allowed.
        /// </summary>
        private RightAdd rightAdd = null;

		/// <summary>
		/// Layout in pixels. Button n, counted from 0 by indexButton, sits at x = xStart + n *
		/// (widthButton + 2 * marginButton) and at the fixed y yStart. With these values, button 2
		/// is at 1 + 2 * 76 = 153.
		/// </summary>
		private int xStart = 1;
		private int yStart = 3;
		private int widthButton = 76;
		private int heightButton = 40;
		private int marginButton = 0;
		/// <summary>
		/// Slots used since the last ClearShopButtons. A button that GenerateShopButton drops takes
		/// no slot, so the row has no gaps.
		/// </summary>
		private int indexButton = 0;
		/// <summary>
		/// Button_Click sets this to "Add" or "Modify" when a click on either of those buttons is
		/// accepted.
		/// </summary>
		private string lastButtonName = "";
        /// <summary>
        /// Filled from the form resources in InitializeComponent. The generated buttons take their
        /// icons from the project resources instead.
        /// </summary>
        private ImageList imageList;
        /// <summary>
        /// True after EmptyState and false after NormalState; other states leave it unchanged.
        /// "Reset" uses it to return to whichever of those two sets was shown last.
        /// </summary>
        private bool _IsEmptyStatus = true;
		/// <summary>
		/// GenerateShopButton reads each Show flag only while building a set, so a change takes
		/// effect at the next SetButtons.
		/// </summary>
		private bool _ShowJinZhangButton=false;

		private bool _ShowExportButton=true;		
		private bool _ShowImportButton=true;
		private bool _ShowBarcodeButton=true;
		private bool _ShowPrintButton=true;
		private bool _ShowAdjustPriceButton=false;
		private bool _ShowWareAnalyseButton=false;
		private bool _ShowCancelButton=false;
		private bool _ShowPMButton=false;
		private bool _ShowCopyButton=false;
        private bool _ShowModifyButton = true;
        private bool _ShowPostButton = true;
        private bool _ShowXMButton = false;
		public bool ShowCancelButton
		{
			get{return _ShowCancelButton;}
			set{_ShowCancelButton=value;}
		}
		public bool ShowJinZhangButton
		{
			get{return _ShowJinZhangButton;}
			set{_ShowJinZhangButton = value;}
		}
		public bool ShowImportButton
		{
			get{return _ShowImportButton;}
			set{_ShowImportButton=value;}
		}
		public bool ShowExportButton
		{
			get{return _ShowExportButton;}
			set{_ShowExportButton=value;}
		}
		public bool ShowBarcodeButton
		{
			get{return _ShowBarcodeButton;}
			set{_ShowBarcodeButton=value;}
		}
		public bool ShowPrintButton
		{
			get{return _ShowPrintButton;}
			set{_ShowPrintButton=value;}
		}
		public bool ShowAdjustPriceButton
		{
			get{return _ShowAdjustPriceButton;}
			set{_ShowAdjustPriceButton=value;}
		}
		public bool ShowPMButton
		{
			get{return _ShowPMButton;}
			set{_ShowPMButton=value;}
		}
		public bool ShowCopyButton
		{
			get{return _ShowCopyButton;}
			set{_ShowCopyButton=value;}
		}
        public bool ShowWareAnalyseButton
        {
            get { return _ShowWareAnalyseButton; }
            set { _ShowWareAnalyseButton = value; }
        }
        public bool ShowModifyButton
        {
            get { return _ShowModifyButton; }
            set { _ShowModifyButton = value; }
        }
        public bool ShowPostButton
        {
            get { return _ShowPostButton; }
            set { _ShowPostButton = value; }
        }
        public bool ShowXMButton
        {
            get { return _ShowXMButton; }
            set { _ShowXMButton = value; }
        }
		/// <summary>
		/// Module whose rights gate the JiZhang button and, on a posted bill, the Modify button.
		/// </summary>
		private string _JinZhangModuleID="";
		public string JinZhangModuleID
		{
			get{return _JinZhangModuleID;}
			set{_JinZhangModuleID = value;}
		}
        /// <summary>
        /// At Load this is cleared unless the version mode is Professional. When it is set,
        /// "BillMessage" makes an entry in the Other popup menu visible instead of adding a button.
        /// </summary>
        private bool _ShowBillMessageButton = false;
        public bool ShowBillMessageButton
        {
            get { return _ShowBillMessageButton; }
            set { _ShowBillMessageButton = value; }
        }
		/// <summary>
		/// Exposed through ShopDeposeButton. The Depose button is generated only in the "Post"
		/// state, and only while IsDepose is false.
		/// </summary>
		private bool _ShowDeposeButton=false;
		public bool ShopDeposeButton
		{
			//新增内置按钮“存入”
			get{return _ShowDeposeButton;}
			set{_ShowDeposeButton=value;}
		}
		private bool _IsDepose=false;
		public bool IsDepose
		{
			get{return _IsDepose;}
			set{_IsDepose=value;}
		}

        /// <summary>
        /// 窗体名称
        /// </summary>
		private string _Name="";
        /// <summary>
        /// 窗体名称
        /// </summary>
		public string Name
		{
			get{return _Name;}
			set{_Name=value;}
		}
        /// <summary>
        /// 按钮显示状态
        /// </summary>
		private bool _vsible=false;
        /// <summary>
        /// 按钮显示状态
        /// </summary>
		public bool vsible
		{
			get{return _vsible;}
			set{_vsible=value;}
		}
	   
		/// <summary>
		/// Resets the bill to unposted and uncancelled. awb must already expose MainConsole,
		/// because the constructor reads the user and the rights from it.
		/// </summary>
		public ShopButtonTools(Windows.AreaWorkBase awb, string moduleId)
		{
			InitializeComponent();
			moduleId = moduleId.Trim();
			ModuleId = moduleId;
			ToolsWork = awb;
			global.UserID = ToolsWork.MainConsole.globalDorvitec.UserID;

            IndexBill = 0;
            IsPosted = false;
            IsCancel = false;

			// An empty module id (after trimming) grants all five rights. Otherwise the rights
			// come from the console's rights list for that id.
			if (string.IsNullOrEmpty(moduleId))
			{
				rightAdd = new RightAdd();
				rightAdd.AddNew = true;
				rightAdd.DeleteRec = true;
				rightAdd.Modify = true;
				rightAdd.Post = true;
				rightAdd.ReadRec = true;
			}
			else
			{
				rightAdd = ToolsWork.MainConsole.globalDorvitec.RightListObject.GetRightAddObject(moduleId);
			}
		}

		private string _moduleId = string.Empty;
        /// <summary>
        /// 模块ID
        /// </summary>
		public string ModuleId
		{
			get { return _moduleId; }
			set { _moduleId = value; }
		}

        private int _IndexBill = 0;
        /// <summary>
        /// 索引值
        /// </summary>
        public int IndexBill
        {
            get { return _IndexBill; }
            set { _IndexBill = value; }
        }

        private bool _IsPosted = false;
        /// <summary>
        /// 已过账
        /// </summary>
        public bool IsPosted
        {
            get { return _IsPosted; }
            set { _IsPosted = value; }
        }

        private bool _IsCancel = false;
        /// <summary>
        /// 已作废
        /// </summary>
        public bool IsCancel
        {
            get { return _IsCancel; }
            set { _IsCancel = value; }
        }

        private bool _IsJiZhang = false;
        /// <summary>
        /// 已记账
        /// </summary>
        public bool IsJiZhang
        {
            get { return _IsJiZhang; }
            set { _IsJiZhang = value; }
        }

        private bool _IsReset = false;
        /// <summary>
        /// 已撤销
        /// </summary>
        public bool IsReset
        {
            get { return _IsReset; }
            set { _IsReset = value; }
        }

        private void ShopButtonTools_Load(object sender, EventArgs e)
        {
            // Returns at once in the designer, so no buttons are built there.
            if (DesignMode) return;

            // Narrows the flag once. Setting ShowBillMessageButton after Load skips this version
            // check.
            _ShowBillMessageButton = _ShowBillMessageButton && Generic.GlobalDorvitec.VersionMode == Generic.VersionMode.Professional;

            Language = ToolsWork.MainConsole.globalDorvitec.LanguageID;

            // Captions are loaded before the first set is built, because each button's text comes
            // from GetCaption.
            LoadCaptionsProperty("ShopButton");
            SetButtons("EmptyState");
        }

		/// <summary>
		/// 设置按钮
		/// </summary>
		/// <param name="name"></param>
		public void SetButtons(string name)
		{
			
			// Layout is suspended while many controls are disposed and added. Nested SetButtons
			// calls pair their own Suspend and Resume calls.
			this.SuspendLayout();
			// Names fall into three groups. Some rebuild a set: EmptyState, NormalState, Add,
			// Modify and Post. Some map to a state: Delete goes to EmptyState, Save to
			// NormalState, and Reset to the last base state. Print, Export, Import and Barcode,
			// and any name without a case, leave the current buttons as they are.
			switch (name)
			{
				case "EmptyState":
					ClearShopButtons();
					GenerateShopButton("Add");
					GenerateShopButton("Analyse");
					GenerateShopButton("AdjustPrice");
					GenerateShopButton("Other");
                    // Keeps the bill information menu entry hidden while no bill is shown.
                    if (barItemBillMessage != null) barItemBillMessage.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
					GenerateShopButton("Close");
					_IsEmptyStatus = true;
					break;
				case "NormalState":
					ClearShopButtons();
                    GenerateShopButton("Add");
					//新增
					if (!IsPosted)
					{
                        GenerateShopButton("Modify");
                        GenerateShopButton("Delete");
                        GenerateShopButton("Post");
                        // BatchPost exists only for the "TokenCoil" module. GenerateShopButton has
                        // no case for it, so it keeps its default Enabled whenever rights are
                        // present.
                        if (ModuleId == "TokenCoil")
                        {
                            GenerateShopButton("BatchPost");
                        }
					}
					else
					{
						if (!_IsJiZhang) 
						{
							GenerateShopButton("JiZhang");
						}
					}
                    GenerateShopButton("Print");
					GenerateShopButton("Export");
					GenerateShopButton("Analyse");
					GenerateShopButton("AdjustPrice");
					GenerateShopButton("PM");
					GenerateShopButton("Copy");
					// Cancel appears only for a bill that is posted and not yet cancelled, and it
					// still needs ShowCancelButton.
					if (IsPosted && !IsCancel)
					{
						GenerateShopButton("Cancel");
					}
                    GenerateShopButton("XM");
                    GenerateShopButton("BillMessage");
					GenerateShopButton("Other");
					GenerateShopButton("Close");
					_IsEmptyStatus=false;
					break;
				case "Add":
					ClearShopButtons();
                    GenerateShopButton("Save");
					GenerateShopButton("Reset");
					GenerateShopButton("Import");
					GenerateShopButton("Barcode");
					GenerateShopButton("Analyse");
					GenerateShopButton("PM");
					GenerateShopButton("Other");
					GenerateShopButton("Close");
					// Applies the caller's Name and vsible pair to the freshly built Add set. It
					// has an effect only when a button's ButtonName matches.
					this.SetShopButtonVisible(this._Name,this._vsible);
					break;
				case "Modify":
					ClearShopButtons();
                    GenerateShopButton("Save");
					GenerateShopButton("Reset");
                    // Barcode is offered while modifying only if the bill is not posted.
                    if (!IsPosted) GenerateShopButton("Barcode");
					GenerateShopButton("Analyse");
					GenerateShopButton("PM");
                    GenerateShopButton("Other");
					GenerateShopButton("Close");
					break;
				case "Delete":
					SetButtons("EmptyState");
					break;
				case "Save":
                    // Button_Click calls this after ToolsWork.ButtonsClick, so IsPosted and the
                    // other flags set during that call decide the NormalState set. After a save
                    // they might pick Modify and Delete, or JiZhang.
                    SetButtons("NormalState");
					break;
				case "Reset":
					// For example, Add from the empty state followed by Reset returns to
					// EmptyState, while Modify from NormalState followed by Reset returns to
					// NormalState.
					if (_IsEmptyStatus)
					{
						SetButtons("EmptyState");
					}
					else
					{
						SetButtons("NormalState");
					}
					break;
				// Modify here is judged by GenerateShopButton against IsPosted as it stands at
				// this moment. If IsPosted is true, Modify needs ShowJinZhangButton and the
				// JiZhang module's rights.
				case "Post":
					ClearShopButtons();
					GenerateShopButton("Add");
					if (!_IsJiZhang) 
					{
						GenerateShopButton("Modify");
						GenerateShopButton("JiZhang");
					}
					if (!_IsDepose)
					{
						GenerateShopButton("Depose");
					}
					GenerateShopButton("Copy");
					GenerateShopButton("Print");
					GenerateShopButton("Export");
					GenerateShopButton("Analyse");
					GenerateShopButton("PM");
					if(IsPosted && !IsCancel)
					{
						GenerateShopButton("Cancel");
					}
					GenerateShopButton("Close");
					break;
				// These names keep the current set. Only the click handling in ToolsWork runs for
				// them.
				case "Print":

					break;
				case "Export":
					break;
				case "Import":
					break;
				case "Barcode":
					break;
			}
			this.ResumeLayout();
		}

		/// <summary>
		/// 设置按钮的显示属性
		/// </summary>
		/// <param name="name"></param>
		/// <param name="visible"></param>
		public void SetShopButtonVisible(string name,bool visible)
		{
			// Matches only controls whose exact type is ButtonDorvitec, not subclasses. Only the
			// last matching control is changed.
			if (name!="")
			{
				for (int i = this.Controls.Count; i > 0; i--)
				{
					if (this.Controls[i - 1].GetType() ==typeof(Windows.ButtonDorvitec))
					{
						if ((this.Controls[i - 1] as Windows.ButtonDorvitec).ButtonName == name)
						{

							// Positions are not recalculated, so hiding a button leaves an empty
							// slot in the row.
							this.Controls[i - 1].Visible = visible;
							break;
						}
					}
				}		
			}
		}

		/// <summary>
		/// 设置按钮的可用性
		/// </summary>
		/// <param name="name"></param>
		/// <param name="value"></param>
		public void SetShopButtonEnable(string name,bool value)
		{
			// Matches the last button of exact type ButtonDorvitec with this name. For
			// rights-bound buttons the value is ANDed with the right, so a caller cannot enable
			// beyond the user's permission.
			if (name!="")
			{
				for (int i = this.Controls.Count; i > 0; i--)
				{
					if (this.Controls[i - 1].GetType() ==typeof(Windows.ButtonDorvitec))
					{
						if ((this.Controls[i - 1] as Windows.ButtonDorvitec).ButtonName == name)
						{
							if (name=="Analyse")
							{

                                // Here Analyse is gated by the PdAnalyzeByCustomer right, whatever
                                // the module.
                                this.Controls[i - 1].Enabled = value && ToolsWork.MainConsole.globalDorvitec.RightListObject.IsHaveModuleRight("PdAnalyzeByCustomer");    
							}
                            else if (name == "Modify")
                            {
                                // For example, with value true and rightAdd.Modify false, the
                                // button stays disabled. A null rightAdd also gives false.
                                this.Controls[i - 1].Enabled = value && rightAdd != null && rightAdd.Modify;
                            }
                            else if (name == "Delete")
                            {
                                Controls[i - 1].Enabled = value && rightAdd != null && rightAdd.DeleteRec;
                            }
                            else if (name == "Post")
                            {
                                Controls[i - 1].Enabled = value && rightAdd != null && rightAdd.Post;
                            }
                            else
                            {
                                Controls[i - 1].Enabled = value;
                            }
							break;
						}
					}
				}		
			}
		}

        /// <summary>
        /// 检查Excel.dll是否存在于Pos目录下
        /// </summary>
        private Boolean IsExcelDllExist()
        {
            // Looks for the Excel interop assembly beside the executable. Export and Import are
            // enabled only when it is found.
            String fileName = System.Windows.Forms.Application.StartupPath + "\\Microsoft.Office.Interop.Excel.dll";
            return System.IO.File.Exists(fileName);
            
        }

        /// <summary>
        /// 生成按钮
        /// </summary>
        /// <param name="name"></param>
        private void GenerateShopButton(string name)
        {
            // Created before the checks. A return before Controls.Add leaves it unplaced, and
            // indexButton does not move.
            Windows.ButtonDorvitec buttonDorvitec = new Windows.ButtonDorvitec();

            // With rights present, each case may drop the button or set Enabled. Names with no
            // Enabled assignment (Save, Reset, Close, BatchPost, Cancel and others) keep
            // ButtonDorvitec's default.
            if (rightAdd!=null)
            {
                switch (name) //调节按钮权限
                {
                    case "Add":
                        buttonDorvitec.Enabled = rightAdd.AddNew;
                        break;
                    case "Modify":
                        // On an unposted bill, Modify needs the module's Modify right and an
                        // online connection. On a posted bill, it appears only with
                        // ShowJinZhangButton and follows the JiZhang module's rights.
                        if (!_ShowModifyButton)
                        {
                            return;
                        }
                        else if (!IsPosted)
                        {
                            buttonDorvitec.Enabled = rightAdd.Modify && !Generic.GenericObject.IsOffline;
                        }
                        else
                        {
                            if (!_ShowJinZhangButton)//反记账类型
                            {
                                return;
                            }
                            else
                            {
                                // A null rights object for the JiZhang module leaves the button
                                // disabled.
                                RightAdd jzRightAdd = ToolsWork.MainConsole.globalDorvitec.RightListObject.GetRightAddObject(_JinZhangModuleID);

                                buttonDorvitec.Enabled = jzRightAdd != null && jzRightAdd.Modify && ToolsWork.MainConsole.globalDorvitec.RightListObject.IsHaveModuleRight(this._JinZhangModuleID)
                                    && !Generic.GenericObject.IsOffline;
                            }

                        }
                        break;
                    case "Delete":
                        buttonDorvitec.Enabled = rightAdd.DeleteRec && !Generic.GenericObject.IsOffline;
                        break;
                    case "Post":
                        if (!_ShowPostButton)
                        {
                            return;
                        }
                        buttonDorvitec.Enabled = rightAdd.Post && !Generic.GenericObject.IsOffline;
                        break;
                    case "Analyse":
                        // Stock modules CPdStock and LPdStock always get Analyse, gated by the
                        // customer-analysis right. For other modules, Analyse appears only with
                        // ShowWareAnalyseButton and is gated by the warehouse-analysis right.
                        if (ModuleId == "CPdStock" || ModuleId == "LPdStock")
                        {
                            buttonDorvitec.Enabled = ToolsWork.MainConsole.globalDorvitec.RightListObject.IsHaveModuleRight("PdAnalyzeByCustomer") && !Generic.GenericObject.IsOffline;
                            break;
                        }
                        else
                        {
                            if (!_ShowWareAnalyseButton)
                            {
                                return;
                            }
                        }
                        buttonDorvitec.Enabled = ToolsWork.MainConsole.globalDorvitec.RightListObject.IsHaveModuleRight("PdAnalyzeByWarehouse") && !Generic.GenericObject.IsOffline;
                        break;
                    case "Copy":
                        if (!ShowCopyButton)
                        {
                            return;
                        }
                        // Either the add right or the modify right is enough to copy.
                        buttonDorvitec.Enabled = rightAdd.AddNew || rightAdd.Modify;
                        break;
                    case "Print":
                        if (!_ShowPrintButton)
                        {
                            return;
                        }
                        buttonDorvitec.Enabled = !Generic.GenericObject.IsOffline;
                        break;
                    case "JiZhang":
                        if (!_ShowJinZhangButton)
                        {
                            return;
                        }
                        buttonDorvitec.Enabled = ToolsWork.MainConsole.globalDorvitec.RightListObject.IsHaveModuleRight(this._JinZhangModuleID);
                        break;
                    case "Export":
                        if (!_ShowExportButton)
                        {
                            return;
                        }
                        // Needs the add right and the Excel assembly. For example, if the assembly
                        // is missing, the button shows but is disabled.
                        buttonDorvitec.Enabled = rightAdd.AddNew && IsExcelDllExist();
                        break;
                    case "Import":
                        if (!_ShowImportButton)
                        {
                            return;
                        }
                        buttonDorvitec.Enabled = rightAdd.AddNew && IsExcelDllExist();
                        break;
                    case "Barcode":
                        if (!_ShowBarcodeButton)
                        {
                            return;
                        }
                        break;
                    case "AdjustPrice":
                        if (!_ShowAdjustPriceButton)
                        {
                            return;
                        }
                        break;
                    case "Cancel":
                        if (!_ShowCancelButton)
                        {
                            return;
                        }
                        break;
                    case "PM":
                        if (!_ShowPMButton)
                        {
                            return;
                        }
                        break;
                    case "XM":
                        if (!_ShowXMButton)
                        {
                            return;
                        }
                        break;
                    // Never becomes a button. When allowed, it only shows the popup entry, which
                    // InitOtherList created earlier; the EmptyState set built at Load generates
                    // "Other" first.
                    case "BillMessage":
                        if (!_ShowBillMessageButton)
                        {
                            return;
                        }
                        else
                        {
                            if (barItemBillMessage != null) barItemBillMessage.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                            return;
                        }
                    case "Depose":
                        if (!_ShowDeposeButton)
                        {
                            return;
                        }
                        break;
                    case "Other":
						// Builds the popup entry on first use. The Other button is left out when
						// the popup has no links, or has exactly one whose item is hidden.
						InitOtherList();
						//按钮为空不显示        
						if (popupMenu1.ItemLinks.Count == 0 || popupMenu1.ItemLinks.Count == 1 && popupMenu1.ItemLinks[0].Item.Visibility == DevExpress.XtraBars.BarItemVisibility.Never) return;
						break;
                }
            }
            else
            {
                // With no rights object, the Show flags are not checked, so every name passed in
                // gets a button. Only Close stays usable.
                if (name != "Close")
                {
                    buttonDorvitec.Enabled = false;
                }
            }

			// For example, with the fields' starting values the fourth button (indexButton 3)
			// lands at x = 1 + 3 * (76 + 0) = 229.
			int x = xStart + indexButton * (widthButton + 2 * marginButton);
			int y = yStart;
			buttonDorvitec.Location = new Point(x, y);
			buttonDorvitec.Size = new Size(widthButton, heightButton);
			buttonDorvitec.Margin = new Padding(marginButton);

			buttonDorvitec.ButtonName = name;
			buttonDorvitec.Text = GetCaption(name);

            ResourceManager rm = new ResourceManager(typeof(QuabeNia.Properties.Resources));

            // The icon is looked up by button name. Names without a resource get no image.
            Bitmap myBitmap = (Bitmap)rm.GetObject(name);
            if (myBitmap != null)
            {
                // A 20 by 20 copy is kept, and the full bitmap is released at once.
                Image myimage = myBitmap.GetThumbnailImage(20, 20, null, IntPtr.Zero);
                myBitmap.Dispose();

                buttonDorvitec.Image = myimage;
                // Disposing a button leaves its image alone, so the thumbnail goes with it here.
                buttonDorvitec.Disposed += delegate { myimage.Dispose(); };
            }

			// Every generated button goes through the same handler, which tells them apart by
			// ButtonName.
			buttonDorvitec.Click += new EventHandler(Button_Click);

			this.Controls.Add(buttonDorvitec);

			// Only buttons that were actually added advance the slot.
			indexButton++;
        }

        /// <summary>
        /// 清空Pos自定义按钮
        /// </summary>
        private void ClearShopButtons()
        {
			// Disposing a child removes it from Controls, so the loop runs backward. Every child
			// but the bar manager's dock controls is disposed, not only the ButtonDorvitec instances.
			for (int i = this.Controls.Count ; i > 0 ; i--)
			{
				if (!(this.Controls[i-1] is DevExpress.XtraBars.BarDockControl)) this.Controls[i-1].Dispose();
			}

			// Each rebuild starts with the bill information entry hidden, until a "BillMessage"
			// name shows it again.
			if (barItemBillMessage != null) barItemBillMessage.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

            //清空索引值
            indexButton = 0;
        }

        /// <summary>
		/// Button click.
		/// </summary>
		/// <param name="sender">The Object instance.</param>
		/// <param name="e">The EventArgs instance.</param>
		private void Button_Click(object sender, EventArgs e)
		{
			// The sender is either a placed button or the unplaced one built by HandleButtonClick.
			Windows.ButtonDorvitec buttonDorvitec = (Windows.ButtonDorvitec)sender;

			Windows.BillOperateEventArgs boea = new Windows.BillOperateEventArgs();
			// The work area decides whether the click went through. On false, the buttons stay as
			// they are.
			if (ToolsWork.ButtonsClick(buttonDorvitec, boea))
			{
				string buttonName = buttonDorvitec.ButtonName;
				// The button's own name selects the next set; see the mapping in SetButtons.
				this.SetButtons(buttonName);
				if (buttonName == "Add" || buttonName == "Modify")
				{
					lastButtonName = buttonName;
				}
				if (buttonName == "Delete")
				{
					// When the handler left the field name empty, "Bill" is used. OnDelete runs
					// after the buttons have already switched to the empty set.
					if (string.IsNullOrEmpty(boea.BillIDFieldName))
					{
						boea.BillIDFieldName = "Bill";
					}
                    ToolsWork.OnDelete(boea.BillID, boea.BillIDFieldName);
				}
				// "Other" has no case in SetButtons, so the buttons stay and the popup opens at
				// the mouse position.
				if (buttonName == "Other") popupMenu1.ShowPopup(MousePosition);
			}
		}

        public void ResetButtons()
        {
            // Returns to EmptyState or NormalState, whichever was built last.
            SetButtons("Reset");
        }

		/// <summary>
		/// 由按钮名调用Button_Click函数
		/// </summary>
		/// <param name="buttonName"></param>
		public void HandleButtonClick(string buttonName)
		{
			// The temporary button only carries the name. It is never added to Controls, and the
			// Enabled state of the placed button is not checked.
			Windows.ButtonDorvitec buttonDorvitec = new Windows.ButtonDorvitec();
			buttonDorvitec.ButtonName = buttonName;

			Button_Click(buttonDorvitec, null);
		}

        /// <summary>
        /// 得到按钮
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
		public Windows.ButtonDorvitec GetButton(string name)
		{
			// Returns the last control of exact type ButtonDorvitec with this name, or null for an
			// empty name or when nothing matches.
			if (name != "")
			{
				for (int i = this.Controls.Count; i > 0; i--)
				{
					if (this.Controls[i - 1].GetType() == typeof(Windows.ButtonDorvitec))
					{
						if ((this.Controls[i - 1] as Windows.ButtonDorvitec).ButtonName == name)
						{
							return (this.Controls[i - 1] as Windows.ButtonDorvitec);
						}
					}
				}
			}
			return null;
		}

		#region 其他按钮菜单
		public void InitOtherList()
		{
			// Runs once. Later calls return because the item already exists.
			if (barItemBillMessage != null) return;
			//单据信息
			barItemBillMessage = new DevExpress.XtraBars.BarButtonItem();
			// Starts hidden, so the popup shows it only after a "BillMessage" name is generated.
			barItemBillMessage.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			barItemBillMessage.Caption = GetCaption("BillMessage");
			barItemBillMessage.ItemClick += barBillMessage_ItemClick;
			popupMenu1.AddItem(barItemBillMessage);
		}
		private void barBillMessage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			HandleButtonClick("BillMessage");
		}
		DevExpress.XtraBars.BarButtonItem barItemBillMessage = null;
		#endregion
		
		#region 模块自己增加Barbutton
		/// <summary>
		/// Added items join the same popup and count toward its links, so they can make the Other
		/// button appear.
		/// </summary>
		public void OtherLisetAddItem(DevExpress.XtraBars.BarButtonItem barItem)
		{
			popupMenu1.AddItem(barItem);
		}
		#endregion

		#region 组件设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components owns the image list, popup menu and bar manager created in
			// InitializeComponent.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShopButtonTools));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "011.gif");
            this.imageList.Images.SetKeyName(1, "021.gif");
            this.imageList.Images.SetKeyName(2, "031.gif");
            this.imageList.Images.SetKeyName(3, "041.gif");
            this.imageList.Images.SetKeyName(4, "051.gif");
            this.imageList.Images.SetKeyName(5, "061.gif");
            this.imageList.Images.SetKeyName(6, "071.gif");
            this.imageList.Images.SetKeyName(7, "08.gif");
            this.imageList.Images.SetKeyName(8, "111.gif");
            this.imageList.Images.SetKeyName(9, "121.gif");
            this.imageList.Images.SetKeyName(10, "131.gif");
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            this.popupMenu1.MenuAppearance.Menu.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(5)));
            this.popupMenu1.MenuAppearance.Menu.Options.UseFont = true;
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "barButtonItem1";
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "barButtonItem2";
            this.barButtonItem2.Id = 1;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar2,
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.barButtonItem2});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 2;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 1;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.Text = "Tools";
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // ShopButtonTools
            // 
            this.Controls.Add(this.barDockControlTop);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Name = "ShopButtonTools";
            this.Size = new System.Drawing.Size(159, 50);
            this.Load += new System.EventHandler(this.ShopButtonTools_Load);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
