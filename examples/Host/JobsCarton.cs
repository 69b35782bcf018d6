// Host jobs of the carton packing scan (FormBarcodeScanCarton) and the warehouse scan with carton
// barcodes (FormWarehouseBarcodeScan).
using System;
using System.Collections;
using System.Windows.Forms;
using Dorvitec.Generic;
using QuabeNia;

namespace Host
{
    public static partial class Jobs
    {
        public static void CartonScan()
        {
            using (FormBarcodeScanCarton form = new FormBarcodeScanCarton(Global))
            {
                // Packing the dispatch bill in the warehouse: no shop, so the goods come at tag price.
                form.ShopID = "";
                form.WarehouseNo = "DC20240310001";
                form.IsCheckStock = false;
                form.WorkType = ShopWorkType.DispatchOut;
                // The dispatch bill caps what may be packed; nothing of it is packed yet.
                form.DsReferenceBill = DispatchBill("DC20240310001");
                form.DsCurrentBill = NewBill(BillSizeCount);
                DialogResult result = form.ShowDialog();
                Console.WriteLine("DialogResult: " + result);
                if (result == DialogResult.OK)
                    Print(form.SamplingData);
            }
        }

        public static void WarehouseScan()
        {
            using (FormWarehouseBarcodeScan form = new FormWarehouseBarcodeScan())
            {
                form.UserID = Global.UserID;
                // A batch sale to the customer C01 from the warehouse W01, at the customer's batch prices.
                form.CustomerID = "C01";
                form.isDp = true;
                form.Language = Global.LanguageID;
                form.IsHasLocation = false;
                form.WarehouseNo = "W01";
                // A delivery bill against the allocation bill (the data's dispatch bill), nothing delivered yet.
                form.ShopWorkType = ShopWorkType.出货单;
                form.ShopWorkTypeRef = ShopWorkType.配货单;
                form.DsDifferent = DispatchBill("DC20240310001");
                form.DsCurrentBill = NewBill(BillSizeCount);
                form.ListCarton = new ArrayList();
                DialogResult result = form.ShowDialog();
                Console.WriteLine("DialogResult: " + result);
                if (result == DialogResult.OK)
                {
                    Print(form.SamplingData);
                    Console.WriteLine("ListCarton: " + string.Join(", ", form.ListCarton.ToArray()));
                }
            }
        }
    }
}
