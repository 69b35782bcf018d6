/*
 * Exercises the filter-table lookup dialog over a three-shop table, and the goods picker. Lookup
 * sets the form ID, the semicolon-separated fields that typing filters on, the tag and the
 * customer flag, and then hands over the table. Tests type into the filter boxes, which narrow the
 * grid as the text changes. They pick rows by Enter, by ticking or by OK. The chosen row or rows
 * are read from DataRowReturn or DataTabelReturn after the dialog closes.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Dorvitec.Windows;
using Xunit;

namespace QuabeNia.Tests
{
    public class LookupTests
    {
        private static DataTable Shops()
        {
            DataTable shops = new DataTable();
            shops.Columns.Add("ShopID", typeof(string));
            shops.Columns.Add("ShopAbbrev", typeof(string));
            shops.Columns.Add("ShopName", typeof(string));
            // Two shop IDs start with S0 and one does not, so a filter on S0 leaves two rows.
            shops.Rows.Add("S01", "南京路店", "南京路专卖店");
            shops.Rows.Add("S02", "淮海路店", "淮海路专卖店");
            shops.Rows.Add("A01", "华东代理", "华东代理公司");
            return shops;
        }

        private static FormFilterTable Lookup(string fields, bool isCustomer)
        {
            FormFilterTable form = new FormFilterTable();
            form.FormID = "WarehouseReturned";
            form.FilterFieldID = fields;
            form.FilterTagID = "店铺编号";
            form.IsCustomer = isCustomer;
            form.FilterTable = Shops();
            return form;
        }

        [Fact]
        public void TypingNarrowsByEveryFieldAndEnterPicksTheFocusedRow()
        {
            Ui.Run(() =>
            {
                FormFilterTable form = Lookup("ShopID;ShopAbbrev", false);
                int byId = 0, byAbbrev = 0;
                DialogResult result = Ui.ShowDialog(form, () =>
                {
                    GridView view = Ui.Field<GridView>(form, "gridViewTable");
                    TextBoxDorvitec filter = Ui.Field<TextBoxDorvitec>(form, "txtFilterID");
                    // S0 matches S01 and S02 by ID. The next text matches only S02, through its
                    // abbreviation.
                    filter.Text = "S0";
                    byId = view.DataRowCount;
                    filter.Text = "淮海";
                    byAbbrev = view.DataRowCount;
                    view.FocusedRowHandle = 0;
                    // Calling the grid's KeyDown handler with Return returns the focused row, here
                    // S02, and closes the dialog with OK.
                    Ui.Call(form, "gridViewTable_KeyDown", view, new KeyEventArgs(Keys.Return));
                });
                Assert.Equal(2, byId);
                Assert.Equal(1, byAbbrev);
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal("S02", form.DataRowReturn["ShopID"]);
            });
        }

        [Fact]
        public void AbbreviationBoxFiltersTooForShopIDLookups()
        {
            Ui.Run(() =>
            {
                // With IsCustomer set and ShopID as the only field, the abbreviation box is shown,
                // and its text leaves only S01.
                FormFilterTable form = Lookup("ShopID", true);
                int rows = -1;
                Ui.ShowDialog(form, () =>
                {
                    TextBoxDorvitec abbrev = Ui.Field<TextBoxDorvitec>(form, "txtCustomerAbv");
                    Assert.True(abbrev.Visible);
                    abbrev.Text = "南京";
                    rows = Ui.Field<GridView>(form, "gridViewTable").DataRowCount;
                });
                Assert.Equal(1, rows);
            });
        }

        [Fact]
        public void TickingReturnsExactlyTheTickedRowsWithoutTheHelperColumn()
        {
            Ui.Run(() =>
            {
                FormFilterTable form = Lookup("ShopID", false);
                form.IsDataTableReturn = true;
                DialogResult result = Ui.ShowDialog(form, () =>
                {
                    GridView view = Ui.Field<GridView>(form, "gridViewTable");
                    // The grid carries a helper column named selected. Ticking rows 0 and 2
                    // returns S01 and A01 in table order, and the returned table drops that
                    // column.
                    view.SetRowCellValue(0, "selected", true);
                    view.SetRowCellValue(2, "selected", true);
                    Ui.Field<ButtonDorvitec>(form, "btnOK").PerformClick();
                });
                Assert.Equal(DialogResult.OK, result);
                Assert.False(form.DataTabelReturn.Columns.Contains("selected"));
                Assert.Equal(new[] { "S01", "A01" }, form.DataTabelReturn.Rows.Cast<DataRow>().Select(r => (string)r["ShopID"]));
            });
        }

        [Fact]
        public void AnEmptyListKeepsTheDialogOpen()
        {
            Ui.Run(() =>
            {
                FormFilterTable form = Lookup("ShopID", false);
                // Clone copies the columns without the rows, so the list is empty.
                form.FilterTable = Shops().Clone();
                bool stillOpen = false;
                Ui.ShowDialog(form, () =>
                {
                    Ui.Field<ButtonDorvitec>(form, "btnOK").PerformClick();
                    // Read inside the action: OK on an empty list shows a message and leaves the
                    // dialog open with no result.
                    stillOpen = form.Visible && form.DialogResult == DialogResult.None;
                });
                Assert.True(stillOpen);
                Assert.Contains("没有数据", Ui.Messages);
            });
        }

        [Fact]
        public void GoodsPickerListsOnlyTheGoodsTheUserMaySee()
        {
            Ui.Run(() =>
            {
                // Runs as the clerk. G1003 is of a brand the clerk may not see, so it is missing
                // from the picker while G1001 is listed.
                FormFilterTableGoods form = new FormFilterTableGoods(Dorvitec.Generic.GlobalDorvitec.GlobalDorvitecObject);
                string[] goods = null;
                Ui.ShowDialog(form, () =>
                {
                    GridView view = Ui.Field<GridView>(form, "gridViewTable");
                    goods = Enumerable.Range(0, view.DataRowCount).Select(i => (string)view.GetDataRow(i)["GoodsID"]).ToArray();
                });
                Assert.Contains("G1001", goods);
                Assert.DoesNotContain("G1003", goods);
            }, "clerk");
        }
    }
}
