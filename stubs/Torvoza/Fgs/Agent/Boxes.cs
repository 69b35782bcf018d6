// Stand-in for Torvoza.Fgs.Agent.Boxes, the ERP agent's carton access (not in the repo): the
// contents of a carton from the BoxDetail table (one row per goods, colour and length, quantities
// per size in S1..Sn), with the goods and colour names added.
using System.Data;
using Dorvitec.Generic;
using Stubs;

namespace Torvoza.Fgs.Agent
{
    public partial class Boxes
    {
        /// <summary>Goods_No, Goods_Name, ColorId, Color, Long, S1..Sn of the carton; no rows when unknown.</summary>
        public static DataTable GetBoxDetail(string boxID)
        {
            DataTable source = BackEndData.Table("BoxDetail");
            DataTable dt = new DataTable("BoxDetail");
            dt.Columns.Add("Goods_No", typeof(string));
            dt.Columns.Add("Goods_Name", typeof(string));
            dt.Columns.Add("ColorId", typeof(string));
            dt.Columns.Add("Color", typeof(string));
            dt.Columns.Add("Long", typeof(string));
            foreach (DataColumn column in source.Columns)
            {
                if (column.ColumnName.StartsWith("S") && column.ColumnName.Length > 1 && char.IsDigit(column.ColumnName[1]))
                {
                    dt.Columns.Add(column.ColumnName, typeof(int));
                }
            }
            foreach (DataRow row in BackEndData.Select("BoxDetail", "BoxID = " + BackEndData.Quote((boxID ?? "").Trim())))
            {
                DataRow dr = dt.NewRow();
                foreach (DataColumn column in dt.Columns)
                {
                    if (source.Columns.Contains(column.ColumnName))
                    {
                        dr[column] = row[column.ColumnName];
                    }
                }
                DataRow goods = WebServiceDorvitecGeneric.GoodsRow(WebServiceDorvitecGeneric.Str(row["Goods_No"]));
                dr["Goods_Name"] = goods == null ? "" : WebServiceDorvitecGeneric.Str(goods["GoodsName"]);
                dr["Color"] = WebServiceDorvitecGeneric.ColorName(WebServiceDorvitecGeneric.Str(row["ColorId"]));
                dt.Rows.Add(dr);
            }
            return dt;
        }
    }
}
