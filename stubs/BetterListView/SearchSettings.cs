// Part of the stand-in for the outside list-view library, written from how the samples call it.
// Settings of type-to-search and FindItemsWithText.
using ComponentOwl.BetterListView.Collections;

namespace ComponentOwl.BetterListView
{
    public class BetterListViewSearchSettings
    {
        /// <param name="subItemIndices">columns (sub-item indices) to search</param>
        public BetterListViewSearchSettings(BetterListViewSearchMode mode, BetterListViewSearchOptions options, ReadOnlySet<int> subItemIndices)
        {
            this.Mode = mode;
            this.Options = options;
            this.SubItemIndices = subItemIndices ?? new ReadOnlySet<int>(new int[] { 0 });
        }

        public BetterListViewSearchOptions Options { get; private set; }

        internal BetterListViewSearchMode Mode { get; private set; }

        internal ReadOnlySet<int> SubItemIndices { get; private set; }
    }
}
