// Stand-in for Dorvitec.Generic.WsDorvitecGeneric.Goods, the goods record of the ERP web service
// proxy (not in the repo). Filled from the Goods table of the data store; strings are never null.
using System;

namespace Dorvitec.Generic.WsDorvitecGeneric
{
    public partial class Goods
    {
        public string GoodsId { get; set; } = "";
        public string GoodsName { get; set; } = "";
        public string HelpRemember { get; set; } = "";
        public DateTime InputDate { get; set; }
        public string Brand { get; set; } = "";
        public string Category { get; set; } = "";
        public string Range { get; set; } = "";
        public string Pattern { get; set; } = "";
        public string Year { get; set; } = "";
        public string Season { get; set; } = "";
        public string Unit { get; set; } = "";
        public string Sex { get; set; } = "";
        public string Material { get; set; } = "";
        public string Material1 { get; set; } = "";
        public string Material2 { get; set; } = "";
        public string Material3 { get; set; } = "";
        public string InsideMaterial { get; set; } = "";
        public string FillMaterial { get; set; } = "";
        public string Authorisation { get; set; } = "";
        public string Item { get; set; } = "";
        public string ManuFacturer { get; set; } = "";
        public string Supply_no { get; set; } = "";
        public string ProducingArea { get; set; } = "";
        public string ExecuteStandard { get; set; } = "";
        public string NewOld { get; set; } = "";
        public string GoodsRemark { get; set; } = "";
        public string SizeClass { get; set; } = "";
        /// <summary>The price in the context of the call: tag price, or the shop's retail price.</summary>
        public decimal UnitPrice { get; set; }
        public string ColorId { get; set; } = "";
        public string ColorName { get; set; } = "";
        public string GoodsLong { get; set; } = "";
        public string GoodsSize { get; set; } = "";
    }
}
