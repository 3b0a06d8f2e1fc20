// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The list-view control, searching part: type-to-search settings and FindItemsWithText.
// The search itself is still a placeholder.
using System.ComponentModel;
using ComponentOwl.BetterListView.Collections;

namespace ComponentOwl.BetterListView
{
    public partial class BetterListView
    {
        private BetterListViewSearchSettings searchSettings = new BetterListViewSearchSettings(
            BetterListViewSearchMode.PrefixOrSubstring,
            BetterListViewSearchOptions.PlaySoundWhenItemNotFound | BetterListViewSearchOptions.PrefixPreference | BetterListViewSearchOptions.WordSearch,
            new ReadOnlySet<int>(new int[] { 0 }));

        /// <summary>
        /// Settings of type-to-search and FindItemsWithText. Never null (null restores defaults).
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BetterListViewSearchSettings SearchSettings
        {
            get { return this.searchSettings; }
            set
            {
                this.searchSettings = value ?? new BetterListViewSearchSettings(
                    BetterListViewSearchMode.PrefixOrSubstring,
                    BetterListViewSearchOptions.PlaySoundWhenItemNotFound | BetterListViewSearchOptions.PrefixPreference | BetterListViewSearchOptions.WordSearch,
                    new ReadOnlySet<int>(new int[] { 0 }));
            }
        }

        /// <summary>
        /// Items matching the text under SearchSettings (never beeps), as a standalone collection.
        /// </summary>
        public BetterListViewItemCollection FindItemsWithText(string text)
        {
            // Placeholder: the searching part fills the result here.
            return new BetterListViewItemCollection();
        }
    }
}
