/*
 * A toolbar control that shows one of two button sets for cost entries, each followed by Close. On
 * load it builds Total, Save and Close with Save disabled, and SetButtons("CostUpdate") swaps in
 * Look, Delete and Close. Every SetButtons call disposes the old buttons and lays the new ones out
 * left to right, and rights resolved from the module id decide which buttons can start enabled.
 * Clicks are passed to the work area's ButtonsClick, but a handled click does not rebuild the row.
 * The caller changes it through SetButtons or SetShopButtonEnable instead.
 */
namespace QuabeNia
{
    using Dorvitec.Generic;
    using Dorvitec.Windows;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;

    public class CompanyCostSaveButtonTools : AreaToolsBase
    {
        private int _IndexBill;
        private bool _IsCancel;
        private bool _IsJiZhang;
        private bool _IsPosted;
        private bool _IsReset;
        private string _moduleId;
        private string _Name;
        private bool _vsible;
        private int heightButton;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList;
        private int indexButton;
        private string lastButtonName;
        private int marginButton;
        private Dorvitec.Generic.GlobalDorvitec global;
        /// <summary>
        /// Decides which buttons may start enabled. When it is null, GenerateShopButton disables
        /// every button except Close.
        /// </summary>
        private Dorvitec.Generic.WsDorvitecGeneric.RightAdd rightAdd;
        private WebServiceDorvitecGeneric wsDorvitecGeneric;
        private WebServiceDorvitecModule wsDorvitecModule;
        private int widthButton;
        private int xStart;
        private int yStart;

        /// <summary>
        /// Fields get their defaults before InitializeComponent runs. The trimmed module id then
        /// picks the rights: an empty id grants all five rights, and any other id reads them from
        /// the console's right list.
        /// </summary>
        public CompanyCostSaveButtonTools(Dorvitec.Windows.AreaWorkBase awb, string moduleId)
        {
            this.global = new Dorvitec.Generic.GlobalDorvitec();
            this.lastButtonName = "";
            this.rightAdd = null;
            this._Name = "";
            this._vsible = false;
            this._moduleId = string.Empty;
            this.wsDorvitecModule = new WebServiceDorvitecModule();
            this.wsDorvitecGeneric = new WebServiceDorvitecGeneric();
            this._IndexBill = 0;
            this._IsPosted = false;
            this._IsCancel = false;
            this._IsJiZhang = false;
            this._IsReset = false;
            this.xStart = 1;
            this.yStart = 3;
            this.widthButton = 76;
            this.heightButton = 40;
            this.marginButton = 0;
            this.indexButton = 0;
            this.InitializeComponent();
            // Trimming first means an id of only spaces counts as empty and receives full rights
            // below.
            moduleId = moduleId.Trim();
            this.ModuleId = moduleId;
            base.ToolsWork = awb;
            // ToolsWork has to be assigned on the line above, because this line reads the user id
            // through its main console.
            this.global.UserID = base.ToolsWork.MainConsole.globalDorvitec.UserID;
            this._IndexBill = 0;
            this._IsPosted = false;
            this._IsCancel = false;
            if (string.IsNullOrEmpty(moduleId))
            {
                this.rightAdd = new Dorvitec.Generic.WsDorvitecGeneric.RightAdd();
                this.rightAdd.AddNew = true;
                this.rightAdd.DeleteRec = true;
                this.rightAdd.Modify = true;
                this.rightAdd.Post = true;
                this.rightAdd.ReadRec = true;
            }
            else
            {
                this.rightAdd = base.ToolsWork.MainConsole.globalDorvitec.RightListObject.GetRightAddObject(moduleId);
            }
        }

        /// <summary>
        /// The work area handles the click. Unlike a state-driven toolbar, the buttons stay as they
        /// are afterwards, whatever ButtonsClick returns.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            Dorvitec.Windows.ButtonDorvitec button = (Dorvitec.Windows.ButtonDorvitec) sender;
            if (base.ToolsWork.ButtonsClick(button, e))
            {
                string buttonName = button.ButtonName;
                if (buttonName == "Total")
                {
                    // Only a handled Total click is recorded. Nothing in this class clears it.
                    this.lastButtonName = buttonName;
                }
            }
        }

        /// <summary>
        /// Captions must be loaded before SetButtons, because each new button reads its text with
        /// GetCaption.
        /// </summary>
        private void CompanyCostButtonTools_Load(object sender, EventArgs e)
        {
            base.Language = base.ToolsWork.MainConsole.globalDorvitec.LanguageID;
            base.LoadCaptionsProperty("ShopButton");
            this.SetButtons("CostSave");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Walks Controls backwards because disposing a child control removes it from the
        /// collection. Resetting indexButton puts the next button back at xStart.
        /// </summary>
        private void ClearShopButtons()
        {
            for (int i = base.Controls.Count; i > 0; i--)
            {
                base.Controls[i - 1].Dispose();
            }
            this.indexButton = 0;
        }

        /// <summary>
        /// Builds one button in the next free slot. Delete needs the DeleteRec right and Select
        /// needs the ReadRec right, and both start disabled while offline. Other names keep the
        /// state a new button starts with. The icon comes from the resource with the same name, if
        /// there is one.
        /// </summary>
        private void GenerateShopButton(string name)
        {
            Dorvitec.Windows.ButtonDorvitec btn = new Dorvitec.Windows.ButtonDorvitec();
            if (this.rightAdd != null)
            {
                switch (name)
                {
                    case "Delete":
                        if (this.rightAdd.DeleteRec)
                        {
                            btn.Enabled = !GenericObject.IsOffline;
                        }
                        else
                        {
                            btn.Enabled = false;
                        }
                        break;

                    case "Select":
                        if (this.rightAdd.ReadRec)
                        {
                            btn.Enabled = !GenericObject.IsOffline;
                        }
                        else
                        {
                            btn.Enabled = false;
                        }
                        break;

                    default:
                        break;
                }
            }
            else if (name != "Close")
            {
                btn.Enabled = false;
            }
            // For example, with xStart 1, width 76 and margin 0, Close in the CostSave set is the
            // third button and lands at x = 1 + 2 * 76 = 153.
            int x = this.xStart + (this.indexButton * (this.widthButton + (2 * this.marginButton)));
            int y = this.yStart;
            btn.Location = new Point(x, y);
            btn.Size = new Size(this.widthButton, this.heightButton);
            btn.Margin = new Padding(this.marginButton);
            btn.ButtonName = name;
            btn.Text = base.GetCaption(name);
            ResourceManager resourceManager = new ResourceManager(typeof(QuabeNia.Properties.Resources));
            // GetObject returns null when no resource has this name, and the button then gets no
            // image.
            Bitmap icon = (Bitmap) resourceManager.GetObject(name);
            if (icon != null)
            {
                // Only the thumbnail is kept, so the full bitmap is freed as soon as the thumbnail
                // exists.
                Image im = icon.GetThumbnailImage(20, 20, null, IntPtr.Zero);
                icon.Dispose();
                btn.Image = im;
                // Disposing a button leaves its image alone, so the thumbnail goes with it here.
                btn.Disposed += delegate { im.Dispose(); };
            }
            btn.Click += new EventHandler(this.Button_Click);
            base.Controls.Add(btn);
            this.indexButton++;
        }

        /// <summary>
        /// True when the Excel interop assembly sits in the application's startup folder.
        /// </summary>
        private bool IsExcelDllExist()
        {
            string fileName = Application.StartupPath + @"\Microsoft.Office.Interop.Excel.dll";
            return File.Exists(fileName);
        }

        /// <summary>
        /// Only Save is driven here, and since Save has no extra condition, the flag is applied as
        /// given.
        /// </summary>
        private void SetAllButtonEnable(bool Save)
        {
            this.SetShopButtonEnable("Save", Save);
        }

        /// <summary>
        /// Clears the row, adds the set for the name, and always appends Close last. Any name other
        /// than CostSave or CostUpdate, including "Reset", leaves only Close. Layout is suspended
        /// so the rebuild is laid out once.
        /// </summary>
        public void SetButtons(string name)
        {
            base.SuspendLayout();
            this.ClearShopButtons();
            switch (name)
            {
                case "CostSave":
                    this.GenerateShopButton("Total");
                    this.GenerateShopButton("Save");
                    break;

                case "CostUpdate":
                    this.GenerateShopButton("Look");
                    this.GenerateShopButton("Delete");
                    break;
            }
            this.GenerateShopButton("Close");
            switch (name)
            {
                // In the CostSave set, Save starts disabled until the caller enables it, for
                // example after Total.
                case "CostSave":
                    this.SetAllButtonEnable(false);
                    break;
            }
            base.ResumeLayout();
        }

        public void SetShopButtonEnable(string name, bool value)
        {
            if (name != "")
            {
                for (int i = base.Controls.Count; i > 0; i--)
                {
                    // Only the last-added ButtonDorvitec with the name is changed, and the loop
                    // stops after the first match.
                    if ((base.Controls[i - 1].GetType() == typeof(Dorvitec.Windows.ButtonDorvitec)) && ((base.Controls[i - 1] as Dorvitec.Windows.ButtonDorvitec).ButtonName == name))
                    {
                        // The name decides which extra right must also hold. Names not listed here
                        // fall through to the plain value.
                        switch (name)
                        {
                            case "Analyse":
                                // Analyse is gated by a named module right instead of the rightAdd
                                // flags.
                                base.Controls[i - 1].Enabled = value && base.ToolsWork.MainConsole.globalDorvitec.RightListObject.IsHaveModuleRight("PdAnalyzeByCustomer");
                                return;

                            case "Modify":
                                // Modify needs only the Modify right here. Offline mode is not
                                // checked.
                                base.Controls[i - 1].Enabled = value && this.rightAdd.Modify;
                                return;

                            case "Save":
                                base.Controls[i - 1].Enabled = value;
                                return;

                            case "Cancel":
                                // Cancel requires the Post right, not the Modify right.
                                base.Controls[i - 1].Enabled = value && this.rightAdd.Post;
                                return;
                        }
                        base.Controls[i - 1].Enabled = value;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same search as SetShopButtonEnable: an empty name is ignored and only the
        /// last-added match changes. The setting is lost on the next SetButtons, because the
        /// buttons are recreated.
        /// </summary>
        public void SetShopButtonVisible(string name, bool visible)
        {
            if (name != "")
            {
                for (int i = base.Controls.Count; i > 0; i--)
                {
                    if ((base.Controls[i - 1].GetType() == typeof(Dorvitec.Windows.ButtonDorvitec)) && ((base.Controls[i - 1] as Dorvitec.Windows.ButtonDorvitec).ButtonName == name))
                    {
                        base.Controls[i - 1].Visible = visible;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Designer setup: fills the image list from this class's own resources and hooks up Load.
        /// GenerateShopButton takes its icons from Properties.Resources, not from this list.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompanyCostSaveButtonTools));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            base.SuspendLayout();
            this.imageList.ImageStream = (System.Windows.Forms.ImageListStreamer) resources.GetObject("imageList.ImageStream");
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
            this.Name = "CompanyCostButtonTools";
            base.Size = new System.Drawing.Size(0x9f, 50);
            this.Load += new System.EventHandler(this.CompanyCostButtonTools_Load);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Clicks a button by name using a temporary button and null event arguments. ButtonsClick
        /// decides as for a real click, and only a handled Total click changes lastButtonName.
        /// </summary>
        public void HandleButtonClick(string buttonName)
        {
            Dorvitec.Windows.ButtonDorvitec button = new Dorvitec.Windows.ButtonDorvitec();
            button.ButtonName = buttonName;
            this.Button_Click(button, null);
        }

        /// <summary>
        /// "Reset" matches no case in SetButtons, so the row is rebuilt with Close as its only
        /// button.
        /// </summary>
        public void ResetButtons()
        {
            this.SetButtons("Reset");
        }

        /// <summary>
        /// Hides Control.Name with its own field. The Name assignment in InitializeComponent
        /// therefore sets this field, not the control's Name.
        /// </summary>
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }

        public string ModuleId
        {
            get
            {
                return this._moduleId;
            }
            set
            {
                this._moduleId = value;
            }
        }

        public int IndexBill
        {
            get
            {
                return this._IndexBill;
            }
            set
            {
                this._IndexBill = value;
            }
        }

        public bool IsPosted
        {
            get
            {
                return this._IsPosted;
            }
            set
            {
                this._IsPosted = value;
            }
        }

        public bool IsCancel
        {
            get
            {
                return this._IsCancel;
            }
            set
            {
                this._IsCancel = value;
            }
        }

        public bool IsJiZhang
        {
            get
            {
                return this._IsJiZhang;
            }
            set
            {
                this._IsJiZhang = value;
            }
        }

        public bool IsReset
        {
            get
            {
                return this._IsReset;
            }
            set
            {
                this._IsReset = value;
            }
        }

        /// <summary>
        /// Only stores the flag; it does not change the control's Visible property.
        /// </summary>
        public bool vsible
        {
            get
            {
                return this._vsible;
            }
            set
            {
                this._vsible = value;
            }
        }
    }
}
