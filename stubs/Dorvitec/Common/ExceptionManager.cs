// Stand-in for Dorvitec.Common.ExceptionManager (the ERP framework, not in the repo): shows an error
// and writes its detail to the log.
using System.Windows.Forms;

namespace Dorvitec.Common
{
    public partial class ExceptionManager
    {
        public static void ShowMessage(string message, string caption, string detail)
        {
            Generic.GenericObject.WriteTextLog(detail);
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
