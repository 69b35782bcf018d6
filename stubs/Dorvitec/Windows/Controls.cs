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

    /// <summary>
    /// A label. When its one line is taller than the label (Chinese text in the designers' 14-pixel
    /// labels), Mono draws nothing where Windows shows the text: it is then drawn unclipped.
    /// </summary>
    public partial class LabelDorvitec : Label
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            if (AutoSize || Image != null || ClientSize.Height >= TextRenderer.MeasureText(Text, Font).Height)
            {
                base.OnPaint(e);
                return;
            }
            // ContentAlignment: Top* 0x7, Middle* 0x70, Bottom* 0x700; *Left 0x111, *Center 0x222, *Right 0x444.
            int align = (int)TextAlign;
            TextFormatFlags flags = TextFormatFlags.NoClipping | TextFormatFlags.SingleLine
                | ((align & 0x444) != 0 ? TextFormatFlags.Right : (align & 0x222) != 0 ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left)
                | ((align & 0x700) != 0 ? TextFormatFlags.Bottom : (align & 0x70) != 0 ? TextFormatFlags.VerticalCenter : TextFormatFlags.Top);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : System.Drawing.SystemColors.GrayText, flags);
        }
    }

    public partial class TextBoxDorvitec : DevExpress.XtraEditors.TextEdit
    {
    }

    /// <summary>A group box whose caption shows only while ShowCaption is on (Text is "" while it is off).</summary>
    public partial class GroupBoxDorvitec : GroupBox, System.ComponentModel.ISupportInitialize
    {
        private bool _ShowCaption = true;
        private string _Caption = "";

        public bool ShowCaption
        {
            get { return _ShowCaption; }
            set { _ShowCaption = value; base.Text = value ? _Caption : ""; }
        }

        public override string Text
        {
            get { return base.Text; }
            set { _Caption = value ?? ""; base.Text = _ShowCaption ? _Caption : ""; }
        }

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
