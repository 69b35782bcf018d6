// Stand-in for the ERP back end behind the web services (not in the repo): the lookups every
// back-end stand-in shares (WebServiceDorvitecGeneric/Module, Torvoza.Fgs.Agent, SPromoEx7,
// Dictionary, Utility's price helpers), all answered from Stubs.BackEndData.
// Tables used: Goods, Colors, GoodsColors, GoodsLongs, Sizes, Barcode, PackBarcode, Customer,
// CustomerPrice, Stock, TempSale, Users, UserGoodsRights, Options (stubs/data/erp.xml).
using System;
using System.Collections.Generic;
using System.Data;
using Stubs;

namespace Dorvitec.Generic
{
    public partial class WebServiceDorvitecGeneric
    {
        internal static string Str(object value)
        {
            return value == null || value == DBNull.Value ? "" : Convert.ToString(value).Trim();
        }

        internal static decimal Dec(object value)
        {
            return value == null || value == DBNull.Value ? 0m : Convert.ToDecimal(value);
        }

        internal static int Int(object value)
        {
            int result;
            return value == null || value == DBNull.Value ? 0 : int.TryParse(Convert.ToString(value).Trim(), out result) ? result : 0;
        }

        internal static DataRow First(string table, string column, string value)
        {
            DataRow[] rows = BackEndData.Select(table, column + " = " + BackEndData.Quote((value ?? "").Trim()));
            return rows.Length > 0 ? rows[0] : null;
        }

        internal static string Option(string key)
        {
            DataRow row = First("Options", "Key", key);
            return row == null ? "" : Str(row["Value"]);
        }

        internal static DataRow GoodsRow(string goodsID)
        {
            return First("Goods", "GoodsID", goodsID);
        }

        internal static DataRow CustomerRow(string customerID)
        {
            return First("Customer", "Customer_ID", customerID);
        }

        internal static DataRow UserRow(string userID)
        {
            return First("Users", "UserID", userID);
        }

        internal static bool IsAdmin(string userID)
        {
            DataRow user = UserRow(userID);
            return user != null && user["IsAdmin"] != DBNull.Value && (bool)user["IsAdmin"];
        }

        /// <summary>A user sees the goods of the brands listed for him in UserGoodsRights ("*" = all).</summary>
        internal static bool MaySeeGoods(string userID, DataRow goods)
        {
            if (goods == null)
            {
                return false;
            }
            foreach (DataRow right in BackEndData.Select("UserGoodsRights", "UserID = " + BackEndData.Quote((userID ?? "").Trim())))
            {
                string brand = Str(right["Brand"]);
                if (brand == "*" || brand.Equals(Str(goods["Brand"]), StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        internal static DataRow BarcodeRow(string barcode)
        {
            return First("Barcode", "Barcode", barcode);
        }

        /// <summary>The sizes of the goods' size class, in S1..Sn order.</summary>
        internal static string[] SizeList(DataRow goods)
        {
            List<string> sizes = new List<string>();
            if (goods != null)
            {
                foreach (DataRow row in BackEndData.Table("Sizes").Select("SizeClass = " + BackEndData.Quote(Str(goods["SizeClass"])), "Position"))
                {
                    sizes.Add(Str(row["Size"]));
                }
            }
            return sizes.ToArray();
        }

        /// <summary>"S" + the size's position in the goods' size class, or "" when it is not in it.</summary>
        internal static string SizeField(DataRow goods, string size)
        {
            if (goods == null)
            {
                return "";
            }
            foreach (DataRow row in BackEndData.Table("Sizes").Select("SizeClass = " + BackEndData.Quote(Str(goods["SizeClass"]))))
            {
                if (Str(row["Size"]).Equals((size ?? "").Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    return "S" + Int(row["Position"]);
                }
            }
            return "";
        }

        internal static string[] LongList(DataRow goods)
        {
            List<string> longs = new List<string>();
            if (goods != null)
            {
                foreach (DataRow row in BackEndData.Select("GoodsLongs", "GoodsID = " + BackEndData.Quote(Str(goods["GoodsID"]))))
                {
                    longs.Add(Str(row["Long"]));
                }
            }
            return longs.ToArray();
        }

        internal static string ColorName(string colorID)
        {
            DataRow row = First("Colors", "ColorID", colorID);
            return row == null ? "" : Str(row["ColorName"]);
        }

        internal static WsDorvitecGeneric.GoodsColor[] ColorList(DataRow goods)
        {
            List<WsDorvitecGeneric.GoodsColor> colors = new List<WsDorvitecGeneric.GoodsColor>();
            if (goods != null)
            {
                foreach (DataRow row in BackEndData.Select("GoodsColors", "GoodsID = " + BackEndData.Quote(Str(goods["GoodsID"]))))
                {
                    WsDorvitecGeneric.GoodsColor color = new WsDorvitecGeneric.GoodsColor();
                    color.ColorId = Str(row["ColorID"]);
                    color.ColorName = ColorName(color.ColorId);
                    colors.Add(color);
                }
            }
            return colors.ToArray();
        }

        internal static bool HasColor(DataRow goods, string colorID)
        {
            foreach (WsDorvitecGeneric.GoodsColor color in ColorList(goods))
            {
                if (color.ColorId.Equals((colorID ?? "").Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        internal static bool HasLong(DataRow goods, string goodsLong)
        {
            return Array.Exists(LongList(goods), l => l.Equals((goodsLong ?? "").Trim(), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>A colour box's text "ID：Name" (full-width colon) gives the ID.</summary>
        internal static string ColorIDOfText(string colorText)
        {
            return (colorText ?? "").Split('：')[0].Trim();
        }

        /// <summary>The shop's retail price: its CustomerPrice row (price type ""), else the tag price.</summary>
        internal static decimal RetailPrice(string shopID, DataRow goods)
        {
            DataRow[] rows = BackEndData.Select("CustomerPrice", "Customer_ID = " + BackEndData.Quote((shopID ?? "").Trim())
                + " AND GoodsID = " + BackEndData.Quote(Str(goods["GoodsID"])) + " AND PriceType = ''");
            if (rows.Length > 0 && Dec(rows[0]["RetailPrice"]) > 0)
            {
                return Dec(rows[0]["RetailPrice"]);
            }
            return Dec(goods["UnitPrice"]);
        }

        /// <summary>
        /// The customer's batch price of the goods for a price type: the CustomerPrice row of that
        /// type, else of type "", else tag price × the customer's Discount; null when the customer
        /// or the goods is unknown.
        /// </summary>
        internal static decimal? BatchPrice(string customerID, string goodsID, string priceType)
        {
            DataRow customer = CustomerRow(customerID);
            DataRow goods = GoodsRow(goodsID);
            if (customer == null || goods == null)
            {
                return null;
            }
            string filter = "Customer_ID = " + BackEndData.Quote(Str(customer["Customer_ID"])) + " AND GoodsID = " + BackEndData.Quote(Str(goods["GoodsID"]));
            foreach (string type in new string[] { (priceType ?? "").Trim(), "" })
            {
                DataRow[] rows = BackEndData.Select("CustomerPrice", filter + " AND PriceType = " + BackEndData.Quote(type));
                if (rows.Length > 0 && Dec(rows[0]["BatchPrice"]) > 0)
                {
                    return Dec(rows[0]["BatchPrice"]);
                }
            }
            return Math.Round(Dec(goods["UnitPrice"]) * Dec(customer["Discount"]), 2);
        }

        /// <summary>
        /// Stock of one cell (shop or warehouse, goods, colour, length, size column S1..Sn); with
        /// lessTempSales the quantities held in TempSale (sales saved but not posted) are taken off.
        /// </summary>
        internal static int StockOf(string placeID, string goodsID, string colorID, string goodsLong, string fieldName, bool lessTempSales)
        {
            string filter = "Customer_ID = " + BackEndData.Quote((placeID ?? "").Trim()) + " AND Goods_No = " + BackEndData.Quote((goodsID ?? "").Trim())
                + " AND ColorID = " + BackEndData.Quote((colorID ?? "").Trim()) + " AND Long = " + BackEndData.Quote((goodsLong ?? "").Trim());
            int stock = SumField("Stock", filter, fieldName);
            if (lessTempSales)
            {
                stock -= SumField("TempSale", filter, fieldName);
            }
            return stock;
        }

        private static int SumField(string table, string filter, string fieldName)
        {
            DataTable dt = BackEndData.Table(table);
            if (string.IsNullOrEmpty(fieldName) || !dt.Columns.Contains(fieldName))
            {
                return 0;
            }
            int sum = 0;
            foreach (DataRow row in dt.Select(filter))
            {
                sum += Int(row[fieldName]);
            }
            return sum;
        }

        internal static WsDorvitecGeneric.Goods ToGoods(DataRow row)
        {
            WsDorvitecGeneric.Goods goods = new WsDorvitecGeneric.Goods();
            goods.GoodsId = Str(row["GoodsID"]);
            goods.GoodsName = Str(row["GoodsName"]);
            goods.HelpRemember = Str(row["HelpRemember"]);
            goods.InputDate = row["InputDate"] == DBNull.Value ? DateTime.Today : (DateTime)row["InputDate"];
            goods.Brand = Str(row["Brand"]);
            goods.Category = Str(row["Category"]);
            goods.Range = Str(row["Range"]);
            goods.Pattern = Str(row["Pattern"]);
            goods.Year = Str(row["Year"]);
            goods.Season = Str(row["Season"]);
            goods.Unit = Str(row["Unit"]);
            goods.Sex = Str(row["Sex"]);
            goods.Material = Str(row["Material"]);
            goods.Material1 = Str(row["Material1"]);
            goods.Material2 = Str(row["Material2"]);
            goods.Material3 = Str(row["Material3"]);
            goods.InsideMaterial = Str(row["InsideMaterial"]);
            goods.FillMaterial = Str(row["FillMaterial"]);
            goods.Authorisation = Str(row["Authorisation"]);
            goods.Item = Str(row["Item"]);
            goods.ManuFacturer = Str(row["ManuFacturer"]);
            goods.Supply_no = Str(row["Supply_no"]);
            goods.ProducingArea = Str(row["ProducingArea"]);
            goods.ExecuteStandard = Str(row["ExecuteStandard"]);
            goods.NewOld = Str(row["NewOld"]);
            goods.GoodsRemark = Str(row["GoodsRemark"]);
            goods.SizeClass = Str(row["SizeClass"]);
            goods.UnitPrice = Dec(row["UnitPrice"]);
            return goods;
        }

        internal static WsDorvitecGeneric.Goods2 ToGoods2(DataRow barcode, DataRow goods, decimal price)
        {
            WsDorvitecGeneric.Goods2 goods2 = new WsDorvitecGeneric.Goods2();
            goods2.Barcode = Str(barcode["Barcode"]);
            goods2.GoodsId = Str(goods["GoodsID"]);
            goods2.GoodsName = Str(goods["GoodsName"]);
            goods2.Pattern = Str(goods["Pattern"]);
            goods2.Item = Str(goods["Item"]);
            goods2.Brand = Str(goods["Brand"]);
            goods2.UnitPrice = price;
            goods2.ColorId = Str(barcode["ColorID"]);
            goods2.ColorName = ColorName(goods2.ColorId);
            goods2.GoodsLong = Str(barcode["Long"]);
            goods2.GoodsSize = Str(barcode["Size"]);
            return goods2;
        }

        /// <summary>
        /// The rows of a listing that pass a filter DataSet (rows ID/Data, as Utility.GetFilterDataSet
        /// and AddFilter build them): an ID naming a column of the listing keeps the rows whose value
        /// equals Data (bool columns: "1"/"true"); IDs starting with "__" carry context and are read
        /// by the caller; other IDs are ignored.
        /// </summary>
        internal static DataTable ApplyFilter(DataTable listing, DataSet filter)
        {
            DataTable result = listing.Clone();
            foreach (DataRow row in listing.Rows)
            {
                bool keep = true;
                foreach (KeyValuePair<string, string> pair in FilterPairs(filter))
                {
                    if (pair.Key.StartsWith("__") || !listing.Columns.Contains(pair.Key))
                    {
                        continue;
                    }
                    DataColumn column = listing.Columns[pair.Key];
                    if (column.DataType == typeof(bool))
                    {
                        bool wanted = pair.Value == "1" || pair.Value.Equals("true", StringComparison.OrdinalIgnoreCase);
                        keep &= row[column] != DBNull.Value && (bool)row[column] == wanted;
                    }
                    else
                    {
                        keep &= Str(row[column]).Equals(pair.Value, StringComparison.OrdinalIgnoreCase);
                    }
                }
                if (keep)
                {
                    result.ImportRow(row);
                }
            }
            return result;
        }

        internal static List<KeyValuePair<string, string>> FilterPairs(DataSet filter)
        {
            List<KeyValuePair<string, string>> pairs = new List<KeyValuePair<string, string>>();
            if (filter != null && filter.Tables.Count > 0 && filter.Tables[0].Columns.Contains("ID") && filter.Tables[0].Columns.Contains("Data"))
            {
                foreach (DataRow row in filter.Tables[0].Rows)
                {
                    pairs.Add(new KeyValuePair<string, string>(Str(row["ID"]), Str(row["Data"])));
                }
            }
            return pairs;
        }

        /// <summary>The value of a context filter such as "__UserNO" (ID compared ignoring case), or "".</summary>
        internal static string FilterValue(DataSet filter, string id)
        {
            foreach (KeyValuePair<string, string> pair in FilterPairs(filter))
            {
                if (pair.Key.Equals(id, StringComparison.OrdinalIgnoreCase))
                {
                    return pair.Value;
                }
            }
            return "";
        }
    }
}
