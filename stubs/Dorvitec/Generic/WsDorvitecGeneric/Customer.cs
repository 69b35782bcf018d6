// Stand-in for Dorvitec.Generic.WsDorvitecGeneric.Customer, the web service's customer (shop)
// record (not in the repo), filled from the Customer table of the data store.
//
// src names two different things "Customer" without qualification: FormBarcodeScan (which imports
// both Dorvitec.Generic.WsDorvitecGeneric and Torvoza.Fgs.Agent) means this record, FormAccounting
// (which imports only Torvoza.Fgs.Agent) calls Customer.Find / Customer.SelectParentChannel of the
// agent. No namespace layout serves both, so src/GlobalUsings.cs aliases Customer to this class,
// and the two agent calls are reachable here too: they hand on to Torvoza.Fgs.Agent.Customer.
using System.Data;

namespace Dorvitec.Generic.WsDorvitecGeneric
{
    public partial class Customer
    {
        public string CustomerId { get; set; } = "";
        public string CustomerAbbrev { get; set; } = "";
        public string CustomerName { get; set; } = "";
        public string ParentId { get; set; } = "";
        public string CustomerType { get; set; } = "";
        /// <summary>True when the shop may sell below zero stock.</summary>
        public bool AllowMinusStock { get; set; }
        public decimal Discount { get; set; }

        /// <summary>See Torvoza.Fgs.Agent.Customer.Find.</summary>
        public static DataTable Find(DataSet filter)
        {
            return Torvoza.Fgs.Agent.Customer.Find(filter);
        }

        /// <summary>See Torvoza.Fgs.Agent.Customer.SelectParentChannel.</summary>
        public static DataTable SelectParentChannel(string fromID, string toID, int billType, string fields)
        {
            return Torvoza.Fgs.Agent.Customer.SelectParentChannel(fromID, toID, billType, fields);
        }
    }
}
