/*
 * Builds and rebuilds a row of ButtonDorvitec buttons for a bill work area from a named state.
 * SetButtons clears all child controls and calls GenerateShopButton for each button of that state.
 * GenerateShopButton enables each button from the module's RightAdd permissions and the Show*
 * flags, then places it by a running index. A click goes through Button_Click to
 * ToolsWork.ButtonsClick, and only a true result moves the toolbar to the state named after that
 * button. Load reads the permissions and captions first; before that, rightAdd is null and every
 * button except in module CS comes out disabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;

using Dorvitec.Generic;
using Dorvitec.Windows;

namespace QuabeNia
{
    /// <summary>
    /// 单据维护区的按扭工具栏.
    /// </summary>
    public class BvipShopButtonTools : AreaToolsBase
    {
        /// <summary>
        /// In NormalState, "TokenCoil" makes Modify, Delete, Post and Depose depend on IsPosted and
        /// IsDepose, null adds Modify and Delete, and any other value adds none of them.
        /// </summary>
        public string WorkType;//工作类型
        /// <summary>
        /// 模块标识，用于读取该模块的权限设置.
        /// </summary>
        public string ModuleId
        {
            get { return _moduleId; }
            set { _moduleId = value; }
        }
        private string _moduleId = string.Empty;

        /// <summary>
        /// 是否显示复制按钮
        /// </summary>
        public bool ShowCopyButton
        {
            get { return _ShowCopyButton; }
            set { _ShowCopyButton = value; }
        }
        /// <summary>
        /// 是否显示复制按钮
        /// </summary>
        public bool ShowCopyButtonAtEdit
        {
            get { return _ShowCopyButtonAtEdit; }
            set { _ShowCopyButtonAtEdit = value; }
        }

        /// <summary>
        /// 是否隐藏显示复制按钮
        /// </summary>
        public bool ShowCopyButtonAtEditAll
        {
            get { return _ShowCopyButtonAtEditAll; }
            set { _ShowCopyButtonAtEditAll = value; }
        }
        
        /// <summary>
        /// _ShowCopyButton decides whether Copy can be built at all. _ShowCopyButtonAtEdit moves
        /// Copy from NormalState into the Add and Modify states, and _ShowCopyButtonAtEditAll puts
        /// it in both.
        /// </summary>
        private bool _ShowCopyButton = false;
        private bool _ShowCopyButtonAtEdit = false;
        private bool _ShowCopyButtonAtEditAll = false;
        /// <summary>
        /// 按扭名称
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        ///显示按扭
        /// </summary>
        public bool vsible
        {
            get { return _vsible; }
            set { _vsible = value; }
        }
        /// <summary>
        /// _Name and _vsible are applied through SetShopButtonVisible after the Add, Modify and
        /// successful Copy layouts are built; an empty _Name leaves every button as built.
        /// </summary>
        private  string _Name = "";
        private bool _vsible = false;
        private WebServiceDorvitecGeneric wsGeneric = new WebServiceDorvitecGeneric();
        private GlobalDorvitec global = new GlobalDorvitec();
        /// <summary>
        /// Stays null until the Load handler fetches it for ModuleId, and GenerateShopButton skips
        /// every permission check while it is null.
        /// </summary>
        private WsDorvitecGeneric.RightAdd rightAdd = null;
        //
        private int xStart = 5;
        private int yStart = 3;
        private int widthButton = 75;
        private int heightButton = 40;
        private int marginButton = 2;
        /// <summary>
        /// Position of the next button. ClearShopButtons resets it to 0, and only a button that is
        /// actually added moves it on.
        /// </summary>
        private int indexButton = 0;
        /// <summary>
        /// Set only after an accepted Add or Modify click, and read by the Reset state.
        /// </summary>
        private string lastButtonName = "";

        
        /// <summary>
        /// 是否显示"添加"按扭, 默认为true.
        /// </summary>
        public bool ShowAddButton
        {
            get { return _ShowAddButton; }
            set { _ShowAddButton = value; }
        }
        private bool _ShowAddButton = true;

        /// <summary>
        /// 是否显示"修改"按扭, 默认为true.
        /// </summary>
        public bool ShowModifyButton
        {
            get { return _ShowModifyButton; }
            set { _ShowModifyButton = value; }
        }
        private bool _ShowModifyButton = true;

        /// <summary>
        /// 是否显示"删除"按扭, 默认为true.
        /// </summary>
        public bool ShowDeleteButton
        {
            get { return _ShowDeleteButton; }
            set { _ShowDeleteButton = value; }
        }
        private bool _ShowDeleteButton = true;

        /// <summary>
        /// 是否显示"权限设置".
        /// </summary>
        public bool ShowRightSettingButton
        {
            get { return _ShowRightSettingButton; }
            set { _ShowRightSettingButton = value; }
        }
        private bool _ShowRightSettingButton = false;
        /// <summary>
        /// 是否显示"过账".
        /// </summary>
        public bool ShowPostButton
        {
            get { return _ShowPostButton; }
            set { _ShowPostButton = value; }
        }
        private bool _ShowPostButton = false;
        private int _IndexBill = 0;
        private bool _IsPosted = false;
        private bool _IsDepose = false;
        private bool _IsReset = false;

        private System.ComponentModel.IContainer components = null;

        public BvipShopButtonTools()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Binds the toolbar to its work area and module; rightAdd is still not loaded until the
        /// Load event fires.
        /// </summary>
        public BvipShopButtonTools(AreaWorkBase awb, string moduleId):this()
        {
            this.ModuleId = moduleId;
            this.ToolsWork = awb;
            IndexBill = 0;
            this.IsPosted = false;
        }
        public int IndexBill
        {
            get { return _IndexBill; }
            set
            {
                _IndexBill = value;
                
            }
        }
        private System.Windows.Forms.ImageList imageList;

        public bool IsPosted
        {
            get { return _IsPosted; }
            set
            {
                _IsPosted = value;                
            }
        }
        
        public bool IsDepose
        {
            get { return _IsDepose; }
            set 
            { 
                _IsDepose = value;
            }
        }
        
        public bool IsReset
        {
            get { return _IsReset; }
            set { _IsReset = value; }
        }

        /// <summary>
        /// The Copy state rebuilds the buttons only when this equals 1; this class never assigns
        /// it, so the value comes from outside.
        /// </summary>
        public int i = 0;//复制判断符号
        /// <summary>
        /// Order matters here: rightAdd and the captions must be loaded before the first
        /// SetButtons, because GenerateShopButton reads both for every button it builds.
        /// </summary>
        private void BvipShopButtonTools_Load(object sender, EventArgs e)
        {
            
            global.UserID = ToolsWork.MainConsole.globalDorvitec.UserID;
            this.rightAdd = ToolsWork.MainConsole.globalDorvitec.RightListObject.GetRightAddObject(ModuleId);
            this.Language = ToolsWork.MainConsole.globalDorvitec.LanguageID;

            LoadCaptionsProperty("ShopButton");

            this.SetButtons("EmptyState");
        
        }
        /// <summary>
        /// Rebuilds the toolbar for the given state. Delete, Save, Reset and Copy may hand off to
        /// another state or leave the current buttons alone. Export, Import, Barcode, Sampling and
        /// any unknown name change nothing.
        /// </summary>
        public void SetButtons(string name)
        {
            base.SuspendLayout();
            
            switch (name)
            {
                case "EmptyState":
                    //清除所有状态
                  
                    ClearShopButtons();

                    // The stock-calculation modules get no Add button when empty, CS gets only
                    // "balance", and every other module gets Add.
                    if (ModuleId == "CStockCalc" || ModuleId== "WStockCalc")
                    {
                        //盘点不允许增加和修改
                        GenerateShopButton("Delete");                                     
                    }
                    else if (ModuleId== "CS")
                    {
                        //差价单
                        GenerateShopButton("balance");                                     
                    }
                    else if (ModuleId== "SRight")
                    {
                        //人员权限维护
                        GenerateShopButton("Add");
                    }
                    else
                    {

                        GenerateShopButton("Add");
                    }

                    // ChangeCard is also filtered in GenerateShopButton, so it is added only when
                    // VipMode is on or rightAdd is null.
                    if (ModuleId == "PosVIP" || ModuleId == "VIP")
                    {
                        GenerateShopButton("ChangeCard");          
                    }

                    GenerateShopButton("Close");
                    break;
                case "NormalState":
                    ClearShopButtons();
                    GenerateShopButton("Add");

                    
                    if (WorkType == "TokenCoil")
                    {
                        // An unposted TokenCoil bill can still be edited and posted, and a posted
                        // one that is not yet deposed can only be deposed.
                        if (!IsPosted)
                        {
                            GenerateShopButton("Modify");
                            GenerateShopButton("Delete");
                            GenerateShopButton("Post");
                        }
                        else
                        {
                            if (!IsDepose)
                            {
                                GenerateShopButton("Depose");
                            }

                        }
                    }
                    else if (WorkType == null)
                    {
                        GenerateShopButton("Modify");
                        GenerateShopButton("Delete");
                    }
                    // In VIP modules Post is offered until the bill is posted, and the Copy button
                    // follows the rule in the next check.
                    if (ModuleId == "PosVIP" || ModuleId == "VIP")
                    {
                        if (!IsPosted)
                        { 
                          GenerateShopButton("Post");
                        }
                        GenerateShopButton("ChangeCard");
                    }
                    // Only added when _ShowRightSettingButton is set, unless rightAdd is null, in
                    // which case it is added disabled.
                    GenerateShopButton("RightSetting");
                   
                    if (_ShowCopyButtonAtEdit == false||_ShowCopyButtonAtEditAll == true)//复制按钮
                    {
                        GenerateShopButton("Copy");
                    }
                    GenerateShopButton("Close");
                    break;
                case "Add":
                    //存储 撤销可用,
                    ClearShopButtons();
                    GenerateShopButton("Save");
                    GenerateShopButton("Reset");
                  
                    // SizeAdd and Insert are created hidden by GenerateShopButton, so the
                    // dictionary form must show them itself, for example through
                    // SetShopButtonVisible.
                    if (ToolsWork.Name == "FormDict")
                    {
                       GenerateShopButton("SizeAdd");
                        GenerateShopButton("Insert");          
                    }
                    if (_ShowCopyButtonAtEdit == true || _ShowCopyButtonAtEditAll == true)//复制按钮
                    {
                        GenerateShopButton("Copy");
                    }
                    GenerateShopButton("Close");
                    
                        SetShopButtonVisible(_Name, _vsible);
                    break;
                case "Modify":
                    ClearShopButtons();
                    GenerateShopButton("Save");
                    GenerateShopButton("Reset");
                    if (ToolsWork.Name == "FormDict")
                    {
                        GenerateShopButton("SizeAdd");
                        GenerateShopButton("Insert");
                    }
                    if (_ShowCopyButtonAtEdit == true || _ShowCopyButtonAtEditAll == true)//复制按钮
                    {
                        GenerateShopButton("Copy");
                    }
                    GenerateShopButton("Close");
                    SetShopButtonVisible(_Name, _vsible);
                    break;
                // With IsReset false the buttons are left as they are; Button_Click then calls
                // OnDelete after this returns either way.
                case "Delete":
                    if (IsReset)
                    {
                        SetButtons("EmptyState");
                    }
                   
                    break;

                // A save always returns to the normal bill buttons.
                case "Save":
                    SetButtons("NormalState");
                    break;
                case "Copy":
                    if (i == 1)//复制成功才显示保存、撤销，否则恢复可编辑状态或者还是原来状态
                    {
                       ClearShopButtons();
                       GenerateShopButton("Save");
                       GenerateShopButton("Reset");
                       GenerateShopButton("Close");
                       SetShopButtonVisible(_Name, _vsible);
                    }
                    break;
                case "Reset":
                    // lastButtonName only ever holds "", "Add" or "Modify", so any Reset with
                    // IsReset true ends in NormalState, and with IsReset false the edit buttons
                    // stay.
                    if (IsReset)
                    {
                        if(lastButtonName == "Add")
                        {
                            SetButtons("NormalState");
                        }
                        else if (lastButtonName == "Modify")
                        {
                            SetButtons("NormalState");
                        }
                        if (lastButtonName == "")
                            SetButtons("NormalState");
                    }
                    break;
 
                // A posted bill can no longer be modified or deleted, only deposed, copied or
                // followed by a new one.
                case "Post":
                    ClearShopButtons();
                    GenerateShopButton("Add");
                    GenerateShopButton("Depose");
                    if (ModuleId == "PosVIP" || ModuleId == "VIP")
                    {
                        GenerateShopButton("ChangeCard");
                    }
                    GenerateShopButton("Copy");
                    GenerateShopButton("Close");
                    break;
                // After deposing, only a new bill or closing is offered.
                case "Depose":
                    ClearShopButtons();
                    GenerateShopButton("Add");                  
                    GenerateShopButton("Close");
                    break;                    
                case "Export":
                    
                    break;
                case "Import":
                    break;
                case "Barcode":
                    break;
                case "Sampling":
                    break;
            }
            // Nested calls from Reset, Save and Delete suspend and resume layout in matched pairs,
            // so layout resumes once at the outermost call.
            base.ResumeLayout();
        }
        /// <summary>
        /// 控制按钮的显示和隐藏
        /// </summary>
        /// <param name="name"></param>
        /// <param name="visible"></param>
        public void SetShopButtonVisible(string name, bool visible )
        {
            if (name != "")
            {
                for (int i = base.Controls.Count; i > 0; i--)
                {
                    
                    if (base.Controls[i - 1].GetType() == typeof(ButtonDorvitec))
                    {
                        if ((base.Controls[i - 1] as ButtonDorvitec).ButtonName == name)                        
                        {
                            base.Controls[i - 1].Visible = visible;
                            return;
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// 控制按钮Enable
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public void SetShopButtonEnable(string name, bool value)
        {
            if (name != "")
            {
                for (int i = base.Controls.Count; i > 0; i--)
                {

                    if (base.Controls[i - 1].GetType() == typeof(ButtonDorvitec))
                    {
                        if ((base.Controls[i - 1] as ButtonDorvitec).ButtonName == name)
                        {
                            base.Controls[i - 1].Enabled = value;
                            return;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Creates one button with its permission-based Enabled state, caption and image, and
        /// appends it at the next slot. When a Show* flag returns early, the button is never added
        /// and indexButton does not move, so no gap is left.
        /// </summary>
        private void GenerateShopButton(string name)
        {
            ButtonDorvitec button = new ButtonDorvitec();

            if (this.rightAdd != null)
            {
                switch (name)
                {
                    // Each check below drops the button when its Show* flag is off; otherwise the
                    // button's Enabled state follows the matching RightAdd permission.
                    case "Add":

                        if (!this.ShowAddButton) return;

                        button.Enabled = this.rightAdd.AddNew;

                        break;

                    case "Modify":

                        if (!this.ShowModifyButton) return;

                        button.Enabled = this.rightAdd.Modify && this._ShowModifyButton;

                        break;

                    case "Delete":

                        if (!this.ShowDeleteButton) return;

                        button.Enabled = this.rightAdd.DeleteRec && this._ShowDeleteButton;

                        break;

                    case "Post":

                        if (!this.ShowPostButton) return;

                        button.Enabled = this.rightAdd.Post;

                        break;
                    case "ChangeCard":

                        // VipMode is a static setting. The button is disabled when the user holds
                        // the "VipNotAllowChangeCard" module right.
                        if (!Generic.GlobalDorvitec.VipMode) return;
                        button.Enabled = ! ToolsWork.MainConsole.globalDorvitec.RightListObject.IsHaveModuleRight("VipNotAllowChangeCard");

                        break;
                   
                    case "RightSetting":

                        if (!this._ShowRightSettingButton) return;

                        button.Enabled = this.rightAdd.DeleteRec;

                        break;
                    case "Copy":
                        if (!this.ShowCopyButton) return;
                        button.Enabled = (this.rightAdd.AddNew || this.rightAdd.Modify);
                        break;
                }
            }
            else
            {
                if (this.ModuleId != "CS")
                {
                    button.Enabled = false;
                }
                //增加CS可用，差价单
            }        
              

            // Worked example: indexButton 0 gives x = 5, 1 gives 84 and 2 gives 163, and every
            // button shares y = 3.
            int x = this.xStart + indexButton * (this.widthButton + 2 * this.marginButton);
            int y = this.yStart;
            button.Location = new Point(x, y);
            button.Size = new Size(this.widthButton, this.heightButton);
            button.Margin = new System.Windows.Forms.Padding(this.marginButton);
            //设置每个按钮的caption
            button.ButtonName = name;
            button.Text = this.GetCaption(name);
            // The bitmap resource has the same name as the button. When it is missing, GetObject
            // returns null and the button gets no image.
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(typeof(QuabeNia.Properties.Resources));
            Bitmap bm = (Bitmap)rm.GetObject(name);
            if (bm != null)
            {
                // Shrinks the image to 20x20 and frees the full-size bitmap once the thumbnail
                // exists.
                Image img = bm.GetThumbnailImage(20, 20, null, IntPtr.Zero);
                bm.Dispose();
                button.Image = img;
                // Disposing a button leaves its image alone, so the thumbnail goes with it here.
                button.Disposed += delegate { img.Dispose(); };
            }


            button.Click += new EventHandler(Button_Click);

            // These two start hidden even when they are enabled.
            if (name == "SizeAdd" || name=="Insert")
            {
                button.Visible = false;
            
            }
            // The button is added first and the index moves on afterwards, so the next button
            // takes the following slot.
            this.Controls.Add(button);
            indexButton++;

        }


        /// <summary>
        /// Walks backwards because disposing a control removes it from its parent's Controls
        /// collection. Every child control is disposed, not only the buttons.
        /// </summary>
        private void ClearShopButtons()
        {
            //清空之前的按钮
            for (int i = base.Controls.Count; i > 0; i--)
            {
                    base.Controls[i - 1].Dispose();
            }
            this.indexButton = 0;
        }

        /// <summary>
        /// e is replaced with a fresh BillOperateEventArgs so that ToolsWork.ButtonsClick can fill
        /// in the bill ID. The buttons are rebuilt before lastButtonName is recorded and before
        /// OnDelete runs.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            ButtonDorvitec button = (ButtonDorvitec)sender;
            e = new BillOperateEventArgs();
            if (ToolsWork.ButtonsClick(button, e))
            {
                string buttonName = button.ButtonName;
                SetButtons(buttonName);

                if (buttonName == "Add" || buttonName == "Modify")
                {
                    lastButtonName = buttonName;
                }
                if (buttonName == "Delete")
                {
                    BillOperateEventArgs eDelete = (BillOperateEventArgs)e;
                    // An empty field name defaults to "Bill" before the delete request goes to the
                    // work area.
                    if (string.IsNullOrEmpty(eDelete.BillIDFieldName))
                    {
                        eDelete.BillIDFieldName = "Bill";
                    }
                    ToolsWork.OnDelete(eDelete.BillID, eDelete.BillIDFieldName);
                }
            }
        }

        /// <summary>
        /// Runs the normal click path for a button name without needing that button on the toolbar.
        /// The null argument is harmless because Button_Click replaces it.
        /// </summary>
        public void HandleButtonClick(string buttonName)
        {
            ButtonDorvitec fakeButton = new ButtonDorvitec();
            fakeButton.ButtonName = buttonName;
            Button_Click(fakeButton, null);
        }
        /// <summary>
        /// 获取button
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public ButtonDorvitec GetButton(string name)
        {
            if (name != "")
            {
                for (int i = base.Controls.Count; i > 0; i--)
                {

                    if (base.Controls[i - 1].GetType() == typeof(ButtonDorvitec))
                    {
                        if ((base.Controls[i - 1] as ButtonDorvitec).ButtonName == name)
                        {
                            return (base.Controls[i - 1] as ButtonDorvitec);
                        }
                    }
                }
            }
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the control to 159x50 and hooks Load, where the first buttons are built.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BvipShopButtonTools));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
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
            // BvipShopButtonTools
            // 
            this.Name = "BvipShopButtonTools";
            this.Size = new System.Drawing.Size(159, 50);
            this.Load += new System.EventHandler(this.BvipShopButtonTools_Load);
            this.ResumeLayout(false);
        }
        
    }
}
