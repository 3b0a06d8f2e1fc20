// Part of the stand-in for the outside list-view library, written from how the samples call it.
// A list item: its own cell (SubItems[0]), further cells, child items and its state.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentOwl.BetterListView
{
    public class BetterListViewItem : BetterListViewElementBase, IComparable, ICloneable
    {
        private static long nextInsertionStamp;

        private BetterListViewSubItemCollection subItems;
        private BetterListViewItemCollection childItems;
        private Image image;
        private int imageIndex = -1;
        private Font font;
        private Font boldFont;
        private Font boldFontBase;
        private Color foreColor = Color.Empty;
        private Color backColor = Color.Empty;
        private bool isBold;
        private bool useItemStyleForSubItems = true;
        private bool selectable = true;
        private bool visible = true;
        private CheckState checkState = CheckState.Unchecked;
        private bool allowShowCheckBox = true;
        private bool allowShowExpandButton = true;
        private bool allowSelectChildItems = true;
        private bool isExpanded = true;
        private BetterListViewGroup group;

        public BetterListViewItem()
        {
            this.subItems = new BetterListViewSubItemCollection(this);
            this.IndexInternal = -1;
        }

        public BetterListViewItem(string text)
            : this()
        {
            this.Text = text;
        }

        /// <summary>
        /// The first string is the item text, the others become sub-items in column order.
        /// </summary>
        public BetterListViewItem(string[] texts)
            : this()
        {
            if (texts == null || texts.Length == 0)
            {
                return;
            }

            this.Text = texts[0];
            for (int i = 1; i < texts.Length; i++)
            {
                this.subItems.Add(new BetterListViewSubItem(texts[i]));
            }
        }

        public BetterListViewItem(Image image, string text)
            : this(text)
        {
            this.image = image;
        }

        #region Text and look

        /// <summary>
        /// The item's text; the same as SubItems[0].Text.
        /// </summary>
        public string Text
        {
            get { return this.subItems[0].Text; }
            set { this.subItems[0].Text = value; }
        }

        public Image Image
        {
            get { return this.image; }
            set
            {
                if (this.image != value)
                {
                    this.image = value;
                    this.NotifyChanged();
                }
            }
        }

        /// <summary>
        /// Index into the list's ImageList; -1 = none. Image takes precedence when set.
        /// </summary>
        public int ImageIndex
        {
            get { return this.imageIndex; }
            set
            {
                if (this.imageIndex != value)
                {
                    this.imageIndex = value;
                    this.NotifyChanged();
                }
            }
        }

        /// <summary>
        /// Effective font: the own font, else the list's FontItems, else the default font;
        /// bold when IsBold is set. Never null.
        /// </summary>
        public Font Font
        {
            get
            {
                Font baseFont = this.font;
                if (baseFont == null)
                {
                    baseFont = this.ListView != null ? this.ListView.FontItems : Control.DefaultFont;
                }

                if (!this.isBold || baseFont.Bold)
                {
                    return baseFont;
                }

                if (this.boldFont == null || this.boldFontBase != baseFont)
                {
                    this.boldFont = new Font(baseFont, baseFont.Style | FontStyle.Bold);
                    this.boldFontBase = baseFont;
                }

                return this.boldFont;
            }
            set
            {
                if (this.font != value)
                {
                    this.font = value;
                    this.NotifyChanged();
                }
            }
        }

        /// <summary>
        /// Effective text colour: the own colour, else the list's ForeColor. Never Color.Empty.
        /// </summary>
        public Color ForeColor
        {
            get
            {
                if (!this.foreColor.IsEmpty)
                {
                    return this.foreColor;
                }

                return this.ListView != null ? this.ListView.ForeColor : SystemColors.WindowText;
            }
            set
            {
                if (this.foreColor != value)
                {
                    this.foreColor = value;
                    this.NotifyChanged();
                }
            }
        }

        /// <summary>
        /// Background of the item; Color.Empty = none (the list's background shows).
        /// </summary>
        public Color BackColor
        {
            get { return this.backColor; }
            set
            {
                if (this.backColor != value)
                {
                    this.backColor = value;
                    this.NotifyChanged();
                }
            }
        }

        /// <summary>
        /// Draws the item text in bold (Font then returns the bold variant).
        /// </summary>
        public bool IsBold
        {
            get { return this.isBold; }
            set
            {
                if (this.isBold != value)
                {
                    this.isBold = value;
                    this.NotifyChanged();
                }
            }
        }

        // The item's own cell formatting is that of SubItems[0].
        public TextAlignmentHorizontal AlignHorizontal
        {
            get { return this.subItems[0].AlignHorizontal; }
            set { this.subItems[0].AlignHorizontal = value; }
        }

        public TextTrimming TextTrimming
        {
            get { return this.subItems[0].TextTrimming; }
            set { this.subItems[0].TextTrimming = value; }
        }

        public BetterListViewTextWrapping TextWrapping
        {
            get { return this.subItems[0].TextWrapping; }
            set { this.subItems[0].TextWrapping = value; }
        }

        public int MaximumTextLines
        {
            get { return this.subItems[0].MaximumTextLines; }
            set { this.subItems[0].MaximumTextLines = value; }
        }

        /// <summary>
        /// True: the item's font and colours apply to every cell; false: sub-items use their own.
        /// </summary>
        public bool UseItemStyleForSubItems
        {
            get { return this.useItemStyleForSubItems; }
            set
            {
                if (this.useItemStyleForSubItems != value)
                {
                    this.useItemStyleForSubItems = value;
                    this.NotifyChanged();
                }
            }
        }

        #endregion

        #region State

        /// <summary>
        /// False: the item can never be selected (its look does not change).
        /// </summary>
        public bool Selectable
        {
            get { return this.selectable; }
            set
            {
                if (this.selectable == value)
                {
                    return;
                }

                this.selectable = value;
                if (!value && this.SelectedInternal)
                {
                    if (this.ListView != null)
                    {
                        this.ListView.SetItemSelected(this, false, BetterListViewSelectionChangeMode.UserCode);
                    }
                    else
                    {
                        this.SelectedInternal = false;
                    }
                }

                this.NotifyChanged();
            }
        }

        public bool Selected
        {
            get { return this.SelectedInternal; }
            set
            {
                if (this.ListView != null)
                {
                    this.ListView.SetItemSelected(this, value, BetterListViewSelectionChangeMode.UserCode);
                }
                else
                {
                    // Remembered until the item joins a list.
                    this.SelectedInternal = value && this.selectable;
                }
            }
        }

        /// <summary>
        /// False removes the item (and its children) from the layout.
        /// </summary>
        public bool Visible
        {
            get { return this.visible; }
            set
            {
                if (this.visible != value)
                {
                    this.visible = value;
                    this.NotifyChanged();
                }
            }
        }

        /// <summary>
        /// True exactly when CheckState is Checked; setting it replaces an Indeterminate state.
        /// </summary>
        public bool Checked
        {
            get { return this.checkState == CheckState.Checked; }
            set { this.CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public CheckState CheckState
        {
            get { return this.checkState; }
            set
            {
                if (this.checkState == value)
                {
                    return;
                }

                CheckState oldState = this.checkState;
                this.checkState = value;
                this.NotifyChanged();

                if (this.ListView != null)
                {
                    this.ListView.NotifyItemCheckStateChanged(this, oldState, BetterListViewSelectionChangeMode.UserCode);
                }
            }
        }

        /// <summary>
        /// False hides this item's check box even when the list shows check boxes.
        /// </summary>
        public bool AllowShowCheckBox
        {
            get { return this.allowShowCheckBox; }
            set
            {
                if (this.allowShowCheckBox != value)
                {
                    this.allowShowCheckBox = value;
                    this.NotifyChanged();
                }
            }
        }

        /// <summary>
        /// False hides this item's expand button even when it has children.
        /// </summary>
        public bool AllowShowExpandButton
        {
            get { return this.allowShowExpandButton; }
            set
            {
                if (this.allowShowExpandButton != value)
                {
                    this.allowShowExpandButton = value;
                    this.NotifyChanged();
                }
            }
        }

        /// <summary>
        /// False combines the item with its descendants: selecting a descendant selects this item.
        /// </summary>
        public bool AllowSelectChildItems
        {
            get { return this.allowSelectChildItems; }
            set
            {
                if (this.allowSelectChildItems != value)
                {
                    this.allowSelectChildItems = value;
                    this.NotifyChanged();
                }
            }
        }

        /// <summary>
        /// Items start expanded. Changing it (by code too) raises the list's OnItemExpand /
        /// OnItemCollapse after the value is updated.
        /// </summary>
        public bool IsExpanded
        {
            get { return this.isExpanded; }
            set
            {
                if (this.isExpanded == value)
                {
                    return;
                }

                this.isExpanded = value;
                this.NotifyChanged();

                BetterListView listView = this.ListView;
                if (listView != null)
                {
                    if (value)
                    {
                        listView.RaiseItemExpand(new BetterListViewItemExpandEventArgs(this));
                    }
                    else
                    {
                        listView.RaiseItemCollapse(new BetterListViewItemCollapseEventArgs(this));
                    }
                }
            }
        }

        #endregion

        #region Structure

        /// <summary>
        /// Position in the owning collection (the list's Items or the parent's ChildItems);
        /// -1 while detached.
        /// </summary>
        public int Index
        {
            get { return this.IndexInternal; }
        }

        /// <summary>
        /// The group of a top-level item, or null. Setting it moves the item to that group's Items.
        /// </summary>
        public BetterListViewGroup Group
        {
            get { return this.group; }
            set
            {
                if (this.group == value)
                {
                    return;
                }

                if (value != null)
                {
                    value.Items.Add(this);
                }
                else
                {
                    this.group.Items.Remove(this);
                }
            }
        }

        public BetterListViewItem ParentItem { get; internal set; }

        public BetterListViewItemCollection ChildItems
        {
            get
            {
                if (this.childItems == null)
                {
                    this.childItems = new BetterListViewItemCollection(this);
                }

                return this.childItems;
            }
        }

        public BetterListViewSubItemCollection SubItems
        {
            get { return this.subItems; }
        }

        /// <summary>
        /// The list view the item is in, or null.
        /// </summary>
        public BetterListView ListView { get; internal set; }

        public BetterListViewAddress Address
        {
            get
            {
                BetterListViewAddress parentAddress = this.ParentItem != null ? this.ParentItem.Address : null;
                return new BetterListViewAddress(this.IndexInternal, parentAddress, false);
            }
        }

        /// <summary>
        /// Repaints this item's area.
        /// </summary>
        public void Invalidate()
        {
            if (this.ListView != null)
            {
                this.ListView.InvalidateItem(this);
            }
        }

        #endregion

        #region IComparable, ICloneable

        /// <summary>
        /// Compares the texts with the default string comparer.
        /// </summary>
        public int CompareTo(object obj)
        {
            BetterListViewItem other = obj as BetterListViewItem;
            if (other == null)
            {
                return 1;
            }

            return Comparer<string>.Default.Compare(this.Text, other.Text);
        }

        /// <summary>
        /// Deep copy (sub-items, child items, tooltips) without list, parent, group or selection.
        /// </summary>
        public object Clone()
        {
            BetterListViewItem clone = (BetterListViewItem)this.MemberwiseClone();
            clone.ListView = null;
            clone.ParentItem = null;
            clone.OwnerCollection = null;
            clone.IndexInternal = -1;
            clone.SelectedInternal = false;
            clone.InsertionStamp = 0;
            clone.group = null;
            clone.boldFont = null;
            clone.boldFontBase = null;
            clone.subItems = this.subItems.CloneFor(clone);
            clone.childItems = null;
            this.CopyToolTipsTo(clone);

            if (this.childItems != null)
            {
                for (int i = 0; i < this.childItems.Count; i++)
                {
                    clone.ChildItems.Add((BetterListViewItem)this.childItems[i].Clone());
                }
            }

            return clone;
        }

        #endregion

        #region Internal bookkeeping

        internal int IndexInternal { get; set; }

        internal bool SelectedInternal { get; set; }

        /// <summary>
        /// The owning collection (the list's Items or a parent's ChildItems), or null.
        /// </summary>
        internal BetterListViewItemCollection OwnerCollection { get; set; }

        /// <summary>
        /// Order in which items first joined a list (0 = never); Unsort() restores it.
        /// </summary>
        internal long InsertionStamp { get; set; }

        internal Font FontOwn
        {
            get { return this.font; }
        }

        internal Color ForeColorOwn
        {
            get { return this.foreColor; }
        }

        internal bool HasChildItems
        {
            get { return this.childItems != null && this.childItems.Count != 0; }
        }

        /// <summary>
        /// Child items, or null when none were ever created (saves allocating an empty collection).
        /// </summary>
        internal BetterListViewItemCollection ChildItemsOrNull
        {
            get { return this.childItems; }
        }

        /// <summary>
        /// Nesting depth: 0 for top-level items.
        /// </summary>
        internal int Level
        {
            get
            {
                int level = 0;
                for (BetterListViewItem parent = this.ParentItem; parent != null; parent = parent.ParentItem)
                {
                    level++;
                }

                return level;
            }
        }

        /// <summary>
        /// The item a selection of this item means: the topmost ancestor that does not allow
        /// its children to be selected on their own, else the item itself.
        /// </summary>
        internal BetterListViewItem SelectionTarget
        {
            get
            {
                BetterListViewItem target = this;
                for (BetterListViewItem parent = this.ParentItem; parent != null; parent = parent.ParentItem)
                {
                    if (!parent.AllowSelectChildItems)
                    {
                        target = parent;
                    }
                }

                return target;
            }
        }

        /// <summary>
        /// True when every ancestor is expanded (the item is not hidden by a collapsed parent).
        /// </summary>
        internal bool IsAncestorsExpanded
        {
            get
            {
                for (BetterListViewItem parent = this.ParentItem; parent != null; parent = parent.ParentItem)
                {
                    if (!parent.IsExpanded)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Sets the group field only; BetterListViewItemCollection keeps both sides in step.
        /// </summary>
        internal void SetGroupField(BetterListViewGroup value)
        {
            this.group = value;
        }

        /// <summary>
        /// Sets the check state without raising events; true when it changed.
        /// </summary>
        internal bool SetCheckStateCore(CheckState value)
        {
            if (this.checkState == value)
            {
                return false;
            }

            this.checkState = value;
            return true;
        }

        internal void AssignInsertionStamp()
        {
            if (this.InsertionStamp == 0)
            {
                this.InsertionStamp = ++nextInsertionStamp;
            }
        }

        /// <summary>
        /// True when 'item' is this item or one of its ancestors.
        /// </summary>
        internal bool IsSelfOrDescendantOf(BetterListViewItem item)
        {
            for (BetterListViewItem current = this; current != null; current = current.ParentItem)
            {
                if (current == item)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// This item and all its descendants, depth-first.
        /// </summary>
        internal IEnumerable<BetterListViewItem> SelfAndDescendants()
        {
            yield return this;

            if (this.childItems == null)
            {
                yield break;
            }

            BetterListViewItem[] children = this.childItems.ToArrayInternal();
            foreach (BetterListViewItem child in children)
            {
                foreach (BetterListViewItem descendant in child.SelfAndDescendants())
                {
                    yield return descendant;
                }
            }
        }

        internal override BetterListView OwnerListView
        {
            get { return this.ListView; }
        }

        #endregion
    }
}
