// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The list-view control, drag-and-drop part: item reordering, dragging items out, dropping items
// in, column reordering and the insertion mark. The behaviour is still a placeholder.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ComponentOwl.BetterListView
{
    public partial class BetterListView
    {
        private readonly Guid dragSourceID = Guid.NewGuid();
        private BetterListViewItemReorderMode itemReorderMode = BetterListViewItemReorderMode.Disabled;
        private BetterListViewItemReorderOptions itemReorderOptions = BetterListViewItemReorderOptions.None;
        private int autoExpandDelay = 1000;
        private DragDropEffects allowedDragEffects = DragDropEffects.Copy | DragDropEffects.Move;
        private bool allowDrag;
        private BetterListViewDragDropDisplay itemDropDisplayExternal = BetterListViewDragDropDisplay.InsertionMark;
        private BetterListViewColumnReorderMode columnReorderMode = BetterListViewColumnReorderMode.DragAndDropGroup;
        private BetterListViewInsertionMark insertionMark;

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
    }
}
