// Stand-in for DevExpress.XtraEditors.LabelControl (commercial, not in the repo): a WinForms Label whose
// Appearance (fore colour, font, TextOptions.HAlignment when Options.UseTextOptions) is applied, and whose
// AutoSizeMode sizes it to its text (Default/Horizontal), keeps the size (None), or grows only in height (Vertical).
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode
    {
        Default,
        None,
        Horizontal,
        Vertical
    }

    public partial class LabelControl : Label
    {
        private LabelAutoSizeMode _autoSizeMode = LabelAutoSizeMode.Default;

        public LabelControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => ApplyAppearance();
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; private set; }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return _autoSizeMode; }
            set
            {
                _autoSizeMode = value;
                AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
                FitHeight();
            }
        }

        private void ApplyAppearance()
        {
            if (!Appearance.ForeColor.IsEmpty)
            {
                ForeColor = Appearance.ForeColor;
            }
            if (!Appearance.BackColor.IsEmpty)
            {
                BackColor = Appearance.BackColor;
            }
            if (Appearance.Font != null)
            {
                Font = Appearance.Font;
            }
            // Only the horizontal alignment is applied; TextOptions.VAlignment, which DevExpress
            // honours, is ignored and the text stays at the top.
            HorzAlignment h = Appearance.Options.UseTextOptions ? Appearance.TextOptions.HAlignment : HorzAlignment.Default;
            switch (h)
            {
                case HorzAlignment.Center:
                    TextAlign = ContentAlignment.TopCenter;
                    break;
                case HorzAlignment.Far:
                    TextAlign = ContentAlignment.TopRight;
                    break;
                default:
                    TextAlign = ContentAlignment.TopLeft;
                    break;
            }
            FitHeight();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            FitHeight();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            FitHeight();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            FitHeight();
        }

        // Vertical: the width stays, the height fits the text wrapped at that width.
        private void FitHeight()
        {
            if (_autoSizeMode != LabelAutoSizeMode.Vertical || Width <= 0)
            {
                return;
            }
            Size needed = TextRenderer.MeasureText(Text.Length == 0 ? " " : Text, Font, new Size(Width, int.MaxValue),
                TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl);
            int height = needed.Height + Padding.Vertical;
            if (height != Height)
            {
                Height = height;
            }
        }
    }
}
