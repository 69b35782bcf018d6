/*
 * Drives the scan dialog FormBarcodeScan through its own handlers. Form builds the dialog for a
 * shop, with or without the stock check. Scan types a count and a barcode and sends Return to the
 * barcode box, while F11 and EnterGoods take the goods number path instead. SamplingData holds the
 * accepted lines, merged per barcode; a refused code raises a message, or on file import lands in
 * _DtErrorTable. The import facts write a comma file into a fresh temp folder, pick it through the
 * dialog, check both the dialog and what is left in the file, and delete the folder in finally.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Dorvitec.Generic;
using Xunit;

namespace QuabeNia.Tests
{
    public class BarcodeScanTests
    {
        private static FormBarcodeScan Form(string shop, bool checkStock)
        {
            FormBarcodeScan form = new FormBarcodeScan(GlobalDorvitec.GlobalDorvitecObject, true);
            form.ShopID = shop;
            form.IsCheckStock = checkStock;
            return form;
        }

        private static void Scan(FormBarcodeScan form, string barcode, int counts = 1)
        {
            Ui.Field<TextEdit>(form, "txtCount").Text = counts.ToString();
            InputGoods input = Ui.Field<InputGoods>(form, "inputGoods1");
            input.txtBarcode.Text = barcode;
            Ui.Call(form, "txtBarcode_KeyUp", input.txtBarcode, new KeyEventArgs(Keys.Return));
        }

        private static string Rows(DataTable table, params string[] columns)
        {
            // Each row's chosen values are joined by ':' and the rows are joined by spaces, for
            // example "G100101M:2:89.00:178.00 G1002023030:1:179.00:179.00". This lets a whole
            // table be compared as one string.
            return string.Join(" ", table.Rows.Cast<DataRow>().Select(r => string.Join(":", columns.Select(c => GenericObject.ConvertToString(r[c])))));
        }

        [Fact]
        public void ScansMergeByCellAndAnUnknownCodeIsRefused()
        {
            Ui.Run(() =>
            {
                FormBarcodeScan form = Form("S01", true);
                DialogResult result = Ui.ShowDialog(form, () =>
                {
                    // Two scans of the same barcode merge into one line with Counts 2 and Money 2
                    // × 89.00 = 178.00. X12345 is refused with the no-goods message, and the
                    // barcode box is empty afterwards.
                    Scan(form, "G100101M");
                    Scan(form, "G100101M");
                    Scan(form, "G1002023030");
                    Scan(form, "X12345");
                    Assert.Equal("", Ui.Field<InputGoods>(form, "inputGoods1").txtBarcode.Text);
                    Ui.Field<SimpleButton>(form, "btnOK").PerformClick();
                });
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal("G100101M:2:89.00:178.00 G1002023030:1:179.00:179.00", Rows(form.SamplingData, "Barcode", "Counts", "UnitPrice", "Money"));
                Assert.Equal(new[] { "该货号不存在或者没有该货号的权限" }, Ui.Messages);
            });
        }

        [Theory]
        [InlineData("S01", "", "库存不足，当前库存：5")]
        [InlineData("S02", "G100101M:6", null)]
        public void StockShortfallIsRefusedUnlessTheShopAllowsMinusStock(string shop, string rows, string message)
        {
            Ui.Run(() =>
            {
                // Six of G100101M are asked for. S01 holds 5 and allows no minus stock, so nothing
                // is added and the shortfall message shows the stock of 5. S02 allows minus stock,
                // so it keeps a line of 6 and raises no message.
                FormBarcodeScan form = Form(shop, true);
                Ui.ShowDialog(form, () => Scan(form, "G100101M", 6));
                Assert.Equal(rows, Rows(form.SamplingData, "Barcode", "Counts"));
                Assert.Equal(message == null ? new string[0] : new[] { message }, Ui.Messages);
            });
        }

        [Fact]
        public void PackBarcodeCountsItsPackQuantityUnderItsBaseBarcode()
        {
            Ui.Run(() =>
            {
                FormBarcodeScan form = Form("S01", false);
                // A pack barcode is booked under its base barcode, and one scan counts 12. The
                // stock check is off, so stock does not limit it.
                Ui.ShowDialog(form, () => Scan(form, "PKG100101M"));
                Assert.Equal("G100101M:12", Rows(form.SamplingData, "Barcode", "Counts"));
            });
        }

        private static void EnterGoods(FormBarcodeScan form, string goods, string color, string goodsLong, string size)
        {
            InputGoods input = Ui.Field<InputGoods>(form, "inputGoods1");
            input.txtGoodsID.Text = goods;
            // Events are pumped after the goods number is typed so that its change can fill the
            // colour, length and size lists before they are set.
            Ui.DoEvents(400);
            input.cboColor.Text = color;
            input.cboLong.Text = goodsLong;
            input.cboSize.Text = size;
            input.btnOkGoods.PerformClick();
        }

        [Fact]
        public void F11GoodsNumberEntryAddsTheChosenCell()
        {
            Ui.Run(() =>
            {
                FormBarcodeScan form = Form("S01", true);
                object colors = null;
                Ui.ShowDialog(form, () =>
                {
                    // F11 switches the input to goods number entry, which shows the goods number
                    // box and hides the barcode box.
                    Ui.Call(form, "FormBarcodeScan_KeyDown", form, new KeyEventArgs(Keys.F11));
                    InputGoods input = Ui.Field<InputGoods>(form, "inputGoods1");
                    Assert.True(input.txtGoodsID.Visible && !input.txtBarcode.Visible);
                    input.txtGoodsID.Text = "G1001";
                    Ui.DoEvents(400);
                    colors = string.Join(",", input.cboColor.Properties.Items.Cast<object>());
                    EnterGoods(form, "G1001", "02：黑", "0", "M");
                });
                Assert.Equal("01：红,02：黑", colors);
                // A line entered by goods number has an empty barcode and Counts 1. It carries the
                // colour id and name split from '02：黑', length 0, size M and unit price 89.00.
                Assert.Equal(":1:G1001:02:黑:0:M:89.00", Rows(form.SamplingData, "Barcode", "Counts", "GoodsID", "ColorID", "ColorName", "GoodsLong", "GoodsSize", "UnitPrice"));
            });
        }

        [Fact]
        public void GoodsNumberEntryAsksForAMissingSizeAndRefusesAShortfall()
        {
            Ui.Run(() =>
            {
                FormBarcodeScan form = Form("S01", true);
                Ui.ShowDialog(form, () =>
                {
                    Ui.Call(form, "FormBarcodeScan_KeyDown", form, new KeyEventArgs(Keys.F11));
                    // The first entry has no size and is refused with the size prompt. The second
                    // asks for 4 of a cell that holds 3 and is refused with the shortfall message,
                    // so no line is added.
                    EnterGoods(form, "G1001", "02：黑", "0", "");
                    Ui.Field<TextEdit>(form, "txtCount").Text = "4";
                    EnterGoods(form, "G1001", "02：黑", "0", "M");
                });
                Assert.Equal(0, form.SamplingData.Rows.Count);
                Assert.Equal(new[] { "请输入尺码", "库存不足，当前库存：3" }, Ui.Messages);
            });
        }

        /// <summary>A dialog of shop S01 with the stock check that imports the file once it shows.</summary>
        private static FormBarcodeScan Import(string file)
        {
            FormBarcodeScan form = Form("S01", true);
            Ui.ShowDialog(form, () =>
            {
                CartonScanTests.PickFile(Ui.Field<OpenFileDialog>(form, "fileDialog"), file);
                Ui.Field<SimpleButton>(form, "btnSelectFile").PerformClick();
            });
            return form;
        }

        [Fact]
        public void ImportSplitsGoodsFromErrorsByStatusAndKeepsOtherShopsAndRejectedLines()
        {
            string dir = Path.Combine(Path.GetTempPath(), "scan-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "Fgs3000.txt");
            // After the header come four S01 lines and one S02 line. G100101M 2 is accepted. X999,
            // G100109M and G100101L 9 (against a stock of 5) are each refused for the reason their
            // error row gives.
            string[] lines = { "编号,条形码,数量", "S01,G100101M,2", "S01,X999,1", "S01,G100109M,1", "S01,G100101L,9", "S02,G100102S,3" };
            // The same Encoding.Default is used when the file is read back below, so the header
            // text compares equal.
            File.WriteAllLines(file, lines, System.Text.Encoding.Default);
            try
            {
                Ui.Run(() =>
                {
                    FormBarcodeScan form = Form("S01", true);
                    object shown = null;
                    Ui.ShowDialog(form, () =>
                    {
                        CartonScanTests.PickFile(Ui.Field<OpenFileDialog>(form, "fileDialog"), file);
                        Ui.Field<SimpleButton>(form, "btnSelectFile").PerformClick();
                        // One click on Exchange shows the rejected rows.
                        Ui.Field<SimpleButton>(form, "btnExchange").PerformClick();
                        shown = Ui.Field<GridView>(form, "gvData").RowCount;
                    });
                    // Exchange shows the three rejected lines. SamplingData keeps only G100101M
                    // with Counts 2 and Status 1, the errors come in the order asserted, and the
                    // import raises no message.
                    Assert.Equal(3, shown);
                    Assert.Equal("G100101M:2:1", Rows(form.SamplingData, "Barcode", "Counts", "Status"));
                    DataTable errors = Ui.Field<DataTable>(form, "_DtErrorTable");
                    Assert.Equal("G100109M:条码的颜色不存在 G100101L:库存不足，当前库存：5 X999:条码不存在", Rows(errors, "Barcode", "Message"));
                    Assert.Empty(Ui.Messages);
                });
                // The other shop's line and the rejected lines stay in the file.
                Assert.Equal(new[] { "编号,条形码,数量", "\"S02\",\"G100102S\",\"3\"", "\"S01\",\"X999\",\"1\"", "\"S01\",\"G100109M\",\"1\"", "\"S01\",\"G100101L\",\"9\"" },
                    File.ReadAllLines(file, System.Text.Encoding.Default));
                // The file's first content is kept unchanged in a copy named with ".txt" appended.
                // The file itself is rewritten with quoted fields: the header, then the other
                // shop's line, then the rejected lines.
                Assert.Equal(lines, File.ReadAllLines(file + ".txt", System.Text.Encoding.Default));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void OfflineImportLooksUpEachLineOfThisShop()
        {
            string dir = Path.Combine(Path.GetTempPath(), "scan-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "Fgs3000.txt");
            File.WriteAllLines(file, new[] { "编号,条形码,数量", "S01,G100101M,2", "S01,X999,1", "S01,G100101M,1", "S02,G100102S,3" }, System.Text.Encoding.Default);
            // IsOffline is a static flag, so it is reset in finally; otherwise it would carry over
            // into later tests.
            GenericObject.IsOffline = true;
            try
            {
                Ui.Run(() =>
                {
                    FormBarcodeScan form = Import(file);
                    Assert.Empty(Ui.Messages);
                    // The two G100101M lines of S01 add up to 3, X999 goes to the error table with
                    // the no-goods message, and S02's line is not taken.
                    Assert.Equal("G100101M:3", Rows(form.SamplingData, "Barcode", "Counts"));
                    Assert.Equal("X999:该货号不存在或者没有该货号的权限", Rows(Ui.Field<DataTable>(form, "_DtErrorTable"), "Barcode", "Message"));
                });
            }
            finally
            {
                GenericObject.IsOffline = false;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ImportWithoutABarcodeColumnIsRefusedAndLeavesTheFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), "scan-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "Fgs3000.txt");
            // The header names a goods number column instead of a barcode column. The import is
            // refused with a message, the file keeps both its lines, and no ".txt" copy is
            // written.
            File.WriteAllLines(file, new[] { "编号,货号,数量", "S01,G1001,2" }, System.Text.Encoding.Default);
            try
            {
                Ui.Run(() =>
                {
                    Import(file);
                    Assert.Equal(new[] { "文件格式不正确，缺少条形码列" }, Ui.Messages);
                });
                Assert.Equal(2, File.ReadAllLines(file).Length);
                Assert.False(File.Exists(file + ".txt"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void DeleteKeyRemovesTheFocusedRowClearEmptiesAndExportOfNothingSaysNoData()
        {
            Ui.Run(() =>
            {
                FormBarcodeScan form = Form("S01", true);
                string afterDelete = null;
                Ui.ShowDialog(form, () =>
                {
                    Scan(form, "G100101M");
                    Scan(form, "G100102S");
                    GridView view = Ui.Field<GridView>(form, "gvData");
                    view.FocusedRowHandle = 0;
                    // Delete on focused row 0 removes only the first scan. Clear then empties the
                    // table, and exporting the empty table gives the no-data message.
                    Ui.Call(form, "gvData_KeyDown", view, new KeyEventArgs(Keys.Delete));
                    afterDelete = Rows(form.SamplingData, "Barcode");
                    Ui.Field<SimpleButton>(form, "btnClear").PerformClick();
                    Ui.Field<SimpleButton>(form, "btnExportToExcel").PerformClick();
                });
                Assert.Equal("G100102S", afterDelete);
                Assert.Equal(0, form.SamplingData.Rows.Count);
                Assert.Equal(new[] { "没有数据" }, Ui.Messages);
            });
        }

        [Theory]
        [InlineData("admin", true)]
        [InlineData("clerk", false)]
        public void PriceColumnsShowOnlyWithTheShowDpPriceRight(string user, bool shown)
        {
            Ui.Run(() =>
            {
                // UnitPrice and Money must both follow the user's right in the same way, before
                // the view is switched and after it is switched back.
                Assert.Equal(new[] { shown, shown, shown, shown }, PriceColumnsShownBeforeAndAfterExchange(Form("S01", true)));
            }, user);
        }

        /// <summary>Whether UnitPrice and Money show once the scan dialog shows, then after Exchange to the error view and back (which rebuilds the columns).</summary>
        internal static bool[] PriceColumnsShownBeforeAndAfterExchange(Form form)
        {
            GridView view = Ui.Field<GridView>(form, "gvData");
            bool[] visible = null;
            Ui.ShowDialog(form, () =>
            {
                bool price = view.Columns["UnitPrice"].Visible, money = view.Columns["Money"].Visible;
                // The handler is called twice so the view goes to the error table and back, which
                // rebuilds the columns. The last two flags show whether the rebuilt columns still
                // honour the right.
                Ui.Call(form, "btnExchange_Click", null, EventArgs.Empty);
                Ui.Call(form, "btnExchange_Click", null, EventArgs.Empty);
                visible = new[] { price, money, view.Columns["UnitPrice"].Visible, view.Columns["Money"].Visible };
            });
            return visible;
        }
    }
}
