// Stand-in for the shell's BusinessCommon export helper (the ERP framework, not in the repo): asks
// for a file name and writes the table to an .xls workbook through NPOI, column captions as headers.
using System.Data;
using System.IO;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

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
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet(string.IsNullOrEmpty(table.TableName) ? "Sheet1" : table.TableName);
            IRow header = sheet.CreateRow(0);
            for (int c = 0; c < table.Columns.Count; c++)
                header.CreateCell(c).SetCellValue(table.Columns[c].Caption);
            for (int r = 0; r < table.Rows.Count; r++)
            {
                IRow row = sheet.CreateRow(r + 1);
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    object value = table.Rows[r][c];
                    ICell cell = row.CreateCell(c);
                    if (value is int || value is decimal || value is double || value is float || value is long || value is short)
                        cell.SetCellValue(System.Convert.ToDouble(value));
                    else
                        cell.SetCellValue(Generic.GenericObject.ConvertToString(value));
                }
            }
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
                book.Write(stream);
        }
    }
}
