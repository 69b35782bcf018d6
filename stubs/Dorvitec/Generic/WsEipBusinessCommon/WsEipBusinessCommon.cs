// Stand-in for the namespace Dorvitec.Generic.WsEipBusinessCommon, the EIP business web service
// proxy (not in the repo). ShopButtonTools imports the namespace but uses nothing from it, so it
// holds only this placeholder to exist.

namespace Dorvitec.Generic.WsEipBusinessCommon
{
    public partial class WsEipBusinessCommonPlaceholder
    {
    }
}
