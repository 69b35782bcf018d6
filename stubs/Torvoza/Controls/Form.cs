// Stand-in for Torvoza.Controls.Form (the ERP framework, not in the repo): the designer base form of
// the module's small dialogs.
namespace Torvoza.Controls
{
    public partial class Form : DevExpress.XtraEditors.XtraForm
    {
    }
}
