/*
 * Builds the small hierarchy that the insertion mark options rely on and shows it with an
 * InsertionMarkOptionsControl bound to it. The list is filled and configured inside one update
 * batch. The options control is created afterwards, and its constructor places a first mark using
 * fixed indexes into this tree.
 */
namespace ComponentOwl.BetterListViewSamplesExplorer
{
    using System.ComponentModel;
    using BetterListView;
    using Samples;

    /// <summary>
    /// Sample control demonstrating insertion point feature.
    /// </summary>
    [ToolboxItem(false)]
    internal sealed class InsertionMarkSampleControl : BetterListViewSampleControl
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="InsertionMarkSampleControl"/> class.
        /// </summary>
        public InsertionMarkSampleControl()
        {
            var listView = new ComponentOwl.BetterListView.BetterListView();
            listView.BeginUpdate();

            listView.Groups.Add("Group");
            listView.Items.Add("First item");
            listView.Items.Add("Second item");
            listView.Items[1].ChildItems.Add("First child item");
            listView.Items[1].ChildItems.Add("Second child item");
            // This grandchild, Items[1].ChildItems[1].ChildItems[0], is the address both
            // after-last-child placements use, so changing the nesting breaks them.
            listView.Items[1].ChildItems[1].ChildItems.Add("Last child item");

            listView.Groups[0].Items.AddRange(listView.Items);

            listView.AutoSizeItemsInDetailsView = true;
            listView.Font = WinFormsUtils.CreateFont();
            listView.FullRowSelect = true;
            listView.ShowGroups = true;
            listView.View = BetterListViewView.SmallIcon;
            listView.EndUpdate();

            this.SetControls(listView, null, new InsertionMarkOptionsControl(listView));
        }

        #endregion
    }
}
