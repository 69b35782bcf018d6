/*
 * A one-row entry strip where the user types or picks a goods number, then chooses color, inner
 * length and size from combos that are reloaded for that number. Editing the number refills the
 * three lists. Enter in the number box opens a goods picker when the box is empty and raises
 * GoodsEnter, and Enter in the size box raises BtnOkGoodsClick for the host. Validating handlers
 * check the number on the server and the combo texts against their lists. SetGlobalObject must be
 * assigned before the picker or the server check run, since both read _GlobalDorvitec.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Dorvitec.Common;
using Dorvitec;
using Dorvitec.Windows;
using Dorvitec.Generic;

namespace QuabeNia
{
    /// <summary>
    /// 输入货号，通过货号将货品添加到库存中来（无条码输入）。
    /// </summary>
    public partial class InputGoodsNoBarcode : UserControlDorvitec
    {
        public InputGoodsNoBarcode()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only; setting it to false makes txtGoodsID_Validating skip the server existence
        /// check. It starts as true.
        /// </summary>
        public bool CheckGoodsNo
        {
            set { _checkGoodsNo = value; }
        }

        /// <summary>
        /// Write-only; supplies the object handed to the goods picker and whose UserID is sent with
        /// the existence check.
        /// </summary>
        public GlobalDorvitec SetGlobalObject
        {
            set { _GlobalDorvitec = value; }
        }

        /// <summary>
        /// 初始化颜色、尺码、内长
        /// </summary>
        private void InitCombobox()
        {
            // The lists are cleared first so they hold only entries for the current number; each
            // lookup receives the trimmed goods number.
            this.cboColor.Properties.Items.Clear();
            this.cboLong.Properties.Items.Clear();
            this.cboSize.Properties.Items.Clear();
            this.dictionary.GetDictColor(this.cboColor, txtGoodsID.Text.Trim());
            this.dictionary.GetDictLong(this.cboLong, txtGoodsID.Text.Trim());
            this.dictionary.GetDictSize(this.cboSize, txtGoodsID.Text.Trim());
        }

        private void txtGoodsID_EditValueChanged(object sender, EventArgs e)
        {
            // Runs on every buffered change, including when the picker or a failed existence check
            // sets Text. For an empty number the lists and typed texts are cleared afterwards, so
            // no color, length or size stays selected.
            this.InitCombobox();
            if (txtGoodsID.Text.Trim() == "")
            {
                this.cboColor.Properties.Items.Clear();
                this.cboLong.Properties.Items.Clear();
                this.cboSize.Properties.Items.Clear();
                this.cboSize.Text = "";
                this.cboLong.Text = "";
                this.cboColor.Text = "";
            }
        }

        private void txtGoodsID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                if (txtGoodsID.Text.Trim() == "")
                {
                    // An empty number on Enter opens the goods picker, while a filled one just
                    // moves focus to color. GoodsEnter is raised after either branch, even when
                    // the picker is cancelled.
                    FormFilterTableGoods FormGoods = new FormFilterTableGoods(this._GlobalDorvitec);
                    FormGoods.FormID = "AcceptGoods";
                    FormGoods.Text = "货品选择";
                    FormGoods.FilterTagID = "货号或助记码";
                    DialogResult dr = FormGoods.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        // Assigning Text fires txtGoodsID_EditValueChanged, which reloads the
                        // combos for the picked number. If the picker is cancelled, the box stays
                        // empty and focus does not move.
                        txtGoodsID.Text = FormGoods.DataRowReturn["GoodsID"].ToString().Trim();
                        cboColor.Focus();
                    }
                }
                else
                {
                    cboColor.Focus();
                }

                //货号Enter事件
                OnGoodsEnter();
            }
        }

        /// <summary>
        /// 检查货号是否存货，参数用于应付虽然填写了货号，但其实不想检查而设置的。
        /// </summary>
        private void txtGoodsID_Validating(object sender, CancelEventArgs e)
        {
            if (!_checkGoodsNo) return;
            // An unchanged value is not sent to the server again.
            if (this.txtGoodsID.EditValue == this.txtGoodsID.OldEditValue) return;

            if (this.txtGoodsID.Text.Trim() != "")
            {
                // Validation is not cancelled here. Instead the text is cleared, which empties the
                // three combos through txtGoodsID_EditValueChanged, and focus is sent back to the
                // box.
                if (!this._WsGeneric.IsExistGoods(this._GlobalDorvitec.UserID, this.txtGoodsID.Text))
                {
                    MessageBox.Show("该货号不存在或者没有该货号的权限", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.txtGoodsID.Text = "";
                    txtGoodsID.Focus();
                    return;
                }
            }
        }

        /// <summary>
        /// 尺码检查。
        /// </summary>
        private void cboSize_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // Without a goods number any size text passes. Otherwise a non-empty size must
                // exactly match a list item after trimming, and e.Cancel keeps focus in the box.
                if (this.txtGoodsID.Text.Trim() == "") return;

                if (this.cboSize.Text.Trim() != "" && this.cboSize.Properties.Items.IndexOf(this.cboSize.Text.Trim()) < 0)
                {
                    MessageBox.Show("该尺码不存在", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    e.Cancel = true;
                    return;
                }
            }
            catch (Exception ex)
            {
                // Errors are reported, and validation is not cancelled.
                ExceptionManager.ShowMessage(ex.Message, this.Text, ex.ToString());
                return;
            }
        }

        private void cboSize_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Validating has not run yet on a key press, so the size may still be unchecked
                // when subscribers handle this event.
                OnBtnOkGoodsClick();
            }
        }

        private void InputGoods_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void InputGoods_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 选择货号事件。
        /// </summary>
        private void OnBtnOkGoodsClick()
        {
            if (this.BtnOkGoodsClick != null)
            {
                // Both events are raised with a null sender and empty arguments.
                this.BtnOkGoodsClick(null, new EventArgs());
            }
        }

        private void OnGoodsEnter()
        {
            if (this.GoodsEnter != null)
            {
                this.GoodsEnter(null, new EventArgs());
            }
        }

        /// <summary>
        /// 颜色的合法性检查。
        /// </summary>
        private void cboColor_Validating(object sender, CancelEventArgs e)
        {
            if (this.txtGoodsID.Text.Trim() == "")
                return;

            if (this.cboColor.Text.Trim() == "")
                return;
            
            bool containsColor = false;

            // Unlike size and length, a color matches when the parts that GenericObject.SplitID
            // returns for the full-width colon agree, ignoring case, for the item and for the
            // typed text.
            foreach (string s in this.cboColor.Properties.Items)
            {
                if (GenericObject.SplitID(s, "：").Trim().Equals(GenericObject.SplitID(this.cboColor.Text, "：").Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    containsColor = true;
                    break;
                }
            }
            if (!containsColor)
            {
                MessageBox.Show("该颜色不存在", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                e.Cancel = true;
                return;
            }            
        }

        private void cboLong_Validating(object sender, CancelEventArgs e)
        {
            if (this.txtGoodsID.Text.Trim() == "")
                return;
            // Same rule as size: a non-empty value must exactly match a list item.
            if (this.cboLong.Text.Trim() != "" && this.cboLong.Properties.Items.IndexOf(this.cboLong.Text.Trim()) < 0)
            {
                MessageBox.Show("该内长不存在", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                e.Cancel = true;
                return;
            }
        }
    }
}
