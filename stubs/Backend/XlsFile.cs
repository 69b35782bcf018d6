// The .xls writing shared by the export stand-ins (the grid's ExportToXls and BusinessCommon's
// ExportToExcel), handed on to NPOI: one header row, then a row per record; numbers and booleans
// keep their type, empty values leave the cell blank.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Stubs
{
    public static class XlsFile
    {
        public static void Write(string path, IList<string> headers, IEnumerable<object[]> rows)
        {
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            IRow header = sheet.CreateRow(0);
            for (int c = 0; c < headers.Count; c++)
                header.CreateCell(c).SetCellValue(headers[c]);
            int r = 1;
            foreach (object[] values in rows)
            {
                IRow line = sheet.CreateRow(r++);
                for (int c = 0; c < values.Length; c++)
                {
                    object value = values[c];
                    ICell cell = line.CreateCell(c);
                    if (value == null || value is DBNull)
                        continue;
                    if (value is bool)
                        cell.SetCellValue((bool)value);
                    else if (value is byte || value is short || value is int || value is long || value is float || value is double || value is decimal)
                        cell.SetCellValue(Convert.ToDouble(value, CultureInfo.InvariantCulture));
                    else
                        cell.SetCellValue(Convert.ToString(value, CultureInfo.InvariantCulture));
                }
            }
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
                book.Write(stream);
        }
    }
}
