// Stand-in for Torvoza.Fgs.Agent.ChannelGroup, the ERP agent's channel groups (not in the repo):
// the ChannelGroups table; "__UserNo" in the filter limits a user who is not an administrator to
// the groups UserChannelGroups lists for him.
using System.Data;
using Dorvitec.Generic;

namespace Torvoza.Fgs.Agent
{
    public partial class ChannelGroup
    {
        /// <summary>GroupID, GroupName of the groups the filter allows.</summary>
        public static DataTable Find(DataSet filter)
        {
            return RightGroup.GroupsOfUser("ChannelGroups", "UserChannelGroups", filter);
        }
    }
}
