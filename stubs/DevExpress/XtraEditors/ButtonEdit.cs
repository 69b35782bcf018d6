// Stand-in for DevExpress.XtraEditors.ButtonEdit (commercial, not in the repo): a TextEdit with the
// Properties.Buttons shown at its right. A click raises ButtonPressed then ButtonClick.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public partial class ButtonEdit : TextEdit
    {
        private readonly List<Button> _buttonControls = new List<Button>();

        public ButtonEdit()
        {
            RebuildButtons();
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemButtonEdit();
        }

        public new RepositoryItemButtonEdit Properties
        {
            get { return (RepositoryItemButtonEdit)base.Properties; }
        }

        public event ButtonPressedEventHandler ButtonClick
        {
            add { Properties.ButtonClick += value; }
            remove { Properties.ButtonClick -= value; }
        }

        public event ButtonPressedEventHandler ButtonPressed
        {
            add { Properties.ButtonPressed += value; }
            remove { Properties.ButtonPressed -= value; }
        }

        protected override bool IsTextEditorDisabled
        {
            get
            {
                RepositoryItemButtonEdit p = base.Properties as RepositoryItemButtonEdit;
                return p != null && p.TextEditStyle != TextEditStyles.Standard;
            }
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            RepositoryItemButtonEdit p = base.Properties as RepositoryItemButtonEdit;
            if (p != null && MaskBox != null)
            {
                MaskBox.Visible = p.TextEditStyle != TextEditStyles.HideTextEditor;
                RebuildButtons();
            }
        }

        private void RebuildButtons()
        {
            RepositoryItemButtonEdit p = base.Properties as RepositoryItemButtonEdit;
            if (p == null || MaskBox == null)
            {
                return;
            }
            bool same = _buttonControls.Count == p.Buttons.Count;
            for (int i = 0; same && i < p.Buttons.Count; i++)
            {
                same = _buttonControls[i].Tag == p.Buttons[i];
            }
            if (!same)
            {
                foreach (Button b in _buttonControls)
                {
                    Controls.Remove(b);
                    b.Dispose();
                }
                _buttonControls.Clear();
                foreach (EditorButton editorButton in p.Buttons)
                {
                    Button b = new EditorButtonControl();
                    b.Tag = editorButton;
                    // Every face docks at the right in this stub; in DevExpress, an EditorButton
                    // with IsLeft set sits at the left of the text instead.
                    b.Dock = DockStyle.Right;
                    // Every face is a fixed 18 pixels wide here; DevExpress sizes each button from
                    // its kind, its image and its own Width setting.
                    b.Width = 18;
                    b.Font = new Font(FontFamily.GenericSansSerif, 7F);
                    b.Padding = Padding.Empty;
                    b.MouseDown += EditorButtonControl_MouseDown;
                    b.Click += EditorButtonControl_Click;
                    _buttonControls.Add(b);
                    Controls.Add(b);
                }
                // the text box fills what the buttons leave: it must come first in z-order
                MaskBox.BringToFront();
            }
            foreach (Button b in _buttonControls)
            {
                EditorButton editorButton = (EditorButton)b.Tag;
                b.Text = editorButton.DisplayText;
                b.Visible = editorButton.Visible;
                b.Enabled = editorButton.Enabled;
            }
        }

        private void EditorButtonControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                OnButtonPressed((EditorButton)((Control)sender).Tag);
            }
        }

        private void EditorButtonControl_Click(object sender, EventArgs e)
        {
            OnClickButton((EditorButton)((Control)sender).Tag);
        }

        /// <summary>Raises ButtonPressed for the button (also called by PerformClick).</summary>
        protected virtual void OnButtonPressed(EditorButton button)
        {
            Properties.RaiseButtonPressed(this, new ButtonPressedEventArgs(button));
        }

        /// <summary>Raises ButtonClick for the button; drop-down editors open their list here.</summary>
        protected virtual void OnClickButton(EditorButton button)
        {
            Properties.RaiseButtonClick(this, new ButtonPressedEventArgs(button));
        }

        /// <summary>Acts as if the user clicked the button.</summary>
        public void PerformClick(EditorButton button)
        {
            if (button == null || !button.Enabled)
            {
                return;
            }
            OnButtonPressed(button);
            OnClickButton(button);
        }

        /// <summary>A button face that never takes the focus from the text.</summary>
        private class EditorButtonControl : Button
        {
            public EditorButtonControl()
            {
                SetStyle(ControlStyles.Selectable, false);
                TabStop = false;
            }
        }
    }
}
