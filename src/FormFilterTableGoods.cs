/*
 * Sets up the inherited filter dialog over the goods list the web service returns for the
 * session's user, keyed on GoodsID;HelpRemember.
 */
using Dorvitec.Generic;

namespace QuabeNia
{
    /// <summary>
    /// 货品选择：列出当前用户有权限的货品，按货号或助记码过滤。
    /// </summary>
    public class FormFilterTableGoods : FormFilterTable
    {
        public FormFilterTableGoods(GlobalDorvitec globalDorvitec)
        {
            FilterFieldID = "GoodsID;HelpRemember";
            FilterTable = new WebServiceDorvitecGeneric().GetGoodsListByUser(globalDorvitec.UserID);
        }
    }
}
