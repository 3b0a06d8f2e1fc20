/*
 * Shows the eight planets as a four-column table in details view. It hands the list to a
 * GridLinesOptionsControl, which sets the list's grid lines as soon as it is created and again
 * whenever the user picks a style. No content control is passed.
 */
using System.ComponentModel;
using ComponentOwl.BetterListView;
using ComponentOwl.Samples;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /// <summary>
    /// Details view table of planets drawn with grid lines; the options panel picks the grid line
    /// style.
    /// </summary>
    [ToolboxItem(false)]
    internal sealed class GridLinesSampleControl : BetterListViewSampleControl
    {
        public GridLinesSampleControl()
        {
            var listView = new BetterListView.BetterListView();

            listView.BeginUpdate();

            // Four columns, one for each of the four texts in every row below.
            listView.Columns.AddRange(new[] { new BetterListViewColumnHeader("Planet", 128), new BetterListViewColumnHeader("Distance from Sun", 128), new BetterListViewColumnHeader("Orbital period", 112), new BetterListViewColumnHeader("Moons", 64) });

            // All values are plain strings, so distances carry their unit and orbital periods
            // switch from days to years.
            listView.Items.AddRange(new[]
            {
                new BetterListViewItem(new[] { "Mercury", "0.39 AU", "88 days", "0" }),
                new BetterListViewItem(new[] { "Venus", "0.72 AU", "225 days", "0" }),
                new BetterListViewItem(new[] { "Earth", "1.00 AU", "365 days", "1" }),
                new BetterListViewItem(new[] { "Mars", "1.52 AU", "687 days", "2" }),
                new BetterListViewItem(new[] { "Jupiter", "5.20 AU", "11.9 years", "95" }),
                new BetterListViewItem(new[] { "Saturn", "9.54 AU", "29.5 years", "146" }),
                new BetterListViewItem(new[] { "Uranus", "19.2 AU", "84 years", "28" }),
                new BetterListViewItem(new[] { "Neptune", "30.1 AU", "165 years", "16" })
            });

            // Segoe UI at 9 points, or the message box font's family where Segoe UI is not
            // installed.
            listView.Font = WinFormsUtils.CreateFont();
            listView.FullRowSelect = true;
            // Details view shows the rows as a table with the column headers, which the grid lines
            // are drawn across.
            listView.View = BetterListViewView.Details;

            listView.EndUpdate();

            // The options panel applies the default grid lines when it is created.
            SetControls(listView, null, new GridLinesOptionsControl(listView));
        }
    }
}
