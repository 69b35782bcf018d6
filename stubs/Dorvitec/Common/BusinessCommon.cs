// Stand-in for the shell's BusinessCommon export helper (the ERP framework, not in the repo): asks
// for a file name and writes the table to an .xls workbook (Stubs.XlsFile), column captions as headers.
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Dorvitec.Common
{
    public partial class BusinessCommon
    {
        /// <summary>True when the file was written; false when the user cancelled.</summary>
        public static bool ExportToExcel(DataTable table, string name)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.FileName = name + ".xls";
            dialog.DefaultExt = "xls";
            dialog.Filter = "Excel files (*.xls)|*.xls|All files (*.*)|*.*";
            if (dialog.ShowDialog() != DialogResult.OK)
                return false;
            WriteXls(table, dialog.FileName);
            return true;
        }

        /// <summary>Writes the table's rows under a header of its column captions.</summary>
        public static void WriteXls(DataTable table, string path)
        {
            List<string> headers = new List<string>();
            foreach (DataColumn column in table.Columns)
                headers.Add(column.Caption);
            List<object[]> rows = new List<object[]>();
            foreach (DataRow row in table.Rows)
                rows.Add(row.ItemArray);
            Stubs.XlsFile.Write(path, headers, rows);
        }
    }
}
