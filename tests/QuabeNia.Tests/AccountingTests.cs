/*
 * Drives the accounting panel of a bill through its grid view the way a user would. OnBill puts a
 * FormAccounting on a form and sets its module and bill ids. It calls Init, and once the form
 * shows it sets Editable and calls Reset before handing the panel and its gvAccounting view to the
 * script. Edit opens a cell's editor, sets a value and posts it, so the panel's own validation
 * decides whether the value stays; Line fills an account and then a price type. The facts cover
 * CheckData, what DataSource returns, refusal of unknown and repeated lines, the type name,
 * channel lines and the goods price grid.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace QuabeNia.Tests
{
    public class AccountingTests
    {
        /// <summary>A bill form holding the panel as the bill forms do (Init, then Editable and Reset once shown).</summary>
        private static void OnBill(Action<FormAccounting, GridView> script)
        {
            Form bill = new Form();
            FormAccounting panel = new FormAccounting();
            panel.Dock = DockStyle.Fill;
            bill.Controls.Add(panel);
            panel.ModuleID = "WSorting";
            panel.BillID = "FJ0001";
            // Init runs before the form shows, while Editable and Reset run only after it shows.
            // After Reset the view has a row 0, which every script edits without adding a line
            // first.
            panel.Init();
            Ui.ShowDialog(bill, () =>
            {
                panel.Editable = true;
                panel.Reset();
                script(panel, Ui.Field<GridView>(panel, "gvAccounting"));
            });
        }

        /// <summary>Edits one cell through the view's editor; false when the value was refused.</summary>
        private static bool Edit(GridView view, int row, string field, string value)
        {
            view.FocusedRowHandle = row;
            view.FocusedColumn = view.Columns[field];
            view.ShowEditor();
            view.EditingValue = value;
            // PostEditor returns false when the panel refuses the value. HideEditor then drops the
            // refused text, so the cell keeps its old value (the unknown-account fact sees it stay
            // empty) and the next Edit does not start inside the invalid editor.
            bool saved = view.PostEditor();
            if (!saved)
                view.HideEditor();
            return saved;
        }

        private static void Line(GridView view, int row, string account, string priceType)
        {
            // Each edit is asserted to be accepted, so a refused account or price type fails the
            // test here rather than at a later assert.
            Assert.True(Edit(view, row, "RegistrationID", account));
            Assert.True(Edit(view, row, "PriceType", priceType));
        }

        private static void Down(FormAccounting panel, GridView view)
        {
            // The key handler is called directly with a Down key. The facts rely on it adding a
            // line when pressed on the last row: RowCount goes from 1 to 2 in the unknown-account
            // fact.
            Ui.Call(panel, "gvAccounting_KeyDown", view, new KeyEventArgs(Keys.Down));
        }

        [Fact]
        public void ACompleteNewLinePassesCheckAndComesBackFromDataSource()
        {
            Ui.Run(() =>
            {
                bool ok = false;
                DataTable lines = null;
                OnBill((panel, view) =>
                {
                    // C01 with 期货 is a complete line. CheckData must accept it, and DataSource
                    // must return it with the module and bill ids, the value 1, the type name 応收増加
                    // and the account's abbreviation, in the order the ItemArray spells out.
                    Line(view, 0, "C01", "期货");
                    ok = panel.CheckData();
                    lines = panel.DataSource;
                });
                Assert.True(ok);
                Assert.Single(lines.Rows);
                DataRow line = lines.Rows[0];
                Assert.Equal(new object[] { "WSorting", "FJ0001", 1, "应收增加", "C01", "批发客户甲", "期货" }, line.ItemArray);
            });
        }

        [Fact]
        public void AHalfLineFailsCheckWithItsNumberAndIsLeftOutOfDataSource()
        {
            Ui.Run(() =>
            {
                bool ok = true;
                int focused = -1;
                DataTable lines = null;
                OnBill((panel, view) =>
                {
                    Line(view, 0, "C01", "期货");
                    Down(panel, view);
                    // The second line gets only an account, so it is half filled. Focus is moved
                    // back to row 0 first so the test can see CheckData move focus to the faulty
                    // line, which is handle 1.
                    Assert.True(Edit(view, 1, "RegistrationID", "S01"));
                    view.FocusedRowHandle = 0;
                    ok = panel.CheckData();
                    focused = view.FocusedRowHandle;
                    lines = panel.DataSource;
                });
                Assert.False(ok);
                Assert.Equal(new[] { "核算设置第2行数据不完整" }, Ui.Messages);
                Assert.Equal(1, focused);
                Assert.Equal(new[] { "C01" }, lines.Rows.Cast<DataRow>().Select(r => r["RegistrationID"]));
            });
        }

        [Fact]
        public void UnknownAccountsAndRepeatedLinesAreRefused()
        {
            Ui.Run(() =>
            {
                OnBill((panel, view) =>
                {
                    Line(view, 0, "C01", "期货");
                    Down(panel, view);
                    Assert.Equal(2, view.RowCount);

                    view.FocusedColumn = view.Columns["RegistrationID"];
                    // The ValidatingEditor handler is called directly so the test can read the
                    // ErrorText it sets. The Edit that follows shows the same refusal through the
                    // real editor.
                    BaseContainerValidateEditorEventArgs unknown = new BaseContainerValidateEditorEventArgs("X99");
                    Ui.Call(panel, "gvAccounting_ValidatingEditor", view, unknown);
                    Assert.False(unknown.Valid);
                    Assert.Equal("户口不正确", unknown.ErrorText);
                    Assert.False(Edit(view, 1, "RegistrationID", "X99"));
                    Assert.Equal("", view.GetRowCellValue(1, "RegistrationID"));

                    Assert.True(Edit(view, 1, "RegistrationID", "C01"));
                    view.FocusedColumn = view.Columns["PriceType"];
                    // Row 1 now holds C01 like row 0, so 期货 would give it the same type, account
                    // and price type as row 0. Both the direct handler call and the editor refuse
                    // this.
                    BaseContainerValidateEditorEventArgs repeated = new BaseContainerValidateEditorEventArgs("期货");
                    Ui.Call(panel, "gvAccounting_ValidatingEditor", view, repeated);
                    Assert.False(repeated.Valid);
                    Assert.Equal("核算类型+户口+价格类型不允许重复！", repeated.ErrorText);
                    Assert.False(Edit(view, 1, "PriceType", "期货"));
                    // Another price type for the same account is a line of its own.
                    Assert.True(Edit(view, 1, "PriceType", "补货"));
                });
            });
        }

        [Fact]
        public void ASortedGridComparesTheEditedLineWithTheOthersNotWithItself()
        {
            Ui.Run(() =>
            {
                bool repeated = true, same = false;
                OnBill((panel, view) =>
                {
                    Line(view, 0, "C01", "期货");
                    Down(panel, view);
                    Line(view, 1, "S01", "期货");
                    Down(panel, view);
                    Line(view, 2, "A01", "期货");
                    // Shown as A01, C01, S01.
                    view.Columns["RegistrationID"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    // Once sorted, the last shown line is S01; changing its account to C01 must be
                    // refused as a repeat of the C01 line. Setting the first shown line's price
                    // type to the value it already has must pass, because a line is compared only
                    // with the others.
                    repeated = Edit(view, 2, "RegistrationID", "C01");
                    same = Edit(view, 0, "PriceType", "期货");
                });
                Assert.False(repeated);
                Assert.True(same);
            });
        }

        [Fact]
        public void ChoosingATypeNameSetsTheHiddenAccountingType()
        {
            Ui.Run(() =>
            {
                object type = null;
                OnBill((panel, view) =>
                {
                    // Only the visible type name is edited. The hidden AccountingType column must
                    // follow it, with 応収減少 giving 2.
                    Assert.True(Edit(view, 0, "AccountingName", "应收减少"));
                    type = view.GetRowCellValue(0, "AccountingType");
                });
                Assert.Equal(2, type);
            });
        }

        [Fact]
        public void ChannelLinesTakeTheTypeAndPriceTypeOfTheBill()
        {
            Ui.Run(() =>
            {
                DataTable sent = null, returned = null;
                OnBill((panel, view) =>
                {
                    // Each call gets two parties, a type and two price types. HQ to S01 with type
                    // 1 gives lines with type 1 and the first price type; the reverse with type 2
                    // gives the second price type. The second result has only two lines, so the
                    // earlier lines are not kept. Each result is copied so that its snapshot holds
                    // what that call produced.
                    panel.MakeDataByCustomerID("HQ", "S01", 1, "期货", "补货");
                    sent = panel.DataSource.Copy();
                    panel.MakeDataByCustomerID("S01", "HQ", 2, "期货", "补货");
                    returned = panel.DataSource.Copy();
                });
                Assert.Equal(new[] { "A01|1|期货|华东代理", "S01|1|期货|南京路店" },
                    sent.Rows.Cast<DataRow>().Select(r => r["RegistrationID"] + "|" + r["AccountingType"] + "|" + r["PriceType"] + "|" + r["RegistrationAbbrev"]));
                Assert.Equal(new[] { "A01|2|补货", "S01|2|补货" },
                    returned.Rows.Cast<DataRow>().Select(r => r["RegistrationID"] + "|" + r["AccountingType"] + "|" + r["PriceType"]));
            });
        }

        [Fact]
        public void GoodsGridShowsTheFocusedLinesPricesAndSums()
        {
            Ui.Run(() =>
            {
                DataTable shown = null;
                object amount = null;
                OnBill((panel, view) =>
                {
                    Line(view, 0, "C01", "期货");
                    panel.Editable = false;
                    DataTable goods = new DataTable();
                    goods.Columns.Add("Goods_No", typeof(string));
                    goods.Columns.Add("Goods_Name", typeof(string));
                    goods.Columns.Add("Quantity", typeof(int));
                    goods.Rows.Add("G1001", "圆领T恤", 3);
                    goods.Rows.Add("G1002", "休闲长裤", 2);
                    // The goods grid is filled with visible true, the goods and their quantities,
                    // and Price as the name of the price column to fill for the focused C01 line.
                    panel.DisplayGcGoods(true, goods, "Price");
                    Assert.True(Ui.Field<GridControl>(panel, "gcGoodsAccounting").Visible);
                    shown = (DataTable)Ui.Field<GridControl>(panel, "gcGoodsAccounting").DataSource;
                    // Events are pumped for 100 ms before the footer of the Amount column is read.
                    Ui.DoEvents(100);
                    amount = Ui.Field<GridView>(panel, "gridView2").Columns["Amount"].SummaryItem.SummaryValue;
                });
                // C01's 期货 price for G1001; G1002 has none of that type, so its plain batch price.
                Assert.Equal(new[] { "G1001|99.00|45.00|3|135.00", "G1002|199.00|99.50|2|199.00" },
                    shown.Rows.Cast<DataRow>().Select(r => r["GoodsID"] + "|" + r["UnitPrice"] + "|" + r["Price"] + "|" + r["Quantity"] + "|" + r["Amount"]));
                // 334 is the sum of the Amount column: 45.00 × 3 = 135.00 plus 99.50 × 2 = 199.00.
                Assert.Equal(334m, Convert.ToDecimal(amount));
            });
        }
    }
}
