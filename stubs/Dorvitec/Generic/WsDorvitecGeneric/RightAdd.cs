// Stand-in for Dorvitec.Generic.WsDorvitecGeneric.RightAdd (web service record, not in the repo):
// a user's rights on one module, from the UserRightAdd table of the data store.

namespace Dorvitec.Generic.WsDorvitecGeneric
{
    public partial class RightAdd
    {
        public bool AddNew { get; set; }
        public bool DeleteRec { get; set; }
        public bool Modify { get; set; }
        public bool Post { get; set; }
        public bool ReadRec { get; set; }
    }
}
