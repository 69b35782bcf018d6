// Stand-in for DevExpress.XtraEditors.ComboBoxEdit (commercial, not in the repo): a ButtonEdit whose
// Properties.Items drop down (Combo button, F4 or Alt+Down; a click on the text when the text editor is
// disabled). EditValue is the chosen item or the typed text; SelectedIndex/SelectedItem follow it.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public partial class ComboBoxEdit : ButtonEdit
    {
        private int _lastIndex = -1;
        private ContextMenuStrip _popup;

        public ComboBoxEdit()
        {
            MaskBox.MouseDown += MaskBox_MouseDown;
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemComboBox();
        }

        public new RepositoryItemComboBox Properties
        {
            get { return (RepositoryItemComboBox)base.Properties; }
        }

        public event EventHandler SelectedIndexChanged
        {
            add { Properties.SelectedIndexChanged += value; }
            remove { Properties.SelectedIndexChanged -= value; }
        }

        public event EventHandler SelectedValueChanged
        {
            add { Properties.SelectedValueChanged += value; }
            remove { Properties.SelectedValueChanged -= value; }
        }

        /// <summary>Position of EditValue in Properties.Items, -1 when it is none of them.</summary>
        public int SelectedIndex
        {
            get { return EditValue == null ? -1 : Properties.Items.IndexOf(EditValue); }
            set
            {
                if (value < -1 || value >= Properties.Items.Count)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                EditValue = value < 0 ? null : Properties.Items[value];
            }
        }

        public object SelectedItem
        {
            get
            {
                int index = SelectedIndex;
                return index < 0 ? null : Properties.Items[index];
            }
            set { EditValue = value; }
        }

        protected override void OnEditValueChanged(EventArgs e)
        {
            int index = SelectedIndex;
            if (index != _lastIndex)
            {
                _lastIndex = index;
                Properties.RaiseSelectedIndexChanged(this, EventArgs.Empty);
                Properties.RaiseSelectedValueChanged(this, EventArgs.Empty);
            }
            base.OnEditValueChanged(e);
        }

        protected override void OnClickButton(EditorButton button)
        {
            base.OnClickButton(button);
            if (button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown)
            {
                ShowPopup();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && (e.KeyCode == Keys.F4 && e.Modifiers == Keys.None || e.KeyCode == Keys.Down && e.Alt))
            {
                e.Handled = true;
                ShowPopup();
            }
        }

        private void MaskBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && Properties.TextEditStyle == TextEditStyles.DisableTextEditor)
            {
                ShowPopup();
            }
        }

        /// <summary>Drops the item list down under the editor.</summary>
        public void ShowPopup()
        {
            if (Properties.ReadOnly || !Enabled)
            {
                return;
            }
            ClosePopup();
            // The list drops down as a plain context menu, with none of the auto-complete of typed
            // text that DevExpress's combo box has.
            _popup = new ContextMenuStrip();
            int selected = SelectedIndex;
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                object item = Properties.Items[i];
                string text = item == null ? "" : item.ToString();
                ToolStripMenuItem menuItem = new ToolStripMenuItem(text.Length == 0 ? " " : text);
                menuItem.Tag = i;
                menuItem.Checked = i == selected;
                menuItem.Click += PopupItem_Click;
                _popup.Items.Add(menuItem);
            }
            if (_popup.Items.Count == 0)
            {
                return;
            }
            _popup.MinimumSize = new System.Drawing.Size(Width, 0);
            _popup.Show(this, new System.Drawing.Point(0, Height));
        }

        public void ClosePopup()
        {
            if (_popup != null)
            {
                _popup.Close();
                _popup.Dispose();
                _popup = null;
            }
        }

        private void PopupItem_Click(object sender, EventArgs e)
        {
            int index = (int)((ToolStripItem)sender).Tag;
            if (index < Properties.Items.Count)
            {
                SelectedIndex = index;
            }
            Focus();
            MaskBox.SelectAll();
        }
    }
}
