// Stand-in for Torvoza.Fgs.Agent.Generic, the ERP agent's generic data access (not in the repo):
// table reads, pack barcodes and the version, answered from the data store (Stubs.BackEndData).
using System;
using System.Data;
using Dorvitec.Generic;
using Stubs;

namespace Torvoza.Fgs.Agent
{
    public partial class Generic
    {
        /// <summary>
        /// The pack barcode's row (barcode = the base barcode, Quantity = pieces per pack) from the
        /// PackBarcode table; no rows when the code is not a pack barcode.
        /// </summary>
        public static DataTable GetBarCodeQtyByBarCode(string barcode)
        {
            DataTable dt = new DataTable("PackBarcode");
            dt.Columns.Add("barcode", typeof(string));
            dt.Columns.Add("Quantity", typeof(int));
            foreach (DataRow row in BackEndData.Select("PackBarcode", "PackBarcode = " + BackEndData.Quote((barcode ?? "").Trim())))
            {
                dt.Rows.Add(WebServiceDorvitecGeneric.Str(row["Barcode"]), WebServiceDorvitecGeneric.Int(row["Quantity"]));
            }
            return dt;
        }

        /// <summary>A copy of a table of the data (an empty table of that name when there is none).</summary>
        public static DataTable GetTableData(string tableName)
        {
            return BackEndData.Table(tableName).Copy();
        }

        /// <summary>True when the option Version is "3.0" (the standard edition 3.0).</summary>
        public static bool IsVersion30()
        {
            return WebServiceDorvitecGeneric.Option("Version") == "3.0";
        }

        /// <summary>
        /// The given fields (comma-separated) of the rows of a table whose keyField equals keyValue.
        /// </summary>
        public static DataTable SelectTableDataByID(string tableName, string fields, string keyField, string keyValue)
        {
            DataTable source = BackEndData.Table(tableName);
            DataTable dt = new DataTable(tableName);
            string[] names = fields.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string name in names)
            {
                dt.Columns.Add(name.Trim(), source.Columns.Contains(name.Trim()) ? source.Columns[name.Trim()].DataType : typeof(string));
            }
            if (!source.Columns.Contains(keyField))
            {
                return dt;
            }
            foreach (DataRow row in source.Select(keyField + " = " + BackEndData.Quote((keyValue ?? "").Trim())))
            {
                DataRow dr = dt.NewRow();
                foreach (DataColumn column in dt.Columns)
                {
                    if (source.Columns.Contains(column.ColumnName))
                    {
                        dr[column] = row[column.ColumnName];
                    }
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }
    }
}
