// Stand-in for Torvoza.Fgs.Agent.Goods, the ERP agent's goods access (not in the repo): the goods
// picture from the GoodsPicture table of the data store.
// src reaches it only fully qualified; the unqualified name Goods in src means
// Dorvitec.Generic.WsDorvitecGeneric.Goods (src/GlobalUsings.cs aliases it).
using System.Data;
using Dorvitec.Generic;

namespace Torvoza.Fgs.Agent
{
    public partial class Goods
    {
        /// <summary>The picture's bytes (an image file), or null when the goods has none.</summary>
        public static byte[] GetGoodsPicture(string goodsID)
        {
            DataRow row = WebServiceDorvitecGeneric.First("GoodsPicture", "GoodsID", goodsID);
            return row == null || row["Picture"] == System.DBNull.Value ? null : (byte[])row["Picture"];
        }
    }
}
