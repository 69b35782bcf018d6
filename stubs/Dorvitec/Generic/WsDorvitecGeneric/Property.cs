// Stand-in for Dorvitec.Generic.WsDorvitecGeneric.Property (web service record, not in the repo):
// one caption of a module, as GetLocaleString returns them.

namespace Dorvitec.Generic.WsDorvitecGeneric
{
    public partial class Property
    {
        public string key { get; set; } = "";
        public string value { get; set; } = "";
    }
}
