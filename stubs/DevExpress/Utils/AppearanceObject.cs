// Stand-in for DevExpress.Utils appearance types (commercial, not in the repo): AppearanceObject with its
// Options and TextOptions. The owning control (or grid cell) listens to Changed and applies what is set.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }

    public enum Locations
    {
        Default,
        Left,
        Top,
        Right,
        Bottom
    }

    public partial class AppearanceOptions
    {
        /// <summary>
        /// Only four Use flags exist in this stub; the DevExpress AppearanceOptions also has
        /// others, such as UseBorderColor and UseImage.
        /// </summary>
        private bool _useForeColor;
        private bool _useBackColor;
        private bool _useFont;
        private bool _useTextOptions;

        internal event EventHandler Changed;

        public bool UseForeColor { get { return _useForeColor; } set { _useForeColor = value; OnChanged(); } }

        public bool UseBackColor { get { return _useBackColor; } set { _useBackColor = value; OnChanged(); } }

        public bool UseFont { get { return _useFont; } set { _useFont = value; OnChanged(); } }

        public bool UseTextOptions { get { return _useTextOptions; } set { _useTextOptions = value; OnChanged(); } }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public partial class TextOptions
    {
        /// <summary>
        /// Only horizontal alignment is kept here; the DevExpress TextOptions also holds vertical
        /// alignment, word wrap and trimming.
        /// </summary>
        private HorzAlignment _hAlignment;

        internal event EventHandler Changed;

        public HorzAlignment HAlignment { get { return _hAlignment; } set { _hAlignment = value; OnChanged(); } }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Colours, font and text options of a control or a grid cell.</summary>
    public partial class AppearanceObject
    {
        /// <summary>
        /// This stub keeps only the fore and back colours and the font; the DevExpress
        /// AppearanceObject also has BackColor2, BorderColor and a gradient mode.
        /// </summary>
        private Color _foreColor = Color.Empty;
        private Color _backColor = Color.Empty;
        private Font _font;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions();
            Options.Changed += (s, e) => OnChanged();
            TextOptions.Changed += (s, e) => OnChanged();
        }

        /// <summary>Raised whenever a colour, the font or an option changes.</summary>
        public event EventHandler Changed;

        public AppearanceOptions Options { get; private set; }

        public TextOptions TextOptions { get; private set; }

        public Color ForeColor { get { return _foreColor; } set { _foreColor = value; OnChanged(); } }

        public Color BackColor { get { return _backColor; } set { _backColor = value; OnChanged(); } }

        public Font Font { get { return _font; } set { _font = value; OnChanged(); } }

        /// <summary>Copies every value of another appearance.</summary>
        public void Assign(AppearanceObject source)
        {
            if (source == null)
            {
                return;
            }
            _foreColor = source.ForeColor;
            _backColor = source.BackColor;
            _font = source.Font;
            Options.UseForeColor = source.Options.UseForeColor;
            Options.UseBackColor = source.Options.UseBackColor;
            Options.UseFont = source.Options.UseFont;
            Options.UseTextOptions = source.Options.UseTextOptions;
            TextOptions.HAlignment = source.TextOptions.HAlignment;
            OnChanged();
        }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
