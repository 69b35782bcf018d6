// Host job of the barcode scan dialog (FormBarcodeScan with InputGoods).
using System;
using System.Windows.Forms;
using Dorvitec.Generic;
using QuabeNia;

namespace Host
{
    public static partial class Jobs
    {
        public static void BarcodeScan()
        {
            using (FormBarcodeScan form = new FormBarcodeScan(Global, true))
            {
                form.ShopID = Global.ShopID;
                // Stock is checked here, against the session's shop, unlike the receiving scan of
                // BillScan, where the goods arrive.
                form.IsCheckStock = true;
                form.IsHasLocation = false;
                form.WorkType = ShopWorkType.BuyingCheckWork;
                DialogResult result = form.ShowDialog();
                Console.WriteLine("DialogResult: " + result);
                // SamplingData is read only after OK; a cancelled dialog prints just the result,
                // and Print prints zero rows for a null table.
                if (result == DialogResult.OK)
                    Print(form.SamplingData);
            }
        }
    }
}
