// Stand-in for DevExpress.XtraEditors.DateEdit (commercial, not in the repo): a ButtonEdit holding a
// DateTime (EditValue is a DateTime or null), shown as yyyy-MM-dd, with a calendar drop-down.
using System;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public partial class DateEdit : ButtonEdit
    {
        private ToolStripDropDown _popup;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemDateEdit();
        }

        public new RepositoryItemDateEdit Properties
        {
            get { return (RepositoryItemDateEdit)base.Properties; }
        }

        /// <summary>The date; DateTime.MinValue when the editor is empty.</summary>
        public DateTime DateTime
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        public override object EditValue
        {
            get { return base.EditValue; }
            set
            {
                if (value is string)
                {
                    value = ParseEditText((string)value);
                }
                base.EditValue = value is DBNull ? null : value;
            }
        }

        protected override object ParseEditText(string text)
        {
            DateTime date;
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }
            if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date)
                || DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                return date;
            }
            // half-typed text: keep the last good date until the text parses
            return EditValue;
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            UpdateDisplayText();
        }

        protected override void OnClickButton(EditorButton button)
        {
            base.OnClickButton(button);
            if (button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown)
            {
                ShowPopup();
            }
        }

        public void ShowPopup()
        {
            if (Properties.ReadOnly || !Enabled)
            {
                return;
            }
            // The drop-down is a bare MonthCalendar, without the Today and Clear buttons that
            // DevExpress's DateEdit calendar shows by default. Here the editor is emptied through
            // its text, since blank text parses to null.
            MonthCalendar calendar = new MonthCalendar();
            calendar.MaxSelectionCount = 1;
            if (EditValue is DateTime)
            {
                calendar.SetDate((DateTime)EditValue);
            }
            calendar.DateSelected += (s, e) =>
            {
                EditValue = e.Start.Date;
                _popup.Close();
                Focus();
            };
            _popup = new ToolStripDropDown();
            _popup.Items.Add(new ToolStripControlHost(calendar));
            _popup.Show(this, new System.Drawing.Point(0, Height));
        }
    }
}
