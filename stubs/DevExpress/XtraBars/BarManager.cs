// Stand-in for DevExpress.XtraBars (commercial, not in the repo): BarManager, Bar, BarDockControl,
// BarItem/BarButtonItem with ItemClick, and PopupMenu, which shows its item links as a WinForms
// ContextMenuStrip (items with Visibility Never are left out). Bars are not drawn: the dock controls
// take no room.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility
    {
        Always,
        Never,
        OnlyInCustomizing,
        OnlyInRuntime
    }

    public enum BarDockStyle
    {
        None,
        Left,
        Top,
        Right,
        Bottom,
        Standalone
    }

    [Flags]
    public enum BarCanDockStyle
    {
        None = 0,
        Floating = 1,
        Left = 2,
        Top = 4,
        Right = 8,
        Bottom = 16,
        Standalone = 32,
        All = 63
    }

    public partial class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; private set; }

        public BarItemLink Link { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public partial class BarItem : Component
    {
        private BarItemVisibility _visibility = BarItemVisibility.Always;

        public BarItem()
        {
            Caption = "";
            Name = "";
            Enabled = true;
        }

        public event ItemClickEventHandler ItemClick;

        public string Caption { get; set; }

        public int Id { get; set; }

        public string Name { get; set; }

        public bool Enabled { get; set; }

        public object Tag { get; set; }

        public BarManager Manager { get; set; }

        public BarItemVisibility Visibility
        {
            get { return _visibility; }
            set { _visibility = value; }
        }

        /// <summary>True when the item is shown at run time.</summary>
        public bool IsShown
        {
            get { return _visibility == BarItemVisibility.Always || _visibility == BarItemVisibility.OnlyInRuntime; }
        }

        /// <summary>Acts as a user click: raises ItemClick (when enabled).</summary>
        public void PerformClick()
        {
            PerformClick(null);
        }

        internal void PerformClick(BarItemLink link)
        {
            if (!Enabled)
            {
                return;
            }
            OnItemClick(new ItemClickEventArgs(this, link));
        }

        protected virtual void OnItemClick(ItemClickEventArgs e)
        {
            // Only the item's own handlers run, because this stub's BarManager has no ItemClick
            // event; the DevExpress BarManager also raises one for a click on any of its items.
            ItemClick?.Invoke((object)Manager ?? this, e);
        }
    }

    public partial class BarButtonItem : BarItem
    {
    }

    /// <summary>A place where an item shows (in a menu or bar).</summary>
    public partial class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public BarItem Item { get; private set; }

        public bool BeginGroup { get; set; }

        public string Caption
        {
            get { return Item.Caption; }
        }

        public bool Visible
        {
            get { return Item.IsShown; }
        }
    }

    public partial class BarItemLinkCollection : Collection<BarItemLink>
    {
        public BarItemLink Add(BarItem item)
        {
            return Add(item, false);
        }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            BarItemLink link = new BarItemLink(item, beginGroup);
            Add(link);
            return link;
        }

        public void Remove(BarItem item)
        {
            for (int i = Count - 1; i >= 0; i--)
            {
                if (this[i].Item == item)
                {
                    RemoveAt(i);
                }
            }
        }
    }

    /// <summary>The designer's record of a link: turned into a real link at EndInit.</summary>
    public partial class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
            : this(item, false)
        {
        }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public BarItem Item { get; set; }

        public bool BeginGroup { get; set; }
    }

    public partial class LinksInfo : Stubs.RangeCollection<LinkPersistInfo>
    {
    }

    public partial class BarItems : Stubs.RangeCollection<BarItem>
    {
        private readonly BarManager _manager;

        internal BarItems(BarManager manager)
        {
            _manager = manager;
        }


        protected override void InsertItem(int index, BarItem item)
        {
            if (item.Manager == null)
            {
                item.Manager = _manager;
            }
            base.InsertItem(index, item);
        }
    }

    public partial class OptionsBar
    {
        public bool AllowQuickCustomization { get; set; } = true;

        public bool DrawDragBorder { get; set; } = true;

        public bool MultiLine { get; set; }

        public bool UseWholeRow { get; set; }

    }

    public partial class Bar
    {
        public Bar()
        {
            BarName = "";
            Text = "";
            OptionsBar = new OptionsBar();
            CanDockStyle = BarCanDockStyle.All;
            ItemLinks = new BarItemLinkCollection();
            LinksPersistInfo = new LinksInfo();
        }

        public string BarName { get; set; }

        public string Text { get; set; }

        public int DockCol { get; set; }

        public int DockRow { get; set; }

        public BarDockStyle DockStyle { get; set; }

        public BarCanDockStyle CanDockStyle { get; set; }

        public OptionsBar OptionsBar { get; private set; }

        public bool Visible { get; set; } = true;

        public BarManager Manager { get; internal set; }

        public BarItemLinkCollection ItemLinks { get; private set; }

        public LinksInfo LinksPersistInfo { get; private set; }
    }

    public partial class Bars : Stubs.RangeCollection<Bar>
    {
        private readonly BarManager _manager;

        internal Bars(BarManager manager)
        {
            _manager = manager;
        }


        protected override void InsertItem(int index, Bar item)
        {
            item.Manager = _manager;
            base.InsertItem(index, item);
        }
    }

    /// <summary>The strip where bars dock; bars are not drawn here, so it takes no room.</summary>
    public partial class BarDockControl : Control
    {
        public BarDockControl()
        {
            Size = Size.Empty;
            TabStop = false;
            CausesValidation = false;
        }

        public BarManager Manager { get; set; }
    }

    public partial class BarDockControls : Collection<BarDockControl>
    {
        private readonly BarManager _manager;

        internal BarDockControls(BarManager manager)
        {
            _manager = manager;
        }

        protected override void InsertItem(int index, BarDockControl item)
        {
            item.Manager = _manager;
            base.InsertItem(index, item);
        }
    }

    public partial class BarManager : Component, ISupportInitialize
    {
        public BarManager()
        {
            Bars = new Bars(this);
            Items = new BarItems(this);
            DockControls = new BarDockControls(this);
        }

        public BarManager(IContainer container)
            : this()
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public Bars Bars { get; private set; }

        public BarItems Items { get; private set; }

        public BarDockControls DockControls { get; private set; }

        public Bar MainMenu { get; set; }

        public Bar StatusBar { get; set; }

        public int MaxItemId { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            foreach (Bar bar in Bars)
            {
                foreach (LinkPersistInfo info in bar.LinksPersistInfo)
                {
                    bar.ItemLinks.Add(info.Item, info.BeginGroup);
                }
                bar.LinksPersistInfo.Clear();
            }
        }
    }

    public partial class BarAndDockingAppearances
    {
        public BarAndDockingAppearances()
        {
            Menu = new AppearanceObject();
        }

        public AppearanceObject Menu { get; private set; }
    }

    public partial class PopupMenu : Component, ISupportInitialize
    {
        private ContextMenuStrip _strip;

        public PopupMenu()
        {
            Name = "";
            ItemLinks = new BarItemLinkCollection();
            LinksPersistInfo = new LinksInfo();
            MenuAppearance = new BarAndDockingAppearances();
        }

        public PopupMenu(IContainer container)
            : this()
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public string Name { get; set; }

        public BarManager Manager { get; set; }

        public BarItemLinkCollection ItemLinks { get; private set; }

        /// <summary>The designer's links; EndInit turns them into ItemLinks.</summary>
        public LinksInfo LinksPersistInfo { get; private set; }

        public BarAndDockingAppearances MenuAppearance { get; private set; }

        public bool Visible
        {
            get { return _strip != null && _strip.Visible; }
        }

        public BarItemLink AddItem(BarItem item)
        {
            if (item.Manager == null)
            {
                item.Manager = Manager;
            }
            return ItemLinks.Add(item);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            foreach (LinkPersistInfo info in LinksPersistInfo)
            {
                ItemLinks.Add(info.Item, info.BeginGroup);
            }
            LinksPersistInfo.Clear();
        }

        /// <summary>Shows the menu at a screen point: one entry per shown item link.</summary>
        public void ShowPopup(Point screenPoint)
        {
            HidePopup();
            _strip = BuildStrip();
            if (_strip.Items.Count == 0)
            {
                return;
            }
            _strip.Show(screenPoint);
        }

        public void HidePopup()
        {
            if (_strip != null)
            {
                _strip.Close();
                _strip.Dispose();
                _strip = null;
            }
        }

        /// <summary>The ContextMenuStrip the menu shows (built fresh from ItemLinks).</summary>
        public ContextMenuStrip BuildStrip()
        {
            ContextMenuStrip strip = new ContextMenuStrip();
            AppearanceObject appearance = MenuAppearance.Menu;
            // Only the font of the menu appearance is applied, and only when UseFont is set; its
            // colours are ignored here, whereas DevExpress paints the menu with them.
            if (appearance.Options.UseFont && appearance.Font != null)
            {
                strip.Font = appearance.Font;
            }
            foreach (BarItemLink link in ItemLinks)
            {
                if (!link.Item.IsShown)
                {
                    continue;
                }
                if (link.BeginGroup && strip.Items.Count > 0)
                {
                    strip.Items.Add(new ToolStripSeparator());
                }
                // Each entry gets only the item's caption, Enabled state and name; a DevExpress
                // popup menu also shows the item's image and shortcut.
                ToolStripMenuItem menuItem = new ToolStripMenuItem(link.Item.Caption);
                menuItem.Enabled = link.Item.Enabled;
                menuItem.Name = link.Item.Name;
                BarItemLink clicked = link;
                menuItem.Click += (s, e) => clicked.Item.PerformClick(clicked);
                strip.Items.Add(menuItem);
            }
            return strip;
        }
    }
}
