// Stand-in for Dorvitec.Generic.GenericObject (the ERP framework, not in the repo): conversion and
// table helpers, the offline flag and the text log.
using System;
using System.Data;
using System.IO;

namespace Dorvitec.Generic
{
    public partial class GenericObject
    {
        /// <summary>This client always works online against the back end.</summary>
        public static bool IsOffline = false;

        /// <summary>The log file: QUABENIA_LOG, else log/QuabeNia.log beside the program.</summary>
        public static string LogFile
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("QUABENIA_LOG");
                return string.IsNullOrEmpty(path) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log", "QuabeNia.log") : path;
            }
        }

        public static void WriteTextLog(string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(LogFile)));
            File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + Environment.NewLine);
        }

        public static string ConvertToString(object value)
        {
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }

        public static decimal ConvertToDecimal(object value)
        {
            decimal result;
            return decimal.TryParse(ConvertToString(value).Trim(), out result) ? result : 0m;
        }

        /// <summary>The whole part of the value; 0 when it is empty or not a number.</summary>
        public static int ConvertToInt(object value)
        {
            return (int)Math.Truncate(ConvertToDecimal(value));
        }

        public static bool IsHasRow(DataTable table)
        {
            return table != null && table.Rows.Count > 0;
        }

        /// <summary>True for true, "1" and "true".</summary>
        public static bool IsCheck(object value)
        {
            string text = ConvertToString(value).Trim();
            return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The part before the separator ("ID：Name" gives "ID"); the whole text when there is none.</summary>
        public static string SplitID(string text, string separator)
        {
            text = text ?? "";
            int index = text.IndexOf(separator, StringComparison.Ordinal);
            return index < 0 ? text : text.Substring(0, index);
        }

        /// <summary>The first row the filter selects; null when none does.</summary>
        public static DataRow GetDataRowByDataTableSelect(DataTable table, string filter)
        {
            if (table == null)
                return null;
            DataRow[] rows = table.Select(filter);
            return rows.Length > 0 ? rows[0] : null;
        }
    }

    /// <summary>Carries one object, such as the id of the row to display.</summary>
    public partial class ObjectEventArgs : EventArgs
    {
        public object ObjectDorvitec;
    }

    /// <summary>How the shop works with a bill; English and Chinese names as the callers write them.</summary>
    public enum ShopWorkType
    {
        Default, 未定义, 出货单, 配货单, _300订货单, _300,
        DispatchIn, DispatchOut, Fee, Fund, BuyingCheckWork, CheckWarehouse, PakingWork, PuReturn, Pureceipt,
        WarehouseBack, WarehouseBalance, WarehouseMoveIn, WarehouseMoveOut, WarehouseReturned, WarehouseSale,
        GetCarton, GetSorting, GetApply, GetApplyOut, AgentPurchase, AgentPuReceipt, OtherStorage, AgentShopTin,
        AgentRenotice, AgentPurchasePuReturn, AgentDealeReturn, AgentPuReNoticePuReturn, GetSubscription,
        GetSubscriptionCF, GetShopMove, WareLoadOutCarton
    }
}
