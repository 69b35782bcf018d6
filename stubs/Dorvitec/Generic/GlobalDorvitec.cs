// Stand-in for Dorvitec.Generic.GlobalDorvitec (the ERP framework, not in the repo): the signed-in
// session (user, language, shop, rights) and the cached options, answered from the back end's data
// store (Stubs.BackEndData). The shell signs the user in; SignIn plays that part.
using System;
using System.Data;
using Stubs;

namespace Dorvitec.Generic
{
    public enum VersionMode
    {
        Standard,
        Professional
    }

    public partial class GlobalDorvitec
    {
        public string UserID = "";
        public string UserName = "";
        public string LanguageID = "";
        public string ShopID = "";
        public DateTime ShopDate = DateTime.Today;

        /// <summary>The session the shell signed in.</summary>
        public static GlobalDorvitec GlobalDorvitecObject;
        public static string StaticUserID = "";
        public static string CustomerMathod = "";
        public static VersionMode VersionMode = VersionMode.Professional;
        public static bool VipMode = false;
        public static bool IsAgentMode = false;

        public RightList RightListObject
        {
            get { return new RightList(UserID); }
        }

        /// <summary>Signs a user of the data in, as the shell does at its start.</summary>
        public static GlobalDorvitec SignIn(string userID)
        {
            DataRow[] rows = BackEndData.Select("Users", "UserID = " + BackEndData.Quote(userID));
            if (rows.Length == 0)
                throw new ArgumentException("Unknown user: " + userID);
            GlobalDorvitec global = new GlobalDorvitec();
            global.UserID = userID;
            global.UserName = Convert.ToString(rows[0]["UserName"]);
            global.LanguageID = Convert.ToString(rows[0]["LanguageID"]);
            global.ShopID = Convert.ToString(rows[0]["ShopID"]);
            GlobalDorvitecObject = global;
            StaticUserID = userID;
            return global;
        }

        /// <summary>The options cached from the back end.</summary>
        public static class CacheManager
        {
            /// <summary>The option's value; "" when the option is not set. Never null.</summary>
            public static string GetOption(string key)
            {
                DataRow[] rows = BackEndData.Select("Options", "Key = " + BackEndData.Quote(key));
                return rows.Length == 0 ? "" : Convert.ToString(rows[0]["Value"]);
            }
        }
    }

    /// <summary>The rights of one user.</summary>
    public partial class RightList
    {
        private readonly string _UserID;

        public RightList(string userID)
        {
            _UserID = userID;
        }

        public bool IsHaveModuleRight(string rightName)
        {
            return BackEndData.Select("UserModuleRights", "UserID = " + BackEndData.Quote(_UserID)
                + " AND RightName = " + BackEndData.Quote(rightName)).Length > 0;
        }

        /// <summary>The user's add/delete/modify/post/read rights for the module; null when the module is not listed.</summary>
        public WsDorvitecGeneric.RightAdd GetRightAddObject(string moduleID)
        {
            DataRow[] rows = BackEndData.Select("UserRightAdd", "UserID = " + BackEndData.Quote(_UserID)
                + " AND ModuleID = " + BackEndData.Quote(moduleID));
            if (rows.Length == 0)
                return null;
            WsDorvitecGeneric.RightAdd right = new WsDorvitecGeneric.RightAdd();
            right.AddNew = (bool)rows[0]["AddNew"];
            right.DeleteRec = (bool)rows[0]["DeleteRec"];
            right.Modify = (bool)rows[0]["Modify"];
            right.Post = (bool)rows[0]["Post"];
            right.ReadRec = (bool)rows[0]["ReadRec"];
            return right;
        }
    }
}
