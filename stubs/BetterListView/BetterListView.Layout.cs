// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The list-view control, layout part: the layout settings objects, the layout pass (element
// slots in content coordinates), the bounds handed to drawing and hit testing, and scrolling.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentOwl.BetterListView
{
    public partial class BetterListView
    {
        // Sizes of the built-in parts in pixels.
        internal const int ExpandButtonSize = 16;
        internal const int CheckBoxSize = 13;
        private const int DefaultIndent = 18;
        private const int PartGap = 2;
        private const int GroupSpacing = 6;
        private const int GroupInnerPadding = 2;

        // Measures text the same way DrawString draws it, without needing a window handle.
        private static readonly Graphics MeasureGraphics = Graphics.FromImage(new Bitmap(1, 1));
        private static readonly Dictionary<Font, int> LineHeights = new Dictionary<Font, int>();

        // Item layouts by view, indexed by (int)BetterListViewView.
        private BetterListViewLayoutItems[] layoutItems;
        private BetterListViewLayoutItemsDetailsColumns layoutItemsDetailsColumns;
        private BetterListViewLayoutColumns layoutColumns;
        private BetterListViewLayoutGroups layoutGroupsVertical;
        private BetterListViewLayoutGroups layoutGroupsHorizontal;

        // Result of the layout pass: displayed elements in display order (top to bottom).
        private readonly List<LayoutElement> elements = new List<LayoutElement>();
        private readonly Dictionary<BetterListViewItem, LayoutElement> itemElements = new Dictionary<BetterListViewItem, LayoutElement>();
        private readonly Dictionary<BetterListViewGroup, LayoutElement> groupElements = new Dictionary<BetterListViewGroup, LayoutElement>();
        private BetterListViewGroup defaultGroup;
        private bool columnsVisible;
        private int headerHeight;
        private int[] columnOffsets = new int[0];
        private Size contentSize;
        private bool reserveExpandButtons;
        private Point scrollOffset;
        private VScrollBar vScrollBar;
        private HScrollBar hScrollBar;

        // Room the shown scroll bars take (0 while hidden).
        private int barWidth;
        private int barHeight;

        /// <summary>
        /// A displayed group header (Item null) or item, with its slot in content coordinates.
        /// </summary>
        internal sealed class LayoutElement
        {
            internal BetterListViewItem Item;
            internal BetterListViewGroup Group;
            internal int Level;
            internal Rectangle Slot;
        }

        partial void InitializeLayout()
        {
            this.layoutItems = new BetterListViewLayoutItems[]
            {
                new BetterListViewLayoutItemsDetails(this),
                new BetterListViewLayoutItemsLargeIcon(this),
                new BetterListViewLayoutItemsList(this),
                new BetterListViewLayoutItemsSmallIcon(this),
                new BetterListViewLayoutItemsThumbnails(this),
                new BetterListViewLayoutItemsTiles(this)
            };

            this.layoutItemsDetailsColumns = new BetterListViewLayoutItemsDetailsColumns(this);
            this.layoutColumns = new BetterListViewLayoutColumns(this);
            this.layoutGroupsVertical = new BetterListViewLayoutGroups(this);
            this.layoutGroupsHorizontal = new BetterListViewLayoutGroups(this);

            // Ungrouped items are shown under this header (not part of Groups).
            this.defaultGroup = new BetterListViewGroup("Default");
            this.defaultGroup.ListView = this;

            this.vScrollBar = new VScrollBar { Visible = false };
            this.hScrollBar = new HScrollBar { Visible = false };
            this.vScrollBar.ValueChanged += this.ScrollBarOnValueChanged;
            this.hScrollBar.ValueChanged += this.ScrollBarOnValueChanged;
            this.Controls.Add(this.vScrollBar);
            this.Controls.Add(this.hScrollBar);
        }

        #region Layout objects

        /// <summary>
        /// Item layout of the Details view.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BetterListViewLayoutItems LayoutItemsDetails
        {
            get { return this.GetLayoutItems(BetterListViewView.Details); }
        }

        /// <summary>
        /// Item layout of the Thumbnails view.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BetterListViewLayoutItems LayoutItemsThumbnails
        {
            get { return this.GetLayoutItems(BetterListViewView.Thumbnails); }
        }

        /// <summary>
        /// Item layout of the SmallIcon view.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BetterListViewLayoutItems LayoutItemsSmallIcon
        {
            get { return this.GetLayoutItems(BetterListViewView.SmallIcon); }
        }

        /// <summary>
        /// Item layout of the current view.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BetterListViewLayoutItems LayoutItemsCurrent
        {
            get { return this.GetLayoutItems(this.View); }
        }

        /// <summary>
        /// Cell layout of the Details view.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BetterListViewLayoutItemsDetailsColumns LayoutItemsDetailsColumns
        {
            get { return this.layoutItemsDetailsColumns; }
        }

        /// <summary>
        /// Column header layout.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BetterListViewLayoutColumns LayoutColumns
        {
            get { return this.layoutColumns; }
        }

        /// <summary>
        /// Group layout of the current view (groups stack vertically in Details and the icon
        /// views, horizontally in List view).
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BetterListViewLayoutGroups LayoutGroupsCurrent
        {
            get { return this.View == BetterListViewView.List ? this.layoutGroupsHorizontal : this.layoutGroupsVertical; }
        }

        internal BetterListViewLayoutItems GetLayoutItems(BetterListViewView forView)
        {
            int index = (int)forView;
            return index >= 0 && index < this.layoutItems.Length ? this.layoutItems[index] : this.layoutItems[0];
        }

        #endregion

        #region Layout results for the other parts

        /// <summary>
        /// Displayed elements in display order (valid after EnsureLayout).
        /// </summary>
        internal List<LayoutElement> LayoutElements
        {
            get
            {
                this.EnsureLayout();
                return this.elements;
            }
        }

        /// <summary>
        /// The area items and groups are drawn in, client coordinates (below the column headers,
        /// without the scroll bars).
        /// </summary>
        internal Rectangle ContentRectangle
        {
            get
            {
                this.EnsureLayout();
                Rectangle client = this.ClientRectangleInner;
                return Rectangle.FromLTRB(
                    client.Left,
                    client.Top + this.headerHeight,
                    client.Right - this.barWidth,
                    client.Bottom - this.barHeight);
            }
        }

        internal bool ColumnsVisible
        {
            get
            {
                this.EnsureLayout();
                return this.columnsVisible;
            }
        }

        /// <summary>
        /// Bounds of a displayed item in client coordinates, or null when it is not displayed.
        /// </summary>
        internal BetterListViewItemBounds GetItemBounds(BetterListViewItem item)
        {
            LayoutElement element;
            this.EnsureLayout();
            return item != null && this.itemElements.TryGetValue(item, out element) ? this.BuildItemBounds(element) : null;
        }

        /// <summary>
        /// Bounds of a displayed group header in client coordinates, or null.
        /// </summary>
        internal BetterListViewGroupBounds GetGroupBounds(BetterListViewGroup group)
        {
            LayoutElement element;
            this.EnsureLayout();
            return group != null && this.groupElements.TryGetValue(group, out element) ? this.BuildGroupBounds(element) : null;
        }

        /// <summary>
        /// Bounds of a column header in client coordinates, or null while headers are hidden.
        /// </summary>
        internal BetterListViewColumnHeaderBounds GetColumnHeaderBounds(BetterListViewColumnHeader column)
        {
            this.EnsureLayout();
            return this.columnsVisible && column != null && column.ListView == this ? this.BuildColumnHeaderBounds(column) : null;
        }

        /// <summary>
        /// Scrolls so the element's slot is inside the content area.
        /// </summary>
        internal void EnsureVisible(LayoutElement element)
        {
            int viewHeight = this.ContentRectangle.Height;
            int top = this.scrollOffset.Y;
            if (element.Slot.Top < top || element.Slot.Height > viewHeight)
            {
                top = element.Slot.Top;
            }
            else if (element.Slot.Bottom > top + viewHeight)
            {
                top = element.Slot.Bottom - viewHeight;
            }

            // Flow views scroll sideways too (List view's columns, items wider than the view).
            int left = this.scrollOffset.X;
            if (this.view != BetterListViewView.Details)
            {
                int viewWidth = this.ContentRectangle.Width;
                left = element.Slot.Left < left || element.Slot.Width > viewWidth ? element.Slot.Left : Math.Max(left, element.Slot.Right - viewWidth);
            }

            this.SetScrollOffset(new Point(left, top));
        }

        internal void EnsureVisible(BetterListViewItem item)
        {
            LayoutElement element;
            this.EnsureLayout();
            if (item != null && this.itemElements.TryGetValue(item, out element))
            {
                this.EnsureVisible(element);
            }
        }

        internal Rectangle ToClient(Rectangle contentBounds)
        {
            contentBounds.Offset(-this.scrollOffset.X, this.headerHeight - this.scrollOffset.Y);
            return contentBounds;
        }

        /// <summary>
        /// Indent of one hierarchy level in pixels.
        /// </summary>
        internal int IndentEffective
        {
            get { return this.indent >= 0 ? this.indent : DefaultIndent; }
        }

        /// <summary>
        /// The image an item shows (Image, else ImageList[ImageIndex]), or null.
        /// </summary>
        internal Image GetItemImageSource(BetterListViewItem item, out int imageListIndex)
        {
            imageListIndex = -1;
            if (item.Image != null)
            {
                return item.Image;
            }

            if (this.imageList != null && item.ImageIndex >= 0 && item.ImageIndex < this.imageList.Images.Count)
            {
                imageListIndex = item.ImageIndex;
            }

            return null;
        }

        #endregion

        #region Layout pass

        /// <summary>
        /// Recomputes the layout when it is stale. Call before painting or hit testing.
        /// </summary>
        internal void EnsureLayout()
        {
            if (!this.LayoutDirty)
            {
                return;
            }

            this.LayoutDirty = false;

            // Scroll bars take room only when needed; at most a few passes settle which.
            Rectangle client = this.ClientRectangleInner;
            bool needV = false;
            bool needH = false;
            for (int pass = 0; pass < 3; pass++)
            {
                int viewWidth = Math.Max(0, client.Width - (needV ? this.vScrollBar.Width : 0));
                int height = client.Height - (needH ? this.hScrollBar.Height : 0);
                this.LayoutPass(viewWidth, height);
                int viewHeight = height - this.headerHeight;
                bool v = needV || this.contentSize.Height > viewHeight;
                bool h = needH || this.contentSize.Width > viewWidth;
                if (v == needV && h == needH)
                {
                    break;
                }

                needV = v;
                needH = h;
            }

            this.UpdateScrollBars(needV, needH);
        }

        private void LayoutPass(int viewWidth, int viewHeight)
        {
            this.elements.Clear();
            this.itemElements.Clear();
            this.groupElements.Clear();

            bool details = this.view == BetterListViewView.Details;

            // Column headers.
            this.columnsVisible = this.columns.Count != 0 && (details || this.columnsDisplayMode == BetterListViewColumnHeaderDisplayMode.ExplicitVisible);
            this.columnOffsets = new int[this.columns.Count];
            int columnsWidth = 0;
            for (int i = 0; i < this.columns.Count; i++)
            {
                this.columnOffsets[i] = columnsWidth;
                columnsWidth += this.columns[i].Width;
                this.columns[i].Visible = this.columnsVisible;
            }

            this.headerHeight = this.columnsVisible ? this.MeasureColumnHeaderHeight() : 0;
            int rowWidth = details && this.columns.Count != 0 ? Math.Max(columnsWidth, viewWidth) : viewWidth;

            // Items in display order, bucketed by group (the default group first).
            List<KeyValuePair<BetterListViewGroup, List<BetterListViewItem>>> buckets = this.GetBuckets();
            List<LayoutElement> flat = new List<LayoutElement>();
            this.reserveExpandButtons = false;
            foreach (KeyValuePair<BetterListViewGroup, List<BetterListViewItem>> bucket in buckets)
            {
                foreach (BetterListViewItem item in bucket.Value)
                {
                    this.Flatten(item, 0, bucket.Key, flat);
                }
            }

            // Flow views share one cell size.
            Size cell = details ? Size.Empty : this.MeasureCell(flat);

            // List view: items run down in columns as tall as the view, each group (its header
            // above) in its own columns beside the previous group's.
            bool list = this.view == BetterListViewView.List;
            int columnHeight = viewHeight - this.headerHeight;
            int groupLeft = 0;
            int listBottom = 0;

            int y = 0;
            int index = 0;
            foreach (KeyValuePair<BetterListViewGroup, List<BetterListViewItem>> bucket in buckets)
            {
                BetterListViewGroup group = bucket.Key;
                bool showHeader = group != null && (group != this.defaultGroup || this.showDefaultGroupHeader);
                LayoutElement header = null;
                y = list ? 0 : y;
                if (showHeader)
                {
                    int height = this.MeasureGroupHeaderHeight(group) + (this.elements.Count != 0 && !list ? GroupSpacing : 0);
                    header = new LayoutElement { Group = group, Slot = new Rectangle(groupLeft, y, rowWidth, height) };
                    this.elements.Add(header);
                    this.groupElements[group] = header;
                    y += height;
                }

                // Elements of this bucket are the next ones in 'flat'.
                int top = y;
                int x = list ? groupLeft : 0;
                bool rowOpen = false;
                bool shown = !showHeader || group.IsExpanded;
                for (; index < flat.Count && flat[index].Group == group; index++)
                {
                    LayoutElement element = flat[index];
                    if (!shown)
                    {
                        continue;
                    }

                    if (details)
                    {
                        int height = this.MeasureItemHeightDetails(element, rowWidth);
                        element.Slot = new Rectangle(0, y, rowWidth, height);
                        y += height;
                    }
                    else if (list)
                    {
                        if (rowOpen && y + cell.Height > columnHeight)
                        {
                            x += cell.Width;
                            y = top;
                        }

                        element.Slot = new Rectangle(x, y, cell.Width, cell.Height);
                        y += cell.Height;
                        rowOpen = true;
                    }
                    else
                    {
                        if (rowOpen && x + cell.Width > viewWidth)
                        {
                            x = 0;
                            y += cell.Height;
                        }

                        element.Slot = new Rectangle(x, y, cell.Width, cell.Height);
                        x += cell.Width;
                        rowOpen = true;
                    }

                    this.elements.Add(element);
                    this.itemElements[element.Item] = element;
                }

                if (list)
                {
                    // The header spans the group's columns; the next group starts beside them.
                    if (header != null)
                    {
                        header.Slot = new Rectangle(groupLeft, 0, x + cell.Width - groupLeft, header.Slot.Height);
                    }

                    listBottom = Math.Max(listBottom, y);
                    groupLeft = x + cell.Width + (header != null ? GroupSpacing : 0);
                }
                else if (rowOpen)
                {
                    y += cell.Height;
                }
            }

            // Flow views are as wide as their widest row (or, in List view, their columns).
            int contentWidth = details ? (this.columnsVisible ? columnsWidth : viewWidth) : Math.Max(viewWidth, list ? groupLeft : cell.Width);
            if (this.columnsVisible)
            {
                contentWidth = Math.Max(contentWidth, columnsWidth);
            }

            this.contentSize = new Size(contentWidth, list ? listBottom : y);
        }

        /// <summary>
        /// Visible top-level items by displayed group: with groups shown, the default group
        /// (ungrouped items) first, then Groups in order (empty ones only with ShowEmptyGroups);
        /// without groups, one bucket with group null.
        /// </summary>
        private List<KeyValuePair<BetterListViewGroup, List<BetterListViewItem>>> GetBuckets()
        {
            List<KeyValuePair<BetterListViewGroup, List<BetterListViewItem>>> buckets = new List<KeyValuePair<BetterListViewGroup, List<BetterListViewItem>>>();
            bool grouped = this.showGroups && this.groups.Count != 0;
            Dictionary<BetterListViewGroup, List<BetterListViewItem>> byGroup = new Dictionary<BetterListViewGroup, List<BetterListViewItem>>();
            List<BetterListViewItem> ungrouped = new List<BetterListViewItem>();

            foreach (BetterListViewItem item in this.items)
            {
                if (!item.Visible)
                {
                    continue;
                }

                List<BetterListViewItem> list;
                if (grouped && item.Group != null && item.Group.ListView == this)
                {
                    if (!byGroup.TryGetValue(item.Group, out list))
                    {
                        byGroup[item.Group] = list = new List<BetterListViewItem>();
                    }
                }
                else
                {
                    list = ungrouped;
                }

                list.Add(item);
            }

            if (!grouped)
            {
                buckets.Add(new KeyValuePair<BetterListViewGroup, List<BetterListViewItem>>(null, ungrouped));
                return buckets;
            }

            if (ungrouped.Count != 0)
            {
                buckets.Add(new KeyValuePair<BetterListViewGroup, List<BetterListViewItem>>(this.defaultGroup, ungrouped));
            }

            foreach (BetterListViewGroup group in this.groups)
            {
                List<BetterListViewItem> list;
                if (byGroup.TryGetValue(group, out list) || this.showEmptyGroups)
                {
                    buckets.Add(new KeyValuePair<BetterListViewGroup, List<BetterListViewItem>>(group, list ?? new List<BetterListViewItem>()));
                }
            }

            return buckets;
        }

        /// <summary>
        /// Adds the item and its visible descendants under expanded parents.
        /// </summary>
        private void Flatten(BetterListViewItem item, int level, BetterListViewGroup group, List<LayoutElement> flat)
        {
            flat.Add(new LayoutElement { Item = item, Group = group, Level = level });
            if (!item.HasChildItems)
            {
                return;
            }

            this.reserveExpandButtons |= this.showItemExpandButtons;
            if (!item.IsExpanded)
            {
                return;
            }

            foreach (BetterListViewItem child in item.ChildItems)
            {
                if (child.Visible)
                {
                    this.Flatten(child, level + 1, group, flat);
                }
            }
        }

        #endregion

        #region Measuring

        private int MeasureItemHeightDetails(LayoutElement element, int rowWidth)
        {
            BetterListViewLayoutItems layout = this.LayoutItemsDetails;
            if (layout.ItemHeight > 0)
            {
                return layout.ItemHeight;
            }

            BetterListViewItem item = element.Item;
            int height = this.MeasureImageSlot(item, layout).Height;
            if (this.checkBoxes != BetterListViewCheckBoxes.None)
            {
                height = Math.Max(height, CheckBoxSize);
            }

            if (this.reserveExpandButtons)
            {
                height = Math.Max(height, ExpandButtonSize);
            }

            // Every cell's lines count; their height follows the cells' own fonts only with
            // AutoSizeItemsInDetailsView (else FontItems). Cell widths matter only when text may wrap.
            int cellCount = Math.Max(1, Math.Min(item.SubItems.Count, this.columns.Count));
            BetterListViewItemBounds bounds = null;
            for (int i = 0; i < cellCount; i++)
            {
                BetterListViewSubItem subItem = item.SubItems[i];
                int lines = this.GetMaximumTextLines(subItem, i);
                if (lines > 1 && bounds == null)
                {
                    element.Slot = new Rectangle(0, 0, rowWidth, 0);
                    bounds = this.BuildItemBounds(element);
                }

                int width = bounds != null && i < bounds.SubItemBounds.Count ? bounds.SubItemBounds[i].BoundsText.Width : 0;
                lines = MeasureTextLines(subItem.Text, subItem.Font, width, subItem.TextWrapping, lines);
                height = Math.Max(height, TextHeight(lines, this.autoSizeItemsInDetailsView ? subItem.Font : this.FontItems) + this.layoutItemsDetailsColumns.TextPadding.Vertical);
            }

            return height + layout.ElementInnerPadding.Vertical + this.GetItemSpacing().Vertical;
        }

        /// <summary>
        /// The common cell size of the flow views (every view but Details).
        /// </summary>
        private Size MeasureCell(List<LayoutElement> flat)
        {
            BetterListViewLayoutItems layout = this.LayoutItemsCurrent;
            bool vertical = this.view == BetterListViewView.LargeIcon || this.view == BetterListViewView.Thumbnails;
            Padding spacing = this.GetItemSpacing();
            Padding textPadding = this.layoutItemsDetailsColumns.TextPadding;
            int parts = (this.reserveExpandButtons ? ExpandButtonSize + PartGap : 0) +
                (this.checkBoxes != BetterListViewCheckBoxes.None ? CheckBoxSize + PartGap : 0);
            int extraWidth = spacing.Horizontal + layout.ElementInnerPadding.Horizontal + parts + textPadding.Horizontal;
            int extraHeight = spacing.Vertical + layout.ElementInnerPadding.Vertical + textPadding.Vertical;

            Size image = Size.Empty;
            foreach (LayoutElement element in flat)
            {
                Size slot = this.MeasureImageSlot(element.Item, layout);
                image = new Size(Math.Max(image.Width, slot.Width), Math.Max(image.Height, slot.Height));
            }

            int width = layout.ItemWidth;
            if (width <= 0)
            {
                if (vertical)
                {
                    width = Math.Max(image.Width, this.view == BetterListViewView.LargeIcon ? 72 : 0) + extraWidth;
                }
                else if (this.view == BetterListViewView.Tiles)
                {
                    width = 240;
                }
                else
                {
                    int text = 16;
                    foreach (LayoutElement element in flat)
                    {
                        text = Math.Max(text, MeasureTextWidth(FirstLine(element.Item.Text), element.Item.Font));
                    }

                    width = image.Width + Math.Min(text, 256) + extraWidth;
                }
            }

            int height = layout.ItemHeight;
            if (height <= 0)
            {
                int textWidth = vertical ? width - extraWidth : width - extraWidth - image.Width;
                int text = 0;
                foreach (LayoutElement element in flat)
                {
                    BetterListViewItem item = element.Item;
                    int lines = this.GetMaximumTextLines(item.SubItems[0], 0);
                    int count = MeasureTextLines(item.Text, item.Font, textWidth, item.TextWrapping, lines);
                    if (this.view == BetterListViewView.Tiles)
                    {
                        count = Math.Min(lines, count + item.SubItems.Count - 1);
                    }

                    text = Math.Max(text, TextHeight(count, item.Font));
                }

                height = vertical
                    ? image.Height + text + extraHeight
                    : Math.Max(Math.Max(image.Height, text + textPadding.Vertical), parts == 0 ? 0 : ExpandButtonSize) + extraHeight - textPadding.Vertical;
            }

            return new Size(width, height);
        }

        private int MeasureGroupHeaderHeight(BetterListViewGroup group)
        {
            Padding textPadding = this.LayoutGroupsCurrent.TextPadding;
            int height = Math.Max(TextHeight(CountLines(group.Header), group.Font) + textPadding.Vertical, ExpandButtonSize + 4);
            if (group.Image != null)
            {
                height = Math.Max(height, group.Image.Height + 4);
            }

            return Math.Max(height + 2 * GroupInnerPadding, this.LayoutGroupsCurrent.MinimumHeight);
        }

        private int MeasureColumnHeaderHeight()
        {
            int height = 0;
            foreach (BetterListViewColumnHeader column in this.columns)
            {
                int imageWidth = column.Image != null ? column.Image.Width + PartGap : 0;
                int lines = MeasureTextLines(column.Text, column.Font, column.Width - 8 - imageWidth, BetterListViewTextWrapping.Layout, this.layoutColumns.MaximumTextLines);
                int text = Math.Max(TextHeight(lines, column.Font), this.layoutColumns.MinimumTextHeight);
                height = Math.Max(height, Math.Max(text, column.Image != null ? column.Image.Height : 0));
            }

            return height + 8;
        }

        /// <summary>
        /// Size of an item's image slot: the image (or, without AutoSizeImages, the first
        /// ImageSizes entry, even without an image) plus border and ImagePadding; empty for none.
        /// </summary>
        private Size MeasureImageSlot(BetterListViewItem item, BetterListViewLayoutItems layout)
        {
            Size size = this.GetImageSize(item, layout);
            if (size.IsEmpty)
            {
                return Size.Empty;
            }

            Padding border = GetBorderPadding(layout);
            return new Size(
                size.Width + border.Horizontal + layout.ImagePadding.Horizontal,
                size.Height + border.Vertical + layout.ImagePadding.Vertical);
        }

        private Size GetImageSize(BetterListViewItem item, BetterListViewLayoutItems layout)
        {
            if (!layout.AutoSizeImages && layout.ImageSizes.Count != 0)
            {
                return layout.ImageSizes[0];
            }

            int imageListIndex;
            Image image = this.GetItemImageSource(item, out imageListIndex);
            return image != null ? image.Size : (imageListIndex >= 0 ? this.imageList.ImageSize : Size.Empty);
        }

        private static Padding GetBorderPadding(BetterListViewLayoutItems layout)
        {
            return Painter.GetBorderPadding(layout.ImageBorderType, layout.ImageBorderThickness);
        }

        /// <summary>
        /// Room around each item slot (BoundsSpacing minus BoundsOuter).
        /// </summary>
        private Padding GetItemSpacing()
        {
            return this.LayoutItemsCurrent.ElementOuterPadding;
        }

        /// <summary>
        /// Most lines a cell may take: its own limit within the view's (the item layout's, or
        /// for further Details cells the larger of it and the column layout's).
        /// </summary>
        internal int GetMaximumTextLines(BetterListViewSubItem subItem, int index)
        {
            int layoutLines = this.LayoutItemsCurrent.MaximumTextLines;
            if (this.view == BetterListViewView.Details && index > 0)
            {
                layoutLines = Math.Max(layoutLines, this.layoutItemsDetailsColumns.MaximumTextLines);
            }

            return Math.Max(1, Math.Min(layoutLines, subItem.MaximumTextLines));
        }

        internal static int LineHeight(Font font)
        {
            int height;
            if (!LineHeights.TryGetValue(font, out height))
            {
                // DrawString may space lines wider than the font says (Mono does).
                LineHeights[font] = height = (int)Math.Ceiling(Math.Max(font.GetHeight(MeasureGraphics), MeasureGraphics.MeasureString("A", font).Height));
            }

            return height;
        }

        /// <summary>
        /// Room for text lines: a third of a line more keeps the last line's descenders.
        /// </summary>
        internal static int TextHeight(int lines, Font font)
        {
            return lines * LineHeight(font) + LineHeight(font) / 3;
        }

        internal static int CountLines(string text)
        {
            int lines = 1;
            foreach (char c in text ?? string.Empty)
            {
                if (c == '\n')
                {
                    lines++;
                }
            }

            return lines;
        }

        private static string FirstLine(string text)
        {
            int end = (text ?? string.Empty).IndexOfAny(new char[] { '\r', '\n' });
            return end < 0 ? text ?? string.Empty : text.Substring(0, end);
        }

        internal static int MeasureTextWidth(string text, Font font)
        {
            return string.IsNullOrEmpty(text) ? 0 : (int)Math.Ceiling(MeasureGraphics.MeasureString(text, font).Width);
        }

        /// <summary>
        /// Lines the text takes in the width (explicit new lines, plus wrapping unless None),
        /// at most maximumLines.
        /// </summary>
        internal static int MeasureTextLines(string text, Font font, int width, BetterListViewTextWrapping wrapping, int maximumLines)
        {
            if (maximumLines <= 1 || string.IsNullOrEmpty(text))
            {
                return 1;
            }

            int lines = CountLines(text);
            if (wrapping != BetterListViewTextWrapping.None && width > 0)
            {
                SizeF size = MeasureGraphics.MeasureString(text, font, width);
                lines = Math.Max(lines, (int)Math.Round(size.Height / MeasureGraphics.MeasureString("A", font).Height));
            }

            return Math.Max(1, Math.Min(lines, maximumLines));
        }

        #endregion

        #region Bounds

        /// <summary>
        /// Bounds of an item element in client coordinates. Details: the slot is the whole row,
        /// the expand button sits at the level's indent left of BoundsOuter, then check box,
        /// image and one cell per column. Flow views: check box and expand button at the left,
        /// the image beside the text (SmallIcon, List, Tiles) or above it (LargeIcon, Thumbnails).
        /// </summary>
        internal BetterListViewItemBounds BuildItemBounds(LayoutElement element)
        {
            BetterListViewItem item = element.Item;
            BetterListViewLayoutItems layout = this.LayoutItemsCurrent;
            bool details = this.view == BetterListViewView.Details;
            bool vertical = this.view == BetterListViewView.LargeIcon || this.view == BetterListViewView.Thumbnails;
            Padding textPadding = this.layoutItemsDetailsColumns.TextPadding;

            BetterListViewItemBounds bounds = new BetterListViewItemBounds();
            Rectangle slot = this.ToClient(element.Slot);
            bounds.BoundsSpacing = slot;

            int x = slot.X;
            Rectangle button = Rectangle.Empty;
            if (details)
            {
                x += element.Level * this.IndentEffective;
                if (this.reserveExpandButtons)
                {
                    button = new Rectangle(x, slot.Y + (slot.Height - ExpandButtonSize) / 2, ExpandButtonSize, ExpandButtonSize);
                    x += ExpandButtonSize;
                }
            }

            Rectangle outer = Deflate(Rectangle.FromLTRB(Math.Min(x, slot.Right), slot.Top, slot.Right, slot.Bottom), this.GetItemSpacing());
            Rectangle inner = Deflate(outer, layout.ElementInnerPadding);
            bounds.BoundsOuter = outer;
            bounds.BoundsInner = inner;

            int cx = inner.X;
            int partsTop = vertical ? inner.Y : inner.Y + (inner.Height - ExpandButtonSize) / 2;
            if (!details && this.reserveExpandButtons)
            {
                button = new Rectangle(cx, partsTop, ExpandButtonSize, ExpandButtonSize);
                cx += ExpandButtonSize + PartGap;
            }

            if (item.HasChildItems && this.showItemExpandButtons && item.AllowShowExpandButton)
            {
                bounds.BoundsExpandButton = button;
            }

            if (this.checkBoxes != BetterListViewCheckBoxes.None)
            {
                Rectangle box = new Rectangle(cx, partsTop + (ExpandButtonSize - CheckBoxSize) / 2, CheckBoxSize, CheckBoxSize);
                if (item.AllowShowCheckBox)
                {
                    bounds.BoundsCheckBox = box;
                }

                cx += CheckBoxSize + PartGap;
            }

            // Image slot.
            Size imageSize = this.GetImageSize(item, layout);
            Rectangle text;
            if (imageSize.IsEmpty)
            {
                text = Rectangle.FromLTRB(cx, inner.Top, Math.Max(cx, inner.Right), inner.Bottom);
            }
            else
            {
                Padding border = GetBorderPadding(layout);
                Padding padding = layout.ImagePadding;
                int slotWidth = imageSize.Width + border.Horizontal + padding.Horizontal;
                int slotHeight = imageSize.Height + border.Vertical + padding.Vertical;
                if (vertical)
                {
                    int left = cx + Math.Max(0, (inner.Right - cx - slotWidth) / 2);
                    bounds.BoundsImage = new Rectangle(left + padding.Left + border.Left, inner.Y + padding.Top + border.Top, imageSize.Width, imageSize.Height);
                    text = Rectangle.FromLTRB(cx, Math.Min(inner.Bottom, inner.Y + slotHeight), Math.Max(cx, inner.Right), inner.Bottom);
                }
                else
                {
                    bounds.BoundsImage = new Rectangle(cx + padding.Left + border.Left, inner.Y + (inner.Height - imageSize.Height) / 2, imageSize.Width, imageSize.Height);
                    cx += slotWidth;
                    text = Rectangle.FromLTRB(Math.Min(cx, inner.Right), inner.Top, inner.Right, inner.Bottom);
                }
            }

            // Cells: one per column in Details, else one.
            List<BetterListViewSubItemBounds> cells = new List<BetterListViewSubItemBounds>();
            int cellCount = details && this.columns.Count != 0 ? this.columns.Count : 1;
            for (int i = 0; i < cellCount; i++)
            {
                Rectangle cell = text;
                if (details && this.columns.Count != 0)
                {
                    int left = slot.X + this.columnOffsets[i];
                    int right = left + this.columns[i].Width;
                    cell = i == 0
                        ? Rectangle.FromLTRB(text.Left, inner.Top, Math.Max(text.Left, Math.Min(right, inner.Right)), inner.Bottom)
                        : Rectangle.FromLTRB(left, inner.Top, right, inner.Bottom);
                }

                BetterListViewSubItemBounds cellBounds = new BetterListViewSubItemBounds();
                cellBounds.BoundsOuter = cell;
                cellBounds.BoundsInner = Deflate(cell, textPadding);
                cellBounds.BoundsText = cellBounds.BoundsInner;
                BetterListViewSubItem subItem = item.SubItems.GetOrNull(i);
                if (i > 0 && subItem != null && subItem.Image != null)
                {
                    Rectangle inside = cellBounds.BoundsInner;
                    Size size = subItem.Image.Size;
                    int side = Math.Min(size.Height, inside.Height);
                    cellBounds.BoundsImage = new Rectangle(inside.X, inside.Y + (inside.Height - side) / 2, Math.Min(size.Width, inside.Width), side);
                    cellBounds.BoundsText = Rectangle.FromLTRB(Math.Min(inside.Right, cellBounds.BoundsImage.Right + PartGap), inside.Top, inside.Right, inside.Bottom);
                }

                cells.Add(cellBounds);
            }

            bounds.SetSubItemBounds(cells);
            bounds.BoundsText = cells[0].BoundsText;
            return bounds;
        }

        /// <summary>
        /// Bounds of a group header element in client coordinates: expand button, image, then the
        /// text (BoundsText is the text's own extent, TextPadding around it).
        /// </summary>
        internal BetterListViewGroupBounds BuildGroupBounds(LayoutElement element)
        {
            BetterListViewGroup group = element.Group;
            BetterListViewGroupBounds bounds = new BetterListViewGroupBounds();
            Rectangle slot = this.ToClient(element.Slot);
            int spacing = this.view == BetterListViewView.List || (this.elements.Count != 0 && this.elements[0] == element) ? 0 : GroupSpacing;
            Rectangle outer = Rectangle.FromLTRB(slot.Left, Math.Min(slot.Bottom, slot.Top + spacing), slot.Right, slot.Bottom);
            Rectangle inner = Deflate(outer, new Padding(GroupInnerPadding));
            int middle = inner.Y + inner.Height / 2;
            bounds.BoundsOuter = outer;
            bounds.BoundsInner = inner;
            bounds.BoundsSelection = inner;

            int x = inner.X + PartGap;
            if (this.showGroupExpandButtons)
            {
                bounds.BoundsExpandButton = new Rectangle(x, middle - ExpandButtonSize / 2, ExpandButtonSize, ExpandButtonSize);
                x += ExpandButtonSize + PartGap;
            }

            if (group.Image != null)
            {
                Size size = group.Image.Size;
                bounds.BoundsImage = new Rectangle(x, middle - size.Height / 2, size.Width, size.Height);
                x += size.Width + PartGap;
            }

            Padding textPadding = this.LayoutGroupsCurrent.TextPadding;
            int width = MeasureTextWidth(group.Header, group.Font);
            int height = TextHeight(CountLines(group.Header), group.Font);
            bounds.BoundsText = new Rectangle(x + textPadding.Left, middle - height / 2, Math.Min(width, Math.Max(0, inner.Right - x - textPadding.Horizontal)), height);
            return bounds;
        }

        internal BetterListViewColumnHeaderBounds BuildColumnHeaderBounds(BetterListViewColumnHeader column)
        {
            this.EnsureLayout();
            Rectangle client = this.ClientRectangleInner;
            BetterListViewColumnHeaderBounds bounds = new BetterListViewColumnHeaderBounds();
            Rectangle outer = new Rectangle(client.X + this.columnOffsets[column.Index] - this.scrollOffset.X, client.Y, column.Width, this.headerHeight);
            Rectangle inner = Deflate(outer, new Padding(4, 2, 4, 2));
            bounds.BoundsOuter = outer;
            bounds.BoundsInner = inner;
            bounds.BoundsBorder = new Rectangle(outer.Right - 5, outer.Y, 5, outer.Height);

            int x = inner.X;
            if (column.Image != null)
            {
                Size size = column.Image.Size;
                bounds.BoundsImage = new Rectangle(x, inner.Y + (inner.Height - size.Height) / 2, size.Width, size.Height);
                x += size.Width + PartGap;
            }

            int right = inner.Right;
            if (column.Style == BetterListViewColumnHeaderStyle.Sortable)
            {
                bounds.BoundsSortGlyph = new Rectangle(right - 9, inner.Y + (inner.Height - 5) / 2, 9, 5);
                right -= 9 + PartGap;
            }

            bounds.BoundsText = Rectangle.FromLTRB(Math.Min(x, right), inner.Top, right, inner.Bottom);
            return bounds;
        }

        private static Rectangle Deflate(Rectangle rectangle, Padding padding)
        {
            return Rectangle.FromLTRB(
                rectangle.Left + padding.Left,
                rectangle.Top + padding.Top,
                Math.Max(rectangle.Left + padding.Left, rectangle.Right - padding.Right),
                Math.Max(rectangle.Top + padding.Top, rectangle.Bottom - padding.Bottom));
        }

        #endregion

        #region Scrolling

        private void UpdateScrollBars(bool needV, bool needH)
        {
            Rectangle client = this.ClientRectangleInner;
            int barV = this.barWidth = needV ? this.vScrollBar.Width : 0;
            int barH = this.barHeight = needH ? this.hScrollBar.Height : 0;
            Size view = new Size(Math.Max(1, client.Width - barV), Math.Max(1, client.Height - this.headerHeight - barH));

            if (needV)
            {
                this.vScrollBar.Bounds = new Rectangle(client.Right - barV, client.Top, barV, client.Height - barH);
            }

            if (needH)
            {
                this.hScrollBar.Bounds = new Rectangle(client.Left, client.Bottom - barH, client.Width - barV, barH);
            }

            this.vScrollBar.Visible = needV;
            this.hScrollBar.Visible = needH;
            SetRange(this.vScrollBar, this.contentSize.Height, view.Height, needV);
            SetRange(this.hScrollBar, this.contentSize.Width, view.Width, needH);
            this.SetScrollOffset(this.scrollOffset);
        }

        private static void SetRange(ScrollBar bar, int content, int view, bool needed)
        {
            bar.Minimum = 0;
            bar.Maximum = needed ? Math.Max(0, content - 1) : 0;
            bar.LargeChange = Math.Max(1, view);
            bar.SmallChange = 16;
        }

        /// <summary>
        /// Scrolls to an offset, kept within the content.
        /// </summary>
        internal void SetScrollOffset(Point offset)
        {
            Rectangle client = this.ClientRectangleInner;
            int viewWidth = client.Width - this.barWidth;
            int viewHeight = client.Height - this.headerHeight - this.barHeight;
            offset = new Point(
                Math.Max(0, Math.Min(offset.X, this.contentSize.Width - viewWidth)),
                Math.Max(0, Math.Min(offset.Y, this.contentSize.Height - viewHeight)));

            if (offset == this.scrollOffset)
            {
                return;
            }

            this.scrollOffset = offset;
            if (this.barWidth != 0)
            {
                this.vScrollBar.Value = Math.Min(offset.Y, this.vScrollBar.Maximum);
            }

            if (this.barHeight != 0)
            {
                this.hScrollBar.Value = Math.Min(offset.X, this.hScrollBar.Maximum);
            }

            this.Invalidate();
        }

        private void ScrollBarOnValueChanged(object sender, EventArgs e)
        {
            this.SetScrollOffset(new Point(
                this.barHeight != 0 ? this.hScrollBar.Value : 0,
                this.barWidth != 0 ? this.vScrollBar.Value : 0));
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            // Ctrl+wheel is left to the application (e.g. zooming).
            if ((Control.ModifierKeys & Keys.Control) == 0)
            {
                this.EnsureLayout();
                this.SetScrollOffset(new Point(this.scrollOffset.X, this.scrollOffset.Y - e.Delta / 120 * 3 * LineHeight(this.FontItems)));
            }
        }

        protected override void OnResize(EventArgs e)
        {
            this.LayoutDirty = true;
            base.OnResize(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            this.OnModelChanged();
        }

        /// <summary>
        /// Child controls added by the application (e.g. a docked overlay) stay above the scroll
        /// bars.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != this.vScrollBar && e.Control != this.hScrollBar)
            {
                e.Control.BringToFront();
            }
        }

        #endregion
    }
}
