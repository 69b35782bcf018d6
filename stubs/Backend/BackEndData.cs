// Stand-in for the ERP back-end's database: one DataSet read once from stubs/data/erp.xml
// (DataSet XML with its schema), path overridable with the environment variable QUABENIA_DATA.
// Every back-end stand-in (web services, Torvoza.Fgs.Agent, options, captions, rights) answers from it.
using System;
using System.Data;
using System.IO;

namespace Stubs
{
    public static class BackEndData
    {
        private static DataSet _Data;

        /// <summary>The path of the data file: QUABENIA_DATA, else data/erp.xml beside the stubs assembly.</summary>
        public static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("QUABENIA_DATA");
                if (!string.IsNullOrEmpty(path)) return path;
                return Path.Combine(Path.GetDirectoryName(typeof(BackEndData).Assembly.Location), "data", "erp.xml");
            }
        }

        public static DataSet Data
        {
            get
            {
                if (_Data == null)
                {
                    DataSet ds = new DataSet("Erp");
                    ds.ReadXml(FilePath, XmlReadMode.ReadSchema);
                    _Data = ds;
                }
                return _Data;
            }
        }

        /// <summary>The named table; an empty one when the data has none.</summary>
        public static DataTable Table(string name)
        {
            return Data.Tables.Contains(name) ? Data.Tables[name] : new DataTable(name);
        }

        /// <summary>Rows of the table matching a DataTable.Select filter (values are escaped by Quote).</summary>
        public static DataRow[] Select(string table, string filter)
        {
            return Table(table).Select(filter);
        }

        /// <summary>A string literal for a Select filter.</summary>
        public static string Quote(object value)
        {
            return "'" + Convert.ToString(value).Replace("'", "''") + "'";
        }
    }
}
