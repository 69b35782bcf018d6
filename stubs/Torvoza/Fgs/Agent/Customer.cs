// Stand-in for Torvoza.Fgs.Agent.Customer, the ERP agent's customer access (not in the repo),
// answered from the Customer table of the data store (Customer_ID, Abbrev, Customer_na, ParentID,
// ...; ParentID makes the channel tree: company → agent → shop).
//
// SelectParentChannel rule: the channel between two customers is the lower one of the two and its
// parents up to, not including, the upper one (one must be an ancestor of the other; otherwise,
// or for the same customer, the channel is empty). Rows run from the top of the channel down.
// Every customer on it gets AccountingName 应收增加 when billType is 1 (goods sent down the
// channel) and 应收减少 for any other bill type (returns).
//
// src calls these through the unqualified name Customer, which src/GlobalUsings.cs aliases to
// Dorvitec.Generic.WsDorvitecGeneric.Customer; that class hands the two calls on to here.
using System;
using System.Collections.Generic;
using System.Data;
using Dorvitec.Generic;
using Stubs;

namespace Torvoza.Fgs.Agent
{
    public static partial class Customer
    {
        /// <summary>The customers passing the filter DataSet (ID = a column of Customer, Data = its value).</summary>
        public static DataTable Find(DataSet filter)
        {
            return WebServiceDorvitecGeneric.ApplyFilter(BackEndData.Table("Customer"), filter);
        }

        /// <summary>The customers on the channel between fromID and toID (rule at the top of the file).</summary>
        public static DataTable SelectParentChannel(string fromID, string toID, int billType, string fields)
        {
            DataTable source = BackEndData.Table("Customer");
            DataTable dt = new DataTable("Channel");
            foreach (string field in fields.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string name = field.Trim();
                name = name.Substring(name.LastIndexOf('.') + 1);
                dt.Columns.Add(name, source.Columns.Contains(name) ? source.Columns[name].DataType : typeof(string));
            }
            dt.Columns.Add("AccountingName", typeof(string));

            List<DataRow> channel = PathUpTo(toID, fromID);
            if (channel == null)
            {
                channel = PathUpTo(fromID, toID);
            }
            if (channel == null)
            {
                return dt;
            }
            channel.Reverse();
            foreach (DataRow row in channel)
            {
                DataRow dr = dt.NewRow();
                foreach (DataColumn column in dt.Columns)
                {
                    if (source.Columns.Contains(column.ColumnName))
                    {
                        dr[column] = row[column.ColumnName];
                    }
                }
                dr["AccountingName"] = billType == 1 ? "应收增加" : "应收减少";
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>lowerID and its parents below upperID, or null when upperID is not above lowerID.</summary>
        private static List<DataRow> PathUpTo(string lowerID, string upperID)
        {
            List<DataRow> path = new List<DataRow>();
            DataRow row = WebServiceDorvitecGeneric.CustomerRow(lowerID);
            while (row != null && path.Count <= BackEndData.Table("Customer").Rows.Count)
            {
                if (WebServiceDorvitecGeneric.Str(row["Customer_ID"]).Equals((upperID ?? "").Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    return path.Count > 0 ? path : null;
                }
                path.Add(row);
                row = WebServiceDorvitecGeneric.CustomerRow(WebServiceDorvitecGeneric.Str(row["ParentID"]));
            }
            return null;
        }
    }
}
