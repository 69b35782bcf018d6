// The jobs of the example host: each public static method opens one part as the shell would and
// prints what comes back.
using System;
using System.Data;
using System.Windows.Forms;
using Dorvitec.Generic;
using QuabeNia;

namespace Host
{
    public static partial class Jobs
    {
        /// <summary>The signed-in session.</summary>
        public static GlobalDorvitec Global;

        /// <summary>Prints the number of rows, then each row.</summary>
        public static void Print(DataTable table)
        {
            Console.WriteLine("Rows: " + (table == null ? 0 : table.Rows.Count));
            if (table == null)
                return;
            foreach (DataRow row in table.Rows)
                Print(row);
        }

        /// <summary>Prints the row as "column=value" pairs.</summary>
        public static void Print(DataRow row)
        {
            string line = "";
            foreach (DataColumn column in row.Table.Columns)
                line += (line == "" ? "" : "; ") + column.ColumnName + "=" + GenericObject.ConvertToString(row[column]);
            Console.WriteLine(line);
        }

        public static void PaymentCode()
        {
            using (InputTabaoBarcodeForm form = new InputTabaoBarcodeForm())
            {
                // The id of the last trade of the bill, so the Inquire button is enabled.
                form.Barcode = "TRADE-0001";
                form.InquireVisible = true;
                DialogResult result = form.ShowDialog();
                Console.WriteLine("DialogResult: " + result);
                if (result == DialogResult.OK)
                    Console.WriteLine("Code: " + form.Barcode);
            }
        }

        public static void PaymentWait()
        {
            using (TabaoBarcodeWaitForm form = new TabaoBarcodeWaitForm())
            {
                form.Desc = "正在等待顾客确认支付......";
                // The payment runs while the box shows; it ends by itself after 20 seconds.
                Timer payment = new Timer();
                payment.Interval = 20000;
                payment.Tick += (s, e) => { payment.Stop(); form.Close(); };
                payment.Start();
                form.ShowDialog();
                payment.Dispose();
                Console.WriteLine("IsCancel: " + form.IsCancel);
            }
        }
    }
}
