// Stand-in for the back-end helpers of Dorvitec.Common.Utility (the ERP framework, not in the
// repo): the filter DataSet the agent's Find calls take, and the batch price fillers, which write a
// price column of a goods table (rows keyed by GoodsID) from the data store's prices:
//   tag price = Goods.UnitPrice; a customer's retail price = its CustomerPrice row (price type ""),
//   else the tag price; a customer's batch price for a price type = its CustomerPrice row of that
//   type, else of type "", else tag price × Customer.Discount.
using System.Data;
using Dorvitec.Generic;

namespace Dorvitec.Common
{
    public partial class Utility
    {
        /// <summary>An empty filter: a DataSet with one table "Filter" of columns ID and Data.</summary>
        public static DataSet GetFilterDataSet()
        {
            DataSet ds = new DataSet("Filter");
            DataTable dt = ds.Tables.Add("Filter");
            dt.Columns.Add("ID", typeof(string));
            dt.Columns.Add("Data", typeof(string));
            return ds;
        }

        /// <summary>Adds one filter row (ID = field or context key, Data = value).</summary>
        public static void AddFilter(string id, object data, DataTable filter)
        {
            DataRow dr = filter.NewRow();
            dr["ID"] = id;
            dr["Data"] = data;
            filter.Rows.Add(dr);
        }

        /// <summary>Fills the UnitPrice column (tag price) of every goods row; nothing when the customer is unknown.</summary>
        public static void GetDpPriceByBatch(string shopID, string customerID, DataTable goodsTable)
        {
            string customer = string.IsNullOrEmpty((shopID ?? "").Trim()) ? customerID : shopID;
            if (goodsTable == null || WebServiceDorvitecGeneric.CustomerRow(customer) == null)
            {
                return;
            }
            foreach (DataRow row in goodsTable.Rows)
            {
                DataRow goods = WebServiceDorvitecGeneric.GoodsRow(WebServiceDorvitecGeneric.Str(row["GoodsID"]));
                if (row.RowState != DataRowState.Deleted && goods != null)
                {
                    row["UnitPrice"] = WebServiceDorvitecGeneric.Dec(goods["UnitPrice"]);
                }
            }
        }

        /// <summary>
        /// Writes the customer's price of a kind ("DpPrice" = tag price, "RetailPrice", "BatchPrice")
        /// of the goods listed in source into targetField of the target rows with the same GoodsID;
        /// without overwrite only empty cells are filled.
        /// </summary>
        public static void GetBatchRetailPrice(DataTable source, DataTable target, string customerID, string targetField, string priceKind, bool overwrite)
        {
            if (source == null || target == null || WebServiceDorvitecGeneric.CustomerRow(customerID) == null)
            {
                return;
            }
            foreach (DataRow row in source.Select())
            {
                DataRow goods = WebServiceDorvitecGeneric.GoodsRow(WebServiceDorvitecGeneric.Str(row["GoodsID"]));
                if (goods == null)
                {
                    continue;
                }
                decimal price;
                if (priceKind == "RetailPrice")
                {
                    price = WebServiceDorvitecGeneric.RetailPrice(customerID, goods);
                }
                else if (priceKind == "BatchPrice")
                {
                    price = WebServiceDorvitecGeneric.BatchPrice(customerID, WebServiceDorvitecGeneric.Str(goods["GoodsID"]), "").Value;
                }
                else
                {
                    price = WebServiceDorvitecGeneric.Dec(goods["UnitPrice"]);
                }
                SetPrice(target, WebServiceDorvitecGeneric.Str(goods["GoodsID"]), "GoodsID", targetField, price, overwrite);
            }
        }

        /// <summary>
        /// Writes the customer's batch (balance) price for the price type of each goods in source into
        /// priceField of the target rows with the same goods (goodsField, "" = GoodsID); without
        /// overwrite only empty cells are filled. With clearUnknown, rows whose goods or customer is
        /// unknown get an empty price.
        /// </summary>
        public static void GetBatchBalancePriceByBatch(DataTable source, string customerID, DataTable target, string priceType, string priceField, bool overwrite, string goodsField, bool clearUnknown)
        {
            if (source == null || target == null)
            {
                return;
            }
            string field = string.IsNullOrEmpty(goodsField) ? "GoodsID" : goodsField;
            foreach (DataRow row in source.Select())
            {
                string goodsID = WebServiceDorvitecGeneric.Str(row[field]);
                decimal? price = WebServiceDorvitecGeneric.BatchPrice(customerID, goodsID, priceType);
                if (price != null)
                {
                    SetPrice(target, goodsID, field, priceField, price.Value, overwrite);
                }
                else if (clearUnknown)
                {
                    foreach (DataRow dr in target.Select(field + " = '" + goodsID.Replace("'", "''") + "'"))
                    {
                        dr[priceField] = System.DBNull.Value;
                    }
                }
            }
        }

        private static void SetPrice(DataTable target, string goodsID, string goodsField, string priceField, decimal price, bool overwrite)
        {
            foreach (DataRow dr in target.Select(goodsField + " = '" + goodsID.Replace("'", "''") + "'"))
            {
                if (overwrite || dr[priceField] == System.DBNull.Value)
                {
                    dr[priceField] = price;
                }
            }
        }
    }
}
