// Stand-in for DevExpress.XtraEditors.SimpleButton (commercial, not in the repo): a WinForms Button (so an
// IButtonControl: DialogResult closes a modal dialog, CancelButton/AcceptButton work) whose Appearance
// sets the fore colour, back colour and font it is drawn with; its image sits left of the text.
using System;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public partial class SimpleButton : Button
    {
        public SimpleButton()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += Appearance_Changed;
            LookAndFeel = new UserLookAndFeel(this);
            UseVisualStyleBackColor = true;
            // The image sits left of the text, as DevExpress draws it.
            ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public AppearanceObject Appearance { get; private set; }

        public UserLookAndFeel LookAndFeel { get; private set; }

        private void Appearance_Changed(object sender, EventArgs e)
        {
            if (Appearance.Options.UseForeColor && !Appearance.ForeColor.IsEmpty)
            {
                ForeColor = Appearance.ForeColor;
            }
            if (Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty)
            {
                BackColor = Appearance.BackColor;
                UseVisualStyleBackColor = false;
            }
            if (Appearance.Options.UseFont && Appearance.Font != null)
            {
                Font = Appearance.Font;
            }
        }
    }
}
