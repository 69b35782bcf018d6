// Stand-in for Dorvitec.Generic.WsDorvitecGeneric.GoodsColor (web service record, not in the
// repo): one colour of a goods.

namespace Dorvitec.Generic.WsDorvitecGeneric
{
    public partial class GoodsColor
    {
        public string ColorId { get; set; } = "";
        public string ColorName { get; set; } = "";
    }
}
