// Stand-in for DevExpress.XtraEditors.TextEdit (commercial, not in the repo): a BaseEdit over a TextBox.
// EditValue follows the typed text; Properties give PasswordChar, CharacterCasing, MaxLength, ReadOnly,
// a RegEx mask enforced on typed input, and Buffered EditValueChanged (fired after a short pause or on leave).
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public partial class TextEdit : BaseEdit
    {
        private readonly TextBox _maskBox;
        private readonly Timer _bufferTimer;
        private bool _updating;
        private bool _bufferPending;
        private string _lastAcceptedText = "";

        public TextEdit()
        {
            _maskBox = CreateMaskBox();
            _maskBox.TextChanged += MaskBox_TextChanged;
            _maskBox.KeyPress += MaskBox_KeyPress;
            _bufferTimer = new Timer();
            _bufferTimer.Tick += BufferTimer_Tick;
            SetInnerControl(_maskBox);
            Size = new System.Drawing.Size(100, 20);
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTextEdit();
        }

        /// <summary>The TextBox that shows and edits the text.</summary>
        protected virtual TextBox CreateMaskBox()
        {
            return new TextBox();
        }

        public new RepositoryItemTextEdit Properties
        {
            get { return (RepositoryItemTextEdit)base.Properties; }
        }

        [System.ComponentModel.Browsable(false)]
        public TextBox MaskBox
        {
            get { return _maskBox; }
        }

        public override string Text
        {
            get { return _maskBox == null ? base.Text : _maskBox.Text; }
            set
            {
                if (_maskBox == null)
                {
                    base.Text = value;
                    return;
                }
                SetEditValue(value, false);
            }
        }

        public void SelectAll()
        {
            _maskBox.SelectAll();
        }

        protected override void ApplyProperties()
        {
            RepositoryItemTextEdit p = base.Properties as RepositoryItemTextEdit;
            if (p == null || _maskBox == null)
            {
                return;
            }
            _maskBox.ReadOnly = p.ReadOnly || IsTextEditorDisabled;
            _maskBox.PasswordChar = p.PasswordChar;
            _maskBox.CharacterCasing = p.CharacterCasing;
            // A MaxLength of zero or less caps the text at 32767 characters in this stub, unlike
            // DevExpress, where a MaxLength of zero sets no limit on the text length.
            _maskBox.MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767;
        }

        /// <summary>True when the text cannot be typed (a combo box with DisableTextEditor).</summary>
        protected virtual bool IsTextEditorDisabled
        {
            get { return false; }
        }

        /// <summary>The text that shows a value.</summary>
        protected virtual string FormatEditValue(object value)
        {
            return Properties.GetDisplayText(value);
        }

        /// <summary>The value typed text stands for (the text itself for a TextEdit).</summary>
        protected virtual object ParseEditText(string text)
        {
            return text;
        }

        protected override void UpdateDisplayText()
        {
            string text = FormatEditValue(EditValue);
            if (_maskBox.Text != text)
            {
                _updating = true;
                try
                {
                    _maskBox.Text = text;
                    _maskBox.SelectionStart = text.Length;
                }
                finally
                {
                    _updating = false;
                }
            }
            _lastAcceptedText = _maskBox.Text;
        }

        private void MaskBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.Handled || char.IsControl(e.KeyChar) || _maskBox.ReadOnly)
            {
                return;
            }
            string candidate = _maskBox.Text.Remove(_maskBox.SelectionStart, _maskBox.SelectionLength)
                .Insert(_maskBox.SelectionStart, e.KeyChar.ToString());
            if (!Properties.Mask.IsAcceptable(candidate))
            {
                e.Handled = true;
            }
        }

        private void MaskBox_TextChanged(object sender, EventArgs e)
        {
            OnTextChanged(e);
            if (_updating)
            {
                return;
            }
            if (!Properties.Mask.IsAcceptable(_maskBox.Text))
            {
                // pasted or otherwise entered text the mask refuses: put back the last good text
                int caret = Math.Min(_lastAcceptedText.Length, Math.Max(0, _maskBox.SelectionStart - 1));
                _updating = true;
                try
                {
                    _maskBox.Text = _lastAcceptedText;
                    _maskBox.SelectionStart = caret;
                }
                finally
                {
                    _updating = false;
                }
                return;
            }
            _lastAcceptedText = _maskBox.Text;
            SetEditValue(ParseEditText(_maskBox.Text), true);
        }

        protected override bool IsEditValueChangedBuffered
        {
            get { return Properties.EditValueChangedFiringMode == EditValueChangedFiringMode.Buffered; }
        }

        protected override void StartBufferedEditValueChanged()
        {
            _bufferPending = true;
            _bufferTimer.Stop();
            _bufferTimer.Interval = Math.Max(1, Properties.EditValueChangedDelay);
            _bufferTimer.Start();
        }

        /// <summary>Raises a buffered EditValueChanged now, if one is waiting.</summary>
        public void FlushPendingEditValueChanged()
        {
            _bufferTimer.Stop();
            if (_bufferPending)
            {
                _bufferPending = false;
                OnEditValueChanged(EventArgs.Empty);
            }
        }

        private void BufferTimer_Tick(object sender, EventArgs e)
        {
            FlushPendingEditValueChanged();
        }

        protected override void OnEditValueChanged(EventArgs e)
        {
            _bufferPending = false;
            _bufferTimer.Stop();
            base.OnEditValueChanged(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            FlushPendingEditValueChanged();
            base.OnLeave(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _bufferTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public partial class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            MaskBox.Multiline = true;
            MaskBox.AcceptsReturn = true;
            MaskBox.ScrollBars = ScrollBars.Vertical;
            MaskBox.WordWrap = true;
            Size = new System.Drawing.Size(100, 96);
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemMemoEdit();
        }

        public new RepositoryItemMemoEdit Properties
        {
            get { return (RepositoryItemMemoEdit)base.Properties; }
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            RepositoryItemMemoEdit p = base.Properties as RepositoryItemMemoEdit;
            if (p != null && MaskBox != null)
            {
                MaskBox.WordWrap = p.WordWrap;
                MaskBox.ScrollBars = p.ScrollBars;
            }
        }
    }
}
