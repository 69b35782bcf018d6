// Stand-in for DevExpress.XtraLayout (commercial, not in the repo): LayoutControl is a Panel laying out the
// controls of its Root group's items. Items are stacked in rows by their designed Location.Y (items sharing a
// Y share a row); designed heights and widths are scaled to fill the panel. An item with Visibility Never
// hides its control and gives its space to the others; a splitter shows only between two shown items.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility
    {
        Always,
        Never,
        OnlyInCustomization,
        OnlyInRuntime
    }

    /// <summary>Inner spacing of a layout item or group (left, right, top, bottom).</summary>
    public partial struct Padding
    {
        public Padding(int all)
            : this(all, all, all, all)
        {
        }

        public Padding(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; set; }

        public int Right { get; set; }

        public int Top { get; set; }

        public int Bottom { get; set; }
    }
}

namespace DevExpress.XtraLayout
{
    public partial class BaseLayoutItem : Component, ISupportInitialize
    {
        private LayoutVisibility _visibility = LayoutVisibility.Always;

        public BaseLayoutItem()
        {
            Name = "";
            Text = "";
            CustomizationFormText = "";
            TextVisible = true;
            TextLocation = Locations.Default;
        }

        public string Name { get; set; }

        public string Text { get; set; }

        public string CustomizationFormText { get; set; }

        public bool TextVisible { get; set; }

        public Locations TextLocation { get; set; }

        public Size TextSize { get; set; }

        public int TextToControlDistance { get; set; }

        /// <summary>The designed position inside the layout.</summary>
        public Point Location { get; set; }

        /// <summary>The designed size inside the layout.</summary>
        public Size Size { get; set; }

        /// <summary>
        /// Spacing is only stored in this stub: ArrangeItems never reads it. DevExpress leaves this
        /// space around the item.
        /// </summary>
        public Utils.Padding Spacing { get; set; }

        public LayoutVisibility Visibility
        {
            get { return _visibility; }
            set
            {
                _visibility = value;
                OnVisibilityChanged();
            }
        }

        /// <summary>True when the item is shown at run time.</summary>
        public bool IsShown
        {
            get { return _visibility == LayoutVisibility.Always || _visibility == LayoutVisibility.OnlyInRuntime; }
        }

        public LayoutControlGroup Parent { get; internal set; }

        /// <summary>The LayoutControl this item is laid out in, null while not attached.</summary>
        public LayoutControl Owner
        {
            get
            {
                BaseLayoutItem item = this;
                while (item.Parent != null)
                {
                    item = item.Parent;
                }
                LayoutControlGroup root = item as LayoutControlGroup;
                return root == null ? null : root.OwnerControl;
            }
        }

        protected virtual void OnVisibilityChanged()
        {
            LayoutControl owner = Owner;
            if (owner != null)
            {
                owner.ArrangeItems();
            }
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }
    }

    public partial class LayoutControlItem : BaseLayoutItem
    {
        private Control _control;

        /// <summary>The control this item places.</summary>
        public Control Control
        {
            get { return _control; }
            set
            {
                _control = value;
                OnVisibilityChanged();
            }
        }

        protected override void OnVisibilityChanged()
        {
            if (_control != null)
            {
                _control.Visible = IsShown;
            }
            base.OnVisibilityChanged();
        }
    }

    public partial class SplitterItem : BaseLayoutItem
    {
    }

    public partial class LayoutItemCollection : Stubs.RangeCollection<BaseLayoutItem>
    {
        private readonly LayoutControlGroup _owner;

        internal LayoutItemCollection(LayoutControlGroup owner)
        {
            _owner = owner;
        }


        protected override void InsertItem(int index, BaseLayoutItem item)
        {
            item.Parent = _owner;
            base.InsertItem(index, item);
            _owner.OnItemsChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            base.RemoveItem(index);
            _owner.OnItemsChanged();
        }

        protected override void ClearItems()
        {
            foreach (BaseLayoutItem item in this)
            {
                item.Parent = null;
            }
            base.ClearItems();
            _owner.OnItemsChanged();
        }

        protected override void SetItem(int index, BaseLayoutItem item)
        {
            this[index].Parent = null;
            item.Parent = _owner;
            base.SetItem(index, item);
            _owner.OnItemsChanged();
        }
    }

    public partial class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutControlGroup()
        {
            Items = new LayoutItemCollection(this);
        }

        public LayoutItemCollection Items { get; private set; }

        internal LayoutControl OwnerControl { get; set; }

        internal void OnItemsChanged()
        {
            LayoutControl owner = Owner;
            if (owner != null)
            {
                owner.ArrangeItems();
            }
        }
    }

    public partial class LayoutControl : Panel, ISupportInitialize
    {
        private LayoutControlGroup _root;
        private bool _initializing;

        public LayoutControlGroup Root
        {
            get { return _root; }
            set
            {
                if (_root != null)
                {
                    _root.OwnerControl = null;
                }
                _root = value;
                if (_root != null)
                {
                    _root.OwnerControl = this;
                }
                ArrangeItems();
            }
        }

        public void BeginInit()
        {
            _initializing = true;
        }

        public void EndInit()
        {
            _initializing = false;
            ArrangeItems();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            ArrangeItems();
        }

        /// <summary>Places every item's control (see the file comment for the rules).</summary>
        public void ArrangeItems()
        {
            if (_initializing || _root == null)
            {
                return;
            }
            List<BaseLayoutItem> items = new List<BaseLayoutItem>();
            Collect(_root, items);
            foreach (LayoutControlItem item in items.OfType<LayoutControlItem>())
            {
                if (item.Control != null)
                {
                    item.Control.Visible = item.IsShown;
                }
            }

            // rows of shown items, top to bottom
            List<List<BaseLayoutItem>> rows = items.Where(i => i.IsShown)
                .GroupBy(i => i.Location.Y)
                .OrderBy(g => g.Key)
                .Select(g => g.OrderBy(i => i.Location.X).ToList())
                .ToList();
            // a splitter row stays only between two rows of content
            for (int r = rows.Count - 1; r >= 0; r--)
            {
                bool splitterRow = rows[r].All(i => i is SplitterItem);
                if (splitterRow)
                {
                    bool contentBefore = r > 0 && !rows[r - 1].All(i => i is SplitterItem);
                    bool contentAfter = r < rows.Count - 1 && !rows[r + 1].All(i => i is SplitterItem);
                    if (!contentBefore || !contentAfter)
                    {
                        rows.RemoveAt(r);
                    }
                }
            }
            if (rows.Count == 0)
            {
                return;
            }

            Rectangle area = DisplayRectangle;
            int fixedHeight = rows.Where(row => row.All(i => i is SplitterItem)).Sum(row => RowHeight(row));
            int designedHeight = rows.Where(row => !row.All(i => i is SplitterItem)).Sum(row => RowHeight(row));
            int freeHeight = Math.Max(0, area.Height - fixedHeight);
            int y = area.Top;
            int placedContentHeight = 0;
            int contentRowsLeft = rows.Count(row => !row.All(i => i is SplitterItem));
            foreach (List<BaseLayoutItem> row in rows)
            {
                int height;
                if (row.All(i => i is SplitterItem))
                {
                    height = RowHeight(row);
                }
                else
                {
                    contentRowsLeft--;
                    height = contentRowsLeft == 0 || designedHeight == 0
                        ? freeHeight - placedContentHeight
                        : (int)((long)freeHeight * RowHeight(row) / designedHeight);
                    placedContentHeight += height;
                }
                PlaceRow(row, new Rectangle(area.Left, y, area.Width, Math.Max(0, height)));
                y += height;
            }
        }

        private static int RowHeight(List<BaseLayoutItem> row)
        {
            return row.Max(i => i.Size.Height);
        }

        private static void PlaceRow(List<BaseLayoutItem> row, Rectangle bounds)
        {
            int designedWidth = row.Sum(i => i.Size.Width);
            int x = bounds.Left;
            for (int i = 0; i < row.Count; i++)
            {
                int width = i == row.Count - 1 || designedWidth == 0
                    ? bounds.Right - x
                    : (int)((long)bounds.Width * row[i].Size.Width / designedWidth);
                LayoutControlItem item = row[i] as LayoutControlItem;
                if (item != null && item.Control != null)
                {
                    Rectangle cell = new Rectangle(x, bounds.Top, Math.Max(0, width), bounds.Height);
                    // This stub always uses a fixed 2-pixel margin. DevExpress takes an item's
                    // margins from its Spacing and Padding settings.
                    cell.Inflate(-2, -2);
                    // This stub never draws the label. It only keeps the label's height free above
                    // the control, whatever TextLocation says, and it does so only when TextSize
                    // was set by hand. DevExpress measures the text itself and draws the label on
                    // the side that TextLocation names.
                    if (item.TextVisible && item.TextSize.Height > 0)
                    {
                        int textHeight = item.TextSize.Height + item.TextToControlDistance;
                        cell = new Rectangle(cell.X, cell.Y + textHeight, cell.Width, Math.Max(0, cell.Height - textHeight));
                    }
                    item.Control.Bounds = cell;
                }
                x += width;
            }
        }

        private static void Collect(LayoutControlGroup group, List<BaseLayoutItem> items)
        {
            foreach (BaseLayoutItem item in group.Items)
            {
                LayoutControlGroup sub = item as LayoutControlGroup;
                if (sub != null)
                {
                    Collect(sub, items);
                }
                else
                {
                    items.Add(item);
                }
            }
        }
    }
}
