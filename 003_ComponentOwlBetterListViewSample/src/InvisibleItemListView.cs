namespace ComponentOwl.BetterListViewSamplesExplorer
{
    using System.ComponentModel;
    using BetterListView;

    /// <summary>
    /// ListView that doesn't draw items with <see cref="BetterListViewElementBase.Tag"/> of type bool and equal to false.
    /// </summary>
    [ToolboxItem(false)]
    sealed class InvisibleItemListView : ComponentOwl.BetterListView.BetterListView
    {
        #region Methods

        /// <summary>
        /// Occurs when an item should be drawn.
        /// </summary>
        /// <param name="eventArgs">The event information.</param>
        protected override void OnDrawItem(BetterListViewDrawItemEventArgs eventArgs)
        {
            // Only a Tag that is a bool equal to false hides an item. A null Tag or any other type
            // draws normally.
            if ((eventArgs.Item.Tag is bool) && ((bool)eventArgs.Item.Tag) == false)
            {
                // Text, image and selection are switched off, but the item still takes up its
                // layout slot and leaves a blank gap. This differs from the Visible property.
                eventArgs.DrawText = false;
                eventArgs.DrawImage = false;
                eventArgs.DrawSelection = false;
            }

            // The base call still runs for hidden items, so drawing goes ahead with the flags
            // above.
            base.OnDrawItem(eventArgs);
        }

        #endregion
    }
}
