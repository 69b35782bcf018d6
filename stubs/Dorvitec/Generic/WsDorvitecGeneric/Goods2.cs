// Stand-in for Dorvitec.Generic.WsDorvitecGeneric.Goods2, the web service's record for one
// barcode: the goods with its colour, length and size (not in the repo).

namespace Dorvitec.Generic.WsDorvitecGeneric
{
    public partial class Goods2
    {
        public string Barcode { get; set; } = "";
        public string GoodsId { get; set; } = "";
        public string GoodsName { get; set; } = "";
        public string Pattern { get; set; } = "";
        public string Item { get; set; } = "";
        public string Brand { get; set; } = "";
        /// <summary>Tag price, or the shop's retail price when the call names a shop.</summary>
        public decimal UnitPrice { get; set; }
        public string ColorId { get; set; } = "";
        public string ColorName { get; set; } = "";
        public string GoodsLong { get; set; } = "";
        public string GoodsSize { get; set; } = "";
    }
}
