// Stand-in for DevExpress.XtraEditors.Repository (commercial, not in the repo): the property holders of
// the editors. An editor's Properties is one of these; a grid column's ColumnEdit is one too. They hold
// settings and events only; the editor (or the grid) reads the settings and raises the events.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public partial class RepositoryItem : Component, ISupportInitialize
    {
        private bool _readOnly;

        public RepositoryItem()
        {
            Name = "";
            AutoHeight = true;
            Appearance = new AppearanceObject();
        }

        /// <summary>Raised when a setting the owning editor shows changes (ReadOnly, mask, items ...).</summary>
        internal event EventHandler PropertiesChanged;

        public event EventHandler EditValueChanged;

        public event ChangingEventHandler EditValueChanging;

        public string Name { get; set; }

        public bool AutoHeight { get; set; }

        public object Tag { get; set; }

        public bool ReadOnly
        {
            get { return _readOnly; }
            set { _readOnly = value; OnPropertiesChanged(); }
        }

        public AppearanceObject Appearance { get; private set; }

        /// <summary>The editor these properties belong to; null for a grid column editor.</summary>
        public BaseEdit OwnerEdit { get; internal set; }

        /// <summary>True between BeginInit and EndInit.</summary>
        public bool IsLoading { get; private set; }

        public virtual void BeginInit()
        {
            IsLoading = true;
        }

        public virtual void EndInit()
        {
            IsLoading = false;
            OnPropertiesChanged();
        }

        /// <summary>The text shown for a value (used by the grid for cells).</summary>
        public virtual string GetDisplayText(object editValue)
        {
            return editValue == null || editValue is DBNull ? "" : editValue.ToString();
        }

        protected internal void OnPropertiesChanged()
        {
            if (!IsLoading)
            {
                PropertiesChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Raises EditValueChanged for the editor (or grid in-place editor) that is the sender.</summary>
        public void RaiseEditValueChanged(object sender, EventArgs e)
        {
            EditValueChanged?.Invoke(sender, e);
        }

        /// <summary>Raises EditValueChanging; returns false when a handler cancelled the change.</summary>
        public bool RaiseEditValueChanging(object sender, ChangingEventArgs e)
        {
            EditValueChanging?.Invoke(sender, e);
            return !e.Cancel;
        }
    }

    public partial class RepositoryItemTextEdit : RepositoryItem
    {
        private char _passwordChar;
        private CharacterCasing _characterCasing = CharacterCasing.Normal;
        private int _maxLength;

        public RepositoryItemTextEdit()
        {
            Mask = new MaskProperties();
            EditValueChangedFiringMode = EditValueChangedFiringMode.Default;
            EditValueChangedDelay = 300;
        }

        public char PasswordChar
        {
            get { return _passwordChar; }
            set { _passwordChar = value; OnPropertiesChanged(); }
        }

        public CharacterCasing CharacterCasing
        {
            get { return _characterCasing; }
            set { _characterCasing = value; OnPropertiesChanged(); }
        }

        public int MaxLength
        {
            get { return _maxLength; }
            set { _maxLength = value; OnPropertiesChanged(); }
        }

        public MaskProperties Mask { get; private set; }

        /// <summary>Buffered: EditValueChanged fires after EditValueChangedDelay ms of no typing, or on leave.</summary>
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }

        public int EditValueChangedDelay { get; set; }

        public string DisplayFormatString { get; set; }
    }

    public partial class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles _textEditStyle = TextEditStyles.Standard;

        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            Buttons.CollectionChanged += (s, e) => OnPropertiesChanged();
        }

        public event ButtonPressedEventHandler ButtonClick;

        public event ButtonPressedEventHandler ButtonPressed;

        public EditorButtonCollection Buttons { get; private set; }

        public TextEditStyles TextEditStyle
        {
            get { return _textEditStyle; }
            set { _textEditStyle = value; OnPropertiesChanged(); }
        }

        public void RaiseButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            ButtonPressed?.Invoke(sender, e);
        }

        public void RaiseButtonClick(object sender, ButtonPressedEventArgs e)
        {
            ButtonClick?.Invoke(sender, e);
        }
    }

    public partial class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox()
        {
            Items = new ComboBoxItemCollection();
            Items.CollectionChanged += (s, e) => OnPropertiesChanged();
        }

        public event EventHandler SelectedIndexChanged;

        public event EventHandler SelectedValueChanged;

        public ComboBoxItemCollection Items { get; private set; }

        public void RaiseSelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedIndexChanged?.Invoke(sender, e);
        }

        public void RaiseSelectedValueChanged(object sender, EventArgs e)
        {
            SelectedValueChanged?.Invoke(sender, e);
        }
    }

    public partial class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public RepositoryItemMemoEdit()
        {
            WordWrap = true;
            ScrollBars = ScrollBars.Vertical;
        }

        public bool WordWrap { get; set; }

        public ScrollBars ScrollBars { get; set; }
    }

    /// <summary>The properties of a DateEdit's calendar time part (kept for the designer; not shown).</summary>
    public partial class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
    }

    public partial class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemDateEdit()
        {
            CalendarTimeProperties = new RepositoryItemTimeEdit();
        }

        public RepositoryItemTimeEdit CalendarTimeProperties { get; private set; }

        public override string GetDisplayText(object editValue)
        {
            if (editValue is DateTime)
            {
                return ((DateTime)editValue).ToString(string.IsNullOrEmpty(DisplayFormatString) ? "yyyy-MM-dd" : DisplayFormatString);
            }
            return base.GetDisplayText(editValue);
        }
    }

    public partial class RepositoryItemCheckEdit : RepositoryItem
    {
        private string _caption = "";

        public RepositoryItemCheckEdit()
        {
            ValueChecked = true;
            ValueUnchecked = false;
        }

        public event EventHandler CheckedChanged;

        public string Caption
        {
            get { return _caption; }
            set { _caption = value ?? ""; OnPropertiesChanged(); }
        }

        public object ValueChecked { get; set; }

        public object ValueUnchecked { get; set; }

        /// <summary>True when the value counts as checked (ValueChecked, or a true boolean / non-zero number).</summary>
        public bool IsChecked(object value)
        {
            if (value == null || value is DBNull)
            {
                return false;
            }
            if (Equals(value, ValueChecked))
            {
                return true;
            }
            if (value is bool)
            {
                return (bool)value;
            }
            try
            {
                return Convert.ToDecimal(value) != 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void RaiseCheckedChanged(object sender, EventArgs e)
        {
            CheckedChanged?.Invoke(sender, e);
        }
    }

    /// <summary>The repository items of a grid control.</summary>
    public partial class RepositoryItemCollection : Stubs.RangeCollection<RepositoryItem>
    {
    }
}
