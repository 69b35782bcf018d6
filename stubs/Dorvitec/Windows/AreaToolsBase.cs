// Stand-in for Dorvitec.Windows.AreaToolsBase (the ERP framework, not in the repo): the base of the
// tool strips and side panels that a work area of the shell mounts, with captions by module.
using System.Windows.Forms;
using Dorvitec.Generic;
using Dorvitec.Generic.WsDorvitecGeneric;
using DevExpress.XtraGrid.Views.Grid;

namespace Dorvitec.Windows
{
    public partial class AreaToolsBase : UserControl
    {
        private WebServiceDorvitecGeneric _DorvitecGeneric = new WebServiceDorvitecGeneric();
        private Property[] _FormCaptionsProperty;
        private string _Language;

        /// <summary>The work area this strip or panel is mounted on.</summary>
        public AreaWorkBase ToolsWork { get; set; }

        public string Language
        {
            get { return _Language ?? Captions.DefaultLanguage; }
            set { _Language = value; }
        }

        public void LoadCaptionsProperty(string moduleID)
        {
            _FormCaptionsProperty = _DorvitecGeneric.GetLocaleString(moduleID, Language);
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
