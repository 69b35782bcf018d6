// Stand-in for Dorvitec.Generic.WebServiceDorvitecModule, the proxy of the ERP's module web
// service (not in the repo): stock queries answered from the Stock table of the data store
// (one row per place, goods, colour and length, sizes in columns S1..Sn).
namespace Dorvitec.Generic
{
    public partial class WebServiceDorvitecModule : WebServiceDorvitecBase
    {
        /// <summary>Stock of one cell of a shop (or warehouse); fieldName is the size column ("S3").</summary>
        public int GetCustomerStockByGoods(string customerID, string goodsID, string colorID, string goodsLong, string fieldName)
        {
            return Stock(customerID, goodsID, colorID, goodsLong, fieldName, false);
        }

        /// <summary>As GetCustomerStockByGoods, less what sales saved to the temporary table (TempSale) hold.</summary>
        public int GetCustomerStockByGoodsEx(string customerID, string goodsID, string colorID, string goodsLong, string fieldName)
        {
            return Stock(customerID, goodsID, colorID, goodsLong, fieldName, true);
        }

        private int Stock(string customerID, string goodsID, string colorID, string goodsLong, string fieldName, bool lessTempSales)
        {
            if (WebServiceDorvitecGeneric.CustomerRow(customerID) == null && WebServiceDorvitecGeneric.First("Warehouse", "Warehouse_no", customerID) == null)
            {
                SetReturn(-1, "店铺或仓库不存在");
                return 0;
            }
            SetReturn(1, "");
            return WebServiceDorvitecGeneric.StockOf(customerID, goodsID, colorID, goodsLong, fieldName, lessTempSales);
        }
    }
}
