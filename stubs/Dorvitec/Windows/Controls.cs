// Stand-in for the Dorvitec.Windows controls (the ERP framework, not in the repo): the framework's
// named versions of the WinForms and DevExpress controls the designers place.
using System.Windows.Forms;
using Dorvitec.Generic.WsDorvitecGeneric;

namespace Dorvitec.Windows
{
    /// <summary>A button that carries the name of the action it stands for.</summary>
    public partial class ButtonDorvitec : DevExpress.XtraEditors.SimpleButton
    {
        public string ButtonName { get; set; } = "";
    }

    public partial class LabelDorvitec : Label
    {
    }

    public partial class TextBoxDorvitec : DevExpress.XtraEditors.TextEdit
    {
    }

    public partial class GroupBoxDorvitec : GroupBox, System.ComponentModel.ISupportInitialize
    {
        public bool ShowCaption { get; set; } = true;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public partial class CheckBoxDorvitec : DevExpress.XtraEditors.CheckEdit
    {
    }

    public partial class DataGridViewDorvitec : DevExpress.XtraGrid.GridControl
    {
    }

    public partial class DateEditDorvitec : DevExpress.XtraEditors.DateEdit
    {
    }

    public partial class MemoEditDorvitec : DevExpress.XtraEditors.MemoEdit
    {
    }

    public partial class ImageListBoxDorvitec : DevExpress.XtraEditors.ImageListBoxControl
    {
    }

    public partial class TabControlDorvitec : DevExpress.XtraTab.XtraTabControl
    {
    }

    /// <summary>A combo over one dictionary of the back end.</summary>
    public partial class ComboBoxEditDorvitec : DevExpress.XtraEditors.ComboBoxEdit
    {
        public DictType dictType { get; set; }
        public bool dictExists { get; set; }
        public bool dictSel { get; set; }
        public bool IsInited { get; set; }
        public bool OnlyInitOneTime { get; set; }
    }

    /// <summary>Lets a lookup dialog's caller adjust the view before it shows.</summary>
    public delegate void SetViewEventHandler(Form form);
}
