// Stand-in for DevExpress.XtraTab (commercial, not in the repo): XtraTabControl is a WinForms TabControl,
// XtraTabPage a TabPage; SelectedTabPage may be set before the page is added (the designer does so).
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public partial class XtraTabPage : TabPage
    {
        public XtraTabPage()
        {
            UseVisualStyleBackColor = true;
        }

        public XtraTabPage(string text)
            : base(text)
        {
            UseVisualStyleBackColor = true;
        }
    }

    public partial class XtraTabControl : TabControl, ISupportInitialize
    {
        private TabPage _pendingPage;

        /// <summary>
        /// Unlike DevExpress, whose XtraTabControl is not a WinForms TabControl, this stub keeps
        /// its selection in the base SelectedTab; a page not yet added waits in _pendingPage until
        /// it is added or EndInit runs.
        /// </summary>
        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set
            {
                if (value != null && !TabPages.Contains(value))
                {
                    _pendingPage = value;
                    return;
                }
                _pendingPage = null;
                SelectedTab = value;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            if (_pendingPage != null && TabPages.Contains(_pendingPage))
            {
                SelectedTab = _pendingPage;
                _pendingPage = null;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control == _pendingPage && TabPages.Contains(_pendingPage))
            {
                TabPage page = _pendingPage;
                _pendingPage = null;
                SelectedTab = page;
            }
        }
    }
}
