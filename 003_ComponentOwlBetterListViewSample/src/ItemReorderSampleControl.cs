/*
 * Builds the item reorder sample: a grouped details-view BetterListView with nested items and
 * reordering enabled. It is paired with an options panel that edits the reorder flags and
 * auto-expand delay on the same list.
 */
namespace ComponentOwl.BetterListViewSamplesExplorer
{
	using System.ComponentModel;
	using System.ComponentModel.Design;
    using System.Windows.Forms;
    using ComponentOwl.BetterListView;

    [ToolboxItem(false)]
    internal sealed class ItemReorderSampleControl : BetterListViewSampleControl
    {
        public ItemReorderSampleControl()
        {
            var listView = new ComponentOwl.BetterListView.BetterListView();

            listView.BeginUpdate();

            listView.Groups.AddRange(
                new BetterListViewGroup("First Group"),
                new BetterListViewGroup("Second Group")
            );

            // These six root items are later reached by index, so Items[1] is Bravo and Items[3]
            // is Delta.
            listView.Items.AddRange(
                new BetterListViewItem("Alpha item"),
                new BetterListViewItem("Bravo item"),
                new BetterListViewItem("Charlie item"),
                new BetterListViewItem("Delta item"),
                new BetterListViewItem("Echo item"),
                new BetterListViewItem("Foxtrot item")
            );

            listView.Items[1].ChildItems.AddRange(
                new BetterListViewItem("Golf item"),
                new BetterListViewItem("Hotel item"),
                new BetterListViewItem("India item")
            );

            listView.Items[3].ChildItems.AddRange(
                new BetterListViewItem("Juliet item"),
                new BetterListViewItem("Kilo item"),
                new BetterListViewItem("Lima item")
            );

            // Kilo, the middle child of Delta, gets a third level of items.
            listView.Items[3].ChildItems[1].ChildItems.AddRange(
                new BetterListViewItem("Mike item"),
                new BetterListViewItem("November item"),
                new BetterListViewItem("Oscar item")
            );

            // Every root item is placed in a group: five go to the first group and Bravo alone
            // goes to the second, so both groups have members for options such as keeping groups.
            listView.Groups[0].Items.AddRange(
                listView.Items[0],
                listView.Items[2],
                listView.Items[3],
                listView.Items[4],
                listView.Items[5]
            );

            listView.Groups[1].Items.AddRange(
                listView.Items[1]
            );

            listView.AutoSizeItemsInDetailsView = true;
            // Reordering is switched on here. The options panel then sets which reorder flags
            // apply, starting from None.
            listView.ItemReorderMode = BetterListViewItemReorderMode.Enabled;
            listView.ShowEmptyGroups = true;
            listView.ShowGroups = true;
            listView.View = BetterListViewView.Details;

            listView.EndUpdate();

            SetControls(listView, null, new ItemReorderOptionsControl(listView));
        }
    }
}
