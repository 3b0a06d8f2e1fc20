/*
 * In ascending order, unchecked items sort before checked ones; ties and null items fall through
 * to the base comparer.
 */
using System;
using System.Windows.Forms;
using ComponentOwl.BetterListView;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    internal sealed class CheckBoxItemComparer : BetterListViewItemComparer
    {
        public override int Compare(BetterListViewItem itemA, BetterListViewItem itemB)
        {
            if (itemA != null && itemB != null)
            {
                var numberA = itemA.Checked ? 1 : 0;
                var numberB = itemB.Checked ? 1 : 0;
                // Checked maps to 1, so unchecked A against checked B gives 0.CompareTo(1) = -1,
                // and A comes first.
                var output = numberA.CompareTo(numberB);
                if (output != 0)
                    return output;
            }
            return base.Compare(itemA, itemB);
        }
    }
}
