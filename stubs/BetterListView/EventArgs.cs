// Part of the stand-in for the outside list-view library, written from how the samples call it.
// Event data classes and their delegates. The library creates them (internal constructors).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentOwl.BetterListView
{
    #region Selection, focus, check boxes, activation, expansion

    public class BetterListViewSelectedItemsChangedEventArgs : EventArgs
    {
        internal BetterListViewSelectedItemsChangedEventArgs(
            IList<BetterListViewItem> selectedItemsNew,
            IList<BetterListViewItem> selectedItemsOld,
            BetterListViewSelectionChangeMode selectionChangeMode)
        {
            this.SelectedItemsNew = new ReadOnlyCollection<BetterListViewItem>(selectedItemsNew);
            this.SelectedItemsOld = new ReadOnlyCollection<BetterListViewItem>(selectedItemsOld);
            this.SelectionChangeMode = selectionChangeMode;
        }

        /// <summary>
        /// The selection after the change (empty when nothing is selected).
        /// </summary>
        public ReadOnlyCollection<BetterListViewItem> SelectedItemsNew { get; private set; }

        public BetterListViewSelectionChangeMode SelectionChangeMode { get; private set; }

        // The selection before the change.
        internal ReadOnlyCollection<BetterListViewItem> SelectedItemsOld { get; private set; }
    }

    public delegate void BetterListViewSelectedItemsChangedEventHandler(object sender, BetterListViewSelectedItemsChangedEventArgs eventArgs);

    public class BetterListViewFocusedItemChangedEventArgs : EventArgs
    {
        internal BetterListViewFocusedItemChangedEventArgs(BetterListViewItem focusedItemNew, BetterListViewItem focusedItemOld)
        {
            this.FocusedItemNew = focusedItemNew;
            this.FocusedItemOld = focusedItemOld;
        }

        // Either may be null.
        public BetterListViewItem FocusedItemNew { get; private set; }

        public BetterListViewItem FocusedItemOld { get; private set; }
    }

    public delegate void BetterListViewFocusedItemChangedEventHandler(object sender, BetterListViewFocusedItemChangedEventArgs eventArgs);

    public class BetterListViewItemCheckedEventArgs : EventArgs
    {
        internal BetterListViewItemCheckedEventArgs(BetterListViewItem item, CheckState checkStateOld)
        {
            this.Item = item;
            this.CheckStateOld = checkStateOld;
        }

        // The item whose check state changed, and its state before.
        internal BetterListViewItem Item { get; private set; }

        internal CheckState CheckStateOld { get; private set; }
    }

    public delegate void BetterListViewItemCheckedEventHandler(object sender, BetterListViewItemCheckedEventArgs eventArgs);

    public class BetterListViewCheckedItemsChangedEventArgs : EventArgs
    {
        internal BetterListViewCheckedItemsChangedEventArgs(
            IList<BetterListViewItem> items,
            CheckState newCheckState,
            IList<CheckState> oldCheckStates,
            BetterListViewSelectionChangeMode changeMode)
        {
            this.Items = new ReadOnlyCollection<BetterListViewItem>(items);
            this.NewCheckState = newCheckState;
            this.OldCheckStates = new ReadOnlyCollection<CheckState>(oldCheckStates);
            this.ChangeMode = changeMode;
        }

        /// <summary>
        /// The items whose check state changed.
        /// </summary>
        public ReadOnlyCollection<BetterListViewItem> Items { get; private set; }

        public CheckState NewCheckState { get; private set; }

        /// <summary>
        /// The states before the change, parallel to Items.
        /// </summary>
        public ReadOnlyCollection<CheckState> OldCheckStates { get; private set; }

        // UserCode for changes by code, CheckBoxClick/SpaceKey for the user.
        internal BetterListViewSelectionChangeMode ChangeMode { get; private set; }
    }

    public delegate void BetterListViewCheckedItemsChangedEventHandler(object sender, BetterListViewCheckedItemsChangedEventArgs eventArgs);

    public class BetterListViewItemActivateEventArgs : EventArgs
    {
        internal BetterListViewItemActivateEventArgs(BetterListViewItem item)
        {
            this.Item = item;
        }

        public BetterListViewItem Item { get; private set; }
    }

    public delegate void BetterListViewItemActivateEventHandler(object sender, BetterListViewItemActivateEventArgs eventArgs);

    public class BetterListViewItemExpandEventArgs : EventArgs
    {
        internal BetterListViewItemExpandEventArgs(BetterListViewItem item)
        {
            this.Item = item;
        }

        public BetterListViewItem Item { get; private set; }
    }

    public class BetterListViewItemCollapseEventArgs : EventArgs
    {
        internal BetterListViewItemCollapseEventArgs(BetterListViewItem item)
        {
            this.Item = item;
        }

        public BetterListViewItem Item { get; private set; }
    }

    #endregion

    #region Sorting, columns

    public class BetterListViewAfterItemSortEventArgs : EventArgs
    {
        internal BetterListViewAfterItemSortEventArgs()
        {
        }
    }

    public delegate void BetterListViewAfterItemSortEventHandler(object sender, BetterListViewAfterItemSortEventArgs eventArgs);

    /// <summary>
    /// Raised when the user drops a column header at a new position; Cancel = true vetoes it.
    /// </summary>
    public class BetterListViewColumnReorderedEventArgs : CancelEventArgs
    {
        internal BetterListViewColumnReorderedEventArgs(BetterListViewColumnHeader columnHeader, int indexSource, int indexTarget)
        {
            this.ColumnHeader = columnHeader;
            this.IndexSource = indexSource;
            this.IndexTarget = indexTarget;
        }

        public int IndexSource { get; private set; }

        public int IndexTarget { get; private set; }

        internal BetterListViewColumnHeader ColumnHeader { get; private set; }
    }

    public delegate void BetterListViewColumnReorderedEventHandler(object sender, BetterListViewColumnReorderedEventArgs eventArgs);

    #endregion

    #region Label editing, embedded controls

    /// <summary>
    /// Data of AfterLabelEditCancel (before the value is committed; CancelEdit = true rejects
    /// it) and of AfterLabelEdit (after it; CancelEdit tells whether the edit was cancelled).
    /// </summary>
    public class BetterListViewLabelEditEventArgs : EventArgs
    {
        internal BetterListViewLabelEditEventArgs(BetterListViewSubItem subItem, string label, bool cancelEdit)
        {
            this.SubItem = subItem;
            this.Label = label;
            this.CancelEdit = cancelEdit;
        }

        public BetterListViewSubItem SubItem { get; private set; }

        /// <summary>
        /// The new text.
        /// </summary>
        public string Label { get; private set; }

        public bool CancelEdit { get; set; }
    }

    public delegate void BetterListViewLabelEditEventHandler(object sender, BetterListViewLabelEditEventArgs eventArgs);

    public class BetterListViewRequestEmbeddedControlEventArgs : EventArgs
    {
        internal BetterListViewRequestEmbeddedControlEventArgs(BetterListViewSubItem subItem, BetterListViewEmbeddedControlPlacement controlPlacement)
        {
            this.SubItem = subItem;
            this.ControlPlacement = controlPlacement;
        }

        /// <summary>
        /// The cell about to be edited.
        /// </summary>
        public BetterListViewSubItem SubItem { get; private set; }

        /// <summary>
        /// Where the editor goes; a handler may replace it.
        /// </summary>
        public BetterListViewEmbeddedControlPlacement ControlPlacement { get; set; }
    }

    /// <summary>
    /// Returns the editor for a cell, or null for none.
    /// </summary>
    public delegate IBetterListViewEmbeddedControl BetterListViewRequestEmbeddedControlEventHandler(object sender, BetterListViewRequestEmbeddedControlEventArgs eventArgs);

    #endregion

    #region Reordering, drag and drop

    public class BetterListViewItemReorderEventArgs : EventArgs
    {
        internal BetterListViewItemReorderEventArgs(IList<BetterListViewItem> sourceItems, BetterListViewAddress targetAddress)
        {
            this.SourceItems = new ReadOnlyCollection<BetterListViewItem>(sourceItems);
            this.TargetAddress = targetAddress;
        }

        /// <summary>
        /// The moved items.
        /// </summary>
        public ReadOnlyCollection<BetterListViewItem> SourceItems { get; private set; }

        /// <summary>
        /// Where they go; Index is the insertion index in the list before the move (it may equal
        /// the item count).
        /// </summary>
        public BetterListViewAddress TargetAddress { get; private set; }
    }

    public delegate void BetterListViewItemReorderEventHandler(object sender, BetterListViewItemReorderEventArgs eventArgs);

    public class BetterListViewDragDropEffectSettingEventArgs : EventArgs
    {
        internal BetterListViewDragDropEffectSettingEventArgs(DragEventArgs dragEventArgs, bool isItemReorder, DragDropEffects effect)
        {
            this.DragEventArgs = dragEventArgs;
            this.IsItemReorder = isItemReorder;
            this.Effect = effect;
        }

        /// <summary>
        /// True while the drag is an item reorder inside this list.
        /// </summary>
        public bool IsItemReorder { get; private set; }

        /// <summary>
        /// The effect to use; the handler may change it.
        /// </summary>
        public DragDropEffects Effect { get; set; }

        internal DragEventArgs DragEventArgs { get; private set; }
    }

    public delegate void BetterListViewDragDropEffectSettingEventHandler(object sender, BetterListViewDragDropEffectSettingEventArgs eventArgs);

    /// <summary>
    /// A drop on an item: the DragEventArgs plus the item and the part dropped on.
    /// </summary>
    public class BetterListViewItemDropEventArgs : DragEventArgs
    {
        internal BetterListViewItemDropEventArgs(DragEventArgs dragEventArgs, BetterListViewItem item, BetterListViewDropPart itemDropPart)
            : base(dragEventArgs.Data, dragEventArgs.KeyState, dragEventArgs.X, dragEventArgs.Y, dragEventArgs.AllowedEffect, dragEventArgs.Effect)
        {
            this.Item = item;
            this.ItemDropPart = itemDropPart;
        }

        public BetterListViewItem Item { get; private set; }

        public BetterListViewDropPart ItemDropPart { get; private set; }
    }

    public delegate void BetterListViewItemDropEventHandler(object sender, BetterListViewItemDropEventArgs eventArgs);

    #endregion

    #region Drawing

    public class BetterListViewDrawBackgroundEventArgs : EventArgs
    {
        internal BetterListViewDrawBackgroundEventArgs(Graphics graphics, Rectangle backgroundBounds)
        {
            this.Graphics = graphics;
            this.BackgroundBounds = backgroundBounds;
        }

        public Graphics Graphics { get; private set; }

        public Rectangle BackgroundBounds { get; private set; }
    }

    public class BetterListViewDrawColumnHeaderEventArgs : EventArgs
    {
        internal BetterListViewDrawColumnHeaderEventArgs(Graphics graphics, BetterListViewColumnHeader columnHeader, BetterListViewColumnHeaderBounds columnHeaderBounds)
        {
            this.Graphics = graphics;
            this.ColumnHeader = columnHeader;
            this.ColumnHeaderBounds = columnHeaderBounds;
        }

        public Graphics Graphics { get; private set; }

        public BetterListViewColumnHeader ColumnHeader { get; private set; }

        public BetterListViewColumnHeaderBounds ColumnHeaderBounds { get; private set; }
    }

    public class BetterListViewDrawGroupEventArgs : EventArgs
    {
        internal BetterListViewDrawGroupEventArgs(Graphics graphics, BetterListViewGroup group, BetterListViewGroupBounds groupBounds)
        {
            this.Graphics = graphics;
            this.Group = group;
            this.GroupBounds = groupBounds;
            this.DrawExpandButton = true;
            this.DrawSeparator = true;
        }

        public Graphics Graphics { get; private set; }

        public BetterListViewGroup Group { get; private set; }

        public BetterListViewGroupBounds GroupBounds { get; private set; }

        /// <summary>
        /// False (set before the base OnDrawGroup) suppresses the default expand button.
        /// </summary>
        public bool DrawExpandButton { get; set; }

        /// <summary>
        /// False (set before the base OnDrawGroup) suppresses the header separator line.
        /// </summary>
        public bool DrawSeparator { get; set; }
    }

    public class BetterListViewDrawGroupBackgroundEventArgs : EventArgs
    {
        internal BetterListViewDrawGroupBackgroundEventArgs(Graphics graphics, BetterListViewGroup group, BetterListViewGroupBounds groupBounds)
        {
            this.Graphics = graphics;
            this.Group = group;
            this.GroupBounds = groupBounds;
        }

        public Graphics Graphics { get; private set; }

        public BetterListViewGroupBounds GroupBounds { get; private set; }

        internal BetterListViewGroup Group { get; private set; }
    }

    public delegate void BetterListViewDrawGroupBackgroundEventHandler(object sender, BetterListViewDrawGroupBackgroundEventArgs eventArgs);

    public class BetterListViewDrawItemBackgroundEventArgs : EventArgs
    {
        internal BetterListViewDrawItemBackgroundEventArgs(Graphics graphics, BetterListViewItem item, BetterListViewItemBounds itemBounds)
        {
            this.Graphics = graphics;
            this.Item = item;
            this.ItemBounds = itemBounds;
        }

        public Graphics Graphics { get; private set; }

        public BetterListViewItem Item { get; private set; }

        public BetterListViewItemBounds ItemBounds { get; private set; }
    }

    public delegate void BetterListViewDrawItemBackgroundEventHandler(object sender, BetterListViewDrawItemBackgroundEventArgs eventArgs);

    public class BetterListViewDrawItemEventArgs : EventArgs
    {
        internal BetterListViewDrawItemEventArgs(Graphics graphics, BetterListViewItem item, BetterListViewItemBounds itemBounds, BetterListViewItemStateInfo itemStateInfo)
        {
            this.Graphics = graphics;
            this.Item = item;
            this.ItemBounds = itemBounds;
            this.ItemStateInfo = itemStateInfo;
            this.DrawText = true;
            this.DrawImage = true;
            this.DrawSelection = true;
        }

        public Graphics Graphics { get; private set; }

        public BetterListViewItem Item { get; private set; }

        public BetterListViewItemBounds ItemBounds { get; private set; }

        public BetterListViewItemStateInfo ItemStateInfo { get; private set; }

        /// <summary>
        /// False (set before the base OnDrawItem) suppresses the default text.
        /// </summary>
        public bool DrawText { get; set; }

        /// <summary>
        /// False suppresses the default image.
        /// </summary>
        public bool DrawImage { get; set; }

        /// <summary>
        /// False suppresses the selection highlight.
        /// </summary>
        public bool DrawSelection { get; set; }
    }

    public delegate void BetterListViewDrawItemEventHandler(object sender, BetterListViewDrawItemEventArgs eventArgs);

    #endregion
}
