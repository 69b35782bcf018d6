// Stand-in for Dorvitec.Common.Dictionary, the ERP framework's dictionary lists (not in the
// repo): fills a combo box with a goods' colours ("ID：Name", full-width colon), lengths or sizes
// (in S1..Sn order), from the back end's data store.
using Dorvitec.Generic;
using DevExpress.XtraEditors;

namespace Dorvitec.Common
{
    public partial class Dictionary
    {
        public void GetDictColor(ComboBoxEdit combo, string goodsID)
        {
            combo.Properties.Items.Clear();
            foreach (Dorvitec.Generic.WsDorvitecGeneric.GoodsColor color in WebServiceDorvitecGeneric.ColorList(WebServiceDorvitecGeneric.GoodsRow(goodsID)))
            {
                combo.Properties.Items.Add(color.ColorId + "：" + color.ColorName);
            }
        }

        public void GetDictLong(ComboBoxEdit combo, string goodsID)
        {
            combo.Properties.Items.Clear();
            foreach (string goodsLong in WebServiceDorvitecGeneric.LongList(WebServiceDorvitecGeneric.GoodsRow(goodsID)))
            {
                combo.Properties.Items.Add(goodsLong);
            }
        }

        public void GetDictSize(ComboBoxEdit combo, string goodsID)
        {
            combo.Properties.Items.Clear();
            foreach (string size in WebServiceDorvitecGeneric.SizeList(WebServiceDorvitecGeneric.GoodsRow(goodsID)))
            {
                combo.Properties.Items.Add(size);
            }
        }
    }
}
