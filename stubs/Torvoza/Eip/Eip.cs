// Stand-in for the Torvoza.Eip namespaces (the ERP framework, not in the repo). The module's files
// import Torvoza.Eip and Torvoza.Eip.BusinessCommon but use no type of theirs; this marks them.
namespace Torvoza.Eip
{
    internal static class EipNamespace
    {
    }
}

namespace Torvoza.Eip.BusinessCommon
{
    internal static class BusinessCommonNamespace
    {
    }
}
