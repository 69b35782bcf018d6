// Host jobs of the goods detail dialog and the accounting lines panel.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using QuabeNia;

namespace Host
{
    public static partial class Jobs
    {
        public static void GoodsDetail()
        {
            using (FormGoodsDetail form = new FormGoodsDetail(Global.UserID, Global))
            {
                form.GoodID = "G1001";
                DialogResult result = form.ShowDialog();
                Console.WriteLine("DialogResult: " + result);
                Console.WriteLine("GoodID: " + form.GoodID);
            }
        }

        /// <summary>A bill form hosting the accounting panel, with the bill's calls on buttons.</summary>
        public static void Accounting()
        {
            using (Form bill = new Form())
            {
                bill.Text = "核算设置";
                bill.ClientSize = new Size(640, 420);
                FormAccounting panel = new FormAccounting();
                panel.Dock = DockStyle.Fill;
                FlowLayoutPanel buttons = new FlowLayoutPanel();
                buttons.Dock = DockStyle.Bottom;
                buttons.Height = 36;
                bill.Controls.Add(panel);
                bill.Controls.Add(buttons);

                panel.ModuleID = "WSorting";
                panel.BillID = "FJ20240303001";
                panel.Init();
                // A new bill: the panel adds its first line only once it shows.
                bill.Shown += (s, e) =>
                {
                    panel.Editable = true;
                    panel.Reset();
                };

                AddButton(buttons, "Check", () =>
                {
                    bool ok = panel.CheckData();
                    Console.WriteLine("CheckData: " + ok);
                    if (ok)
                        Print(panel.DataSource);
                });
                AddButton(buttons, "Channel", () =>
                {
                    // Goods sent from the company HQ down to the shop S01: the agent A01 and the shop.
                    panel.MakeDataByCustomerID("HQ", "S01", 1, "期货", "");
                    Console.WriteLine("MakeDataByCustomerID HQ -> S01");
                    Print(panel.DataSource);
                });
                AddButton(buttons, "Goods", () =>
                {
                    // Prices are filled for the focused line while the lines are read-only.
                    panel.Editable = false;
                    DataTable goods = new DataTable();
                    goods.Columns.Add("Goods_No", typeof(string));
                    goods.Columns.Add("Goods_Name", typeof(string));
                    goods.Columns.Add("Quantity", typeof(int));
                    goods.Rows.Add("G1001", "圆领T恤", 3);
                    goods.Rows.Add("G1002", "休闲长裤", 2);
                    panel.DisplayGcGoods(true, goods, "Price");
                    Print(DataSourceOf(panel, "gcGoodsAccounting"));
                });
                AddButton(buttons, "Edit", () => { panel.Editable = true; panel.DisplayGcGoods(false, null, "Price"); });
                AddButton(buttons, "Cancel", () => { panel.CancelData(); Console.WriteLine("CancelData"); });
                AddButton(buttons, "Close", bill.Close);
                bill.ShowDialog();
                Console.WriteLine("Closed; lines:");
                Print(panel.DataSource);
            }
        }

        private static void AddButton(Control parent, string text, Action click)
        {
            Button button = new Button();
            button.Text = text;
            button.Click += (s, e) => click();
            parent.Controls.Add(button);
        }

        /// <summary>The table a grid of the panel shows (for printing what the user sees).</summary>
        private static DataTable DataSourceOf(Control owner, string grid)
        {
            object control = owner.GetType().GetField(grid, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(owner);
            return ((DevExpress.XtraGrid.GridControl)control).DataSource as DataTable;
        }
    }
}
