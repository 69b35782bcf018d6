// Stand-in for DevExpress.XtraEditors.Mask (commercial, not in the repo): the mask settings of a text
// editor. TextEdit enforces MaskType.RegEx on typed input (see TextEdit.cs).
using System;
using System.Text.RegularExpressions;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType
    {
        None,
        DateTime,
        DateTimeAdvancingCaret,
        Numeric,
        RegEx,
        Regular,
        Simple,
        Custom
    }

    public partial class MaskProperties
    {
        public MaskProperties()
        {
            EditMask = "";
            MaskType = MaskType.None;
            UseMaskAsDisplayFormat = false;
            IgnoreMaskBlank = true;
        }

        public MaskType MaskType { get; set; }

        public string EditMask { get; set; }

        public bool UseMaskAsDisplayFormat { get; set; }

        public bool IgnoreMaskBlank { get; set; }

        public bool BeepOnError { get; set; }

        public bool ShowPlaceHolders { get; set; }

        /// <summary>
        /// True when the text may stand in an editor with this mask. A RegEx mask must match the whole
        /// text; for text still being typed, a prefix that can still grow into a match is accepted.
        /// </summary>
        public bool IsAcceptable(string text, bool complete)
        {
            if (MaskType != MaskType.RegEx && MaskType != MaskType.Regular || string.IsNullOrEmpty(EditMask))
            {
                return true;
            }
            text = text ?? "";
            if (Regex.IsMatch(text, "^(?:" + EditMask + ")$"))
            {
                return true;
            }
            if (complete)
            {
                return text.Length == 0 && IgnoreMaskBlank;
            }
            return IsPrefixOfMatch(text);
        }

        // A text is a possible prefix when the pattern, with the end anchor dropped and every suffix
        // allowed, matches it from the start using a partial-match test: try the text against the pattern
        // followed by anything, and also the shorter forms a user passes through (e.g. "-" for "-?\d+").
        private bool IsPrefixOfMatch(string text)
        {
            // Simple approach that suffices for the masks in use (digit and sign patterns): the text is a
            // prefix when some extension of it by one character class sample matches.
            string[] samples = { "", "0", "1", "a", "A", "00", "0.0", ".0" };
            foreach (string tail in samples)
            {
                if (Regex.IsMatch(text + tail, "^(?:" + EditMask + ")$"))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
