/*
 * Tests FormBarcodeScan2, which compares scanned goods with a bill. Bill builds a bill as goods
 * rows plus colour-length rows holding quantities in S1..S6. The dialog gets a practical bill,
 * whose quantities become Counts, and an original bill, whose quantities become OriginalQty.
 * SamplingData has one row per goods, colour, length and size, with DiffQty = OriginalQty −
 * Counts. Scan enters a count and a barcode as a user does, and Cell picks the single row with the
 * four given keys. The last facts drive InputGoodsNoBarcode, the goods number input, on a plain
 * host form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace QuabeNia.Tests
{
    public class BillScanTests
    {
        /// <summary>
        /// Every colour-length row of Bill gets this many size columns, and the dialog is given the
        /// same count.
        /// </summary>
        private const int SizeCount = 6;

        /// <summary>A bill as the shell hands it on; each cell is goods, colour, length and S1..Sn quantities.</summary>
        private static DataSet Bill(params (string Goods, string Color, string Long, int[] Sizes)[] cells)
        {
            DataSet bill = new DataSet();
            DataTable goods = bill.Tables.Add("GoodsTable");
            foreach (string column in new[] { "PrimaryKey", "GoodsID", "GoodsName", "Pattern", "Item" })
                goods.Columns.Add(column, typeof(string));
            goods.Columns.Add("UnitPrice", typeof(decimal));
            DataTable table = bill.Tables.Add("ColorLongSizeTable");
            foreach (string column in new[] { "ForeignKey", "ColorID", "ColorName", "GoodsLong" })
                table.Columns.Add(column, typeof(string));
            for (int i = 1; i <= SizeCount; i++)
                table.Columns.Add("S" + i, typeof(int));
            foreach (var cell in cells)
            {
                // A goods row is added only once however many cells name that goods. It uses the
                // goods number as its key and a unit price of 99.
                if (goods.Select("PrimaryKey = '" + cell.Goods + "'").Length == 0)
                    goods.Rows.Add(cell.Goods, cell.Goods, "name " + cell.Goods, "p", "i", 99m);
                DataRow row = table.Rows.Add(cell.Goods, cell.Color, "c" + cell.Color, cell.Long);
                for (int i = 0; i < cell.Sizes.Length; i++)
                    row["S" + (i + 1)] = cell.Sizes[i];
            }
            return bill;
        }

        private static FormBarcodeScan2 Form(DataSet practical, DataSet original, string shop = "S01", bool checkStock = false)
        {
            FormBarcodeScan2 form = new FormBarcodeScan2(practical, original, SizeCount, Dorvitec.Generic.GlobalDorvitec.GlobalDorvitecObject, true);
            form.ShopID = shop;
            form.IsCheckStock = checkStock;
            return form;
        }

        private static void Scan(FormBarcodeScan2 form, string barcode, int counts = 1)
        {
            Ui.Field<TextEdit>(form, "txtCount").Text = counts.ToString();
            InputGoods input = Ui.Field<InputGoods>(form, "inputGoods1");
            input.txtBarcode.Text = barcode;
            Ui.Call(form, "txtBarcode_KeyUp", input.txtBarcode, new KeyEventArgs(Keys.Return));
        }

        private static DataRow Cell(DataTable table, string goods, string color, string goodsLong, string size)
        {
            return table.Select("GoodsID = '" + goods + "' AND ColorID = '" + color + "' AND GoodsLong = '" + goodsLong + "' AND GoodsSize = '" + size + "'").Single();
        }

        /// <summary>
        /// Red G1001 with length 0, holding 2 in S1 and 3 in S2; the load fact shows these as sizes
        /// S and M.
        /// </summary>
        private static readonly (string, string, string, int[]) TeeRed = ("G1001", "01", "0", new[] { 2, 3 });

        [Fact]
        public void BillScanTwiceRaisesCountsAndLowersDiffOnOk()
        {
            Ui.Run(() =>
            {
                // An empty practical bill is compared with TeeRed. Two scans of M raise Counts to
                // 2 and lower DiffQty to 3 − 2 = 1, and SamplingData still has only the S and M
                // rows.
                FormBarcodeScan2 form = Form(Bill(), Bill(TeeRed));
                DialogResult result = Ui.ShowDialog(form, () =>
                {
                    Scan(form, "G100101M");
                    Scan(form, "G100101M");
                    Ui.Field<SimpleButton>(form, "btnOK").PerformClick();
                });
                Assert.Equal(DialogResult.OK, result);
                DataRow m = Cell(form.SamplingData, "G1001", "01", "0", "M");
                Assert.Equal(new object[] { 3, 2, 1 }, new[] { m["OriginalQty"], m["Counts"], m["DiffQty"] });
                Assert.Equal(2, form.SamplingData.Rows.Count);
            });
        }

        [Fact]
        public void LoadMergesBothBillsIntoOneRowPerCell()
        {
            Ui.Run(() =>
            {
                // The practical bill has 1 of G1001 M and 4 of G1002 in S3, which is size 30. The
                // result is S (2 original, none counted, diff 2), M (3 − 1 = 2) and the G1002 row,
                // which is in the practical bill only and gives −4. Cells that are zero in both
                // bills get no row.
                DataSet practical = Bill(("G1001", "01", "0", new[] { 0, 1 }), ("G1002", "02", "30", new[] { 0, 0, 4 }));
                FormBarcodeScan2 form = Form(practical, Bill(TeeRed));
                Ui.ShowDialog(form, () => { });
                DataTable rows = form.SamplingData;
                Assert.Equal(3, rows.Rows.Count);
                DataRow s = Cell(rows, "G1001", "01", "0", "S");
                DataRow m = Cell(rows, "G1001", "01", "0", "M");
                DataRow pants = Cell(rows, "G1002", "02", "30", "30");
                Assert.Equal(new object[] { 2, 0, 2 }, new[] { s["OriginalQty"], s["Counts"], s["DiffQty"] });
                Assert.Equal(new object[] { 3, 1, 2 }, new[] { m["OriginalQty"], m["Counts"], m["DiffQty"] });
                Assert.Equal(new object[] { 0, 4, -4 }, new[] { pants["OriginalQty"], pants["Counts"], pants["DiffQty"] });
                // ColorName comes from the bill rows, which Bill fills with "c" plus the colour
                // id.
                Assert.Equal("c01", s["ColorName"]);
            });
        }

        [Fact]
        public void UnknownBarcodeGoesToTheErrorTableOnly()
        {
            Ui.Run(() =>
            {
                FormBarcodeScan2 form = Form(Bill(), Bill(TeeRed));
                DataSet data = null;
                Ui.ShowDialog(form, () =>
                {
                    // An unknown barcode with count 3 becomes one ErrorTable row holding barcode,
                    // count and message, and the message is shown. It adds nothing to the Counts
                    // of GoodsTable.
                    Scan(form, "NOPE42", 3);
                    data = Ui.Field<DataSet>(form, "_dsReadData");
                });
                DataRow error = data.Tables["ErrorTable"].Rows.Cast<DataRow>().Single();
                Assert.Equal(new object[] { "NOPE42", 3, "该货号不存在或者没有该货号的权限" }, error.ItemArray);
                Assert.Contains("该货号不存在或者没有该货号的权限", Ui.Messages);
                Assert.Equal(0, Convert.ToInt32(data.Tables["GoodsTable"].Compute("SUM(Counts)", "")));
            });
        }

        [Fact]
        public void StockCheckRefusesMoreThanTheShopHoldsUnlessMinusStockIsAllowed()
        {
            Ui.Run(() =>
            {
                // S01 holds 2 of G1001 red XL and allows no minus stock; S02 allows it.
                FormBarcodeScan2 strict = Form(Bill(), Bill(TeeRed), "S01", true);
                // Three of XL at S01, which holds 2, are refused with the shortfall message, so no
                // XL row appears. S02 keeps all 3.
                Ui.ShowDialog(strict, () => Scan(strict, "G100101XL", 3));
                Assert.Contains("库存不足，当前库存：2", Ui.Messages);
                Assert.Empty(strict.SamplingData.Select("GoodsSize = 'XL'"));

                FormBarcodeScan2 loose = Form(Bill(), Bill(TeeRed), "S02", true);
                Ui.ShowDialog(loose, () => Scan(loose, "G100101XL", 3));
                Assert.Equal(3, Cell(loose.SamplingData, "G1001", "01", "0", "XL")["Counts"]);
            });
        }

        [Fact]
        public void StockCheckCountsWhatTheRowAlreadyHolds()
        {
            Ui.Run(() =>
            {
                // S01 holds 2 of G1001 red XL: a scan of 2 fits, one more does not.
                FormBarcodeScan2 form = Form(Bill(), Bill(TeeRed), "S01", true);
                Ui.ShowDialog(form, () =>
                {
                    // The second scan is refused: the 2 already on the row plus 1 more exceed the
                    // stock of 2, though 1 on its own would fit.
                    Scan(form, "G100101XL", 2);
                    Scan(form, "G100101XL");
                });
                Assert.Equal(new[] { "库存不足，当前库存：2" }, Ui.Messages);
                Assert.Equal(2, Cell(form.SamplingData, "G1001", "01", "0", "XL")["Counts"]);
            });
        }

        [Fact]
        public void GoodsNumberEntryRaisesTheBillRowOfThatCell()
        {
            Ui.Run(() =>
            {
                FormBarcodeScan2 form = Form(Bill(), Bill(TeeRed));
                Ui.ShowDialog(form, () =>
                {
                    InputGoods input = Ui.Field<InputGoods>(form, "inputGoods1");
                    input.txtGoodsID.Text = "G1001";
                    input.cboColor.Text = "01：红";
                    input.cboLong.Text = "0";
                    input.cboSize.Text = "M";
                    Ui.Field<TextEdit>(form, "txtCount").Text = "2";
                    // The handler is called directly once the goods number, colour, length, size
                    // and count are filled. It adds 2 to the existing M row, giving DiffQty 3 − 2
                    // = 1, and takes the colour name from the text after the colon of '01：红'.
                    Ui.Call(form, "inputGoods1_BtnOkGoodsClick", null, EventArgs.Empty);
                });
                DataRow m = Cell(form.SamplingData, "G1001", "01", "0", "M");
                Assert.Equal(new object[] { 2, 1, "红" }, new[] { m["Counts"], m["DiffQty"], m["ColorName"] });
                Assert.Equal(2, form.SamplingData.Rows.Count);
            });
        }

        [Fact]
        public void PriceColumnsAreHiddenFromAUserWithoutTheRight()
        {
            Ui.Run(() =>
            {
                FormBarcodeScan2 form = Form(Bill(), Bill(TeeRed));
                // A clerk sees neither price column, both before the view is switched to the error
                // table and after it is switched back.
                Assert.Equal(new[] { false, false, false, false }, BarcodeScanTests.PriceColumnsShownBeforeAndAfterExchange(form));
            }, "clerk");
        }

        /// <summary>The control on a host form, as the GoodsNoBarcode job places it.</summary>
        private static void WithNoBarcodeInput(Action<InputGoodsNoBarcode> script)
        {
            using (Form host = new Form())
            {
                InputGoodsNoBarcode input = new InputGoodsNoBarcode();
                input.SetGlobalObject = Dorvitec.Generic.GlobalDorvitec.GlobalDorvitecObject;
                host.Controls.Add(input);
                Ui.ShowDialog(host, () => script(input));
            }
        }

        [Fact]
        public void GoodsNoBarcodeRaisesBtnOkGoodsClickWithTheEntry()
        {
            Ui.Run(() =>
            {
                string entry = null;
                WithNoBarcodeInput(input =>
                {
                    input.BtnOkGoodsClick += (s, e) => entry = string.Join("|", input.txtGoodsID.Text, input.cboColor.Text, input.cboLong.Text, input.cboSize.Text);
                    input.txtGoodsID.Text = "G1002";
                    // Typing G1002 fills the length list with that goods' two lengths, 30 and 32.
                    Assert.Equal(new object[] { "30", "32" }, input.cboLong.Properties.Items.Cast<object>().ToArray());
                    input.cboColor.Text = "02：黑";
                    input.cboLong.Text = "30";
                    input.cboSize.Text = "29";
                    // Each validating handler is called directly, and none may cancel for a
                    // colour, length and size that belong to G1002.
                    foreach (string check in new[] { "cboColor_Validating", "cboLong_Validating", "cboSize_Validating" })
                    {
                        CancelEventArgs args = new CancelEventArgs();
                        Ui.Call(input, check, input, args);
                        Assert.False(args.Cancel, check);
                    }
                    // Enter in the size box raises BtnOkGoodsClick, and its handler above records
                    // the text of all four boxes.
                    Ui.Call(input, "cboSize_KeyDown", input.cboSize, new KeyEventArgs(Keys.Enter));
                });
                Assert.Equal("G1002|02：黑|30|29", entry);
                Assert.Empty(Ui.Messages);
            });
        }

        [Fact]
        public void GoodsNoBarcodeRefusesAColourLengthOrSizeNotOfTheGoods()
        {
            Ui.Run(() =>
            {
                WithNoBarcodeInput(input =>
                {
                    input.txtGoodsID.Text = "G1001";
                    // 03 is a colour of the data, but not one of G1001's; 30 and 29 belong to G1002.
                    input.cboColor.Text = "03";
                    input.cboLong.Text = "30";
                    input.cboSize.Text = "29";
                    foreach (string check in new[] { "cboColor_Validating", "cboLong_Validating", "cboSize_Validating" })
                    {
                        CancelEventArgs args = new CancelEventArgs();
                        Ui.Call(input, check, input, args);
                        // All three checks must cancel, each raising its own message, in the order
                        // colour, length, size.
                        Assert.True(args.Cancel, check);
                    }
                });
                Assert.Equal(new[] { "该颜色不存在", "该内长不存在", "该尺码不存在" }, Ui.Messages);
            });
        }

        [Fact]
        public void GoodsNoBarcodeClearsAGoodsNumberTheUserMayNotSee()
        {
            Ui.Run(() =>
            {
                // clerk has no right to the Torvo brand of G1003.
                string left = null;
                WithNoBarcodeInput(input =>
                {
                    input.txtGoodsID.Text = "G1003";
                    // Validating a goods number the clerk may not see clears the box, leaves the
                    // colour list empty and shows the no-goods message.
                    Ui.Call(input, "txtGoodsID_Validating", input.txtGoodsID, new CancelEventArgs());
                    left = input.txtGoodsID.Text + "|" + input.cboColor.Properties.Items.Count;
                });
                Assert.Equal("|0", left);
                Assert.Equal(new[] { "该货号不存在或者没有该货号的权限" }, Ui.Messages);
            }, "clerk");
        }
    }
}
