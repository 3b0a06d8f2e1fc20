// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The list-view control, core part: construction, content (items, columns, groups), the value
// properties, update batching, selection/focus/check/expand bookkeeping and their events.
// Feature areas live in the other BetterListView.*.cs partial files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentOwl.BetterListView
{
    public partial class BetterListView : Control, ISupportInitialize, IEnumerable<BetterListViewItem>
    {
        private readonly BetterListViewItemCollection items;
        private readonly BetterListViewColumnHeaderCollection columns;
        private readonly BetterListViewGroupCollection groups;
        private readonly BetterListViewSelectedItemCollection selectedItems;
        private readonly BetterListViewSelectedIndexCollection selectedIndices;
        private readonly List<BetterListViewItem> selection = new List<BetterListViewItem>();

        private BetterListViewView view = BetterListViewView.Details;
        private Font fontItems;
        private Font fontColumns;
        private bool fullRowSelect;
        private bool autoSizeItemsInDetailsView;
        private BetterListViewGridLines gridLines = BetterListViewGridLines.None;
        private BetterListViewColumnHeaderDisplayMode columnsDisplayMode = BetterListViewColumnHeaderDisplayMode.Preferred;
        private BetterListViewEmptyText emptyText;
        private ContentAlignment backgroundImageAlignment = ContentAlignment.TopLeft;
        private byte backgroundImageOpacity = byte.MaxValue;
        private ImageList imageList;
        private int indent = -1;
        private bool optimizedInvalidation = true;
        private bool showGroups;
        private bool showEmptyGroups;
        private bool showDefaultGroupHeader = true;
        private bool showGroupExpandButtons = true;
        private BetterListViewGroupHeaderBehavior groupHeaderBehavior = DefaultGroupHeaderBehavior;
        private bool showItemExpandButtons = true;
        private bool multiSelect = true;
        private bool hideSelection = true;
        private BetterListViewHideSelectionMode hideSelectionMode = BetterListViewHideSelectionMode.WhenOutOfFocus;
        private ItemActivation activation = ItemActivation.Standard;
        private BetterListViewCheckBoxes checkBoxes = BetterListViewCheckBoxes.None;

        private int updateCount;
        private bool repaintPending;

        private int selectionBatchCount;
        private BetterListViewItem[] selectionOld;
        private BetterListViewSelectionChangeMode selectionChangeMode;
        private bool selectionConfirmed;
        private BetterListViewItem focusedItem;

        private const BetterListViewGroupHeaderBehavior DefaultGroupHeaderBehavior =
            BetterListViewGroupHeaderBehavior.CanGetFocus |
            BetterListViewGroupHeaderBehavior.CanSelect |
            BetterListViewGroupHeaderBehavior.MouseFocusable |
            BetterListViewGroupHeaderBehavior.MouseSelectable |
            BetterListViewGroupHeaderBehavior.DisplayHighlight;

        public BetterListView()
        {
            this.SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw |
                ControlStyles.Selectable |
                ControlStyles.StandardClick |
                ControlStyles.StandardDoubleClick,
                true);

            this.items = new BetterListViewItemCollection(this);
            this.columns = new BetterListViewColumnHeaderCollection(this);
            this.groups = new BetterListViewGroupCollection(this);
            this.selectedItems = new BetterListViewSelectedItemCollection(this);
            this.selectedIndices = new BetterListViewSelectedIndexCollection(this);

            this.BackColor = SystemColors.Window;
            this.LayoutDirty = true;

            // Feature parts set themselves up here (each is optional, see the partial files).
            this.InitializeLayout();
            this.InitializePainting();
            this.InitializeInput();
            this.InitializeSorting();
            this.InitializeSearching();
            this.InitializeLabelEdit();
            this.InitializeDragDrop();
            this.InitializeSaveLoad();
            this.InitializeDataBinding();
            this.InitializeToolTips();
        }

        partial void InitializeLayout();

        partial void InitializePainting();

        partial void InitializeInput();

        partial void InitializeSorting();

        partial void InitializeSearching();

        partial void InitializeLabelEdit();

        partial void InitializeDragDrop();

        partial void InitializeSaveLoad();

        partial void InitializeDataBinding();

        partial void InitializeToolTips();

        #region Events

        public event BetterListViewSelectedItemsChangedEventHandler SelectedItemsChanged;

        public event BetterListViewFocusedItemChangedEventHandler FocusedItemChanged;

        public event BetterListViewItemCheckedEventHandler ItemChecked;

        public event BetterListViewCheckedItemsChangedEventHandler CheckedItemsChanged;

        #endregion

        #region Content

        /// <summary>
        /// Top-level items.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BetterListViewItemCollection Items
        {
            get { return this.items; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BetterListViewColumnHeaderCollection Columns
        {
            get { return this.columns; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BetterListViewGroupCollection Groups
        {
            get { return this.groups; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BetterListViewSelectedItemCollection SelectedItems
        {
            get { return this.selectedItems; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BetterListViewSelectedIndexCollection SelectedIndices
        {
            get { return this.selectedIndices; }
        }

        /// <summary>
        /// Every item, children included, depth-first.
        /// </summary>
        public IEnumerator<BetterListViewItem> GetEnumerator()
        {
            foreach (BetterListViewItem item in this.items.ToArrayInternal())
            {
                foreach (BetterListViewItem member in item.SelfAndDescendants())
                {
                    yield return member;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion

        #region View and appearance

        [DefaultValue(BetterListViewView.Details)]
        public BetterListViewView View
        {
            get { return this.view; }
            set
            {
                if (this.view != value)
                {
                    this.view = value;
                    this.OnModelChanged();
                }
            }
        }

        /// <summary>
        /// Font of items; falls back to Font while not set.
        /// </summary>
        public Font FontItems
        {
            get { return this.fontItems ?? this.Font; }
            set
            {
                if (this.fontItems != value)
                {
                    this.fontItems = value;
                    this.OnModelChanged();
                }
            }
        }

        /// <summary>
        /// Font of column headers; falls back to Font while not set.
        /// </summary>
        public Font FontColumns
        {
            get { return this.fontColumns ?? this.Font; }
            set
            {
                if (this.fontColumns != value)
                {
                    this.fontColumns = value;
                    this.OnModelChanged();
                }
            }
        }

        [DefaultValue(false)]
        public bool FullRowSelect
        {
            get { return this.fullRowSelect; }
            set
            {
                if (this.fullRowSelect != value)
                {
                    this.fullRowSelect = value;
                    this.OnModelChanged();
                }
            }
        }

        /// <summary>
        /// True: rows in Details view take the height of their content.
        /// </summary>
        [DefaultValue(false)]
        public bool AutoSizeItemsInDetailsView
        {
            get { return this.autoSizeItemsInDetailsView; }
            set
            {
                if (this.autoSizeItemsInDetailsView != value)
                {
                    this.autoSizeItemsInDetailsView = value;
                    this.OnModelChanged();
                }
            }
        }

        [DefaultValue(BetterListViewGridLines.None)]
        public BetterListViewGridLines GridLines
        {
            get { return this.gridLines; }
            set
            {
                if (this.gridLines != value)
                {
                    this.gridLines = value;
                    this.OnModelChanged();
                }
            }
        }

        [DefaultValue(BetterListViewColumnHeaderDisplayMode.Preferred)]
        public BetterListViewColumnHeaderDisplayMode ColumnsDisplayMode
        {
            get { return this.columnsDisplayMode; }
            set
            {
                if (this.columnsDisplayMode != value)
                {
                    this.columnsDisplayMode = value;
                    this.OnModelChanged();
                }
            }
        }

        /// <summary>
        /// Message drawn while the list holds no items (null = none).
        /// </summary>
        [DefaultValue(null)]
        public BetterListViewEmptyText EmptyText
        {
            get { return this.emptyText; }
            set
            {
                this.emptyText = value;
                this.RequestRepaint();
            }
        }

        [DefaultValue(ContentAlignment.TopLeft)]
        public ContentAlignment BackgroundImageAlignment
        {
            get { return this.backgroundImageAlignment; }
            set
            {
                if (this.backgroundImageAlignment != value)
                {
                    this.backgroundImageAlignment = value;
                    this.RequestRepaint();
                }
            }
        }

        /// <summary>
        /// Opacity of the background image, 0 (invisible) to 255 (opaque).
        /// </summary>
        [DefaultValue(byte.MaxValue)]
        public byte BackgroundImageOpacity
        {
            get { return this.backgroundImageOpacity; }
            set
            {
                if (this.backgroundImageOpacity != value)
                {
                    this.backgroundImageOpacity = value;
                    this.RequestRepaint();
                }
            }
        }

        /// <summary>
        /// Images for item.ImageIndex.
        /// </summary>
        [DefaultValue(null)]
        public ImageList ImageList
        {
            get { return this.imageList; }
            set
            {
                if (this.imageList != value)
                {
                    this.imageList = value;
                    this.OnModelChanged();
                }
            }
        }

        /// <summary>
        /// Indent of child items in pixels; -1 = the default indent.
        /// </summary>
        [DefaultValue(-1)]
        public int Indent
        {
            get { return this.indent; }
            set
            {
                value = Math.Max(-1, value);
                if (this.indent != value)
                {
                    this.indent = value;
                    this.OnModelChanged();
                }
            }
        }

        /// <summary>
        /// True: only changed element areas are repainted; false: whole item/group areas.
        /// </summary>
        [DefaultValue(true)]
        public bool OptimizedInvalidation
        {
            get { return this.optimizedInvalidation; }
            set { this.optimizedInvalidation = value; }
        }

        #endregion

        #region Groups and hierarchy

        [DefaultValue(false)]
        public bool ShowGroups
        {
            get { return this.showGroups; }
            set
            {
                if (this.showGroups != value)
                {
                    this.showGroups = value;
                    this.OnModelChanged();
                }
            }
        }

        [DefaultValue(false)]
        public bool ShowEmptyGroups
        {
            get { return this.showEmptyGroups; }
            set
            {
                if (this.showEmptyGroups != value)
                {
                    this.showEmptyGroups = value;
                    this.OnModelChanged();
                }
            }
        }

        /// <summary>
        /// Whether ungrouped items (the default group) get a header.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowDefaultGroupHeader
        {
            get { return this.showDefaultGroupHeader; }
            set
            {
                if (this.showDefaultGroupHeader != value)
                {
                    this.showDefaultGroupHeader = value;
                    this.OnModelChanged();
                }
            }
        }

        [DefaultValue(true)]
        public bool ShowGroupExpandButtons
        {
            get { return this.showGroupExpandButtons; }
            set
            {
                if (this.showGroupExpandButtons != value)
                {
                    this.showGroupExpandButtons = value;
                    this.OnModelChanged();
                }
            }
        }

        [DefaultValue(DefaultGroupHeaderBehavior)]
        public BetterListViewGroupHeaderBehavior GroupHeaderBehavior
        {
            get { return this.groupHeaderBehavior; }
            set
            {
                if (this.groupHeaderBehavior != value)
                {
                    this.groupHeaderBehavior = value;
                    this.RequestRepaint();
                }
            }
        }

        [DefaultValue(true)]
        public bool ShowItemExpandButtons
        {
            get { return this.showItemExpandButtons; }
            set
            {
                if (this.showItemExpandButtons != value)
                {
                    this.showItemExpandButtons = value;
                    this.OnModelChanged();
                }
            }
        }

        #endregion

        #region Selection, activation, check boxes

        /// <summary>
        /// False keeps at most one item selected.
        /// </summary>
        [DefaultValue(true)]
        public bool MultiSelect
        {
            get { return this.multiSelect; }
            set
            {
                if (this.multiSelect == value)
                {
                    return;
                }

                this.multiSelect = value;
                if (!value && this.selection.Count > 1)
                {
                    this.SetSelectedItems(new BetterListViewItem[] { this.selection[0] }, BetterListViewSelectionChangeMode.UserCode);
                }
            }
        }

        /// <summary>
        /// True hides the selection while the list is not focused (see HideSelectionMode).
        /// </summary>
        [DefaultValue(true)]
        public bool HideSelection
        {
            get { return this.hideSelection; }
            set
            {
                if (this.hideSelection != value)
                {
                    this.hideSelection = value;
                    this.RequestRepaint();
                }
            }
        }

        [DefaultValue(BetterListViewHideSelectionMode.WhenOutOfFocus)]
        public BetterListViewHideSelectionMode HideSelectionMode
        {
            get { return this.hideSelectionMode; }
            set
            {
                if (this.hideSelectionMode != value)
                {
                    this.hideSelectionMode = value;
                    this.RequestRepaint();
                }
            }
        }

        /// <summary>
        /// How items are activated (OneClick: a single click raises ItemActivate).
        /// </summary>
        [DefaultValue(ItemActivation.Standard)]
        public ItemActivation Activation
        {
            get { return this.activation; }
            set { this.activation = value; }
        }

        [DefaultValue(BetterListViewCheckBoxes.None)]
        public BetterListViewCheckBoxes CheckBoxes
        {
            get { return this.checkBoxes; }
            set
            {
                if (this.checkBoxes != value)
                {
                    this.checkBoxes = value;
                    this.OnModelChanged();
                }
            }
        }

        #endregion

        #region Update batching, ISupportInitialize

        /// <summary>
        /// Holds back relayout and repainting until the matching EndUpdate. Calls nest.
        /// </summary>
        public void BeginUpdate()
        {
            this.updateCount++;
        }

        public void EndUpdate()
        {
            this.EndUpdate(false);
        }

        /// <summary>
        /// Ends an update block. The outermost one relayouts and repaints, unless
        /// suppressRefresh is true: then the layout is only marked stale and is redone at the
        /// next paint.
        /// </summary>
        public void EndUpdate(bool suppressRefresh)
        {
            if (this.updateCount == 0)
            {
                return;
            }

            this.updateCount--;
            if (this.updateCount == 0 && !suppressRefresh)
            {
                this.RefreshAfterUpdate();
            }
        }

        public void BeginInit()
        {
            this.BeginUpdate();
        }

        public void EndInit()
        {
            this.EndUpdate();
        }

        #endregion

        #region Internal: model change hooks

        /// <summary>
        /// True inside BeginUpdate/EndUpdate.
        /// </summary>
        internal bool IsUpdating
        {
            get { return this.updateCount > 0; }
        }

        /// <summary>
        /// The layout must be recomputed before the next paint or hit test (see EnsureLayout).
        /// </summary>
        internal bool LayoutDirty { get; set; }

        /// <summary>
        /// Something that affects layout changed (content, element property, view setting):
        /// marks the layout stale and repaints, unless an update block is open.
        /// </summary>
        internal void OnModelChanged()
        {
            this.LayoutDirty = true;
            this.RequestRepaint();
        }

        /// <summary>
        /// Something that affects only the look changed: repaints, unless an update block is open.
        /// </summary>
        internal void RequestRepaint()
        {
            if (this.updateCount > 0)
            {
                this.repaintPending = true;
                return;
            }

            this.repaintPending = false;
            this.Invalidate();
        }

        internal void BeginUpdateInternal()
        {
            this.updateCount++;
        }

        /// <summary>
        /// Ends an internal update block; repaints only when something changed inside it.
        /// </summary>
        internal void EndUpdateInternal()
        {
            if (this.updateCount == 0)
            {
                return;
            }

            this.updateCount--;
            if (this.updateCount == 0 && (this.repaintPending || this.LayoutDirty))
            {
                this.RefreshAfterUpdate();
            }
        }

        private void RefreshAfterUpdate()
        {
            this.repaintPending = false;
            if (this.LayoutDirty)
            {
                this.EnsureLayout();
            }

            this.Invalidate();
        }

        /// <summary>
        /// Called after items (with their descendants) joined this list.
        /// </summary>
        internal void OnItemsJoined(IList<BetterListViewItem> joinedItems)
        {
            this.BeginSelectionBatch(BetterListViewSelectionChangeMode.UserCode);
            try
            {
                foreach (BetterListViewItem item in joinedItems)
                {
                    item.AssignInsertionStamp();

                    // Items marked Selected while detached become selected now.
                    if (item.SelectedInternal)
                    {
                        item.SelectedInternal = false;
                        this.SetItemSelected(item, true, BetterListViewSelectionChangeMode.UserCode);
                    }
                }
            }
            finally
            {
                this.EndSelectionBatch();
            }

            Action<IList<BetterListViewItem>> handlers = this.ItemsJoinedHandlers;
            if (handlers != null)
            {
                handlers(joinedItems);
            }
        }

        /// <summary>
        /// Called after items (with their descendants) left this list: they are deselected and
        /// lose the focus.
        /// </summary>
        internal void OnItemsLeft(IList<BetterListViewItem> leftItems)
        {
            this.BeginSelectionBatch(BetterListViewSelectionChangeMode.UserCode);
            try
            {
                foreach (BetterListViewItem item in leftItems)
                {
                    if (item.SelectedInternal)
                    {
                        this.selection.Remove(item);
                        item.SelectedInternal = false;
                    }
                }
            }
            finally
            {
                this.EndSelectionBatch();
            }

            if (this.focusedItem != null && leftItems.Contains(this.focusedItem))
            {
                this.SetFocusedItem(null);
            }

            Action<IList<BetterListViewItem>> handlers = this.ItemsLeftHandlers;
            if (handlers != null)
            {
                handlers(leftItems);
            }
        }

        /// <summary>
        /// Feature parts add handlers here to learn about items joining the list.
        /// </summary>
        internal Action<IList<BetterListViewItem>> ItemsJoinedHandlers { get; set; }

        /// <summary>
        /// Feature parts add handlers here to drop references to items that left the list
        /// (hot item, edited item, drag state ...).
        /// </summary>
        internal Action<IList<BetterListViewItem>> ItemsLeftHandlers { get; set; }

        #endregion

        #region Internal: selection

        /// <summary>
        /// The live selection list, in selection order. Change it only through the methods below.
        /// </summary>
        internal List<BetterListViewItem> SelectionList
        {
            get { return this.selection; }
        }

        /// <summary>
        /// Starts a batch: SelectedItemsChanged is raised once, at the outermost
        /// EndSelectionBatch, if the selection changed. The outermost mode is reported.
        /// </summary>
        internal void BeginSelectionBatch(BetterListViewSelectionChangeMode mode)
        {
            if (this.selectionBatchCount++ == 0)
            {
                this.selectionOld = this.selection.ToArray();
                this.selectionChangeMode = mode;
            }
        }

        internal void EndSelectionBatch()
        {
            if (this.selectionBatchCount == 0 || --this.selectionBatchCount != 0)
            {
                return;
            }

            BetterListViewItem[] old = this.selectionOld;
            bool confirmed = this.selectionConfirmed;
            this.selectionOld = null;
            this.selectionConfirmed = false;

            if (confirmed || !SameItems(old, this.selection))
            {
                this.RequestRepaint();
                this.OnSelectedItemsChanged(new BetterListViewSelectedItemsChangedEventArgs(
                    this.selection.ToArray(), old, this.selectionChangeMode));
                this.DataBindingOnSelectionChanged();
            }
        }

        /// <summary>
        /// Like SetSelectedItems, but SelectedItemsChanged is raised even when the selection stays
        /// the same (the user confirming it with Space or Enter).
        /// </summary>
        internal void ConfirmSelectedItems(IEnumerable<BetterListViewItem> newItems, BetterListViewSelectionChangeMode mode)
        {
            this.BeginSelectionBatch(mode);
            this.selectionConfirmed = true;
            try
            {
                this.SetSelectedItems(newItems, mode);
            }
            finally
            {
                this.EndSelectionBatch();
            }
        }

        /// <summary>
        /// True when the item can be selected in this list (it is in the list and Selectable).
        /// </summary>
        internal bool CanSelectItem(BetterListViewItem item)
        {
            return item != null && item.ListView == this && item.Selectable;
        }

        /// <summary>
        /// Selects or deselects one item. Selecting a child of a combined item selects the
        /// combined root; with MultiSelect off the item replaces the selection.
        /// </summary>
        internal void SetItemSelected(BetterListViewItem item, bool value, BetterListViewSelectionChangeMode mode)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            this.BeginSelectionBatch(mode);
            try
            {
                if (value)
                {
                    BetterListViewItem target = item.SelectionTarget;
                    if (this.CanSelectItem(target) && !target.SelectedInternal)
                    {
                        if (!this.multiSelect)
                        {
                            this.ClearSelectionCore();
                        }

                        this.selection.Add(target);
                        target.SelectedInternal = true;
                    }
                }
                else if (item.SelectedInternal && item.ListView == this)
                {
                    this.selection.Remove(item);
                    item.SelectedInternal = false;
                }
            }
            finally
            {
                this.EndSelectionBatch();
            }
        }

        /// <summary>
        /// Replaces the selection (null or empty clears it). Non-selectable items are skipped;
        /// with MultiSelect off only the first selectable item is kept.
        /// </summary>
        internal void SetSelectedItems(IEnumerable<BetterListViewItem> newItems, BetterListViewSelectionChangeMode mode)
        {
            List<BetterListViewItem> snapshot = newItems != null
                ? new List<BetterListViewItem>(newItems)
                : new List<BetterListViewItem>();

            this.BeginSelectionBatch(mode);
            try
            {
                this.ClearSelectionCore();
                foreach (BetterListViewItem item in snapshot)
                {
                    if (item == null)
                    {
                        continue;
                    }

                    BetterListViewItem target = item.SelectionTarget;
                    if (this.CanSelectItem(target) && !target.SelectedInternal)
                    {
                        this.selection.Add(target);
                        target.SelectedInternal = true;
                        if (!this.multiSelect)
                        {
                            break;
                        }
                    }
                }
            }
            finally
            {
                this.EndSelectionBatch();
            }
        }

        private void ClearSelectionCore()
        {
            foreach (BetterListViewItem item in this.selection)
            {
                item.SelectedInternal = false;
            }

            this.selection.Clear();
        }

        private static bool SameItems(BetterListViewItem[] old, List<BetterListViewItem> current)
        {
            if (old == null)
            {
                return true;
            }

            if (old.Length != current.Count)
            {
                return false;
            }

            HashSet<BetterListViewItem> set = new HashSet<BetterListViewItem>(old);
            foreach (BetterListViewItem item in current)
            {
                if (!set.Contains(item))
                {
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region Internal: focus, check state, expansion

        /// <summary>
        /// The focused item, or null.
        /// </summary>
        internal BetterListViewItem FocusedItem
        {
            get { return this.focusedItem; }
        }

        /// <summary>
        /// Moves the focus to an item of this list (or to none) and raises FocusedItemChanged.
        /// </summary>
        internal void SetFocusedItem(BetterListViewItem item)
        {
            if (item != null && item.ListView != this)
            {
                return;
            }

            if (this.focusedItem == item)
            {
                return;
            }

            BetterListViewItem old = this.focusedItem;
            this.focusedItem = item;
            if (item != null)
            {
                this.focusedGroup = null;
            }

            this.RequestRepaint();
            this.OnFocusedItemChanged(new BetterListViewFocusedItemChangedEventArgs(item, old));
        }

        /// <summary>
        /// Raised by BetterListViewItem.CheckState after the state changed: ItemChecked, then
        /// CheckedItemsChanged.
        /// </summary>
        internal void NotifyItemCheckStateChanged(BetterListViewItem item, CheckState oldState, BetterListViewSelectionChangeMode mode)
        {
            this.OnItemChecked(new BetterListViewItemCheckedEventArgs(item, oldState));
            this.OnCheckedItemsChanged(new BetterListViewCheckedItemsChangedEventArgs(
                new BetterListViewItem[] { item }, item.CheckState, new CheckState[] { oldState }, mode));
        }

        /// <summary>
        /// Sets the check state of several items at once (e.g. a user click on a selection):
        /// ItemChecked per changed item, then one CheckedItemsChanged.
        /// </summary>
        internal void SetItemsCheckState(IList<BetterListViewItem> itemsToChange, CheckState newState, BetterListViewSelectionChangeMode mode)
        {
            List<BetterListViewItem> changed = new List<BetterListViewItem>();
            List<CheckState> oldStates = new List<CheckState>();

            foreach (BetterListViewItem item in itemsToChange)
            {
                CheckState oldState = item.CheckState;
                if (item.ListView == this && item.SetCheckStateCore(newState))
                {
                    changed.Add(item);
                    oldStates.Add(oldState);
                }
            }

            if (changed.Count == 0)
            {
                return;
            }

            this.OnModelChanged();
            for (int i = 0; i < changed.Count; i++)
            {
                this.OnItemChecked(new BetterListViewItemCheckedEventArgs(changed[i], oldStates[i]));
            }

            this.OnCheckedItemsChanged(new BetterListViewCheckedItemsChangedEventArgs(changed, newState, oldStates, mode));
        }

        internal void RaiseItemExpand(BetterListViewItemExpandEventArgs eventArgs)
        {
            this.OnItemExpand(eventArgs);
        }

        internal void RaiseItemCollapse(BetterListViewItemCollapseEventArgs eventArgs)
        {
            this.OnItemCollapse(eventArgs);
        }

        #endregion

        #region Event raisers

        protected virtual void OnSelectedItemsChanged(BetterListViewSelectedItemsChangedEventArgs eventArgs)
        {
            BetterListViewSelectedItemsChangedEventHandler handler = this.SelectedItemsChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        protected virtual void OnFocusedItemChanged(BetterListViewFocusedItemChangedEventArgs eventArgs)
        {
            BetterListViewFocusedItemChangedEventHandler handler = this.FocusedItemChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        protected virtual void OnItemChecked(BetterListViewItemCheckedEventArgs eventArgs)
        {
            BetterListViewItemCheckedEventHandler handler = this.ItemChecked;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        protected virtual void OnCheckedItemsChanged(BetterListViewCheckedItemsChangedEventArgs eventArgs)
        {
            BetterListViewCheckedItemsChangedEventHandler handler = this.CheckedItemsChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        /// <summary>
        /// Runs after an item was expanded (by the user or by code); item.IsExpanded is already
        /// true. Handlers may refill the item's ChildItems.
        /// </summary>
        protected virtual void OnItemExpand(BetterListViewItemExpandEventArgs eventArgs)
        {
        }

        /// <summary>
        /// Runs after an item was collapsed (by the user or by code).
        /// </summary>
        protected virtual void OnItemCollapse(BetterListViewItemCollapseEventArgs eventArgs)
        {
        }

        #endregion
    }
}
