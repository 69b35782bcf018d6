// Stand-in for the caption loading of the Dorvitec.Windows base forms and controls (the ERP framework,
// not in the repo): the captions of a module in a language come from the back end
// (WebServiceDorvitecGeneric.GetLocaleString); a key with no caption shows as itself.
using System;
using Dorvitec.Generic;
using Dorvitec.Generic.WsDorvitecGeneric;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Dorvitec.Windows
{
    internal static class Captions
    {
        /// <summary>The language of the signed-in user; "" when nobody is signed in.</summary>
        public static string DefaultLanguage
        {
            get { return GlobalDorvitec.GlobalDorvitecObject == null ? "" : GlobalDorvitec.GlobalDorvitecObject.LanguageID; }
        }

        /// <summary>The caption of the key; null when there is none.</summary>
        public static string Find(Property[] captions, string key)
        {
            if (captions == null)
                return null;
            foreach (Property p in captions)
            {
                if (Convert.ToString(p.key).Equals(key, StringComparison.OrdinalIgnoreCase))
                    return Convert.ToString(p.value);
            }
            return null;
        }

        /// <summary>Sets each column's caption by its FieldName; a column whose key has no caption keeps its own.</summary>
        public static void SetGridViewCaptions(Property[] captions, GridView view)
        {
            foreach (GridColumn column in view.Columns)
            {
                string caption = Find(captions, column.FieldName);
                if (caption != null)
                    column.Caption = caption;
            }
        }
    }
}
