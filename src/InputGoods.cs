/*
 * A two-mode goods entry control: by default only the barcode box is shown, and when switching is
 * enabled, F11 or a click on labFkes swaps it for a goods-number box plus color, inner-length and
 * size lists. Typing a goods number reloads the three lists for that number, and each field is
 * checked on leaving it. The confirm button then requires all four fields, raises BtnOkGoodsClick
 * while the values are still readable through the public fields, and clears the row for the next
 * entry. The host must assign SetGlobalObject before the control loads, because captions, the
 * goods check and the picker dialog all read it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Dorvitec.Windows;
using Dorvitec.Common;
using Dorvitec.Generic;

namespace QuabeNia
{
    /// <summary>
    /// 货品输入控件
    /// </summary>
    public partial class InputGoods : UserControlDorvitec
    {
        /// <summary>
        /// Supplies LanguageID for captions and UserID for the goods existence check; it is set
        /// only through SetGlobalObject.
        /// </summary>
        private GlobalDorvitec _GlobalDorvitec;
        /// <summary>
        /// Fills the color, inner-length and size lists for a given goods number.
        /// </summary>
        private Common.Dictionary dictionary = new Dorvitec.Common.Dictionary();
        /// <summary>
        /// Asks the server whether a goods number exists for the current user.
        /// </summary>
        private WebServiceDorvitecGeneric _WsGeneric = new WebServiceDorvitecGeneric();

        /// <summary>
        /// 货号和助记码输入输入框可视
        /// </summary>
        public bool _IsVisible = false;
        /// <summary>
        /// 确定输入货号按钮触发事件
        /// </summary>
        public event EventHandler<EventArgs> BtnOkGoodsClick;
        /// <summary>
        /// 构造方法
        /// </summary>
        public InputGoods()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 设置Global参数值
        /// </summary>
        /// <param name="value"></param>
        public GlobalDorvitec SetGlobalObject
        {
            set
            {
                _GlobalDorvitec = value;
            }
        }
        /// <summary>
        /// 货号和助记码输入输入框可视
        /// </summary>
        /// <param name="isVisible"></param>
        public bool isVisible
        {
            set
            {
                // While this stays false, labFkes_Click returns at once, so F11 and label clicks
                // never leave barcode mode.
                _IsVisible = value;
            }
        }
        /// <summary>
        /// 初始化颜色/内长/尺码下拉框
        /// </summary>
        private void InitCombobox()
        {
            // The lists are emptied before reloading so items from the previous goods number do
            // not remain.
            cboColor.Properties.Items.Clear();
            cboLong.Properties.Items.Clear();
            cboSize.Properties.Items.Clear();
            dictionary.GetDictColor(cboColor, txtGoodsID.Text.Trim());
            dictionary.GetDictLong(cboLong, txtGoodsID.Text.Trim());
            dictionary.GetDictSize(cboSize, txtGoodsID.Text.Trim());
        }
        /// <summary>
        /// 货号文本框值改变事件
        /// (改变颜色/内长/尺码的下拉集合)
        /// </summary>
        private void txtGoodsID_EditValueChanged(object sender, EventArgs e)
        {
            // The designer sets this box to buffered firing, so the reload runs after a pause in
            // typing rather than on every keystroke.
            InitCombobox();
            // An empty goods number still goes through InitCombobox, so the lists and typed texts
            // are cleared afterwards to make sure nothing is left from the last number.
            if (txtGoodsID.Text.Trim() == "")
            {
                cboColor.Properties.Items.Clear();
                cboLong.Properties.Items.Clear();
                cboSize.Properties.Items.Clear();
                cboSize.Text = "";
                cboLong.Text = "";
                cboColor.Text = "";
            }
        }
        /// <summary>
        /// 货号文本框换下键事件
        /// </summary>
        private void txtGoodsID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                // Enter on an empty box opens the goods picker; Enter on a filled box just moves
                // on to color, which triggers the existence check in txtGoodsID_Validating.
                if (txtGoodsID.Text.Trim() == "")
                {
                    FormFilterTableGoods f = new FormFilterTableGoods(_GlobalDorvitec);
                    f.FormID = "AcceptGoods";
                    f.Text = "货品选择";
                    f.FilterTagID = "货号或助记码";
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        // Setting the text fires EditValueChanged, so the three lists are reloaded
                        // for the chosen goods before focus reaches color.
                        txtGoodsID.Text = f.DataRowReturn["GoodsID"].ToString().Trim();
                        cboColor.Focus();
                    }
                }
                else
                {
                    cboColor.Focus();
                }
            }
        }
        /// <summary>
        /// 货品文本框失去焦点事件
        /// (验证货号是否存在)
        /// </summary>
        private void txtGoodsID_Validating(object sender, CancelEventArgs e)
        {
            // The check runs only when EditValue differs from OldEditValue, and empty text is
            // never sent to the server.
            if (txtGoodsID.EditValue != txtGoodsID.OldEditValue)
            {
                if (txtGoodsID.Text.Trim() != "")
                {
                    if (!_WsGeneric.IsExistGoods(_GlobalDorvitec.UserID, txtGoodsID.Text))
                    {
                        Utility.ShowMessage(GetCaption("GoodsNotExistOrNoRight"), "");
                        // e.Cancel is not set; the number is cleared instead, which through
                        // EditValueChanged also empties the three lists, and focus is pulled back
                        // here.
                        txtGoodsID.Text = "";
                        txtGoodsID.Focus();
                    }
                }
            }
        }
        /// <summary>
        /// 验证输入值
        /// </summary>
        private bool CheckInput()
        {
            // Fields are checked in screen order (goods, color, inner length, size); only the
            // first empty one is reported and focused, and false stops AfterInput.
            if (txtGoodsID.Text.Trim() == "")
            {
                Utility.ShowMessage(GetCaption("PleaseInputGoodsNo"), "");
                txtGoodsID.Focus();
                return false;
            }
            else if (cboColor.Text.Trim() == "")
            {
                Utility.ShowMessage(GetCaption("PleaseInputColor"), "");
                cboColor.Focus();
                return false;
            }            
            else if (cboLong.Text.Trim() == "")
            {
                Utility.ShowMessage(GetCaption("PleaseInputLong"), "");
                cboLong.Focus();
                return false;
            }
            else if (cboSize.Text.Trim() == "")
            {
                Utility.ShowMessage(GetCaption("PleaseInputSize"), "");
                cboSize.Focus();
                return false;
            }

            return true;
        }
        /// <summary>
        /// 尺码框失去焦点事件
        /// (验证尺码是否存在)
        /// </summary>
        private void cboSize_Validating(object sender, CancelEventArgs e)
        {
            // With no goods number the lists are empty, so checking would reject every size; the
            // check is skipped until a number is entered.
            if (txtGoodsID.Text.Trim() == "")
                return;
            try
            {
                if (cboSize.Text.Trim() != "")
                {
                    // The trimmed text must equal one of the loaded items; otherwise the message
                    // is shown and e.Cancel keeps focus in the size box.
                    if (cboSize.Properties.Items.IndexOf(cboSize.Text.Trim()) < 0)
                    {
                        Utility.ShowMessage(GetCaption("SizeNotExist"), "");
                        e.Cancel = true;
                        return;
                    }
                }                
            }
            catch (Exception ex)
            {
                // Errors are shown in a message rather than thrown out of the Validating event.
                ExceptionManager.ShowMessage(ex.Message, this.Text, ex.ToString());
            }
        }

        private void cboSize_Validated(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 处理输入
        /// </summary>
        private void AfterInput(Boolean isRaiseEvent)
        {
            // Nothing is raised or cleared while a field is missing, so the user can correct the
            // entry in place.
            if (!CheckInput())
            {
                return;
            }
            if (isRaiseEvent)
            {
                // The event is raised before the fields are cleared, so handlers can still read
                // the goods number, color, inner length and size.
                OnBtnOkGoodsClick();
            }
            // Clearing the goods number also empties the three lists through EditValueChanged.
            txtGoodsID.Text = "";
            cboColor.Text = "";
            cboLong.Text = "";
            cboSize.Text = "";
            txtGoodsID.SelectAll();
            txtGoodsID.Focus();

        }
        /// <summary>
        /// F11切换货号和助记码输入
        /// </summary>
        private void labFkes_Click(object sender, EventArgs e)
        {
            if (!_IsVisible)
                return;
            // The current mode is read from txtBarcode.Visible: when the barcode box is hidden the
            // goods row is showing, and the visibility of every control in both sets is swapped.
            if (!txtBarcode.Visible)
            {
                lblBarcode.Visible = true;
                txtBarcode.Visible = true;
                btnOkBarcode.Visible = true;
                btnOkGoods.Visible = false;
                lblGoods.Visible = false;
                lblColor.Visible = false;
                lblLong.Visible = false;
                lblSize.Visible = false;
                txtGoodsID.Visible = false;
                cboColor.Visible = false;
                cboLong.Visible = false;
                cboSize.Visible = false;
                txtBarcode.Focus();
            }
            else
            {
                lblBarcode.Visible = false;
                txtBarcode.Visible = false;
                btnOkBarcode.Visible = false;
                btnOkGoods.Visible = true;
                lblGoods.Visible = true;
                lblColor.Visible = true;
                lblLong.Visible = true;
                lblSize.Visible = true;
                txtGoodsID.Visible = true;
                cboColor.Visible = true;
                cboLong.Visible = true;
                cboSize.Visible = true;
                txtGoodsID.Focus();
            }

        }

        /// <summary>
        /// 条码/货号输入主窗口确认事件
        /// (F11切换条码/货号录入)
        /// </summary>
        private void InputGoods_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.F11)
            {
                return;
            }
            // Null arguments are passed because labFkes_Click reads neither of them.
            labFkes_Click(null, null);
        }

        private void InputGoods_Load(object sender, EventArgs e)
        {
            // Captions are loaded only at run time, since SetCaption needs _GlobalDorvitec, which
            // the designer never sets.
            if (!DesignMode)
            {
                SetCaption();
            }
        }

        private void SetCaption()
        {
            // The language must be set before LoadCaptionsProperty, which loads the caption list
            // for that language.
            this.Language = _GlobalDorvitec.LanguageID;
            this.LoadCaptionsProperty("InputGoodsControl");
            FormDialogDorvitec f = (FormDialogDorvitec)this.FindForm();
            labFkes.Text = this.GetCaption("labFkes");
            btnOkBarcode.Text = this.GetCaption("btnOkBarcode");
            btnOkGoods.Text = this.GetCaption("btnOkGoods");
            lblGoods.Text = this.GetCaption("lblGoods");
            lblBarcode.Text = this.GetCaption("lblBarcode");
            lblColor.Text = this.GetCaption("lblColor");
            lblLong.Text = this.GetCaption("lblLong");
            lblSize.Text = this.GetCaption("lblSize");
        }

        /// <summary>
        /// 条码/货号输入主窗口确认事件
        /// (F11切换条码/货号录入)
        /// </summary>
        public void SwitchInput(KeyEventArgs e)
        {
            // Lets a host form pass on its own key events, so F11 switches modes even when this
            // control does not get the key itself.
            if (e.KeyCode != Keys.F11)
            {
                return;
            }
            labFkes_Click(null, e);
        }

        /// <summary>
        /// 货品确认事件
        /// </summary>
        private void OnBtnOkGoodsClick()
        {
            // The delegate is copied to a local first so a handler removed between the null check
            // and the call cannot cause a null call; handlers receive a null sender.
            EventHandler<EventArgs> btnOkGoodsClick = BtnOkGoodsClick;
            if (btnOkGoodsClick != null)
            {
                btnOkGoodsClick(null, new EventArgs());
            }
        }
        /// <summary>
        /// 货品确认按钮
        /// </summary>
        private void btnOkGoods_Click(object sender, EventArgs e)
        {
            AfterInput(true);
        }
        /// <summary>
        /// 颜色失去焦点事件
        /// (验证颜色输入值存在)
        /// </summary>
        private void cboColor_Validating(object sender, CancelEventArgs e)
        {
            if (txtGoodsID.Text.Trim() == "")
                return;
            // An empty color is allowed here; CheckInput reports it when the user confirms.
            if (cboColor.Text.Trim() == "")
            {
                return;
            }
            bool containsColor = false;
            foreach (string item in cboColor.Properties.Items)
            {
                // Each list item and the typed text are both passed through SplitID with the
                // full-width colon and then compared ignoring case, so unlike the size and
                // inner-length checks the whole text does not have to match.
                if (GenericObject.SplitID(item, "：").Trim().Equals(GenericObject.SplitID(cboColor.Text, "：").Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    containsColor = true;
                    break;
                }
            }
            if (!containsColor)
            {
                Utility.ShowMessage(GetCaption("ColorNotExist"), "");
                e.Cancel = true;
            }
        }
        /// <summary>
        /// 内长失去焦点事件
        /// (验证录入内长存在)
        /// </summary>
        private void cboLong_Validating(object sender, CancelEventArgs e)
        {
            if (txtGoodsID.Text.Trim() == "")
                return;
            if (cboLong.Text.Trim() != "")
            {
                // The same exact-match rule as for size; a failed match shows a message and
                // e.Cancel keeps focus here.
                if (cboLong.Properties.Items.IndexOf(cboLong.Text.Trim()) < 0)
                {
                    Utility.ShowMessage(GetCaption("LongNotExist"), "");
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// 加载多语言标题
        /// </summary>
        private void LoadCaptionsProperty(string moduleID)
        {
            // Replaces the cached caption list used by GetCaption and copies the return ID and
            // message from _DorvitecGeneric.
            _FormCaptionsProperty = _DorvitecGeneric.GetLocaleString(moduleID, this.Language);
            this.ReturnID = _DorvitecGeneric.ReturnID;
            this.ReturnMessage = _DorvitecGeneric.ReturnMessage;
        }

        /// <summary>
        /// 取得标题文字
        /// </summary>
        private string GetCaption(string tag)
        {
            // If no captions are loaded, or no key matches, the tag itself is returned, so a
            // missing entry shows its key (for example "PleaseInputColor") rather than an empty
            // text.
            if (_FormCaptionsProperty == null)
                return tag;
            foreach (WsDorvitecGeneric.Property p in _FormCaptionsProperty)
            {
                // Keys are compared ignoring case, and the first match wins.
                if (p.key.ToString().Equals(tag, StringComparison.OrdinalIgnoreCase))
                    return p.value.ToString();
            }
            return tag;
        }

    }
}
