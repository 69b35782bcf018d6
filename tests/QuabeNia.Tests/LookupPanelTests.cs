/*
 * Hosts lookup panels in a TestArea and checks the rows they list, the items they ask the area to
 * display and how they paint bills. Carton panels come from CartonPanel, and the customer-profit
 * and user panels are BvipLookupGridTools. The area records each display request in Clicks as a
 * Display= entry, in call order, and OnDelete on the area removes a row from the panel. Paint
 * hooks the inner grid's CellFormatting to capture each bill's text colour. UsersListed runs the
 * user lookup as a given login and returns its rows followed by the first display request.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Dorvitec.Generic;
using Dorvitec.Windows;
using LookupGridTools.Tool;
using Xunit;

namespace QuabeNia.Tests
{
    public class LookupPanelTests
    {
        private static LookupGridTools.Tool.LookupGridTools CartonPanel(TestArea area)
        {
            // The panel is built on the area with the Carton key, and its work type is then set to
            // GetCarton.
            LookupGridTools.Tool.LookupGridTools panel = new LookupGridTools.Tool.LookupGridTools(area, "Carton");
            panel.WorkType = ShopWorkType.GetCarton;
            panel.Height = 300;
            return panel;
        }

        /// <summary>
        /// Reads the field of every data row in view order as strings. DataRowCount leaves out
        /// group rows, and a null cell would throw on ToString.
        /// </summary>
        private static List<string> Column(GridView view, string field)
        {
            List<string> values = new List<string>();
            for (int i = 0; i < view.DataRowCount; i++)
                values.Add(view.GetRowCellValue(i, field).ToString());
            return values;
        }

        [Fact]
        public void FindListsTheCartonBillsAndDisplaysTheFirst()
        {
            Ui.Run(() =>
            {
                TestArea area = new TestArea();
                LookupGridTools.Tool.LookupGridTools panel = CartonPanel(area);
                List<string> bills = null;
                area.Show(panel, () =>
                {
                    Ui.Field<ButtonDorvitec>(panel, "btnFind").PerformClick();
                    bills = Column(panel.gridViewData, "Bill");
                });
                // Find lists the carton bills newest first, and it asks the area to display only
                // the first, once.
                Assert.Equal(new[] { "ZX20240305001", "ZX20240302001", "ZX20240301001" }, bills);
                Assert.Equal(new[] { "Display=ZX20240305001" }, area.Clicks);
            });
        }

        [Fact]
        public void FocusingAnotherRowDisplaysItAndTheAreasDeleteRemovesTheRow()
        {
            Ui.Run(() =>
            {
                TestArea area = new TestArea();
                LookupGridTools.Tool.LookupGridTools panel = CartonPanel(area);
                List<string> left = null;
                area.Show(panel, () =>
                {
                    Ui.Field<ButtonDorvitec>(panel, "btnFind").PerformClick();
                    // Focusing row 1 displays that bill. Deleting it through the area removes the
                    // row, and focus then lands on ZX20240301001, which is displayed too.
                    panel.gridViewData.FocusedRowHandle = 1;
                    area.OnDelete("ZX20240302001", "Bill");
                    left = Column(panel.gridViewData, "Bill");
                });
                Assert.Equal(new[] { "Display=ZX20240305001", "Display=ZX20240302001", "Display=ZX20240301001" }, area.Clicks);
                Assert.Equal(new[] { "ZX20240305001", "ZX20240301001" }, left);
            });
        }

        /// <summary>Repaints the panel's grid and keeps each bill's text colour.</summary>
        private static void Paint(LookupGridTools.Tool.LookupGridTools panel, Dictionary<string, Color> colours)
        {
            DataGridView grid = null;
            // The grid control holds a WinForms DataGridView among its child controls, and the
            // first one found is used.
            foreach (Control c in Ui.Field<DataGridViewDorvitec>(panel, "gridControlData").Controls)
                grid = grid ?? c as DataGridView;
            // Each formatted cell overwrites its bill's entry, so the colour kept is the one from
            // the bill's last formatted cell.
            grid.CellFormatting += (s, e) => colours[panel.gridViewData.GetRowCellValue(e.RowIndex, "Bill").ToString()] = e.CellStyle.ForeColor;
            // Refresh repaints at once, so CellFormatting has been raised by the time Paint
            // returns.
            grid.Refresh();
        }

        [Fact]
        public void PostedBillsArePaintedRedOthersBlue()
        {
            Ui.Run(() =>
            {
                TestArea area = new TestArea();
                LookupGridTools.Tool.LookupGridTools panel = CartonPanel(area);
                Dictionary<string, Color> colours = new Dictionary<string, Color>();
                area.Show(panel, () =>
                {
                    Ui.Field<ButtonDorvitec>(panel, "btnFind").PerformClick();
                    Paint(panel, colours);
                });
                // Row 0 has the focus and keeps the grid's own colours.
                Assert.Equal(Color.Blue, colours["ZX20240302001"]);
                Assert.Equal(Color.Red, colours["ZX20240301001"]);
            });
        }

        [Fact]
        public void ABillWithNoPostedValueFromTheHostIsPaintedAsUnposted()
        {
            Ui.Run(() =>
            {
                TestArea area = new TestArea();
                LookupGridTools.Tool.LookupGridTools panel = CartonPanel(area);
                Dictionary<string, Color> colours = new Dictionary<string, Color>();
                area.Show(panel, () =>
                {
                    DataTable bills = new DataTable();
                    bills.Columns.Add("Posted", typeof(bool));
                    bills.Columns.Add("Bill", typeof(string));
                    bills.Rows.Add(true, "ZX1");
                    // ZX2 has no Posted value, and it is expected to be painted like an unposted
                    // bill.
                    bills.Rows.Add(DBNull.Value, "ZX2");
                    bills.Rows.Add(true, "ZX3");
                    // Setting DataSource replaces anything the panel found with the host's table.
                    panel.DataSource = bills;
                    Paint(panel, colours);
                });
                // Shown newest first; ZX3 has the focus and keeps the grid's own colours.
                Assert.Equal(Color.Blue, colours["ZX2"]);
                Assert.Equal(Color.Red, colours["ZX1"]);
            });
        }

        [Fact]
        public void AnEmptyTableFromTheHostShowsNoBillAndKeepsTheBillLayout()
        {
            Ui.Run(() =>
            {
                TestArea area = new TestArea();
                LookupGridTools.Tool.LookupGridTools panel = CartonPanel(area);
                bool billLayout = false;
                area.Show(panel, () =>
                {
                    // The table has no columns at all. The panel reports that there are no bills
                    // and still lays out the Bill column.
                    panel.DataSource = new DataTable();
                    billLayout = panel.gridViewData.Columns["Bill"] != null;
                });
                Assert.Contains("没有单据", Ui.Messages);
                Assert.True(billLayout);
            });
        }

        [Fact]
        public void AFocusedCustomerProfitRowDisplaysItsBalance()
        {
            Ui.Run(() =>
            {
                TestArea area = new TestArea();
                BvipLookupGridTools panel = new BvipLookupGridTools(area, "CustomerProfit");
                panel.WorkType = "CustomerProfit";
                area.Show(panel, () =>
                {
                    DataTable balances = new DataTable();
                    balances.Columns.Add("BalanceID", typeof(string));
                    balances.Columns.Add("Customer_Id", typeof(string));
                    balances.Rows.Add("JS001", "C01");
                    balances.Rows.Add("JS002", "S01");
                    panel.DataSource = balances;
                    // Focusing the second balance displays it by its BalanceID. Only the last
                    // display request is checked.
                    Ui.Field<GridView>(panel, "gridViewData").FocusedRowHandle = 1;
                });
                Assert.Equal("Display=JS002", area.Clicks[area.Clicks.Count - 1]);
            });
        }

        private static List<string> UsersListed(string user)
        {
            List<string> users = null;
            List<string> clicks = null;
            // Ui.Run runs as the given user. The grid is read while the panel is shown, and the
            // display requests are taken after it.
            Ui.Run(() =>
            {
                TestArea area = new TestArea();
                BvipLookupGridTools panel = new BvipLookupGridTools(area, "SRight");
                panel.WorkType = "Right";
                area.Show(panel, () => users = Column(Ui.Field<GridView>(panel, "gridViewData"), "UserNo"));
                clicks = area.Clicks;
            }, user);
            // The first display request is appended, so one comparison checks both the list and
            // what was displayed.
            users.Add(clicks[0]);
            return users;
        }

        [Fact]
        public void UserLookupListsTheUsersAndDisplaysTheFirst()
        {
            Assert.Equal(new[] { "admin", "clerk", "Display=admin" }, UsersListed("admin"));
        }

        [Fact]
        public void RightSearchOfAUserWhoIsNoAdministratorListsOnlyHimself()
        {
            Assert.Equal(new[] { "clerk", "Display=clerk" }, UsersListed("clerk"));
        }
    }
}
