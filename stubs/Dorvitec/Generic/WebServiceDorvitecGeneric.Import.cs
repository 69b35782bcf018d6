// Stand-in for the collector-file lookups of Dorvitec.Generic.WebServiceDorvitecGeneric (ERP web
// service, not in the repo): GetGoodsInfoByBarcode / GetGoodsInfoByBarcodeEx take the file's rows
// (条形码 barcode, 数量 quantity, optional 箱号 carton) and answer one row per input row, in the
// columns and types of the scan dialogs' goods table, with Status:
//   1 accepted; -1 unknown barcode; -2 no right to the goods; -3 stock too low (StockQuantity =
//   what is left); -4 the barcode's goods does not exist; -5/-6/-7 the barcode's colour / length /
//   size is not one of the goods'.
// Rows of the same cell draw on the same stock one after the other. With option Packing = "1" a
// pack barcode counts as its base barcode × the pack quantity.
using System;
using System.Collections.Generic;
using System.Data;
using Stubs;

namespace Dorvitec.Generic
{
    public partial class WebServiceDorvitecGeneric
    {
        /// <summary>Looks up the rows of ds.Tables[0] for a shop (stock and retail price of that shop).</summary>
        public DataSet GetGoodsInfoByBarcode(string userID, string shopID, DataSet ds, bool isCheckStock, bool isSaveToTempTable)
        {
            return LookupBarcodes(userID, shopID, shopID, ds, isCheckStock, isSaveToTempTable, true, true, false);
        }

        /// <summary>
        /// As GetGoodsInfoByBarcode, plus CartonMark (from 箱号). Stock is taken from the shop, or the
        /// warehouse when no shop is given; isRetailPrice gives the shop's retail price instead of the
        /// tag price; isCheckRight turns the goods-right check (Status -2) on.
        /// </summary>
        public DataSet GetGoodsInfoByBarcodeEx(string userID, string shopID, string warehouseNo, DataSet ds, bool isCheckStock, bool isSaveToTempTable, bool isRetailPrice, bool isCheckRight)
        {
            string stockPlace = string.IsNullOrEmpty((shopID ?? "").Trim()) ? warehouseNo : shopID;
            return LookupBarcodes(userID, shopID, stockPlace, ds, isCheckStock, isSaveToTempTable, isRetailPrice, isCheckRight, true);
        }

        private DataSet LookupBarcodes(string userID, string shopID, string stockPlace, DataSet ds, bool checkStock, bool lessTempSales, bool retailPrice, bool checkRight, bool withCarton)
        {
            DataSet result = new DataSet();
            DataTable dt = result.Tables.Add("GoodsTable");
            dt.Columns.Add("Barcode", typeof(string));
            dt.Columns.Add("Counts", typeof(int));
            dt.Columns.Add("GoodsID", typeof(string));
            dt.Columns.Add("GoodsName", typeof(string));
            dt.Columns.Add("Pattern", typeof(string));
            dt.Columns.Add("Item", typeof(string));
            dt.Columns.Add("UnitPrice", typeof(decimal));
            dt.Columns.Add("ColorID", typeof(string));
            dt.Columns.Add("ColorName", typeof(string));
            dt.Columns.Add("GoodsLong", typeof(string));
            dt.Columns.Add("GoodsSize", typeof(string));
            dt.Columns.Add("FieldName", typeof(string));
            dt.Columns.Add("StockQuantity", typeof(int));
            dt.Columns.Add("Status", typeof(int));
            dt.Columns.Add("Brand", typeof(string));
            if (withCarton)
            {
                dt.Columns.Add("CartonMark", typeof(string));
            }

            if (UserRow(userID) == null)
            {
                SetReturn(-1, "用户不存在");
                return result;
            }
            if (ds == null || ds.Tables.Count == 0 || !ds.Tables[0].Columns.Contains("条形码"))
            {
                SetReturn(-1, "条码数据格式不正确");
                return result;
            }

            DataRow place = CustomerRow(stockPlace);
            bool allowMinus = place != null && place["AllowMinusStock"] != DBNull.Value && (bool)place["AllowMinusStock"];
            bool packing = Option("Packing") == "1";
            DataTable input = ds.Tables[0];
            Dictionary<string, int> taken = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            int accepted = 0;
            foreach (DataRow line in input.Rows)
            {
                string barcode = Str(line["条形码"]);
                int counts = input.Columns.Contains("数量") ? Int(line["数量"]) : 1;
                if (packing)
                {
                    DataRow pack = First("PackBarcode", "PackBarcode", barcode);
                    if (pack != null)
                    {
                        barcode = Str(pack["Barcode"]);
                        counts *= Int(pack["Quantity"]);
                    }
                }
                DataRow dr = dt.NewRow();
                dr["Barcode"] = barcode;
                dr["Counts"] = counts;
                if (withCarton)
                {
                    dr["CartonMark"] = input.Columns.Contains("箱号") ? Str(line["箱号"]) : "";
                }
                dr["Status"] = CheckBarcodeLine(dr, userID, shopID, stockPlace, checkStock && !allowMinus, lessTempSales, retailPrice, checkRight, taken);
                if ((int)dr["Status"] == 1)
                {
                    accepted++;
                }
                dt.Rows.Add(dr);
            }
            SetReturn(accepted, "");
            return result;
        }

        /// <summary>Fills one result row from its Barcode and Counts and returns its Status.</summary>
        private static int CheckBarcodeLine(DataRow dr, string userID, string shopID, string stockPlace, bool checkStock, bool lessTempSales, bool retailPrice, bool checkRight, Dictionary<string, int> taken)
        {
            DataRow code = BarcodeRow(Str(dr["Barcode"]));
            if (code == null)
            {
                return -1;
            }
            dr["GoodsID"] = Str(code["Goods_No"]);
            dr["ColorID"] = Str(code["ColorID"]);
            dr["ColorName"] = ColorName(Str(code["ColorID"]));
            dr["GoodsLong"] = Str(code["Long"]);
            dr["GoodsSize"] = Str(code["Size"]);
            DataRow goods = GoodsRow(Str(code["Goods_No"]));
            if (goods == null)
            {
                return -4;
            }
            dr["GoodsName"] = Str(goods["GoodsName"]);
            dr["Pattern"] = Str(goods["Pattern"]);
            dr["Item"] = Str(goods["Item"]);
            dr["Brand"] = Str(goods["Brand"]);
            dr["UnitPrice"] = retailPrice && CustomerRow(shopID) != null ? RetailPrice(shopID, goods) : Dec(goods["UnitPrice"]);
            if (checkRight && !MaySeeGoods(userID, goods))
            {
                return -2;
            }
            if (!HasColor(goods, Str(code["ColorID"])))
            {
                return -5;
            }
            if (!HasLong(goods, Str(code["Long"])))
            {
                return -6;
            }
            string field = SizeField(goods, Str(code["Size"]));
            if (field == "")
            {
                return -7;
            }
            dr["FieldName"] = field;
            if (checkStock)
            {
                string cell = Str(code["Goods_No"]) + "|" + Str(code["ColorID"]) + "|" + Str(code["Long"]) + "|" + field;
                int used = taken.ContainsKey(cell) ? taken[cell] : 0;
                int left = StockOf(stockPlace, Str(code["Goods_No"]), Str(code["ColorID"]), Str(code["Long"]), field, lessTempSales) - used;
                dr["StockQuantity"] = left;
                if ((int)dr["Counts"] > left)
                {
                    return -3;
                }
                taken[cell] = used + (int)dr["Counts"];
            }
            return 1;
        }
    }
}
