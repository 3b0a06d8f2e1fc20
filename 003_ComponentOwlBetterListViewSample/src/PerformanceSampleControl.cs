using System.ComponentModel;
using ComponentOwl.BetterListView;
using ComponentOwl.Samples;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /// <summary>
    /// Details list filled with many items in one update; the options panel sets the item count,
    /// refills the list and shows how long that took.
    /// </summary>
    [ToolboxItem(false)]
    internal sealed class PerformanceSampleControl : BetterListViewSampleControl
    {
        public PerformanceSampleControl()
        {
            var listView = new BetterListView.BetterListView();

            listView.BeginUpdate();

            listView.Columns.AddRange(new[] { new BetterListViewColumnHeader("Item", 128), new BetterListViewColumnHeader("Number", 80), new BetterListViewColumnHeader("Hexadecimal", 96), new BetterListViewColumnHeader("Parity", 64) });

            listView.Font = WinFormsUtils.CreateFont();
            listView.FullRowSelect = true;
            listView.View = BetterListViewView.Details;

            listView.EndUpdate();

            // The options panel fills the list with its default count when it is created; the count
            // is kept moderate because every sample is built at start-up.
            SetControls(listView, null, new PerformanceOptionsControl(listView));
        }
    }
}
