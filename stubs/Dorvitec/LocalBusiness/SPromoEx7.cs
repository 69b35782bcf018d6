// Stand-in for Dorvitec.LocalBusiness.SPromoEx7, the ERP's retail promotion engine (not in the
// repo): promotion retail prices from the Promotion table of the data store (ShopID "" = every
// shop, ColorID "" = every colour, active from BeginDate to EndDate inclusive).
using System;
using System.Data;
using Dorvitec.Generic;
using Stubs;

namespace Dorvitec.LocalBusiness
{
    public partial class SPromoEx7
    {
        /// <summary>
        /// The promotions of the goods active in the shop on the date (colorID "" = any colour), as
        /// rows PromotionID, GoodsID, RetailPrice, lowest price first; no rows when none is active.
        /// </summary>
        public static DataTable GetGoodsRetailPrice(DateTime date, string shopID, string goodsID, string colorID)
        {
            DataTable dt = new DataTable("GoodsRetailPrice");
            dt.Columns.Add("PromotionID", typeof(string));
            dt.Columns.Add("GoodsID", typeof(string));
            dt.Columns.Add("RetailPrice", typeof(decimal));
            string filter = "GoodsID = " + BackEndData.Quote((goodsID ?? "").Trim())
                + " AND (ShopID = '' OR ShopID = " + BackEndData.Quote((shopID ?? "").Trim()) + ")";
            if (!string.IsNullOrEmpty((colorID ?? "").Trim()))
            {
                filter += " AND (ColorID = '' OR ColorID = " + BackEndData.Quote(colorID.Trim()) + ")";
            }
            foreach (DataRow row in BackEndData.Table("Promotion").Select(filter, "RetailPrice"))
            {
                if ((DateTime)row["BeginDate"] <= date.Date && date.Date <= (DateTime)row["EndDate"])
                {
                    dt.Rows.Add(row["PromotionID"], row["GoodsID"], row["RetailPrice"]);
                }
            }
            return dt;
        }
    }
}
