// Stand-in for Dorvitec.Generic.WsDorvitecGeneric.CustomerGoodsPrice (web service record, not in
// the repo): a customer's batch (wholesale) price for one goods.

namespace Dorvitec.Generic.WsDorvitecGeneric
{
    public partial class CustomerGoodsPrice
    {
        public string CustomerId { get; set; } = "";
        public string GoodsId { get; set; } = "";
        public string PriceType { get; set; } = "";
        /// <summary>The customer's batch price.</summary>
        public decimal DpPrice { get; set; }
        /// <summary>The goods' tag price.</summary>
        public decimal UnitPrice { get; set; }
        /// <summary>DpPrice / UnitPrice (0 when UnitPrice is 0).</summary>
        public decimal Discount { get; set; }
    }
}
