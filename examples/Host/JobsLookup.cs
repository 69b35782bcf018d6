// Host jobs of the lookup dialog and the goods picker.
using System;
using System.Data;
using System.Windows.Forms;
using Dorvitec.Common;
using Dorvitec.Generic;
using QuabeNia;

namespace Host
{
    public static partial class Jobs
    {
        /// <summary>The shops of the data as FormAccounting lists them (ShopID, ShopAbbrev, ShopName).</summary>
        public static DataTable Shops()
        {
            // Asks the agent's customer search for rows whose CustomerType is Shop, then copies
            // Customer_ID, Abbrev and Customer_na into the three columns the shop lookup shows.
            DataSet filter = Utility.GetFilterDataSet();
            Utility.AddFilter("CustomerType", "Shop", filter.Tables[0]);
            DataTable shops = new DataTable();
            shops.Columns.Add("ShopID", typeof(string));
            shops.Columns.Add("ShopAbbrev", typeof(string));
            shops.Columns.Add("ShopName", typeof(string));
            foreach (DataRow row in Torvoza.Fgs.Agent.Customer.Find(filter).Rows)
                shops.Rows.Add(row["Customer_ID"], row["Abbrev"], row["Customer_na"]);
            return shops;
        }

        /// <summary>
        /// Both lookup jobs share this setup, and each caller disposes the returned form with
        /// using. Shops() runs on every call, so each lookup gets a fresh table.
        /// </summary>
        private static FormFilterTable ShopLookup()
        {
            FormFilterTable form = new FormFilterTable();
            form.Language = Global.LanguageID;
            form.FormID = "WarehouseReturned";
            form.Text = "选择店铺";
            form.FilterFieldID = "ShopID";
            form.FilterTagID = "店铺编号";
            form.FilterTable = Shops();
            return form;
        }

        /// <summary>
        /// Prints the selected row only on OK; on cancel only the dialog result is printed.
        /// </summary>
        public static void Lookup()
        {
            using (FormFilterTable form = ShopLookup())
            {
                DialogResult result = form.ShowDialog();
                Console.WriteLine("DialogResult: " + result);
                if (result == DialogResult.OK)
                    Print(form.DataRowReturn);
            }
        }

        public static void LookupMulti()
        {
            using (FormFilterTable form = ShopLookup())
            {
                // With IsDataTableReturn set, the result is read from DataTabelReturn as a table
                // instead of the single DataRowReturn used by Lookup.
                form.IsDataTableReturn = true;
                DialogResult result = form.ShowDialog();
                Console.WriteLine("DialogResult: " + result);
                if (result == DialogResult.OK)
                    Print(form.DataTabelReturn);
            }
        }

        public static void GoodsPicker()
        {
            using (FormFilterTableGoods form = new FormFilterTableGoods(Global))
            {
                form.FormID = "AcceptGoods";
                form.Text = "货品选择";
                form.FilterTagID = "货号或助记码";
                DialogResult result = form.ShowDialog();
                Console.WriteLine("DialogResult: " + result);
                // The picker's rows come from FormFilterTableGoods, so DataRowReturn is expected
                // to carry a GoodsID column; the indexer throws if it does not.
                if (result == DialogResult.OK)
                    Console.WriteLine("GoodsID: " + form.DataRowReturn["GoodsID"]);
            }
        }
    }
}
