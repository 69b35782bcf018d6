// Stand-in for Dorvitec.Common.LanguageManager (the ERP framework, not in the repo): shared captions
// of a section in a language, from the back end's Captions table; the key itself when none is set.
using System;
using System.Data;
using Stubs;

namespace Dorvitec.Common
{
    public partial class LanguageManager
    {
        public static string GetLanguage(string section, string key, string language)
        {
            DataRow[] rows = BackEndData.Select("Captions", "Module = " + BackEndData.Quote(section)
                + " AND Language = " + BackEndData.Quote(language) + " AND Key = " + BackEndData.Quote(key));
            return rows.Length == 0 ? key : Convert.ToString(rows[0]["Value"]);
        }
    }
}
