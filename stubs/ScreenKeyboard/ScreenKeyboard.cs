// Stand-in for ScreenKeyboard.ScreenKeyboard (an outside on-screen keyboard, not in the repo): a small
// top-most form of key buttons that types into the target control without taking the focus from it.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ScreenKeyboard
{
    public partial class ScreenKeyboard : Form
    {
        private const string Keys = "1234567890QWERTYUIOPASDFGHJKLZXCVBNM";
        private readonly Control _Target;

        public ScreenKeyboard(Form owner, Control target)
        {
            _Target = target;
            Owner = owner;
            Text = "屏幕键盘";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Location = owner == null ? Point.Empty : new Point(owner.Left, owner.Bottom);
            ClientSize = new Size(10 * 32 + 8, 5 * 32 + 8);
            for (int i = 0; i <= Keys.Length + 1; i++)
            {
                Button key = new Button();
                key.Text = i < Keys.Length ? Keys[i].ToString() : i == Keys.Length ? "←" : "清";
                key.SetBounds(4 + (i % 10) * 32, 4 + (i / 10) * 32, 30, 30);
                key.TabStop = false;
                key.Click += Key_Click;
                Controls.Add(key);
            }
        }

        /// <summary>Keeps the focus where the user was typing.</summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        private void Key_Click(object sender, EventArgs e)
        {
            if (_Target == null)
                return;
            string key = ((Button)sender).Text;
            string text = _Target.Text ?? "";
            if (key == "←")
                _Target.Text = text.Length > 0 ? text.Substring(0, text.Length - 1) : text;
            else if (key == "清")
                _Target.Text = "";
            else
                _Target.Text = text + key;
            _Target.Focus();
        }
    }
}
