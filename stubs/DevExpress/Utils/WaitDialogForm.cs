// Stand-in for DevExpress.Utils.WaitDialogForm (commercial, not in the repo): a small top-most box that
// appears as soon as it is created (non-modal), shows a Caption, and goes away on Close.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public partial class WaitDialogForm : Form
    {
        private readonly Label _label;
        private string _caption;

        public WaitDialogForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(260, 50);
            _label = new Label();
            _label.Dock = DockStyle.Fill;
            _label.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(_label);
            Caption = "Loading Data. Please Wait.";
            Show();
            Refresh();
        }

        /// <summary>The message shown; repainted at once because the caller is usually busy.</summary>
        public string Caption
        {
            get { return _caption; }
            set
            {
                _caption = value ?? "";
                _label.Text = _caption;
                if (Visible)
                {
                    Refresh();
                }
            }
        }
    }
}
