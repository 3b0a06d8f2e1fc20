/*
 * Builds the check box sample: five to-do items in a BetterListView, two with preset check states,
 * paired with a CheckBoxesOptionsControl.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ComponentOwl.BetterListView;
using ComponentOwl.Samples;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    [ToolboxItem(false)]
    internal sealed class CheckBoxesSampleControl : BetterListViewSampleControl
    {
        public CheckBoxesSampleControl()
        {
            var listView = new BetterListView.BetterListView();

            listView.BeginUpdate();

            listView.Items.AddRange(new[] { new BetterListViewItem("fix Fred's tablet PC"), new BetterListViewItem("buy seven watermelons"), new BetterListViewItem("watch the Watchmen"), new BetterListViewItem("set up RSS feed to get news"), new BetterListViewItem("call Mary") });

            listView.Items[1].CheckState = CheckState.Checked;
            // Indeterminate is the third state, which the options control's default of three-state
            // check boxes can display.
            listView.Items[2].CheckState = CheckState.Indeterminate;

            listView.AutoSizeItemsInDetailsView = true;

            listView.Font = WinFormsUtils.CreateFont();

            listView.EndUpdate();

            // The options control is created after the items exist because its constructor
            // immediately calls UpdateView, which indexes items 3 and 4.
            SetControls(listView, null, new CheckBoxesOptionsControl(listView));
        }
    }
}
