/*
 * Drives the carton-scanning dialog through its own event handlers and checks the packing rows it
 * builds in SamplingData and the messages it shows. Each test makes its form with Form, sometimes
 * with a reference bill and a current bill from Bill. Inside Ui.ShowDialog the test enters goods
 * by barcode through Scan or by goods number through EnterGoods, and both fill the carton and
 * count boxes before invoking the handler. Assertions run after the dialog has closed, on the rows
 * and on Ui.Messages. The import test also answers the file dialog through PickFile and checks
 * which lines the form writes back into the file.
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
    public class CartonScanTests
    {
        /// <summary>
        /// Also set as the form's WarehouseNo, so in the import test the file rows carrying this
        /// number count as this bill, and rows with any other number are left in the file.
        /// </summary>
        private const string BillNo = "DC20240310001";

        /// <summary>A bill holding the one cell G1001 red, length 0, with S1..S6 quantities.</summary>
        internal static DataSet Bill(params int[] sizes)
        {
            DataSet bill = new DataSet();
            DataTable goods = bill.Tables.Add("GoodsTable");
            goods.Columns.Add("PrimaryKey", typeof(string));
            goods.Columns.Add("GoodsID", typeof(string));
            DataTable cells = bill.Tables.Add("ColorLongSizeTable");
            // The string key columns come first, then six integer quantities S1 to S6. The tests
            // read S1 as size S and S2 as M, so Bill(2, 3) holds 2 S and 3 M.
            foreach (string column in new[] { "ForeignKey", "ColorID", "GoodsLong" })
                cells.Columns.Add(column, typeof(string));
            for (int i = 1; i <= 6; i++)
                cells.Columns.Add("S" + i, typeof(int));
            goods.Rows.Add("K1", "G1001");
            // The cell row links to the goods row through ForeignKey K1, with colour 01 and length
            // 0.
            DataRow cell = cells.Rows.Add("K1", "01", "0");
            // Sizes not passed stay DBNull, and Bill() leaves all six empty. A seventh value would
            // name a column that does not exist and throw.
            for (int i = 0; i < sizes.Length; i++)
                cell["S" + (i + 1)] = sizes[i];
            return bill;
        }

        /// <summary>
        /// The form gets the global object, an empty shop and the bill number, and dispatch-out is
        /// the default work type. Tests that pass no bills leave both bill sets null.
        /// </summary>
        private static FormBarcodeScanCarton Form(DataSet reference = null, DataSet current = null, ShopWorkType type = ShopWorkType.DispatchOut)
        {
            FormBarcodeScanCarton form = new FormBarcodeScanCarton(GlobalDorvitec.GlobalDorvitecObject);
            form.ShopID = "";
            form.WarehouseNo = BillNo;
            form.WorkType = type;
            form.DsReferenceBill = reference;
            form.DsCurrentBill = current;
            return form;
        }

        /// <summary>
        /// Carton and count are filled before the barcode, so they are in place when the form's
        /// private KeyUp handler runs with Return. The handler gets the entry control's barcode box
        /// as sender. Counts default to 1.
        /// </summary>
        private static void Scan(FormBarcodeScanCarton form, string carton, string barcode, int counts = 1)
        {
            Ui.Field<TextEdit>(form, "txtCarton").Text = carton;
            Ui.Field<TextEdit>(form, "txtCount").Text = counts.ToString();
            InputGoods input = Ui.Field<InputGoods>(form, "inputGoods1");
            input.txtBarcode.Text = barcode;
            Ui.Call(form, "txtBarcode_KeyUp", input.txtBarcode, new KeyEventArgs(Keys.Return));
        }

        /// <summary>Enters G1001 red, length 0, in the size by goods number, as the entry control's OK does.</summary>
        private static void EnterGoods(FormBarcodeScanCarton form, string carton, string size, int counts)
        {
            Ui.Field<TextEdit>(form, "txtCarton").Text = carton;
            Ui.Field<TextEdit>(form, "txtCount").Text = counts.ToString();
            InputGoods input = Ui.Field<InputGoods>(form, "inputGoods1");
            input.txtGoodsID.Text = "G1001";
            // The colour is set as the combo's display text: the code, a full-width colon, then
            // the text after it.
            input.cboColor.Text = "01：红";
            input.cboLong.Text = "0";
            input.cboSize.Text = size;
            // The OK handler is called directly, with a null sender and EventArgs.Empty.
            Ui.Call(form, "inputGoods1_BtnOkGoodsClick", null, EventArgs.Empty);
        }

        /// <summary>Picks the file in the next file dialog, as the user would: types its name and clicks Open (null: Cancel).</summary>
        internal static void PickFile(FileDialog dialog, string path)
        {
            // Mono's dialog opens on its last folder, which an earlier test may have deleted.
            if (path != null)
                dialog.InitialDirectory = Path.GetDirectoryName(path);
            // The file dialog's ShowDialog blocks the caller, so the answer comes from a WinForms
            // timer whose ticks run inside the dialog's modal message loop. PickFile must
            // therefore be called before the click that opens the dialog.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (s, e) =>
            {
                // Every 100 ms the tick looks for an open modal form whose type is named
                // DialogForm, and it returns to wait for the next tick until one appears.
                if (!Application.OpenForms.Cast<Form>().Any(f => f.Modal && f.GetType().Name == "DialogForm"))
                    return;
                // The timer is disposed before acting, so no later tick answers the dialog a
                // second time.
                timer.Dispose();
                if (path == null)
                {
                    // A null path clicks Cancel, so the form sees the dialog cancelled.
                    Ui.Field<Button>(dialog, "cancelButton").PerformClick();
                    return;
                }
                // Otherwise the full path is typed into the dialog's private file name box and
                // Open is clicked.
                Ui.Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Ui.Field<Button>(dialog, "openSaveButton").PerformClick();
            };
            timer.Start();
        }

        [Fact]
        public void ScansIntoTwoCartonsGiveTwoRowsForTheSameCell()
        {
            Ui.Run(() =>
            {
                FormBarcodeScanCarton form = Form();
                DialogResult result = Ui.ShowDialog(form, () =>
                {
                    Scan(form, "1", "G100101M");
                    Scan(form, "1", "G100101M");
                    Scan(form, "2", "G100101M");
                    // OK closes the dialog, and Ui.ShowDialog returns DialogResult.OK.
                    Ui.Field<SimpleButton>(form, "btnOK").PerformClick();
                });
                Assert.Equal(DialogResult.OK, result);
                // Two scans of one barcode into carton 1 merge into a single row of 2 at 198.00,
                // which is twice 99.00. The scan into carton 2 gets its own row of 1 at 99.00, so
                // rows are kept per carton and cell.
                Assert.Equal(new[] { "1:2:M:198.00", "2:1:M:99.00" },
                    form.SamplingData.Rows.Cast<DataRow>().Select(r => r["CartonID"] + ":" + r["Counts"] + ":" + r["GoodsSize"] + ":" + r["Money"]));
                Assert.Empty(Ui.Messages);
            });
        }

        [Fact]
        public void PackedOverAllCartonsMayNotPassTheDispatchNotice()
        {
            Ui.Run(() =>
            {
                // The notice allows 2 S and 3 M, and the current bill is empty. Carton 1 takes 2
                // M. Two more in carton 2 would make 4 over all cartons, so they are refused with
                // one message. One more makes 3 and is taken, which leaves rows of 2 and 1.
                FormBarcodeScanCarton form = Form(Bill(2, 3), Bill());
                Ui.ShowDialog(form, () =>
                {
                    Scan(form, "1", "G100101M", 2);
                    Scan(form, "2", "G100101M", 2);
                    Scan(form, "2", "G100101M", 1);
                });
                Assert.Equal(new[] { "装箱单数量不能超过调出通知单数量" }, Ui.Messages);
                Assert.Equal(new[] { 2, 1 }, form.SamplingData.Rows.Cast<DataRow>().Select(r => (int)r["Counts"]));
            });
        }

        [Fact]
        public void GoodsNumberEntryMayNotPassTheDispatchNoticeEither()
        {
            Ui.Run(() =>
            {
                // Of the 3 M noticed, 2 are packed by barcode: one more by goods number fits, two do not.
                FormBarcodeScanCarton form = Form(Bill(2, 3), Bill());
                Ui.ShowDialog(form, () =>
                {
                    Scan(form, "1", "G100101M", 2);
                    // Two by goods number would make 4 of the 3 M noticed, so they are refused.
                    // One makes 3 and is taken.
                    EnterGoods(form, "2", "M", 2);
                    EnterGoods(form, "2", "M", 1);
                });
                Assert.Equal(new[] { "装箱单数量不能超过调出通知单数量" }, Ui.Messages);
                Assert.Equal(new[] { "1:2", "2:1" }, form.SamplingData.Rows.Cast<DataRow>().Select(r => r["CartonID"] + ":" + r["Counts"]));
            });
        }

        [Fact]
        public void TheStockCheckCountsWhatIsPackedAlready()
        {
            Ui.Run(() =>
            {
                // S01 holds 5 of G1001 red M: after 3 in carton 1, neither 3 more by goods number nor by barcode fit.
                FormBarcodeScanCarton form = Form();
                // ShopID and IsCheckStock are set after Form, so the stock check runs against shop
                // S01.
                form.ShopID = "S01";
                form.IsCheckStock = true;
                Ui.ShowDialog(form, () =>
                {
                    Scan(form, "1", "G100101M", 3);
                    // Three by goods number, and then three by barcode, would each make 6 against
                    // a stock of 5, so both are refused. The final 2 by barcode make 5 and fit.
                    EnterGoods(form, "2", "M", 3);
                    Scan(form, "2", "G100101M", 3);
                    Scan(form, "2", "G100101M", 2);
                });
                Assert.Equal(new[] { "库存不足，当前库存：5", "库存不足，当前库存：5" }, Ui.Messages);
                Assert.Equal(new[] { "1:3", "2:2" }, form.SamplingData.Rows.Cast<DataRow>().Select(r => r["CartonID"] + ":" + r["Counts"]));
            });
        }

        [Fact]
        public void TheCurrentBillCountsAgainstTheAllocationBill()
        {
            Ui.Run(() =>
            {
                // Of the 3 M allocated, 2 are on the bill already: one more fits, a second does not.
                FormBarcodeScanCarton form = Form(Bill(0, 3), Bill(0, 2), ShopWorkType.DispatchIn);
                Ui.ShowDialog(form, () =>
                {
                    Scan(form, "1", "G100101M");
                    Scan(form, "1", "G100101M");
                    // The first M makes 3 and fits, while the second would make 4 and is refused.
                    // S is refused because none is allocated. One row of 1 remains, with two
                    // messages.
                    Scan(form, "1", "G100101S");
                });
                Assert.Equal(new[] { "装箱单数量不能超过配货单数量", "装箱单数量不能超过配货单数量" }, Ui.Messages);
                Assert.Equal(1, (int)form.SamplingData.Rows.Cast<DataRow>().Single()["Counts"]);
            });
        }

        [Fact]
        public void AnUnknownBarcodeIsRefused()
        {
            Ui.Run(() =>
            {
                FormBarcodeScanCarton form = Form();
                Ui.ShowDialog(form, () => Scan(form, "1", "NOSUCHCODE"));
                // The unknown code gives one refusal message and no packing row.
                Assert.Equal(new[] { "该货号不存在或者没有该货号的权限" }, Ui.Messages);
                Assert.Empty(form.SamplingData.Rows);
            });
        }

        [Fact]
        public void PriceColumnsStayHiddenFromAUserWithoutTheRightAfterAnExchange()
        {
            Ui.Run(() =>
            {
                // Runs as the clerk user, and all four values from the shared helper must be
                // false.
                Assert.Equal(new[] { false, false, false, false }, BarcodeScanTests.PriceColumnsShownBeforeAndAfterExchange(Form()));
            }, "clerk");
        }

        [Fact]
        public void AnImportedFileCarriesTheCartonNumbersAndLeavesOtherBillsAndRejectedRowsInTheFile()
        {
            // Each run gets a fresh folder under the temp path, named with a GUID. The finally
            // block deletes it even when an assertion fails.
            string dir = Path.Combine(Path.GetTempPath(), "carton-import-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "collector.txt");
            // The file holds a header, two rows for this bill in cartons 7 and 8, one row for
            // another bill and one unknown barcode. It is written in the system default encoding,
            // which the read-back uses as well.
            File.WriteAllLines(file, new[]
            {
                "编号,条形码,数量,箱号",
                BillNo + ",G100101M,2,7",
                BillNo + ",G100101L,1,8",
                "DC-OTHER,G100101S,5,1",
                BillNo + ",NOSUCHCODE,1,8",
            }, System.Text.Encoding.Default);
            try
            {
                Ui.Run(() =>
                {
                    FormBarcodeScanCarton form = Form();
                    string shown = "";
                    Ui.ShowDialog(form, () =>
                    {
                        // PickFile is armed before btnSelectFile opens the dialog.
                        PickFile(Ui.Field<OpenFileDialog>(form, "fileDialog"), file);
                        Ui.Field<SimpleButton>(form, "btnSelectFile").PerformClick();
                        // The first click on Exchange shows the rejected rows.
                        Ui.Field<SimpleButton>(form, "btnExchange").PerformClick();
                        GridView view = Ui.Field<GridView>(form, "gvData");
                        // The grid is read while the form is still open.
                        shown = view.RowCount + ":" + view.GetDataRow(0)["Barcode"];
                    });
                    Assert.Equal("1:NOSUCHCODE", shown);
                    Assert.Empty(Ui.Messages);
                    // Carton numbers come from the file's last column. The other bill's row is not
                    // imported, and the unknown barcode is recorded only in _DtErrorTable.
                    Assert.Equal(new[] { "7:G100101M:2", "8:G100101L:1" },
                        form.SamplingData.Rows.Cast<DataRow>().Select(r => r["CartonID"] + ":" + r["Barcode"] + ":" + r["Counts"]));
                    DataTable errors = Ui.Field<DataTable>(form, "_DtErrorTable");
                    DataRow error = errors.Rows.Cast<DataRow>().Single();
                    Assert.Equal("NOSUCHCODE:条码不存在", error["Barcode"] + ":" + error["Message"]);
                });
                // The other bill's row stays in the file for its own import, the rejected row for another try.
                Assert.Equal(new[] { "编号,条形码,数量,箱号", "\"DC-OTHER\",\"G100101S\",\"5\",\"1\"", "\"" + BillNo + "\",\"NOSUCHCODE\",\"1\",\"8\"" },
                    File.ReadAllLines(file, System.Text.Encoding.Default));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
