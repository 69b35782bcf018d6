// Stand-in for DevExpress.XtraEditors.Controls (commercial, not in the repo): editor buttons, their
// collection and the ButtonClick/ButtonPressed event arguments.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Glyph,
        Close,
        Right,
        Left,
        Up,
        Down,
        OK,
        Plus,
        Minus,
        Redo,
        Undo,
        Combo,
        SpinUp,
        SpinDown,
        SpinLeft,
        SpinRight,
        Ellipsis,
        Delete,
        DropDown,
        Search,
        Clear
    }

    /// <summary>A button at the right of a ButtonEdit, ComboBoxEdit or DateEdit.</summary>
    public partial class EditorButton
    {
        public EditorButton()
            : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
            Visible = true;
            Enabled = true;
            Caption = "";
        }

        public EditorButton(ButtonPredefines kind, string caption)
            : this(kind)
        {
            Caption = caption ?? "";
        }

        public ButtonPredefines Kind { get; set; }

        public string Caption { get; set; }

        public bool Visible { get; set; }

        public bool Enabled { get; set; }

        public object Tag { get; set; }

        public string ToolTip { get; set; }

        /// <summary>Position in the owning collection, -1 when detached.</summary>
        public int Index
        {
            get { return Collection == null ? -1 : Collection.IndexOf(this); }
        }

        internal EditorButtonCollection Collection { get; set; }

        /// <summary>The text shown on the button face.</summary>
        public string DisplayText
        {
            get
            {
                if (!string.IsNullOrEmpty(Caption))
                {
                    return Caption;
                }
                switch (Kind)
                {
                    case ButtonPredefines.Combo:
                    case ButtonPredefines.DropDown:
                    case ButtonPredefines.Down:
                        // Predefined kinds are shown as text glyphs in this stub, where DevExpress
                        // paints skin images for them.
                        return "▼";
                    case ButtonPredefines.Up:
                        return "▲";
                    case ButtonPredefines.Close:
                    case ButtonPredefines.Delete:
                    case ButtonPredefines.Clear:
                        return "×";
                    case ButtonPredefines.Plus:
                        return "+";
                    case ButtonPredefines.Minus:
                        return "-";
                    case ButtonPredefines.OK:
                        return "OK";
                    default:
                        return "...";
                }
            }
        }
    }

    public partial class EditorButtonCollection : Stubs.RangeCollection<EditorButton>
    {
        /// <summary>Raised when buttons are added or removed.</summary>
        public event EventHandler CollectionChanged;


        protected override void InsertItem(int index, EditorButton item)
        {
            item.Collection = this;
            base.InsertItem(index, item);
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Collection = null;
            base.RemoveItem(index);
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            foreach (EditorButton button in this)
            {
                button.Collection = null;
            }
            base.ClearItems();
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void SetItem(int index, EditorButton item)
        {
            this[index].Collection = null;
            item.Collection = this;
            base.SetItem(index, item);
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public partial class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}
