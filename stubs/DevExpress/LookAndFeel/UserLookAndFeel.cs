// Stand-in for DevExpress.LookAndFeel (commercial, not in the repo): the look-and-feel settings object of
// forms and controls. Skins are not painted; the settings are kept.
using System;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle
    {
        Flat,
        UltraFlat,
        Style3D,
        Office2003,
        Skin
    }

    public partial class UserLookAndFeel
    {
        public UserLookAndFeel(object owner)
        {
            Owner = owner;
            UseDefaultLookAndFeel = true;
            UseWindowsXPTheme = false;
            Style = LookAndFeelStyle.Skin;
            SkinName = "DevExpress Style";
        }

        public object Owner { get; private set; }

        public bool UseDefaultLookAndFeel { get; set; }

        public bool UseWindowsXPTheme { get; set; }

        public LookAndFeelStyle Style { get; set; }

        public string SkinName { get; set; }
    }
}
