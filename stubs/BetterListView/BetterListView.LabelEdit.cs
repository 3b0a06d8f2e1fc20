// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The list-view control, label-edit part: activation, modes, editors and edit events.
// Editing itself is still a placeholder.
using System.ComponentModel;

namespace ComponentOwl.BetterListView
{
    public partial class BetterListView
    {
        private BetterListViewLabelEditActivation labelEditActivation = BetterListViewLabelEditActivation.None;
        private BetterListViewLabelEditMode labelEditModeItems = BetterListViewLabelEditMode.SingleSelectedFocused;
        private BetterListViewLabelEditMode labelEditModeSubItems = BetterListViewLabelEditMode.SingleSelectedFocused;

        /// <summary>
        /// Raised after an edit ended (CancelEdit tells whether it was cancelled).
        /// </summary>
        public event BetterListViewLabelEditEventHandler AfterLabelEdit;

        /// <summary>
        /// Raised before an edited value is committed; CancelEdit = true rejects it.
        /// </summary>
        public event BetterListViewLabelEditEventHandler AfterLabelEditCancel;

        /// <summary>
        /// Asks for the editor of a cell; a handler returns it, or null for none.
        /// </summary>
        public event BetterListViewRequestEmbeddedControlEventHandler RequestEmbeddedControl;

        /// <summary>
        /// What starts label editing (None = editing is off).
        /// </summary>
        [DefaultValue(BetterListViewLabelEditActivation.None)]
        public BetterListViewLabelEditActivation LabelEditActivation
        {
            get { return this.labelEditActivation; }
            set { this.labelEditActivation = value; }
        }

        [DefaultValue(BetterListViewLabelEditMode.SingleSelectedFocused)]
        public BetterListViewLabelEditMode LabelEditModeItems
        {
            get { return this.labelEditModeItems; }
            set { this.labelEditModeItems = value; }
        }

        [DefaultValue(BetterListViewLabelEditMode.SingleSelectedFocused)]
        public BetterListViewLabelEditMode LabelEditModeSubItems
        {
            get { return this.labelEditModeSubItems; }
            set { this.labelEditModeSubItems = value; }
        }

        /// <summary>
        /// Starts editing the focused item's label.
        /// </summary>
        public void BeginEdit()
        {
            // Placeholder: the label-edit part opens the editor here.
        }

        internal void RaiseAfterLabelEdit(BetterListViewLabelEditEventArgs eventArgs)
        {
            BetterListViewLabelEditEventHandler handler = this.AfterLabelEdit;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        internal void RaiseAfterLabelEditCancel(BetterListViewLabelEditEventArgs eventArgs)
        {
            BetterListViewLabelEditEventHandler handler = this.AfterLabelEditCancel;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        /// <summary>
        /// Asks the handlers for an editor; the last non-null answer wins, null = none.
        /// </summary>
        internal IBetterListViewEmbeddedControl RaiseRequestEmbeddedControl(BetterListViewRequestEmbeddedControlEventArgs eventArgs)
        {
            BetterListViewRequestEmbeddedControlEventHandler handler = this.RequestEmbeddedControl;
            if (handler == null)
            {
                return null;
            }

            IBetterListViewEmbeddedControl result = null;
            foreach (BetterListViewRequestEmbeddedControlEventHandler single in handler.GetInvocationList())
            {
                IBetterListViewEmbeddedControl control = single(this, eventArgs);
                if (control != null)
                {
                    result = control;
                }
            }

            return result;
        }
    }
}
