// Stand-in for Dorvitec.Windows.UserControlDorvitec (the ERP framework, not in the repo): the base of
// the module's controls, with a back-end proxy, the loaded captions, the language and the last result.
using System.Windows.Forms;
using Dorvitec.Generic;
using Dorvitec.Generic.WsDorvitecGeneric;

namespace Dorvitec.Windows
{
    public partial class UserControlDorvitec : UserControl
    {
        protected WebServiceDorvitecGeneric _DorvitecGeneric = new WebServiceDorvitecGeneric();
        protected Property[] _FormCaptionsProperty;
        private string _Language;

        public string Language
        {
            get { return _Language ?? Captions.DefaultLanguage; }
            set { _Language = value; }
        }

        public int ReturnID { get; set; }

        public string ReturnMessage { get; set; } = "";
    }
}
