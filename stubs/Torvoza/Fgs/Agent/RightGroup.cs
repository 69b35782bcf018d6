// Stand-in for Torvoza.Fgs.Agent.RightGroup, the ERP agent's right groups (not in the repo): the
// RightGroups table; "__UserNo" in the filter limits a user who is not an administrator to the
// groups UserRightGroups lists for him.
using System.Data;
using Dorvitec.Generic;
using Stubs;

namespace Torvoza.Fgs.Agent
{
    public partial class RightGroup
    {
        /// <summary>GroupID, GroupName of the groups the filter allows.</summary>
        public static DataTable Find(DataSet filter)
        {
            return GroupsOfUser("RightGroups", "UserRightGroups", filter);
        }

        internal static DataTable GroupsOfUser(string groupTable, string memberTable, DataSet filter)
        {
            string asking = WebServiceDorvitecGeneric.FilterValue(filter, "__UserNO");
            DataTable groups = WebServiceDorvitecGeneric.ApplyFilter(BackEndData.Table(groupTable), filter);
            if (WebServiceDorvitecGeneric.IsAdmin(asking))
            {
                return groups;
            }
            DataTable dt = groups.Clone();
            foreach (DataRow row in groups.Rows)
            {
                string member = "UserID = " + BackEndData.Quote(asking) + " AND GroupID = " + BackEndData.Quote(WebServiceDorvitecGeneric.Str(row["GroupID"]));
                if (BackEndData.Select(memberTable, member).Length > 0)
                {
                    dt.ImportRow(row);
                }
            }
            return dt;
        }
    }
}
