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

    public partial class XtraTabPageChangedEventArgs : EventArgs
    {
        public XtraTabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public XtraTabPage PrevPage { get; private set; }

        public XtraTabPage Page { get; private set; }
    }

    public delegate void TabPageChangedEventHandler(object sender, XtraTabPageChangedEventArgs e);

    public partial class XtraTabControl : TabControl, ISupportInitialize
    {
        private TabPage _pendingPage;
        private XtraTabPage _lastPage;

        public event TabPageChangedEventHandler SelectedPageChanged;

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

        public int SelectedTabPageIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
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

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            XtraTabPage page = SelectedTab as XtraTabPage;
            if (page != _lastPage)
            {
                XtraTabPage prev = _lastPage;
                _lastPage = page;
                SelectedPageChanged?.Invoke(this, new XtraTabPageChangedEventArgs(prev, page));
            }
        }
    }
}
