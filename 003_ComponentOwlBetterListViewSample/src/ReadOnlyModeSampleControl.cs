using System.ComponentModel;
using ComponentOwl.BetterListView;
using ComponentOwl.Samples;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /// <summary>
    /// Shopping list whose items can be edited, checked and reordered, and whose columns can be
    /// reordered; the options panel switches all of that off in read-only mode and back on.
    /// </summary>
    [ToolboxItem(false)]
    internal sealed class ReadOnlyModeSampleControl : BetterListViewSampleControl
    {
        public ReadOnlyModeSampleControl()
        {
            var listView = new BetterListView.BetterListView();

            listView.BeginUpdate();

            listView.Columns.AddRange(new[] { new BetterListViewColumnHeader("Item", 160), new BetterListViewColumnHeader("Quantity", 72), new BetterListViewColumnHeader("Shop", 112) });

            listView.Items.AddRange(new[]
            {
                new BetterListViewItem(new[] { "apples", "6", "market" }),
                new BetterListViewItem(new[] { "brown bread", "1", "bakery" }),
                new BetterListViewItem(new[] { "cheddar cheese", "2", "grocery" }),
                new BetterListViewItem(new[] { "green tea", "1", "tea shop" }),
                new BetterListViewItem(new[] { "milk", "3", "grocery" })
            });

            listView.Items[2].Checked = true;

            listView.CheckBoxes = BetterListViewCheckBoxes.TwoState;
            listView.ColumnReorderMode = BetterListViewColumnReorderMode.AnyToAny;
            listView.Font = WinFormsUtils.CreateFont();
            listView.FullRowSelect = true;
            listView.ItemReorderMode = BetterListViewItemReorderMode.Enabled;
            listView.LabelEditActivation = BetterListViewLabelEditActivation.SingleClick | BetterListViewLabelEditActivation.Keyboard;
            listView.LabelEditModeItems = BetterListViewLabelEditMode.SingleSelectedFocused;
            listView.View = BetterListViewView.Details;

            listView.EndUpdate();

            // The list is filled and made editable before the options panel can switch it to
            // read-only mode.
            SetControls(listView, null, new ReadOnlyModeOptionsControl(listView));
        }
    }
}
