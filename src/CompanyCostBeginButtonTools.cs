/*
 * A toolbar control that keeps a row of four buttons (Modify, Save, Cancel, Close) in step with an
 * edit state. The constructor resolves the user's rights from the module id, and Load loads the
 * captions and builds the row in the EmptyState pattern. Each click goes first to the work area's
 * ButtonsClick. Only if that returns true is the clicked name fed back into SetButtons as the new
 * state, which disposes every button and rebuilds the row. The usual cycle is EmptyState, then
 * Modify, then Save or Cancel, then back to the EmptyState pattern.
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

    public class CompanyCostBeginButtonTools : AreaToolsBase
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
        /// Decides which buttons may be enabled. If GetRightAddObject returns null,
        /// GenerateShopButton disables every button except Close.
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
        public CompanyCostBeginButtonTools(Dorvitec.Windows.AreaWorkBase awb, string moduleId)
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
        /// The work area handles the click first. For example, a handled Modify click leads to
        /// SetButtons("Modify"), which leaves Save, Cancel and Close enabled and Modify disabled.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            Dorvitec.Windows.ButtonDorvitec button = (Dorvitec.Windows.ButtonDorvitec) sender;
            if (base.ToolsWork.ButtonsClick(button, e))
            {
                string buttonName = button.ButtonName;
                this.SetButtons(buttonName);
                // Records that editing began. No other state clears it here.
                if (buttonName == "Modify")
                {
                    this.lastButtonName = buttonName;
                }
            }
        }

        /// <summary>
        /// Captions must be loaded before SetButtons, because GenerateShopButton reads each
        /// button's text with GetCaption.
        /// </summary>
        private void CompanyCostButtonTools_Load(object sender, EventArgs e)
        {
            base.Language = base.ToolsWork.MainConsole.globalDorvitec.LanguageID;
            base.LoadCaptionsProperty("ShopButton");
            this.SetButtons("EmptyState");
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
        /// collection, and counting upward would skip every other control. Resetting indexButton
        /// makes the next button start again at xStart.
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
        /// Builds one button in the next free slot and sets its initial enabled state from the
        /// rights. Only Modify is checked by name; other names keep the state a new button starts
        /// with. It then captions the button, attaches a 20x20 icon if a resource with the same
        /// name exists, and wires the click.
        /// </summary>
        private void GenerateShopButton(string name)
        {
            Dorvitec.Windows.ButtonDorvitec btn = new Dorvitec.Windows.ButtonDorvitec();
            if (this.rightAdd != null)
            {
                switch (name)
                {
                    case "Modify":
                        if (this.rightAdd.Modify)
                        {
                            // Even with the Modify right, the button starts disabled while
                            // offline.
                            btn.Enabled = !GenericObject.IsOffline;
                        }
                        else
                        {
                            btn.Enabled = false;
                        }
                        break;

                    case "Close":
                        break;

                    default:
                        break;
                }
            }
            else if (name != "Close")
            {
                btn.Enabled = false;
            }
            // Buttons sit side by side. For example, with xStart 1, width 76 and margin 0, the
            // third button (indexButton 2) lands at x = 1 + 2 * 76 = 153.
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
        /// Each flag passes through SetShopButtonEnable, so Modify and Cancel can still end up
        /// disabled by rights or by offline mode.
        /// </summary>
        private void SetAllButtonEnable(bool Modify, bool Save, bool Cancel, bool Close)
        {
            this.SetShopButtonEnable("Modify", Modify);
            this.SetShopButtonEnable("Save", Save);
            this.SetShopButtonEnable("Cancel", Cancel);
            this.SetShopButtonEnable("Close", Close);
        }

        /// <summary>
        /// Rebuilds all four buttons and then applies the pattern for the state. Layout is
        /// suspended so that the removal and the re-adding are laid out once. EmptyState and Cancel
        /// enable Modify and Close. Modify enables Save, Cancel and Close.
        /// </summary>
        public void SetButtons(string name)
        {
            base.SuspendLayout();
            this.ClearShopButtons();
            this.GenerateShopButton("Modify");
            this.GenerateShopButton("Save");
            this.GenerateShopButton("Cancel");
            this.GenerateShopButton("Close");
            switch (name)
            {
                case "EmptyState":
                    this.SetAllButtonEnable(true, false, false, true);
                    break;

                case "Modify":
                    this.SetAllButtonEnable(false, true, true, true);
                    break;

                case "Cancel":
                    this.SetAllButtonEnable(true, false, false, true);
                    break;

                // Save rebuilds the row here and then again through the nested EmptyState call,
                // ending in the EmptyState pattern. The nested SuspendLayout and ResumeLayout pair
                // stays balanced.
                case "Save":
                    this.SetButtons("EmptyState");
                    break;

                // Other names, such as "Reset", leave the buttons in the state GenerateShopButton
                // gave them.
                default:
                    break;
            }
            base.ResumeLayout();
        }

        public void SetShopButtonEnable(string name, bool value)
        {
            // An empty name does nothing. Only the first ButtonDorvitec with that name is changed;
            // searching from the end, that is the last one added.
            if (name != "")
            {
                for (int i = base.Controls.Count; i > 0; i--)
                {
                    if ((base.Controls[i - 1].GetType() == typeof(Dorvitec.Windows.ButtonDorvitec)) && ((base.Controls[i - 1] as Dorvitec.Windows.ButtonDorvitec).ButtonName == name))
                    {
                        // The name decides which extra condition must also hold. Names not listed
                        // here fall through to the plain value.
                        switch (name)
                        {
                            case "Analyse":
                                // Analyse is gated by a named module right instead of the rightAdd
                                // flags.
                                base.Controls[i - 1].Enabled = value && base.ToolsWork.MainConsole.globalDorvitec.RightListObject.IsHaveModuleRight("PdAnalyzeByCustomer");
                                return;

                            case "Modify":
                                // As in GenerateShopButton, Modify stays disabled while offline.
                                base.Controls[i - 1].Enabled = value && (this.rightAdd != null) && this.rightAdd.Modify && !GenericObject.IsOffline;
                                return;

                            case "Save":
                                base.Controls[i - 1].Enabled = value;
                                return;

                            case "Cancel":
                                // Cancel requires the Post right, not the Modify right.
                                base.Controls[i - 1].Enabled = value && (this.rightAdd != null) && this.rightAdd.Post;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompanyCostBeginButtonTools));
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
        /// decides exactly as for a real click, so the toolbar changes only when it returns true.
        /// </summary>
        public void HandleButtonClick(string buttonName)
        {
            Dorvitec.Windows.ButtonDorvitec button = new Dorvitec.Windows.ButtonDorvitec();
            button.ButtonName = buttonName;
            this.Button_Click(button, null);
        }

        /// <summary>
        /// "Reset" has no case in SetButtons, so the buttons are rebuilt with only their
        /// rights-based initial states.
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
