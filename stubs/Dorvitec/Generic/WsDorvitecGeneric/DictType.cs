// Stand-in for Dorvitec.Generic.WsDorvitecGeneric.DictType (web service enum, not in the repo):
// which dictionary a dictionary combo box lists. src uses XsClass.

namespace Dorvitec.Generic.WsDorvitecGeneric
{
    public enum DictType
    {
        Color,
        Long,
        Size,
        Brand,
        XsClass
    }
}
