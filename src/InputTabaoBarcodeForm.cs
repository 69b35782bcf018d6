/*
 * A modal dialog that reads a masked payment barcode and reports the outcome through DialogResult:
 * OK with a non-empty code, Cancel, or Retry from the optional query button. Callers read Barcode
 * after OK. The Barcode setter only stores a value that decides on Load whether the query button
 * is enabled, so it must be set before the form is shown.
 */
using System;

using System.Windows.Forms;
using Dorvitec.Generic;
using DevExpress.XtraEditors;

namespace QuabeNia
{
    public partial class InputTabaoBarcodeForm : Torvoza.Controls.Form
    {
        public InputTabaoBarcodeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 支付条码
        /// </summary>
        public string Barcode
        {
            //这里是为了接收条码扫描中的记录ID
            get { return txtBarcode.Text; }
            // Reading returns the scanned text, while writing only stores _Barcode for
            // InputTabaoBarcodeForm_Load.
            set { _Barcode = value; }
        }

        /// <summary>
        /// 查询按钮的显示
        /// </summary>
        public bool InquireVisible
        {
            set { this.btnInquire.Visible = value; }
        } 

        #region 封装属性

        private string _Barcode = "";

        #endregion

        private void InputTabaoBarcodeForm_Load(object sender, EventArgs e)
        {
            // The query button is enabled only when a non-blank value was passed in; its
            // visibility is set separately through InquireVisible.
            this.btnInquire.Enabled = !String.IsNullOrWhiteSpace(_Barcode);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtBarcode.Text.Trim()))
            {
                Common.Utility.ShowMessage("请扫描支付条码", "");
                return;
            }
            else
            {
                //记录Log
                GenericObject.WriteTextLog(string.Format("扫描支付条码:{0}", new string('*', this.txtBarcode.Text.Trim().Length)));                

                // Only a masked log entry, one asterisk per trimmed character, is written before
                // DialogResult OK closes the modal form.
                this.DialogResult = DialogResult.OK;

            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            //记录Log
            GenericObject.WriteTextLog(string.Format("取消扫描支付条码"));
            this.DialogResult = DialogResult.Cancel;
        }

        private void txtBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter from the scanner runs the same check as the OK button.
                btnOk_Click(null, null);
            }
        }

        private void btnInquire_Click(object sender, EventArgs e)
        {
            // Retry lets the caller tell a query request apart from OK and Cancel.
            this.DialogResult = DialogResult.Retry;
            this.Close();
        }
    }
}
