// Host jobs of the receiving scan against a bill (FormBarcodeScan2) and the goods entry without
// barcode (InputGoodsNoBarcode).
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Dorvitec.Generic;
using QuabeNia;
using Stubs;

namespace Host
{
    public static partial class Jobs
    {
        /// <summary>The size columns of a bill's ColorLongSizeTable (S1..S6), as the data's bills have.</summary>
        public const int BillSizeCount = 6;

        /// <summary>An empty bill: GoodsTable and ColorLongSizeTable (ForeignKey → PrimaryKey, S1..S{sizeCount}).</summary>
        public static DataSet NewBill(int sizeCount)
        {
            // Builds the two-table shape the scan forms take: one GoodsTable row per goods, keyed
            // by PrimaryKey, and any number of ColorLongSizeTable rows pointing back to it through
            // ForeignKey. No DataRelation is added, so the link holds only through matching
            // strings.
            DataSet bill = new DataSet("Bill");
            DataTable goods = bill.Tables.Add("GoodsTable");
            goods.Columns.Add("PrimaryKey", typeof(string));
            goods.Columns.Add("GoodsID", typeof(string));
            goods.Columns.Add("GoodsName", typeof(string));
            goods.Columns.Add("Pattern", typeof(string));
            goods.Columns.Add("Item", typeof(string));
            goods.Columns.Add("UnitPrice", typeof(decimal));
            DataTable cells = bill.Tables.Add("ColorLongSizeTable");
            cells.Columns.Add("ForeignKey", typeof(string));
            cells.Columns.Add("ColorID", typeof(string));
            cells.Columns.Add("ColorName", typeof(string));
            cells.Columns.Add("GoodsLong", typeof(string));
            // Size columns are numbered from 1, so a sizeCount of 6 gives S1 to S6; a count of
            // zero or less adds no size columns.
            for (int i = 1; i <= sizeCount; i++)
                cells.Columns.Add("S" + i, typeof(int));
            return bill;
        }

        /// <summary>The dispatch bill of the data (its goods, colours, lengths and S1..S6 quantities) as the shell hands it on.</summary>
        public static DataSet DispatchBill(string dispatchID)
        {
            // Each DispatchDetail row of the bill becomes one colour and length row, while goods
            // rows are added once per distinct Goods_No. A dispatch ID with no details returns the
            // empty bill.
            DataSet bill = NewBill(BillSizeCount);
            WebServiceDorvitecGeneric ws = new WebServiceDorvitecGeneric();
            foreach (DataRow detail in BackEndData.Select("DispatchDetail", "DispatchID = " + BackEndData.Quote(dispatchID)))
            {
                string goodsID = detail["Goods_No"].ToString();
                // Skips the web-service lookup when this goods already has a row. For example, two
                // colours of G1001 give one goods row and two cell rows.
                if (bill.Tables["GoodsTable"].Select("PrimaryKey = " + BackEndData.Quote(goodsID)).Length == 0)
                {
                    Dorvitec.Generic.WsDorvitecGeneric.Goods goods = ws.GetGoods(goodsID);
                    bill.Tables["GoodsTable"].Rows.Add(goodsID, goods.GoodsId, goods.GoodsName, goods.Pattern, goods.Item, goods.UnitPrice);
                }
                // Stays empty when no colour of the goods matches the detail's ColorID; if several
                // match, the last one wins.
                string colorName = "";
                foreach (Dorvitec.Generic.WsDorvitecGeneric.GoodsColor color in ws.GetGoodsColorList(goodsID))
                    if (color.ColorId == detail["ColorID"].ToString())
                        colorName = color.ColorName;
                DataRow cell = bill.Tables["ColorLongSizeTable"].NewRow();
                cell["ForeignKey"] = goodsID;
                cell["ColorID"] = detail["ColorID"];
                cell["ColorName"] = colorName;
                cell["GoodsLong"] = detail["Long"];
                // Copies S1 to S6 straight across, so DispatchDetail needs those BillSizeCount
                // columns; an absent column throws.
                for (int i = 1; i <= BillSizeCount; i++)
                    cell["S" + i] = detail["S" + i];
                bill.Tables["ColorLongSizeTable"].Rows.Add(cell);
            }
            return bill;
        }

        public static void BillScan()
        {
            // The original carries the dispatch bill's quantities and the practical bill starts
            // empty with the same six size columns; both go to the form together with
            // BillSizeCount.
            DataSet original = DispatchBill("DC20240310001");
            DataSet practical = NewBill(BillSizeCount);
            using (FormBarcodeScan2 form = new FormBarcodeScan2(practical, original, BillSizeCount, Global, true))
            {
                form.ShopID = "S01";
                // Receiving: the goods come in, so the shop's stock is not checked.
                form.IsCheckStock = false;
                DialogResult result = form.ShowDialog();
                Console.WriteLine("DialogResult: " + result);
                if (result == DialogResult.OK)
                    Print(form.SamplingData);
            }
        }

        public static void GoodsNoBarcode()
        {
            using (Form form = new Form())
            {
                form.Text = "无条码录入";
                form.ClientSize = new Size(600, 80);
                InputGoodsNoBarcode input = new InputGoodsNoBarcode();
                input.Location = new Point(5, 10);
                input.SetGlobalObject = Global;
                input.CheckGoodsNo = true;
                // The handlers read the control's text box and combo boxes at the moment of each
                // event; nothing is read after ShowDialog returns.
                input.GoodsEnter += (s, e) => Console.WriteLine("GoodsEnter: " + input.txtGoodsID.Text);
                input.BtnOkGoodsClick += (s, e) => Console.WriteLine("Goods: " + input.txtGoodsID.Text + "; Color: " + input.cboColor.Text
                    + "; Long: " + input.cboLong.Text + "; Size: " + input.cboSize.Text);
                form.Controls.Add(input);
                form.ShowDialog();
            }
        }
    }
}
