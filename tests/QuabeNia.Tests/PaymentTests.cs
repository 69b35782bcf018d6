/*
 * Drives the payment barcode dialog and its wait box through the Ui helper. Each test builds a
 * form on the shared UI thread and shows it modally, and the script given to Ui.ShowDialog plays
 * the user's part. The helper then closes the form if it is still open. Results are read from the
 * dialog result, the form's properties, the last log line and Ui.Messages, which keeps the texts
 * of the message boxes the helper closed.
 */
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Dorvitec.Generic;
using Xunit;

namespace QuabeNia.Tests
{
    public class PaymentTests
    {
        [Fact]
        public void EnteredCodeComesBackOnOkAndIsLoggedMasked()
        {
            Ui.Run(() =>
            {
                InputTabaoBarcodeForm form = new InputTabaoBarcodeForm();
                DialogResult result = Ui.ShowDialog(form, () =>
                {
                    TextEdit code = Ui.Field<TextEdit>(form, "txtBarcode");
                    code.Focus();
                    code.Text = "2876543210";
                    // Calls the key handler by reflection with Return, as pressing Enter in the
                    // box would; the test expects this to accept the code and close the dialog
                    // with OK.
                    Ui.Call(form, "txtBarcode_KeyDown", code, new KeyEventArgs(Keys.Return));
                });
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal("2876543210", form.Barcode);
                string[] log = File.ReadAllLines(GenericObject.LogFile);
                // The logged code is masked one asterisk per character, so the ten-digit code
                // becomes ten asterisks.
                Assert.EndsWith("扫描支付条码:**********", log[log.Length - 1]);
            });
        }

        [Fact]
        public void EmptyCodeKeepsTheDialogOpen()
        {
            Ui.Run(() =>
            {
                InputTabaoBarcodeForm form = new InputTabaoBarcodeForm();
                bool stillOpen = false;
                Ui.ShowDialog(form, () =>
                {
                    Ui.Field<SimpleButton>(form, "btnOk").PerformClick();
                    // Read inside the script, because Ui.ShowDialog closes the form as soon as the
                    // script returns.
                    stillOpen = form.Visible && form.DialogResult == DialogResult.None;
                });
                Assert.True(stillOpen);
                Assert.Contains("请扫描支付条码", Ui.Messages);
            });
        }

        [Fact]
        public void InquireAnswersRetryForABillWithATrade()
        {
            Ui.Run(() =>
            {
                InputTabaoBarcodeForm form = new InputTabaoBarcodeForm();
                form.Barcode = "TRADE-0001";
                form.InquireVisible = true;
                DialogResult result = Ui.ShowDialog(form, () => Ui.Field<SimpleButton>(form, "btnInquire").PerformClick());
                Assert.Equal(DialogResult.Retry, result);
            });
        }

        [Fact]
        public void WaitBoxCancelSetsIsCancel()
        {
            Ui.Run(() =>
            {
                TabaoBarcodeWaitForm form = new TabaoBarcodeWaitForm();
                form.Desc = "交易处理中";
                Ui.ShowDialog(form, () => Ui.Field<SimpleButton>(form, "btnCancel").PerformClick());
                Assert.True(form.IsCancel);
            });
        }
    }
}
