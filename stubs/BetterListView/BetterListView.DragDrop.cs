// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The list-view control, drag-and-drop part: column reordering and resizing by the headers,
// item reordering (a mouse-captured drag, or through drag and drop when AllowDrag is set),
// dragging items out, dropping items in, auto-expanding and the insertion mark.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentOwl.BetterListView
{
    public partial class BetterListView
    {
        private static readonly Color DefaultInsertionMarkColor = Color.Black;

        private readonly Guid dragSourceID = Guid.NewGuid();
        private BetterListViewItemReorderMode itemReorderMode = BetterListViewItemReorderMode.Disabled;
        private BetterListViewItemReorderOptions itemReorderOptions = BetterListViewItemReorderOptions.None;
        private int autoExpandDelay = 1000;
        private DragDropEffects allowedDragEffects = DragDropEffects.Copy | DragDropEffects.Move;
        private bool allowDrag;
        private BetterListViewDragDropDisplay itemDropDisplayExternal = BetterListViewDragDropDisplay.InsertionMark;
        private BetterListViewColumnReorderMode columnReorderMode = BetterListViewColumnReorderMode.DragAndDropGroup;
        private BetterListViewInsertionMark insertionMark;

        // Drag state: what the pressed mouse button does, where it was pressed, the column or
        // items dragged, and the mark of the current drop position (null = none).
        private DragState dragState;
        private Point dragStart;
        private BetterListViewColumnHeader dragColumn;
        private int dragColumnTarget = -1;
        private int resizeStartWidth;
        private bool resizeCursor;
        private BetterListViewItem dragPressedItem;
        private List<BetterListViewItem> dragItems;
        private List<BetterListViewItem> dragCollapsed;
        private BetterListViewInsertionMark dragMark;
        private BetterListViewItem autoExpandItem;
        private Timer autoExpandTimer;

        private enum DragState
        {
            None,
            ColumnPressed,
            ColumnDrag,
            ColumnResize,
            ItemPressed,
            ItemDrag
        }

        public event BetterListViewItemReorderEventHandler ItemReorder;

        public event BetterListViewDragDropEffectSettingEventHandler DragDropEffectSetting;

        public event BetterListViewItemDropEventHandler ItemDrop;

        public event BetterListViewColumnReorderedEventHandler ColumnReordered;

        [DefaultValue(BetterListViewItemReorderMode.Disabled)]
        public BetterListViewItemReorderMode ItemReorderMode
        {
            get { return this.itemReorderMode; }
            set { this.itemReorderMode = value; }
        }

        [DefaultValue(BetterListViewItemReorderOptions.None)]
        public BetterListViewItemReorderOptions ItemReorderOptions
        {
            get { return this.itemReorderOptions; }
            set { this.itemReorderOptions = value; }
        }

        /// <summary>
        /// Milliseconds a drag must rest over a collapsed item before it expands.
        /// </summary>
        [DefaultValue(1000)]
        public int AutoExpandDelay
        {
            get { return this.autoExpandDelay; }
            set { this.autoExpandDelay = Math.Max(0, value); }
        }

        /// <summary>
        /// Effects offered when the list drags its selected items out.
        /// </summary>
        [DefaultValue(DragDropEffects.Copy | DragDropEffects.Move)]
        public DragDropEffects AllowedDragEffects
        {
            get { return this.allowedDragEffects; }
            set { this.allowedDragEffects = value; }
        }

        /// <summary>
        /// True: the user can drag the selected items out of the list.
        /// </summary>
        [DefaultValue(false)]
        public bool AllowDrag
        {
            get { return this.allowDrag; }
            set { this.allowDrag = value; }
        }

        /// <summary>
        /// Drop feedback for items dragged in from outside.
        /// </summary>
        [DefaultValue(BetterListViewDragDropDisplay.InsertionMark)]
        public BetterListViewDragDropDisplay ItemDropDisplayExternal
        {
            get { return this.itemDropDisplayExternal; }
            set { this.itemDropDisplayExternal = value; }
        }

        /// <summary>
        /// Identifies this list instance as a drag source.
        /// </summary>
        public Guid DragSourceID
        {
            get { return this.dragSourceID; }
        }

        [DefaultValue(BetterListViewColumnReorderMode.DragAndDropGroup)]
        public BetterListViewColumnReorderMode ColumnReorderMode
        {
            get { return this.columnReorderMode; }
            set { this.columnReorderMode = value; }
        }

        /// <summary>
        /// A drop-position marker shown without any drag (null = none).
        /// </summary>
        [DefaultValue(null)]
        public BetterListViewInsertionMark InsertionMark
        {
            get { return this.insertionMark; }
            set
            {
                this.insertionMark = value;
                this.RequestRepaint();
            }
        }

        internal void RaiseItemReorder(BetterListViewItemReorderEventArgs eventArgs)
        {
            BetterListViewItemReorderEventHandler handler = this.ItemReorder;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        internal void RaiseDragDropEffectSetting(BetterListViewDragDropEffectSettingEventArgs eventArgs)
        {
            BetterListViewDragDropEffectSettingEventHandler handler = this.DragDropEffectSetting;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        internal void RaiseItemDrop(BetterListViewItemDropEventArgs eventArgs)
        {
            BetterListViewItemDropEventHandler handler = this.ItemDrop;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        internal void RaiseColumnReordered(BetterListViewColumnReorderedEventArgs eventArgs)
        {
            BetterListViewColumnReorderedEventHandler handler = this.ColumnReordered;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        #region Mouse hooks

        /// <summary>
        /// A press on a resizable header border starts resizing (handled); a press on a header
        /// or an item only arms a drag, so the core still presses the header or selects.
        /// </summary>
        partial void DragDropOnMouseDown(MouseEventArgs e, BetterListViewHitTestInfo hitTest, ref bool handled)
        {
            this.EndDrag();
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            this.dragStart = e.Location;
            BetterListViewColumnHeader border = this.GetResizeColumn(e.Location);
            if (border != null)
            {
                this.dragState = DragState.ColumnResize;
                this.dragColumn = border;
                this.resizeStartWidth = border.Width;
                handled = true;
            }
            else if (hitTest.ColumnHeader != null && this.columnReorderMode != BetterListViewColumnReorderMode.Disabled)
            {
                this.dragState = DragState.ColumnPressed;
                this.dragColumn = hitTest.ColumnHeader;
            }
            else if (hitTest.Item != null && (hitTest.Locations & (BetterListViewHitTestLocations.ExpandButton | BetterListViewHitTestLocations.CheckBox)) == 0 &&
                     (this.allowDrag || this.itemReorderMode != BetterListViewItemReorderMode.Disabled))
            {
                this.dragState = DragState.ItemPressed;
                this.dragPressedItem = hitTest.ItemSelection;
            }
        }

        partial void DragDropOnMouseMove(MouseEventArgs e, ref bool handled)
        {
            if (e.Button != MouseButtons.Left || this.dragState == DragState.None)
            {
                this.ShowResizeCursor(this.dragState == DragState.None && this.GetResizeColumn(e.Location) != null);
                return;
            }

            Size moved = new Size(Math.Abs(e.X - this.dragStart.X), Math.Abs(e.Y - this.dragStart.Y));
            bool started = moved.Width > SystemInformation.DragSize.Width / 2 || moved.Height > SystemInformation.DragSize.Height / 2;
            switch (this.dragState)
            {
                case DragState.ColumnResize:
                    int width = Math.Min(this.dragColumn.MaximumWidth, this.resizeStartWidth + e.X - this.dragStart.X);
                    this.dragColumn.Width = Math.Max(this.dragColumn.MinimumWidth, width);
                    break;

                case DragState.ColumnPressed:
                case DragState.ColumnDrag:
                    if (started || this.dragState == DragState.ColumnDrag)
                    {
                        this.dragState = DragState.ColumnDrag;
                        this.dragColumnTarget = this.GetColumnTarget(e.X);
                        this.Invalidate();
                    }

                    break;

                case DragState.ItemPressed:
                case DragState.ItemDrag:
                    if (this.dragState == DragState.ItemPressed && started)
                    {
                        this.StartItemDrag();
                    }

                    if (this.dragState == DragState.ItemDrag)
                    {
                        this.UpdateDragFeedback(e.Location, this.dragItems);
                    }

                    break;
            }

            handled = true;
        }

        /// <summary>
        /// Ends a header drag (ColumnReordered, then the move unless cancelled), a resize or an
        /// item reorder; these mouse ups are handled, so they neither sort nor select.
        /// </summary>
        partial void DragDropOnMouseUp(MouseEventArgs e, ref bool handled)
        {
            DragState state = this.dragState;
            if (state == DragState.ColumnDrag)
            {
                int source = this.dragColumn.Index;
                int target = this.dragColumnTarget;
                this.EndDrag();
                if (target >= 0 && target != source && this.dragColumn.ListView == this)
                {
                    BetterListViewColumnReorderedEventArgs eventArgs = new BetterListViewColumnReorderedEventArgs(this.dragColumn, source, target);
                    this.RaiseColumnReordered(eventArgs);
                    if (!eventArgs.Cancel)
                    {
                        this.ReorderColumn(source, target);
                    }
                }
            }
            else if (state == DragState.ItemDrag)
            {
                BetterListViewInsertionMark mark = this.UpdateDragFeedback(e.Location, this.dragItems);
                List<BetterListViewItem> sources = this.dragItems;
                this.EndDrag();
                if (mark != null && mark.Enabled)
                {
                    this.ReorderItems(sources, mark.Location);
                }
            }
            else
            {
                this.EndDrag();
            }

            handled = state == DragState.ColumnDrag || state == DragState.ColumnResize || state == DragState.ItemDrag;
        }

        /// <summary>
        /// The column whose header border (±3 px around its right edge) is at the point, when
        /// it may be resized; else null.
        /// </summary>
        private BetterListViewColumnHeader GetResizeColumn(Point point)
        {
            BetterListViewColumnHeader found = null;
            if (this.ColumnsVisible)
            {
                foreach (BetterListViewColumnHeader column in this.columns)
                {
                    if (this.BuildColumnHeaderBounds(column).BoundsBorder.Contains(point))
                    {
                        found = column;
                    }
                }
            }

            return found != null && found.AllowResize ? found : null;
        }

        private void ShowResizeCursor(bool show)
        {
            if (show != this.resizeCursor)
            {
                this.resizeCursor = show;
                this.Cursor = show ? Cursors.VSplit : Cursors.Default;
            }
        }

        /// <summary>
        /// Clears the drag state and its feedback; items collapsed for the drag expand again.
        /// </summary>
        private void EndDrag()
        {
            if (this.dragCollapsed != null)
            {
                foreach (BetterListViewItem item in this.dragCollapsed)
                {
                    item.IsExpanded = true;
                }
            }

            bool repaint = this.dragMark != null || this.dragState == DragState.ColumnDrag;
            this.dragState = DragState.None;
            this.dragColumnTarget = -1;
            this.dragItems = null;
            this.dragCollapsed = null;
            this.dragMark = null;
            this.SetAutoExpandItem(null);
            if (repaint)
            {
                this.Invalidate();
            }
        }

        #endregion

        #region Columns

        /// <summary>
        /// The index the dragged column would get at x: DragAndDropGroup inserts it into the
        /// nearest gap between headers, AnyToAny takes the index of the header under x.
        /// </summary>
        private int GetColumnTarget(int x)
        {
            int source = this.dragColumn.Index;
            int gap = 0;
            for (int i = 0; i < this.columns.Count; i++)
            {
                Rectangle bounds = this.BuildColumnHeaderBounds(this.columns[i]).BoundsOuter;
                if (this.columnReorderMode == BetterListViewColumnReorderMode.AnyToAny && x < bounds.Right)
                {
                    return i;
                }

                if (bounds.Left + bounds.Width / 2 < x)
                {
                    gap = i + 1;
                }
            }

            if (this.columnReorderMode == BetterListViewColumnReorderMode.AnyToAny)
            {
                return this.columns.Count - 1;
            }

            return gap > source ? gap - 1 : gap;
        }

        /// <summary>
        /// Moves a column and every item's cell under it (DragAndDropGroup), or swaps the two
        /// columns (AnyToAny).
        /// </summary>
        private void ReorderColumn(int source, int target)
        {
            this.BeginUpdate();
            this.MoveColumn(source, target);
            if (this.columnReorderMode == BetterListViewColumnReorderMode.AnyToAny && Math.Abs(source - target) > 1)
            {
                this.MoveColumn(target < source ? target + 1 : target - 1, source);
            }

            this.EndUpdate();
        }

        private void MoveColumn(int from, int to)
        {
            foreach (BetterListViewItem item in this)
            {
                // Items with fewer cells get empty ones, so each cell keeps its column.
                while (item.SubItems.Count <= Math.Max(from, to) && item.SubItems.Count > Math.Min(from, to))
                {
                    item.SubItems.Add(new BetterListViewSubItem());
                }

                item.SubItems.Move(from, to);
            }

            this.columns.Move(from, to);
        }

        #endregion

        #region Items

        /// <summary>
        /// Starts dragging the selected items: through drag and drop when AllowDrag is set (the
        /// items may leave the list), else as an item reorder inside the list.
        /// </summary>
        private void StartItemDrag()
        {
            List<BetterListViewItem> sources = new List<BetterListViewItem>();
            foreach (LayoutElement element in this.LayoutElements)
            {
                if (element.Item != null && element.Item.SelectedInternal && (element.Item.ParentItem == null || !sources.Exists(element.Item.ParentItem.IsSelfOrDescendantOf)))
                {
                    sources.Add(element.Item);
                }
            }

            // Swapping trades the pressed item alone.
            if (this.itemReorderMode == BetterListViewItemReorderMode.SwapNeighbors && this.CanSelectItem(this.dragPressedItem))
            {
                sources = new List<BetterListViewItem> { this.dragPressedItem };
            }

            if (sources.Count == 0)
            {
                this.EndDrag();
                return;
            }

            this.dragState = DragState.ItemDrag;
            this.dragItems = sources;
            if (this.itemReorderMode != BetterListViewItemReorderMode.Disabled && (this.itemReorderOptions & BetterListViewItemReorderOptions.AutoCollapse) != 0)
            {
                this.dragCollapsed = sources.FindAll(item => item.HasChildItems && item.IsExpanded);
                this.dragCollapsed.ForEach(item => item.IsExpanded = false);
            }

            if (this.allowDrag)
            {
                BetterListViewItemDragData dragData = new BetterListViewItemDragData(this.Name, this.dragSourceID, new BetterListViewItemCollection(sources.ToArray()));
                this.DoDragDrop(new DataObject(dragData), this.allowedDragEffects);
                this.EndDrag();
            }
        }

        /// <summary>
        /// The items of a drag over this list that reorders them (its own items, reordering
        /// enabled), else null.
        /// </summary>
        private List<BetterListViewItem> GetReorderItems(IDataObject data)
        {
            BetterListViewItemDragData dragData = data != null ? data.GetData(typeof(BetterListViewItemDragData)) as BetterListViewItemDragData : null;
            if (dragData == null || !dragData.DragSourceID.Equals(this.dragSourceID) || this.itemReorderMode == BetterListViewItemReorderMode.Disabled)
            {
                return null;
            }

            return new List<BetterListViewItem>(dragData.Items).FindAll(item => item.ListView == this);
        }

        /// <summary>
        /// Where a drop at the point goes. Over an item: before or after it (in Details and List
        /// view by the vertical half, elsewhere the horizontal), in its middle inside it when reordering may
        /// create children, the whole item when swapping; after an expanded parent means before
        /// its first child, and after the last row of a branch the x position picks the level.
        /// Over a group header: into the group; below everything: after the last item. Null
        /// when nothing is displayed there.
        /// </summary>
        private BetterListViewInsertionLocation GetDropLocation(Point point, bool reorder)
        {
            LayoutElement element = this.GetElementAt(point);
            List<LayoutElement> elements = this.LayoutElements;
            if (element == null && elements.Count != 0 && point.Y >= this.ToClient(elements[elements.Count - 1].Slot).Top)
            {
                element = elements[elements.Count - 1];
                if (element.Item != null)
                {
                    return new BetterListViewInsertionLocation(element.Item.Address, BetterListViewDropPart.After, 0);
                }
            }

            if (element == null)
            {
                return null;
            }

            if (element.Item == null)
            {
                return element.Group != this.defaultGroup ? new BetterListViewInsertionLocation(element.Group.Address, BetterListViewDropPart.Inside) : null;
            }

            BetterListViewItem item = element.Item;
            if (reorder && this.itemReorderMode == BetterListViewItemReorderMode.SwapNeighbors)
            {
                return new BetterListViewInsertionLocation(item.Address, BetterListViewDropPart.Inside);
            }

            bool details = this.view == BetterListViewView.Details;
            Rectangle slot = this.ToClient(element.Slot);
            double position = details || this.view == BetterListViewView.List ? (point.Y - slot.Top) / (double)slot.Height : (point.X - slot.Left) / (double)slot.Width;
            bool inside = reorder && (this.itemReorderOptions & BetterListViewItemReorderOptions.AllowCreateChild) != 0 &&
                          (this.itemReorderMode == BetterListViewItemReorderMode.Enabled || this.itemReorderMode == BetterListViewItemReorderMode.Drag);
            if (inside && position >= 0.25 && position < 0.75)
            {
                return new BetterListViewInsertionLocation(item.Address, BetterListViewDropPart.Inside);
            }

            if (position < 0.5 || !reorder)
            {
                return new BetterListViewInsertionLocation(item.Address, position < 0.5 ? BetterListViewDropPart.Before : BetterListViewDropPart.After);
            }

            int index = elements.IndexOf(element);
            LayoutElement next = index + 1 < elements.Count ? elements[index + 1] : null;
            if (next != null && next.Item != null && next.Item.ParentItem == item)
            {
                return new BetterListViewInsertionLocation(next.Item.Address, BetterListViewDropPart.Before);
            }

            int minimum = next != null && next.Item != null ? next.Item.Level : 0;
            int level = details ? (point.X - slot.Left) / this.IndentEffective : item.Level;
            return new BetterListViewInsertionLocation(item.Address, BetterListViewDropPart.After, Math.Max(minimum, Math.Min(item.Level, level)));
        }

        /// <summary>
        /// Where a location inserts: the parent (null = top level), the index in its items
        /// before anything moves, and the group of a top-level target. False when it points at
        /// nothing.
        /// </summary>
        private bool ResolveDropLocation(BetterListViewInsertionLocation location, out BetterListViewItem parent, out int index, out BetterListViewGroup group)
        {
            parent = null;
            index = 0;
            group = location.Address.ResolveGroup(this);
            BetterListViewItem item = location.Address.ResolveItem(this);
            if (group != null)
            {
                // First place in the group: before its first item.
                index = this.items.Count;
                foreach (BetterListViewItem candidate in this.items)
                {
                    if (candidate.Group == group)
                    {
                        index = candidate.Index;
                        break;
                    }
                }

                return true;
            }

            if (item == null)
            {
                return false;
            }

            if (location.DropPart == BetterListViewDropPart.Inside)
            {
                parent = item;
                index = item.HasChildItems ? item.ChildItems.Count : 0;
                return true;
            }

            while (location.DropPart == BetterListViewDropPart.After && location.Level >= 0 && item.Level > location.Level)
            {
                item = item.ParentItem;
            }

            parent = item.ParentItem;
            index = item.Index + (location.DropPart == BetterListViewDropPart.After ? 1 : 0);
            group = parent == null ? item.Group : null;
            return true;
        }

        /// <summary>
        /// True when the reorder rules let the items go to the location: never into their own
        /// branch; KeepGroups: same group; KeepItemHierarchy: same level; SameParentOnly: same
        /// parent; SwapNeighbors: onto the next or previous displayed item (across groups and
        /// levels only with SwapItemsWithGroups / SwapItemsWithChildItems).
        /// </summary>
        private bool CanReorder(List<BetterListViewItem> sources, BetterListViewInsertionLocation location)
        {
            BetterListViewItem parent;
            int index;
            BetterListViewGroup group;
            if (location == null || !this.ResolveDropLocation(location, out parent, out index, out group))
            {
                return false;
            }

            BetterListViewItemReorderOptions options = this.itemReorderOptions;
            if (this.itemReorderMode == BetterListViewItemReorderMode.SwapNeighbors)
            {
                BetterListViewItem source = sources[0];
                BetterListViewItem target = location.Address.ResolveItem(this);
                List<LayoutElement> displayed = this.LayoutElements.FindAll(element => element.Item != null);
                int at = displayed.FindIndex(element => element.Item == source);
                return target != null && at >= 0 &&
                       ((at > 0 && displayed[at - 1].Item == target) || (at + 1 < displayed.Count && displayed[at + 1].Item == target)) &&
                       ((options & BetterListViewItemReorderOptions.SwapItemsWithGroups) != 0 || GetTopGroup(source) == GetTopGroup(target)) &&
                       ((options & BetterListViewItemReorderOptions.SwapItemsWithChildItems) != 0 || source.Level == target.Level);
            }

            BetterListViewGroup targetGroup = parent != null ? GetTopGroup(parent) : group;
            int targetLevel = parent != null ? parent.Level + 1 : 0;
            foreach (BetterListViewItem source in sources)
            {
                if ((parent != null && parent.IsSelfOrDescendantOf(source)) ||
                    ((options & BetterListViewItemReorderOptions.KeepGroups) != 0 && GetTopGroup(source) != targetGroup) ||
                    ((options & BetterListViewItemReorderOptions.KeepItemHierarchy) != 0 && source.Level != targetLevel) ||
                    ((options & BetterListViewItemReorderOptions.SameParentOnly) != 0 && source.ParentItem != parent))
                {
                    return false;
                }
            }

            return true;
        }

        private static BetterListViewGroup GetTopGroup(BetterListViewItem item)
        {
            while (item.ParentItem != null)
            {
                item = item.ParentItem;
            }

            return item.Group;
        }

        /// <summary>
        /// Raises ItemReorder (source items and the target address before the move), then moves
        /// the items, unless the list is data bound: its data is rearranged by the handler.
        /// </summary>
        private void ReorderItems(List<BetterListViewItem> sources, BetterListViewInsertionLocation location)
        {
            BetterListViewItem parent;
            int index;
            BetterListViewGroup group;
            this.ResolveDropLocation(location, out parent, out index, out group);
            bool swap = this.itemReorderMode == BetterListViewItemReorderMode.SwapNeighbors;
            BetterListViewAddress targetAddress = swap ? location.Address : new BetterListViewAddress(index, parent != null ? parent.Address : null, false);
            this.RaiseItemReorder(new BetterListViewItemReorderEventArgs(sources, targetAddress));
            if (this.DataSource != null)
            {
                return;
            }

            this.BeginUpdate();
            if (swap)
            {
                this.SwapItems(sources[0], location.Address.ResolveItem(this));
            }
            else
            {
                BetterListViewItemCollection collection = parent != null ? parent.ChildItems : this.items;
                foreach (BetterListViewItem source in sources)
                {
                    collection.Insert(index, source);
                    index = source.Index + 1;
                    if (parent == null && source.Group != group)
                    {
                        source.Group = group;
                    }
                }
            }

            this.EndUpdate();
        }

        /// <summary>
        /// Two neighbours trade places (parent, position and group); a first child and its
        /// parent trade rows: the child moves up to the parent's place.
        /// </summary>
        private void SwapItems(BetterListViewItem a, BetterListViewItem b)
        {
            if (b.IsSelfOrDescendantOf(a) || (!a.IsSelfOrDescendantOf(b) && this.LayoutElements.FindIndex(element => element.Item == b) < this.LayoutElements.FindIndex(element => element.Item == a)))
            {
                BetterListViewItem swap = a;
                a = b;
                b = swap;
            }

            // Now a is displayed before b, or b is a's parent.
            BetterListViewItemCollection collectionA = a.ParentItem != null ? a.ParentItem.ChildItems : this.items;
            BetterListViewItemCollection collectionB = b.ParentItem != null ? b.ParentItem.ChildItems : this.items;
            BetterListViewGroup groupA = a.Group;
            BetterListViewGroup groupB = b.Group;
            int indexA = a.Index;
            int indexB = b.Index;
            bool lift = a.IsSelfOrDescendantOf(b);
            if (lift)
            {
                collectionB.Insert(indexB, a);
            }
            else if (collectionA == collectionB)
            {
                collectionA.Insert(indexA, b);
                collectionA.Insert(indexB + 1, a);
            }
            else
            {
                collectionB.Insert(indexB, a);
                collectionA.Insert(indexA, b);
            }

            if (a.ParentItem == null && a.Group != groupB)
            {
                a.Group = groupB;
            }

            if (!lift && b.ParentItem == null && b.Group != groupA)
            {
                b.Group = groupA;
            }
        }

        /// <summary>
        /// Shows the drop position at the point, of the reordered items or (sources null) of an
        /// outside drag, grey where the rules refuse the items; lets a hovered collapsed item
        /// expand. Returns the mark (null: no mark).
        /// </summary>
        private BetterListViewInsertionMark UpdateDragFeedback(Point point, List<BetterListViewItem> sources)
        {
            bool reorder = sources != null;
            BetterListViewInsertionLocation location = this.GetDropLocation(point, reorder);
            bool display = reorder || this.itemDropDisplayExternal != BetterListViewDragDropDisplay.Off;
            BetterListViewInsertionMark mark = location != null && display
                ? new BetterListViewInsertionMark(location, Color.Empty, !reorder || this.CanReorder(sources, location))
                : null;
            this.dragMark = mark;
            this.Invalidate();

            LayoutElement element = this.GetElementAt(point);
            this.SetAutoExpandItem(element != null ? element.Item : null);
            return mark;
        }

        private void SetAutoExpandItem(BetterListViewItem item)
        {
            if (item == this.autoExpandItem)
            {
                return;
            }

            this.autoExpandItem = item;
            if (this.autoExpandTimer == null)
            {
                this.autoExpandTimer = new Timer();
                this.autoExpandTimer.Tick += this.AutoExpandTimerOnTick;
            }

            this.autoExpandTimer.Stop();
            if (item != null && item.HasChildItems && !item.IsExpanded)
            {
                this.autoExpandTimer.Interval = Math.Max(1, this.autoExpandDelay);
                this.autoExpandTimer.Start();
            }
        }

        private void AutoExpandTimerOnTick(object sender, EventArgs e)
        {
            this.autoExpandTimer.Stop();
            if (this.autoExpandItem != null && this.autoExpandItem.ListView == this)
            {
                this.autoExpandItem.IsExpanded = true;
            }
        }

        #endregion

        #region Drag and drop events

        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            this.DragOverCore(drgevent);
            base.OnDragEnter(drgevent);
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            this.DragOverCore(drgevent);
            base.OnDragOver(drgevent);
        }

        protected override void OnDragLeave(EventArgs e)
        {
            this.dragMark = null;
            this.SetAutoExpandItem(null);
            this.Invalidate();
            base.OnDragLeave(e);
        }

        /// <summary>
        /// A drop of this list's own items reorders them (no DragDrop event); any other drop
        /// raises ItemDrop when it is on an item, with the half it is on (Before or After), then
        /// the DragDrop event.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            Point point = this.PointToClient(new Point(drgevent.X, drgevent.Y));
            List<BetterListViewItem> sources = this.GetReorderItems(drgevent.Data);
            BetterListViewInsertionLocation location = this.GetDropLocation(point, sources != null);
            LayoutElement element = this.GetElementAt(point);
            this.dragMark = null;
            this.SetAutoExpandItem(null);
            this.Invalidate();
            if (sources != null)
            {
                if (sources.Count != 0 && this.CanReorder(sources, location))
                {
                    this.ReorderItems(sources, location);
                }

                return;
            }

            if (location != null && element != null && element.Item != null)
            {
                this.RaiseItemDrop(new BetterListViewItemDropEventArgs(drgevent, element.Item, location.DropPart));
            }

            base.OnDragDrop(drgevent);
        }

        /// <summary>
        /// Drag over the list: shows the drop position and sets the effect, Move for a valid
        /// reorder and None for a refused one, else Move, Copy or Link as allowed; then
        /// DragDropEffectSetting may change it.
        /// </summary>
        private void DragOverCore(DragEventArgs drgevent)
        {
            List<BetterListViewItem> sources = this.GetReorderItems(drgevent.Data);
            BetterListViewInsertionMark mark = this.UpdateDragFeedback(this.PointToClient(new Point(drgevent.X, drgevent.Y)), sources);
            DragDropEffects effect = DragDropEffects.None;
            if (sources != null)
            {
                effect = mark != null && mark.Enabled ? DragDropEffects.Move : DragDropEffects.None;
            }
            else
            {
                foreach (DragDropEffects candidate in new[] { DragDropEffects.Move, DragDropEffects.Copy, DragDropEffects.Link })
                {
                    effect = effect == DragDropEffects.None ? drgevent.AllowedEffect & candidate : effect;
                }
            }

            BetterListViewDragDropEffectSettingEventArgs eventArgs = new BetterListViewDragDropEffectSettingEventArgs(drgevent, sources != null, effect);
            this.RaiseDragDropEffectSetting(eventArgs);
            drgevent.Effect = eventArgs.Effect & drgevent.AllowedEffect;
        }

        #endregion

        #region Insertion mark

        /// <summary>
        /// Draws the mark of a header drag (a line at the gap, or a frame around the column to
        /// swap with), else of the current drop position, else the InsertionMark property.
        /// </summary>
        partial void PaintInsertionMark(Graphics graphics)
        {
            Rectangle content = this.ContentRectangle;
            if (this.dragState == DragState.ColumnDrag && this.dragColumnTarget >= 0)
            {
                int target = this.dragColumnTarget;
                Rectangle column = this.BuildColumnHeaderBounds(this.columns[target]).BoundsOuter;
                using (Pen pen = new Pen(DefaultInsertionMarkColor, 2))
                {
                    if (this.columnReorderMode == BetterListViewColumnReorderMode.AnyToAny)
                    {
                        graphics.DrawRectangle(pen, column.X + 1, content.Y + 1, column.Width - 2, content.Height - 2);
                    }
                    else
                    {
                        int x = target > this.dragColumn.Index ? column.Right : column.Left;
                        graphics.DrawLine(pen, x, content.Top, x, content.Bottom);
                    }
                }

                return;
            }

            BetterListViewInsertionMark mark = this.dragMark ?? this.insertionMark;
            Rectangle bounds;
            if (mark == null || mark.Location == null || !this.GetInsertionMarkBounds(mark.Location, out bounds))
            {
                return;
            }

            Color color = !mark.Enabled ? SystemColors.GrayText : (mark.Color.IsEmpty ? DefaultInsertionMarkColor : mark.Color);
            using (Pen pen = new Pen(color, 2))
            {
                if (bounds.Width == 0 || bounds.Height == 0)
                {
                    graphics.DrawLine(pen, bounds.Left, bounds.Top, bounds.Right, bounds.Bottom);
                }
                else
                {
                    graphics.DrawRectangle(pen, bounds.X + 1, bounds.Y + 1, bounds.Width - 2, bounds.Height - 2);
                }
            }
        }

        /// <summary>
        /// Client bounds of a mark: a frame (Inside an item or a group) or a line of zero width
        /// or height (Before: at the item's leading edge; After: at the trailing edge of the
        /// branch at that level, indented to the level in Details). False when not displayed.
        /// </summary>
        private bool GetInsertionMarkBounds(BetterListViewInsertionLocation location, out Rectangle bounds)
        {
            bounds = Rectangle.Empty;
            BetterListViewGroupBounds groupBounds = this.GetGroupBounds(location.Address.ResolveGroup(this));
            BetterListViewItem item = location.Address.ResolveItem(this);
            LayoutElement element;
            if (groupBounds != null)
            {
                bounds = groupBounds.BoundsInner;
                return true;
            }

            if (item == null || !this.LayoutElementOf(item, out element))
            {
                return false;
            }

            Rectangle outer = this.BuildItemBounds(element).BoundsOuter;
            bool details = this.view == BetterListViewView.Details;
            bool lines = details || this.view == BetterListViewView.List;
            switch (location.DropPart)
            {
                case BetterListViewDropPart.Inside:
                    bounds = outer;
                    break;

                case BetterListViewDropPart.Before:
                    bounds = lines ? new Rectangle(outer.Left, outer.Top, outer.Width, 0) : new Rectangle(outer.Left, outer.Top, 0, outer.Height);
                    break;

                default:
                    // The branch of the item's ancestor at the level ends at its last displayed row.
                    int level = location.Level >= 0 ? Math.Min(location.Level, item.Level) : item.Level;
                    int index = this.elements.IndexOf(element);
                    while (index + 1 < this.elements.Count && this.elements[index + 1].Item != null && this.elements[index + 1].Item.Level > level)
                    {
                        index++;
                    }

                    Rectangle last = this.BuildItemBounds(this.elements[index]).BoundsOuter;
                    int left = outer.Left - (item.Level - level) * (details ? this.IndentEffective : 0);
                    bounds = lines ? Rectangle.FromLTRB(left, last.Bottom, last.Right, last.Bottom) : new Rectangle(last.Right, last.Top, 0, last.Height);
                    break;
            }

            return true;
        }

        #endregion
    }
}
