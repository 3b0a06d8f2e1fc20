/*
 * Sorts folders before files by mapping a folder to 0 and a file to 1; when both are the same
 * kind, or either item is null, the base comparison decides.
 */
using System;
using ComponentOwl.BetterListView;

namespace ComponentOwl.BetterListViewSamplesExplorer {
  internal sealed class FileListViewItemComparer : BetterListViewItemComparer {
    public override int Compare(BetterListViewItem itemA, BetterListViewItem itemB) {
      if (itemA != null && itemB != null) {
        int diff = (((FileListViewItem) itemA).IsFolder ? 0 : 1).CompareTo(((FileListViewItem) itemB).IsFolder ? 0 : 1);
        if (diff != 0)
          return diff;
      }
      return base.Compare(itemA, itemB);
    }
  }
}
