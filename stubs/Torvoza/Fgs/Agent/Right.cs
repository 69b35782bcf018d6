// Stand-in for Torvoza.Fgs.Agent.Right, the ERP agent's user-rights access (not in the repo): the
// users (Users table) one user may manage. Filter DataSet rows (ID/Data): "__UserNO" is the asking
// user: an administrator (Users.IsAdmin) lists every user, anyone else only himself; other IDs
// naming a column (e.g. IsAgent = "1") keep the rows with that value.
using System;
using System.Data;
using Dorvitec.Generic;
using Stubs;

namespace Torvoza.Fgs.Agent
{
    public partial class Right
    {
        /// <summary>UserNo, UserName, LanguageID, ShopID, IsAgent of the users the filter allows.</summary>
        public static DataTable Find(DataSet filter)
        {
            string asking = WebServiceDorvitecGeneric.FilterValue(filter, "__UserNO");
            DataTable users = WebServiceDorvitecGeneric.ApplyFilter(BackEndData.Table("Users"), filter);
            DataTable dt = new DataTable("Users");
            dt.Columns.Add("UserNo", typeof(string));
            dt.Columns.Add("UserName", typeof(string));
            dt.Columns.Add("LanguageID", typeof(string));
            dt.Columns.Add("ShopID", typeof(string));
            dt.Columns.Add("IsAgent", typeof(bool));
            bool admin = WebServiceDorvitecGeneric.IsAdmin(asking);
            foreach (DataRow row in users.Rows)
            {
                string userID = WebServiceDorvitecGeneric.Str(row["UserID"]);
                if (admin || userID.Equals(asking, StringComparison.OrdinalIgnoreCase))
                {
                    dt.Rows.Add(userID, row["UserName"], row["LanguageID"], row["ShopID"], row["IsAgent"]);
                }
            }
            return dt;
        }
    }
}
