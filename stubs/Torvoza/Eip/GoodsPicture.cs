// Stand-in for Torvoza.Eip.Controls.GoodsPicture (the ERP framework, not in the repo): a picture box
// that shows a goods picture, fetched from the back end by goods number or handed in.
using System.Drawing;
using System.Windows.Forms;

namespace Torvoza.Eip.Controls
{
    public partial class GoodsPicture : UserControl
    {
        private readonly PictureBox _Picture = new PictureBox();

        public GoodsPicture()
        {
            _Picture.Dock = DockStyle.Fill;
            _Picture.SizeMode = PictureBoxSizeMode.Zoom;
            Controls.Add(_Picture);
        }

        public Image Image
        {
            get { return _Picture.Image; }
        }

        public void ClearPicture()
        {
            _Picture.Image = null;
        }

        public void ShowPicture(Image image)
        {
            _Picture.Image = image;
        }

        /// <summary>Loads the goods' picture from the back end; none leaves the box clear.</summary>
        public void ShowGoodsPicture(string goodsNo)
        {
            byte[] bytes = Torvoza.Fgs.Agent.Goods.GetGoodsPicture(goodsNo);
            _Picture.Image = bytes == null ? null : Torvoza.Common.GenericCommon.BytesToImage(bytes);
        }
    }
}
