// Stand-in for the DorvitecCommon namespace (the ERP framework, not in the repo). FormBarcodeScanCarton
// imports it but uses no type of it; this marks it.
namespace DorvitecCommon
{
    internal static class DorvitecCommonNamespace
    {
    }
}
