// Stand-in for Dorvitec.Windows.FormDialogDorvitec (the ERP framework, not in the repo): the base of
// the module's dialogs, with captions by module and language, a back-end proxy and the last
// result. It previews keys so that form-level keys such as F11 reach the form's KeyDown.
using Dorvitec.Generic;
using Dorvitec.Generic.WsDorvitecGeneric;
using DevExpress.XtraGrid.Views.Grid;

namespace Dorvitec.Windows
{
    public partial class FormDialogDorvitec : DevExpress.XtraEditors.XtraForm
    {
        protected WebServiceDorvitecGeneric _DorvitecGeneric = new WebServiceDorvitecGeneric();
        protected Property[] _FormCaptionsProperty;
        private string _Language;

        public FormDialogDorvitec()
        {
            KeyPreview = true;
        }

        public string Language
        {
            get { return _Language ?? Captions.DefaultLanguage; }
            set { _Language = value; }
        }

        public int ReturnID { get; set; }

        public string ReturnMessage { get; set; } = "";

        public void LoadCaptionsProperty(string moduleID)
        {
            _FormCaptionsProperty = _DorvitecGeneric.GetLocaleString(moduleID, Language);
            ReturnID = _DorvitecGeneric.ReturnID;
            ReturnMessage = _DorvitecGeneric.ReturnMessage;
        }

        public string GetCaption(string key)
        {
            return Captions.Find(_FormCaptionsProperty, key) ?? key;
        }

        public void SetGridViewCaptions(GridView view)
        {
            Captions.SetGridViewCaptions(_FormCaptionsProperty, view);
        }
    }
}
