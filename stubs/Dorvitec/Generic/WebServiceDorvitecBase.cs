// Stand-in for Dorvitec.Generic.WebServiceDorvitecBase, the base of the ERP web service proxies
// (not in the repo): every call sets ReturnID (> 0 success, 0 nothing found, < 0 error) and
// ReturnMessage, which the callers read right after the call.

namespace Dorvitec.Generic
{
    public partial class WebServiceDorvitecBase
    {
        public int ReturnID { get; set; }

        public string ReturnMessage { get; set; } = "";

        /// <summary>Records the outcome of the call just made.</summary>
        protected void SetReturn(int id, string message)
        {
            ReturnID = id;
            ReturnMessage = message ?? "";
        }
    }
}
