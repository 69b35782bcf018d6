// Stand-in for Torvoza.Common.GenericCommon (the ERP framework, not in the repo): grid captions by
// field and image decoding.
using System.Drawing;
using System.IO;
using DevExpress.XtraGrid.Views.Grid;

namespace Torvoza.Common
{
    public partial class GenericCommon
    {
        /// <summary>Gives each listed field's column the caption at the same position; other columns keep theirs.</summary>
        public static void GridViewSetCaption(GridView view, string prefix, string[] fields, string[] captions)
        {
            for (int i = 0; i < fields.Length && i < captions.Length; i++)
            {
                if (view.Columns[fields[i]] != null)
                    view.Columns[fields[i]].Caption = prefix + captions[i];
            }
        }

        public static Image BytesToImage(byte[] bytes)
        {
            using (MemoryStream stream = new MemoryStream(bytes))
                return new Bitmap(Image.FromStream(stream));
        }
    }
}
