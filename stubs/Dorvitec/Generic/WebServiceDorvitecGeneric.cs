// Stand-in for Dorvitec.Generic.WebServiceDorvitecGeneric, the proxy of the ERP's generic web
// service (not in the repo). It answers in-process from the data store (Stubs.BackEndData): goods,
// barcodes, colours/lengths/sizes, customers, prices, options and captions. Each call sets
// ReturnID/ReturnMessage: > 0 found, 0 nothing found, < 0 error.
using System;
using System.Collections.Generic;
using System.Data;
using Stubs;

namespace Dorvitec.Generic
{
    public partial class WebServiceDorvitecGeneric : WebServiceDorvitecBase
    {
        /// <summary>The value of an option of the Options table, "" when it is missing.</summary>
        public string GetOptions(string key)
        {
            DataRow row = First("Options", "Key", key);
            SetReturn(row == null ? 0 : 1, row == null ? "选项不存在" : "");
            return row == null ? "" : Str(row["Value"]);
        }

        /// <summary>The captions of a module in a language (Captions table).</summary>
        public WsDorvitecGeneric.Property[] GetLocaleString(string moduleID, string language)
        {
            List<WsDorvitecGeneric.Property> captions = new List<WsDorvitecGeneric.Property>();
            foreach (DataRow row in BackEndData.Select("Captions", "Module = " + BackEndData.Quote(moduleID) + " AND Language = " + BackEndData.Quote(language)))
            {
                WsDorvitecGeneric.Property property = new WsDorvitecGeneric.Property();
                property.key = Str(row["Key"]);
                property.value = Str(row["Value"]);
                captions.Add(property);
            }
            SetReturn(1, "");
            return captions.ToArray();
        }

        /// <summary>True when the goods exists and the user has a right to it.</summary>
        public bool IsExistGoods(string userID, string goodsID)
        {
            bool exists = MaySeeGoods(userID, GoodsRow(goodsID));
            SetReturn(exists ? 1 : 0, exists ? "" : "该货号不存在或者没有该货号的权限");
            return exists;
        }

        /// <summary>True when the barcode exists, its goods exists and the user has a right to it.</summary>
        public bool IsExistBarcode(string userID, string barcode)
        {
            DataRow code = BarcodeRow(barcode);
            bool exists = code != null && MaySeeGoods(userID, GoodsRow(Str(code["Goods_No"])));
            SetReturn(exists ? 1 : 0, exists ? "" : "该条码不存在或者没有该货品的权限");
            return exists;
        }

        /// <summary>The goods with its tag price; null (ReturnID 0) when unknown, ReturnID -1 for an empty number.</summary>
        public WsDorvitecGeneric.Goods GetGoods(string goodsID)
        {
            if (string.IsNullOrEmpty((goodsID ?? "").Trim()))
            {
                SetReturn(-1, "货号不能为空");
                return null;
            }
            DataRow goods = GoodsRow(goodsID);
            SetReturn(goods == null ? 0 : 1, goods == null ? "货号不存在" : "");
            return goods == null ? null : ToGoods(goods);
        }

        /// <summary>The goods when it exists and the user has a right to it, else null.</summary>
        public WsDorvitecGeneric.Goods GetGoodsByUser(string userID, string goodsID)
        {
            DataRow goods = GoodsRow(goodsID);
            if (goods == null)
            {
                SetReturn(0, "货号不存在");
                return null;
            }
            if (!MaySeeGoods(userID, goods))
            {
                SetReturn(-2, "没有该货号的权限");
                return null;
            }
            SetReturn(1, "");
            return ToGoods(goods);
        }

        /// <summary>
        /// The goods of a goods-number entry in a shop: colour ("ID：Name"), length and size must be
        /// the goods' own; UnitPrice is the shop's retail price. ReturnID 1, 0 (unknown goods,
        /// colour, length or size), -1 (unknown shop).
        /// </summary>
        public WsDorvitecGeneric.Goods GetGoods2ByDetail(string goodsID, string shopID, string colorText, string goodsLong, string goodsSize)
        {
            DataRow goods = GoodsRow(goodsID);
            string colorID = ColorIDOfText(colorText);
            if (CustomerRow(shopID) == null)
            {
                SetReturn(-1, "店铺不存在");
                return null;
            }
            if (goods == null || !HasColor(goods, colorID) || !HasLong(goods, goodsLong) || SizeField(goods, goodsSize) == "")
            {
                SetReturn(0, "货品不存在");
                return null;
            }
            WsDorvitecGeneric.Goods result = ToGoods(goods);
            result.UnitPrice = RetailPrice(shopID, goods);
            result.ColorId = colorID;
            result.ColorName = ColorName(colorID);
            result.GoodsLong = (goodsLong ?? "").Trim();
            result.GoodsSize = (goodsSize ?? "").Trim();
            SetReturn(1, "");
            return result;
        }

        /// <summary>The goods cell of a barcode with the tag price; null (ReturnID 0) when unknown.</summary>
        public WsDorvitecGeneric.Goods2 GetGoods2ByBarcode(string barcode)
        {
            DataRow code = BarcodeRow(barcode);
            DataRow goods = code == null ? null : GoodsRow(Str(code["Goods_No"]));
            if (goods == null)
            {
                SetReturn(0, "条码不存在");
                return null;
            }
            SetReturn(1, "");
            return ToGoods2(code, goods, Dec(goods["UnitPrice"]));
        }

        /// <summary>As GetGoods2ByBarcode with the shop's retail price; ReturnID -1 for an unknown shop.</summary>
        public WsDorvitecGeneric.Goods2 GetGoods2ByBarcode2(string barcode, string shopID)
        {
            if (CustomerRow(shopID) == null)
            {
                SetReturn(-1, "店铺不存在");
                return null;
            }
            WsDorvitecGeneric.Goods2 goods2 = GetGoods2ByBarcode(barcode);
            if (goods2 != null)
            {
                goods2.UnitPrice = RetailPrice(shopID, GoodsRow(goods2.GoodsId));
            }
            return goods2;
        }

        /// <summary>The customer (shop); never null: an unknown id gives an empty record (ReturnID 0).</summary>
        public WsDorvitecGeneric.Customer GetCustomer(string customerID)
        {
            WsDorvitecGeneric.Customer customer = new WsDorvitecGeneric.Customer();
            DataRow row = CustomerRow(customerID);
            if (row == null)
            {
                customer.CustomerId = (customerID ?? "").Trim();
                SetReturn(0, "客户不存在");
                return customer;
            }
            customer.CustomerId = Str(row["Customer_ID"]);
            customer.CustomerAbbrev = Str(row["Abbrev"]);
            customer.CustomerName = Str(row["Customer_na"]);
            customer.ParentId = Str(row["ParentID"]);
            customer.CustomerType = Str(row["CustomerType"]);
            customer.AllowMinusStock = row["AllowMinusStock"] != DBNull.Value && (bool)row["AllowMinusStock"];
            customer.Discount = Dec(row["Discount"]);
            SetReturn(1, "");
            return customer;
        }

        /// <summary>"S" + the size's position in the goods' size class ("" and ReturnID 0 when not in it).</summary>
        public string GetSizeFieldName(string goodsID, string size)
        {
            string field = SizeField(GoodsRow(goodsID), size);
            SetReturn(field == "" ? 0 : 1, field == "" ? "尺码不存在" : "");
            return field;
        }

        /// <summary>The sizes of the goods' size class in S1..Sn order (empty, ReturnID 0, when none).</summary>
        public string[] GetGoodsSizeList(string goodsID)
        {
            string[] sizes = SizeList(GoodsRow(goodsID));
            SetReturn(sizes.Length > 0 ? 1 : 0, sizes.Length > 0 ? "" : "没有尺码");
            return sizes;
        }

        public WsDorvitecGeneric.GoodsColor[] GetGoodsColorList(string goodsID)
        {
            WsDorvitecGeneric.GoodsColor[] colors = ColorList(GoodsRow(goodsID));
            SetReturn(colors.Length > 0 ? 1 : 0, colors.Length > 0 ? "" : "没有颜色");
            return colors;
        }

        public string[] GetGoodsLongList(string goodsID)
        {
            string[] longs = LongList(GoodsRow(goodsID));
            SetReturn(longs.Length > 0 ? 1 : 0, longs.Length > 0 ? "" : "没有内长");
            return longs;
        }

        /// <summary>The customer's batch price (DpPrice) of the goods; null when customer or goods is unknown.</summary>
        public WsDorvitecGeneric.CustomerGoodsPrice GetPriceByBatch(string customerID, string goodsID)
        {
            decimal? price = BatchPrice(customerID, goodsID, "");
            if (price == null)
            {
                SetReturn(0, "没有价格");
                return null;
            }
            WsDorvitecGeneric.CustomerGoodsPrice result = new WsDorvitecGeneric.CustomerGoodsPrice();
            result.CustomerId = (customerID ?? "").Trim();
            result.GoodsId = Str(GoodsRow(goodsID)["GoodsID"]);
            result.DpPrice = price.Value;
            result.UnitPrice = Dec(GoodsRow(goodsID)["UnitPrice"]);
            result.Discount = result.UnitPrice == 0 ? 0 : Math.Round(result.DpPrice / result.UnitPrice, 4);
            SetReturn(1, "");
            return result;
        }

        /// <summary>
        /// A DataSet whose table "Price" has one row (GoodsID, UnitPrice = the shop's retail price,
        /// DpPrice = tag price), or none when the goods is unknown.
        /// </summary>
        public DataSet GetPriceByRetail(string shopID, string goodsID)
        {
            DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add("Price");
            dt.Columns.Add("GoodsID", typeof(string));
            dt.Columns.Add("UnitPrice", typeof(decimal));
            dt.Columns.Add("DpPrice", typeof(decimal));
            DataRow goods = GoodsRow(goodsID);
            if (goods != null)
            {
                dt.Rows.Add(Str(goods["GoodsID"]), RetailPrice(shopID, goods), Dec(goods["UnitPrice"]));
            }
            SetReturn(dt.Rows.Count, dt.Rows.Count > 0 ? "" : "货号不存在");
            return ds;
        }

        /// <summary>The goods the user may see (GoodsID, GoodsName, HelpRemember), for the goods picker.</summary>
        public DataTable GetGoodsListByUser(string userID)
        {
            DataTable dt = new DataTable("Goods");
            dt.Columns.Add("GoodsID", typeof(string));
            dt.Columns.Add("GoodsName", typeof(string));
            dt.Columns.Add("HelpRemember", typeof(string));
            foreach (DataRow goods in BackEndData.Table("Goods").Select("", "GoodsID"))
            {
                if (MaySeeGoods(userID, goods))
                {
                    dt.Rows.Add(Str(goods["GoodsID"]), Str(goods["GoodsName"]), Str(goods["HelpRemember"]));
                }
            }
            SetReturn(dt.Rows.Count, "");
            return dt;
        }
    }
}
