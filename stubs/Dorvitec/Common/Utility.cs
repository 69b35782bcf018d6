// Stand-in for Dorvitec.Common.Utility (the ERP framework, not in the repo): message boxes, grid
// column fitting and the barcode normalisation by option.
// GetBarcodeByOption, plainest rule: a code scanned in the sales module starts with "9"; when the
// option "SaleBarcodeStartWith9" is "1", that leading "9" is dropped so the other modules take it too.
// Any other code comes back trimmed.
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;

namespace Dorvitec.Common
{
    public partial class Utility
    {
        public static void ShowMessage(string text)
        {
            ShowMessage(text, "");
        }

        public static void ShowMessage(string text, string caption)
        {
            MessageBox.Show(text, caption);
        }

        public static void BestFitAllColumns(GridView view)
        {
            view.BestFitColumns();
        }

        public static string GetBarcodeByOption(string barcode)
        {
            barcode = (barcode ?? "").Trim();
            if (Generic.GlobalDorvitec.CacheManager.GetOption("SaleBarcodeStartWith9") == "1" && barcode.Length > 1 && barcode.StartsWith("9"))
                return barcode.Substring(1);
            return barcode;
        }
    }
}
