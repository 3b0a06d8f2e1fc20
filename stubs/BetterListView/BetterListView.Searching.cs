// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The list-view control, searching part: search settings, FindItemsWithText and type-to-search.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using ComponentOwl.BetterListView.Collections;

namespace ComponentOwl.BetterListView
{
    public partial class BetterListView
    {
        // Keys typed within this many milliseconds extend the search text.
        private const int SearchTimeout = 1000;

        private BetterListViewSearchSettings searchSettings = CreateDefaultSearchSettings();
        private string searchText = string.Empty;
        private int searchTime;

        /// <summary>
        /// Settings of type-to-search and FindItemsWithText. Never null (null restores defaults).
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BetterListViewSearchSettings SearchSettings
        {
            get { return this.searchSettings; }
            set { this.searchSettings = value ?? CreateDefaultSearchSettings(); }
        }

        /// <summary>
        /// Items matching the text under SearchSettings (never beeps), in list order, as a
        /// standalone collection.
        /// </summary>
        public BetterListViewItemCollection FindItemsWithText(string text)
        {
            return new BetterListViewItemCollection(this.FindMatches(text, null).ToArray());
        }

        /// <summary>
        /// Type-to-search: keys typed in quick succession build the search text; the first match
        /// from the focused item on (wrapping around) is focused and selected. A new search
        /// starts after the focused item, so repeating a letter steps through the matches.
        /// </summary>
        partial void SearchOnKeyPress(KeyPressEventArgs e, ref bool handled)
        {
            if (this.searchSettings.Mode == BetterListViewSearchMode.Disabled || char.IsControl(e.KeyChar))
            {
                return;
            }

            bool extend = this.SearchRunning;
            this.searchText = extend ? this.searchText + e.KeyChar : e.KeyChar.ToString();
            this.searchTime = Environment.TickCount;
            handled = true;

            BetterListViewItem focused = this.FocusedItem;
            List<BetterListViewItem> matches = this.FindMatches(this.searchText, focused);
            if (!extend && matches.Count > 1 && matches[0] == focused)
            {
                matches.RemoveAt(0);
            }

            if (matches.Count == 0)
            {
                if ((this.searchSettings.Options & BetterListViewSearchOptions.PlaySoundWhenItemNotFound) != 0)
                {
                    SystemSounds.Beep.Play();
                }

                return;
            }

            this.SetSelectedItems(new BetterListViewItem[] { matches[0] }, BetterListViewSelectionChangeMode.Search);
            this.SetFocusedItem(matches[0]);
            this.EnsureVisible(matches[0]);
        }

        private bool SearchRunning
        {
            get { return this.searchText.Length != 0 && unchecked(Environment.TickCount - this.searchTime) <= SearchTimeout; }
        }

        private static BetterListViewSearchSettings CreateDefaultSearchSettings()
        {
            return new BetterListViewSearchSettings(
                BetterListViewSearchMode.PrefixOrSubstring,
                BetterListViewSearchOptions.PlaySoundWhenItemNotFound | BetterListViewSearchOptions.PrefixPreference | BetterListViewSearchOptions.WordSearch,
                new ReadOnlySet<int>(new int[] { 0 }));
        }

        /// <summary>
        /// Every item (children included) matching the text in the searched columns, in list
        /// order from 'start' on, wrapping around. PrefixPreference keeps only the best matches:
        /// text prefixes before word prefixes (WordSearch) before substrings.
        /// </summary>
        private List<BetterListViewItem> FindMatches(string text, BetterListViewItem start)
        {
            List<BetterListViewItem> matches = new List<BetterListViewItem>();
            List<int> ranks = new List<int>();
            BetterListViewSearchSettings settings = this.searchSettings;
            if (string.IsNullOrEmpty(text) || settings.Mode == BetterListViewSearchMode.Disabled)
            {
                return matches;
            }

            // Prefix mode needs a (word) prefix; the substring modes take any match.
            int minimumRank = settings.Mode == BetterListViewSearchMode.Prefix ? 1 : 0;
            List<BetterListViewItem> all = new List<BetterListViewItem>(this);
            int offset = start != null ? Math.Max(0, all.IndexOf(start)) : 0;
            for (int i = 0; i < all.Count; i++)
            {
                BetterListViewItem item = all[(offset + i) % all.Count];
                int rank = -1;
                foreach (int index in settings.SubItemIndices)
                {
                    BetterListViewSubItem subItem = item.SubItems.GetOrNull(index);
                    if (subItem != null)
                    {
                        rank = Math.Max(rank, RankMatch(subItem.Text ?? string.Empty, text, settings.Options));
                    }
                }

                if (rank >= minimumRank)
                {
                    matches.Add(item);
                    ranks.Add(rank);
                }
            }

            if ((settings.Options & BetterListViewSearchOptions.PrefixPreference) != 0 && ranks.Count != 0)
            {
                int best = ranks.Max();
                matches = matches.Where((item, i) => ranks[i] == best).ToList();
            }

            return matches;
        }

        /// <summary>
        /// 2 = the cell text starts with the text, 1 = a later word does (WordSearch only),
        /// 0 = it contains the text, -1 = no match. FirstWordOnly looks at the first word alone.
        /// </summary>
        private static int RankMatch(string cellText, string text, BetterListViewSearchOptions options)
        {
            StringComparison comparison = (options & BetterListViewSearchOptions.CaseSensitive) != 0
                ? StringComparison.CurrentCulture
                : StringComparison.CurrentCultureIgnoreCase;

            if ((options & BetterListViewSearchOptions.FirstWordOnly) != 0)
            {
                cellText = cellText.TrimStart();
                int end = cellText.IndexOfAny(new char[] { ' ', '\t', '\r', '\n' });
                cellText = end < 0 ? cellText : cellText.Substring(0, end);
            }

            if (cellText.StartsWith(text, comparison))
            {
                return 2;
            }

            if ((options & BetterListViewSearchOptions.WordSearch) != 0)
            {
                for (int i = 1; i < cellText.Length; i++)
                {
                    if (!char.IsLetterOrDigit(cellText[i - 1]) && char.IsLetterOrDigit(cellText[i]) && cellText.Substring(i).StartsWith(text, comparison))
                    {
                        return 1;
                    }
                }
            }

            return cellText.IndexOf(text, comparison) >= 0 ? 0 : -1;
        }
    }
}
