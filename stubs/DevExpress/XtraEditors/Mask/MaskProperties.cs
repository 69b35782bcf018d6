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
            IgnoreMaskBlank = true;
        }

        public MaskType MaskType { get; set; }

        public string EditMask { get; set; }

        public bool IgnoreMaskBlank { get; set; }

        /// <summary>
        /// True when typed text may stand in an editor with this mask. A RegEx mask must match the whole
        /// text, or the text must be a start that one more typed character turns into a match (enough for
        /// the sign-and-digit masks in use, e.g. "-" under "-?\d+"). Other mask types accept anything.
        /// </summary>
        public bool IsAcceptable(string text)
        {
            if (MaskType != MaskType.RegEx && MaskType != MaskType.Regular || string.IsNullOrEmpty(EditMask))
            {
                return true;
            }
            text = text ?? "";
            if (text.Length == 0 && IgnoreMaskBlank)
            {
                return true;
            }
            string[] tails = { "", "0", "a", "A", "." };
            foreach (string tail in tails)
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
