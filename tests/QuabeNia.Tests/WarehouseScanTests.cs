/*
 * Tests the warehouse barcode scan form. Form() builds it for customer C01 and warehouse W01, Scan
 * types a code the way a user would and fires the key-up handler with Return, and Rows flattens a
 * table into colon-joined strings so the result can be compared as text. The checks read the
 * accepted rows from SamplingData, the refused ones from the form's ErrorTable, carton codes from
 * ListCarton, and message box texts from Ui.Messages. Allocation checks compare the scanned counts
 * against bills built by CartonScanTests.Bill.
 */
using System;
using System.Collections;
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
    public class WarehouseScanTests
    {
        /// <summary>
        /// Both UserID and ListCarton are set before the form is shown. isDp defaults to true, and
        /// the carton test passes false.
        /// </summary>
        private static FormWarehouseBarcodeScan Form(bool isDp = true)
        {
            FormWarehouseBarcodeScan form = new FormWarehouseBarcodeScan();
            form.UserID = GlobalDorvitec.StaticUserID;
            form.CustomerID = "C01";
            form.isDp = isDp;
            form.WarehouseNo = "W01";
            form.ListCarton = new ArrayList();
            return form;
        }

        /// <summary>
        /// Sets the carton check and the count before the code, so the handler reads all three when
        /// Return arrives.
        /// </summary>
        private static void Scan(FormWarehouseBarcodeScan form, string barcode, int counts = 1, bool carton = false)
        {
            Ui.Field<CheckEdit>(form, "chkBoxNo").Checked = carton;
            Ui.Field<TextEdit>(form, "txtCount").Text = counts.ToString();
            TextEdit box = Ui.Field<TextEdit>(form, "txtBarcode");
            box.Text = barcode;
            Ui.Call(form, "txtBarcode_KeyUp", box, new KeyEventArgs(Keys.Return));
        }

        private static string[] Rows(DataTable table, params string[] columns)
        {
            // Each row becomes its chosen columns joined by ":", converted with Convert.ToString,
            // in the order the table holds them.
            return table.Rows.Cast<DataRow>().Select(r => string.Join(":", columns.Select(c => Convert.ToString(r[c])))).ToArray();
        }

        [Fact]
        public void ABarcodeScanTakesTheCustomersBatchPrice()
        {
            Ui.Run(() =>
            {
                FormWarehouseBarcodeScan form = Form();
                DialogResult result = Ui.ShowDialog(form, () =>
                {
                    Scan(form, "G100101M");
                    // The same code scanned again adds to its existing row: 1 + 2 gives one row of
                    // 3, and 3 × 49.50 = 148.50.
                    Scan(form, "G100101M", 2);
                    Scan(form, "G1002023030");
                    Ui.Field<SimpleButton>(form, "btnOK").PerformClick();
                });
                Assert.Equal(DialogResult.OK, result);
                // C01's batch prices (tag prices 99.00 and 199.00).
                Assert.Equal(new[] { "G100101M:3:49.50:148.50", "G1002023030:1:99.50:99.50" }, Rows(form.SamplingData, "Barcode", "Counts", "UnitPrice", "Money"));
            });
        }

        [Fact]
        public void ACartonCodeExpandsToItsSizeRowsAndIsRefusedTheSecondTime()
        {
            Ui.Run(() =>
            {
                FormWarehouseBarcodeScan form = Form(false);
                Ui.ShowDialog(form, () =>
                {
                    // Expands into one row per size, with counts 1, 2, 2 and 1. The second scan is
                    // expected to be refused with a message, so nothing is added twice.
                    Scan(form, "BOX0002", carton: true);
                    Scan(form, "BOX0002", carton: true);
                });
                Assert.Equal(new[] { "28:1", "29:2", "30:2", "31:1" }, Rows(form.SamplingData, "GoodsSize", "Counts"));
                // Every size row keeps the same goods, color, length and price.
                Assert.All(Rows(form.SamplingData, "GoodsID", "ColorID", "GoodsLong", "UnitPrice"), r => Assert.Equal("G1002:02:30:199.00", r));
                Assert.Equal(new object[] { "BOX0002" }, form.ListCarton.ToArray());
                Assert.Equal(new[] { "箱条码不能扫两次" }, Ui.Messages);
            });
        }

        [Fact]
        public void AnUnknownCodeOrGoodsWithoutRightIsRefused()
        {
            Ui.Run(() =>
            {
                FormWarehouseBarcodeScan form = Form();
                form.UserID = "clerk";
                Ui.ShowDialog(form, () =>
                {
                    Scan(form, "NOSUCHCODE");
                    // G1003 is of a brand the clerk has no right to.
                    Scan(form, "G100302M");
                    Scan(form, "BOX9999", carton: true);
                });
                // Refused codes add no rows, and they are not dropped either: each one lands in
                // ErrorTable with its message.
                Assert.Empty(form.SamplingData.Rows);
                Assert.Equal(new[] { "NOSUCHCODE:条码不存在", "G100302M:条码不存在", "BOX9999:条码不存在" },
                    Rows(Ui.Field<DataSet>(form, "_dsReadData").Tables["ErrorTable"], "Barcode", "Message"));
                Assert.Empty(form.ListCarton);
            }, "clerk");
        }

        [Fact]
        public void ADeliveryOverTheAllocationBillIsRefused()
        {
            Ui.Run(() =>
            {
                // Of the 3 M allocated, 1 is on the delivery bill already.
                FormWarehouseBarcodeScan form = Form();
                form.ShopWorkType = ShopWorkType.出货单;
                form.ShopWorkTypeRef = ShopWorkType.配货单;
                form.DsDifferent = CartonScanTests.Bill(0, 3);
                form.DsCurrentBill = CartonScanTests.Bill(0, 1);
                Ui.ShowDialog(form, () =>
                {
                    // Traced: 1 already on the bill plus 3 gives 4 > 3, so it is refused. Then 1 +
                    // 2 = 3, which fits. Then 3 + 1 = 4, which is refused again. Only the row of 2
                    // is left.
                    Scan(form, "G100101M", 3);
                    Scan(form, "G100101M", 2);
                    Scan(form, "G100101M");
                });
                Assert.Equal(new[] { "出货单数量不能超过配货单数量", "出货单数量不能超过配货单数量" }, Ui.Messages);
                Assert.Equal(new[] { "2" }, Rows(form.SamplingData, "Counts"));
            });
        }

        [Fact]
        public void ScansInTwoLocationsCountTogetherAgainstTheAllocationBill()
        {
            Ui.Run(() =>
            {
                // 3 M allocated: 2 in A and 1 in B fit, a second 1 in B does not.
                FormWarehouseBarcodeScan form = Form();
                form.IsHasLocation = true;
                form.ShopWorkType = ShopWorkType.出货单;
                form.ShopWorkTypeRef = ShopWorkType.配货单;
                form.DsDifferent = CartonScanTests.Bill(0, 3);
                form.DsCurrentBill = CartonScanTests.Bill();
                Ui.ShowDialog(form, () =>
                {
                    TextEdit location = Ui.Field<TextEdit>(form, "txtLocation");
                    location.Text = "A";
                    Scan(form, "G100101M", 2);
                    location.Text = "B";
                    // A new location starts its own row, but the limit counts all rows: 2 + 1 = 3
                    // fits, and the next scan would make 4.
                    Scan(form, "G100101M");
                    Scan(form, "G100101M");
                });
                Assert.Equal(new[] { "出货单数量不能超过配货单数量" }, Ui.Messages);
                Assert.Equal(new[] { "A:2", "B:1" }, Rows(form.SamplingData, "Location", "Counts"));
            });
        }

        [Fact]
        public void AnImportedFileTakesThisWarehousesRows()
        {
            // A unique directory per run, removed in the finally block even if the test fails.
            string dir = Path.Combine(Path.GetTempPath(), "warehouse-import-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "collector.txt");
            // Written and read back with Encoding.Default, so the Chinese header round-trips the
            // same way. The lowercase "w01" row ends up in ErrorTable, so it is processed as this
            // warehouse's row.
            File.WriteAllLines(file, new[] { "编号,条形码,数量", "W01,G100101M,2", "W02,G100101L,1", "w01,NOSUCHCODE,1" }, System.Text.Encoding.Default);
            try
            {
                Ui.Run(() =>
                {
                    FormWarehouseBarcodeScan form = Form();
                    string shown = "";
                    Ui.ShowDialog(form, () =>
                    {
                        // A cancelled pick leaves the goods view as it is.
                        CartonScanTests.PickFile(Ui.Field<OpenFileDialog>(form, "fileDialog"), null);
                        Ui.Field<SimpleButton>(form, "btnSelectFile").PerformClick();
                        // Records the grid's DataMember after the cancelled pick, before the real
                        // file is read.
                        shown = Ui.Field<DevExpress.XtraGrid.GridControl>(form, "gcData").DataMember + ",";
                        CartonScanTests.PickFile(Ui.Field<OpenFileDialog>(form, "fileDialog"), file);
                        Ui.Field<SimpleButton>(form, "btnSelectFile").PerformClick();
                        // The first click on Exchange shows the rejected rows.
                        Ui.Field<SimpleButton>(form, "btnExchange").PerformClick();
                        GridView view = Ui.Field<GridView>(form, "gvData");
                        // After Exchange, the grid is expected to hold only the rejected
                        // NOSUCHCODE row.
                        shown += view.RowCount + ":" + view.GetDataRow(0)["Barcode"];
                    });
                    Assert.Equal("GoodsTable,1:NOSUCHCODE", shown);
                    Assert.Empty(Ui.Messages);
                    Assert.Equal(new[] { "G100101M:2:M" }, Rows(form.SamplingData, "Barcode", "Counts", "GoodsSize"));
                    Assert.Equal(new[] { "NOSUCHCODE:条码不存在" }, Rows(Ui.Field<DataSet>(form, "_dsReadData").Tables["ErrorTable"], "Barcode", "Message"));
                });
                // The other warehouse's row and the rejected row stay in the file.
                Assert.Equal(new[] { "编号,条形码,数量", "\"W02\",\"G100101L\",\"1\"", "\"w01\",\"NOSUCHCODE\",\"1\"" }, File.ReadAllLines(file, System.Text.Encoding.Default));
            }
            finally
            {
                // Deletes the directory and the rewritten file. The file keeps the header as
                // written and quotes every field of the rows that stay.
                Directory.Delete(dir, true);
            }
        }
    }
}
