/*
 * Sets up a details-view sample of six music tracks in five columns, and pairs it with a
 * ColumnReorderOptionsControl bound to the same list view. The display text of the Track and
 * Duration cells is paired with numeric keys. All setup happens inside one BeginUpdate/EndUpdate
 * batch before the controls are handed to the base class.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ComponentOwl.BetterListView;
using ComponentOwl.Samples;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    [ToolboxItem(false)]
    internal sealed class ColumnReorderSampleControl : BetterListViewSampleControl
    {
        #region Constructor, creator
        public ColumnReorderSampleControl()
        {
            // list view
            var listView = new BetterListView.BetterListView();

            // Everything up to EndUpdate is built as one batch on the new list view.
            listView.BeginUpdate();


            // The header order fixes the subitem order that each row's string array must follow.
            // Index 1 is Track and index 3 is Duration, and the key and alignment steps below
            // address those indexes.
            listView.Columns.AddRange(new[]
                                          {
                                              new BetterListViewColumnHeader("Artist", 128),
                                              new BetterListViewColumnHeader("Track", 64),
                                              new BetterListViewColumnHeader("Title", 128),
                                              new BetterListViewColumnHeader("Duration", 64),
                                              new BetterListViewColumnHeader("Album Name", 160)
                                          });


            // set column style
            foreach (BetterListViewColumnHeader columnHeader in listView.Columns)
            {
                // Every column starts clickable, the same as the options panel's default; that
                // panel's first UpdateView sets the style again.
                columnHeader.Style = BetterListViewColumnHeaderStyle.Clickable;
            }


            // create items
            listView.Items.AddRange(new[]
                                        {
                                            new BetterListViewItem(new[] {"Dido", "11", "See The Sun", "10:37", "Life for Rent"}),
                                            new BetterListViewItem(new[] {"Amethystium", "04", "Autumn Interlude", "5:54", "Emblem (Selected Pieces)"}),
                                            new BetterListViewItem(new[] {"Boney M", "03", "Rasputin", "5:55", "The Best Of"}),
                                            new BetterListViewItem(new[] {"Dashboard Confessional", "09", "Carve Your Heart", "3:42", "A Mark, A Mission, A Brand, A Scar"}),
                                            new BetterListViewItem(new[] {"Deep Forest", "05", "Deep Folk Song", "2:27", "Made in Japan"}),
                                            new BetterListViewItem(new[] {"Delerium", "06", "Tectonic Shift", "7:12", "Nuages Du Monde"})
                                        });


            // set sample keys
            listView.Items[0].SubItems[1].Key = 11;
            // Each Track key holds the track number as an int. For example, the text "04" carries
            // the key 4, without the leading zero.
            listView.Items[1].SubItems[1].Key = 4;
            listView.Items[2].SubItems[1].Key = 3;
            listView.Items[3].SubItems[1].Key = 9;
            listView.Items[4].SubItems[1].Key = 5;
            listView.Items[5].SubItems[1].Key = 6;

            // Duration keys are total seconds, so "10:37" becomes 10 × 60 + 37 = 637.
            listView.Items[0].SubItems[3].Key = (10 * 60) + 37; // 10 min 37 sec
            listView.Items[1].SubItems[3].Key = (5 * 60) + 54; // 5 min 54 sec
            listView.Items[2].SubItems[3].Key = (5 * 60) + 55; // 5 min 55 sec
            listView.Items[3].SubItems[3].Key = (3 * 60) + 42; // 3 min 42 sec
            listView.Items[4].SubItems[3].Key = (2 * 60) + 27; // 2 min 27 sec
            listView.Items[5].SubItems[3].Key = (7 * 60) + 12; // 7 min 12 sec


            // set alignment
            foreach (BetterListViewItem item in listView.Items)
            {
                // Track numbers are centred and durations right-aligned in every row.
                item.SubItems[1].AlignHorizontal = TextAlignmentHorizontal.Center;
                item.SubItems[3].AlignHorizontal = TextAlignmentHorizontal.Right;
            }


            // set layout
            listView.Font = WinFormsUtils.CreateFont(10);
            listView.FullRowSelect = true;
            // The padding is 8 pixels on the left and 4 on the other sides.
            listView.LayoutItemsDetailsColumns.TextPadding = new Padding(8, 4, 4, 4);
            listView.View = BetterListViewView.Details;

            listView.EndUpdate();

            // The options panel gets this same list view instance, so its settings act directly on
            // this sample; the middle argument is null.
            SetControls(listView, null, new ColumnReorderOptionsControl(listView));
        }
        #endregion
    }
}
