// Stand-in for DevExpress.Utils appearance types (commercial, not in the repo): AppearanceObject with its
// Options and TextOptions. The owning control listens to Changed and applies what the options switch on.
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

    public enum VertAlignment
    {
        Default,
        Top,
        Center,
        Bottom
    }

    public enum WordWrap
    {
        Default,
        Wrap,
        NoWrap
    }

    public enum DefaultBoolean
    {
        True,
        False,
        Default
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
        private bool _useForeColor;
        private bool _useBackColor;
        private bool _useFont;
        private bool _useTextOptions;
        private bool _useBorderColor;
        private bool _useImage;

        internal event EventHandler Changed;

        public bool UseForeColor { get { return _useForeColor; } set { _useForeColor = value; OnChanged(); } }
        public bool UseBackColor { get { return _useBackColor; } set { _useBackColor = value; OnChanged(); } }
        public bool UseFont { get { return _useFont; } set { _useFont = value; OnChanged(); } }
        public bool UseTextOptions { get { return _useTextOptions; } set { _useTextOptions = value; OnChanged(); } }
        public bool UseBorderColor { get { return _useBorderColor; } set { _useBorderColor = value; OnChanged(); } }
        public bool UseImage { get { return _useImage; } set { _useImage = value; OnChanged(); } }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public partial class TextOptions
    {
        private HorzAlignment _hAlignment;
        private VertAlignment _vAlignment;
        private WordWrap _wordWrap;

        internal event EventHandler Changed;

        public HorzAlignment HAlignment { get { return _hAlignment; } set { _hAlignment = value; OnChanged(); } }
        public VertAlignment VAlignment { get { return _vAlignment; } set { _vAlignment = value; OnChanged(); } }
        public WordWrap WordWrap { get { return _wordWrap; } set { _wordWrap = value; OnChanged(); } }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The horizontal alignment as a WinForms value.</summary>
        public System.Windows.Forms.HorizontalAlignment ToHorizontalAlignment()
        {
            switch (HAlignment)
            {
                case HorzAlignment.Center:
                    return System.Windows.Forms.HorizontalAlignment.Center;
                case HorzAlignment.Far:
                    return System.Windows.Forms.HorizontalAlignment.Right;
                default:
                    return System.Windows.Forms.HorizontalAlignment.Left;
            }
        }
    }

    /// <summary>Colours, font and text options of a control or a grid cell.</summary>
    public partial class AppearanceObject
    {
        private Color _foreColor = Color.Empty;
        private Color _backColor = Color.Empty;
        private Color _backColor2 = Color.Empty;
        private Color _borderColor = Color.Empty;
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

        public Color BackColor2 { get { return _backColor2; } set { _backColor2 = value; OnChanged(); } }

        public Color BorderColor { get { return _borderColor; } set { _borderColor = value; OnChanged(); } }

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
            _backColor2 = source.BackColor2;
            _borderColor = source.BorderColor;
            _font = source.Font;
            Options.UseForeColor = source.Options.UseForeColor;
            Options.UseBackColor = source.Options.UseBackColor;
            Options.UseFont = source.Options.UseFont;
            Options.UseTextOptions = source.Options.UseTextOptions;
            Options.UseBorderColor = source.Options.UseBorderColor;
            Options.UseImage = source.Options.UseImage;
            TextOptions.HAlignment = source.TextOptions.HAlignment;
            TextOptions.VAlignment = source.TextOptions.VAlignment;
            TextOptions.WordWrap = source.TextOptions.WordWrap;
            OnChanged();
        }

        /// <summary>The fore colour to paint with: this one when set, else the fallback.</summary>
        public Color GetForeColor(Color fallback)
        {
            return _foreColor.IsEmpty ? fallback : _foreColor;
        }

        /// <summary>The back colour to paint with: this one when set, else the fallback.</summary>
        public Color GetBackColor(Color fallback)
        {
            return _backColor.IsEmpty ? fallback : _backColor;
        }

        /// <summary>Applies the used colours, font and alignment to a WinForms control.</summary>
        public void ApplyTo(System.Windows.Forms.Control control)
        {
            if (control == null)
            {
                return;
            }
            if (!_foreColor.IsEmpty)
            {
                control.ForeColor = _foreColor;
            }
            if (!_backColor.IsEmpty)
            {
                control.BackColor = _backColor;
            }
            if (_font != null)
            {
                control.Font = _font;
            }
        }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
