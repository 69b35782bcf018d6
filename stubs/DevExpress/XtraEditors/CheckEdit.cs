// Stand-in for DevExpress.XtraEditors.CheckEdit (commercial, not in the repo): a BaseEdit over a CheckBox.
// Properties.Caption is the text; EditValue is the checked state (true/false).
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public partial class CheckEdit : BaseEdit
    {
        private readonly CheckBox _checkBox;
        private bool _updating;

        public CheckEdit()
        {
            _checkBox = new CheckBox();
            _checkBox.CheckedChanged += CheckBox_CheckedChanged;
            SetInnerControl(_checkBox);
            base.EditValue = false;
            Size = new System.Drawing.Size(75, 19);
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemCheckEdit();
        }

        public new RepositoryItemCheckEdit Properties
        {
            get { return (RepositoryItemCheckEdit)base.Properties; }
        }

        public event EventHandler CheckedChanged;

        public bool Checked
        {
            // This stub has only two states: null counts as unchecked, with no grayed state such
            // as DevExpress offers through AllowGrayed.
            get { return Properties.IsChecked(EditValue); }
            set { EditValue = value ? Properties.ValueChecked : Properties.ValueUnchecked; }
        }

        public override string Text
        {
            get { return Properties == null ? base.Text : Properties.Caption; }
            set
            {
                if (Properties == null)
                {
                    base.Text = value;
                }
                else
                {
                    Properties.Caption = value;
                }
            }
        }

        protected override void ApplyProperties()
        {
            RepositoryItemCheckEdit p = base.Properties as RepositoryItemCheckEdit;
            if (p != null && _checkBox != null)
            {
                _checkBox.Text = p.Caption;
                _checkBox.AutoCheck = !p.ReadOnly;
            }
        }

        protected override void UpdateDisplayText()
        {
            _updating = true;
            try
            {
                _checkBox.Checked = Checked;
            }
            finally
            {
                _updating = false;
            }
        }

        protected override void OnEditValueChanged(EventArgs e)
        {
            base.OnEditValueChanged(e);
            CheckedChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseCheckedChanged(this, EventArgs.Empty);
        }

        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (_updating)
            {
                return;
            }
            SetEditValue(_checkBox.Checked ? Properties.ValueChecked : Properties.ValueUnchecked, true);
        }
    }
}
