// Stand-in for DevExpress.XtraEditors.ImageListBoxControl (commercial, not in the repo): an owner-drawn
// WinForms ListBox whose items carry an image index into ImageList (Items.Add(value, imageIndex)).
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public partial class ImageListBoxItem
    {
        public ImageListBoxItem(object value)
            : this(value, -1)
        {
        }

        public ImageListBoxItem(object value, int imageIndex)
        {
            Value = value;
            ImageIndex = imageIndex;
        }

        public object Value { get; set; }

        public int ImageIndex { get; set; }

        public override string ToString()
        {
            return Value == null ? "" : Value.ToString();
        }
    }

    public partial class ImageListBoxItemCollection : IEnumerable
    {
        private readonly ListBox.ObjectCollection _items;

        internal ImageListBoxItemCollection(ListBox.ObjectCollection items)
        {
            _items = items;
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public ImageListBoxItem this[int index]
        {
            get { return (ImageListBoxItem)_items[index]; }
        }

        public int Add(object value)
        {
            return Add(value, -1);
        }

        public int Add(object value, int imageIndex)
        {
            ImageListBoxItem item = value as ImageListBoxItem ?? new ImageListBoxItem(value, imageIndex);
            return _items.Add(item);
        }

        public void AddRange(object[] values)
        {
            foreach (object value in values)
            {
                Add(value);
            }
        }

        public void Clear()
        {
            _items.Clear();
        }

        public void RemoveAt(int index)
        {
            _items.RemoveAt(index);
        }

        /// <summary>Position of the item with this value (or this item), -1 when absent.</summary>
        public int IndexOf(object value)
        {
            for (int i = 0; i < _items.Count; i++)
            {
                ImageListBoxItem item = (ImageListBoxItem)_items[i];
                if (ReferenceEquals(item, value) || Equals(item.Value, value))
                {
                    return i;
                }
            }
            return -1;
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }

    public partial class ImageListBoxControl : ListBox, System.ComponentModel.ISupportInitialize
    {
        private ImageList _imageList;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public ImageListBoxControl()
        {
            // Unlike DevExpress, whose list boxes do not derive from the WinForms ListBox, this
            // stub is one and draws its items itself.
            DrawMode = DrawMode.OwnerDrawFixed;
            IntegralHeight = false;
            Items = new ImageListBoxItemCollection(base.Items);
        }

        public new ImageListBoxItemCollection Items { get; private set; }

        public ImageList ImageList
        {
            get { return _imageList; }
            set
            {
                _imageList = value;
                if (value != null)
                {
                    ItemHeight = Math.Max(Font.Height, value.ImageSize.Height) + 2;
                }
                Invalidate();
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < base.Items.Count)
            {
                ImageListBoxItem item = (ImageListBoxItem)base.Items[e.Index];
                int x = e.Bounds.X + 1;
                if (_imageList != null)
                {
                    if (item.ImageIndex >= 0 && item.ImageIndex < _imageList.Images.Count)
                    {
                        _imageList.Draw(e.Graphics, x, e.Bounds.Y + (e.Bounds.Height - _imageList.ImageSize.Height) / 2, item.ImageIndex);
                    }
                    x += _imageList.ImageSize.Width + 3;
                }
                Rectangle textBounds = new Rectangle(x, e.Bounds.Y, Math.Max(0, e.Bounds.Right - x), e.Bounds.Height);
                TextRenderer.DrawText(e.Graphics, item.ToString(), e.Font, textBounds, e.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
