/*
 * Builds a sample list of four product items, each with an embedded icon and two child detail
 * lines. It pairs the list with a CombinedItemsOptionsControl bound to the same list view. Icons
 * are read from manifest resources, and child text comes from a fixed-seed random generator. A
 * double-click handler expands or collapses the item under the pointer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using ComponentOwl.BetterListView;
using ComponentOwl.Samples;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    [ToolboxItem(false)]
    internal sealed class CombinedItemsSampleControl : BetterListViewSampleControl
    {
        #region Constants
        /// <summary>
        /// Manifest resource names; each must match an embedded resource in this assembly exactly
        /// for its icon to load.
        /// </summary>
        private const string PathIconItem1 = "ComponentOwl.BetterListViewSamplesExplorer.Controls.CombinedItemsSampleControl.Resources.icon-item1.png";
        private const string PathIconItem2 = "ComponentOwl.BetterListViewSamplesExplorer.Controls.CombinedItemsSampleControl.Resources.icon-item2.png";
        private const string PathIconItem3 = "ComponentOwl.BetterListViewSamplesExplorer.Controls.CombinedItemsSampleControl.Resources.icon-item3.png";
        private const string PathIconItem4 = "ComponentOwl.BetterListViewSamplesExplorer.Controls.CombinedItemsSampleControl.Resources.icon-item4.png";
        #endregion


        #region Constructor, creator
        public CombinedItemsSampleControl()
        {
            // The fixed seed 10 gives the same IDs and availability values on every run.
            var rnd = new Random(10);


            // images

            Assembly executingAssembly = Assembly.GetExecutingAssembly();

            // Each icon is decoded from its resource stream once, and each root item below is
            // given one of these images.
            Image iconItem1 = Image.FromStream(executingAssembly.GetManifestResourceStream(PathIconItem1));
            Image iconItem2 = Image.FromStream(executingAssembly.GetManifestResourceStream(PathIconItem2));
            Image iconItem3 = Image.FromStream(executingAssembly.GetManifestResourceStream(PathIconItem3));
            Image iconItem4 = Image.FromStream(executingAssembly.GetManifestResourceStream(PathIconItem4));

            

            // list view
            var listView = new BetterListView.BetterListView();

            listView.BeginUpdate();

            
            // The two fonts are shared by all the items: bold for the root items and italic for
            // the child lines.
            Font fontItem = WinFormsUtils.CreateFont(10, FontStyle.Bold);
            Font fontChildItem = WinFormsUtils.CreateFont(10, FontStyle.Italic);

            // create root items
            listView.Items.AddRange(new[]
                                        {
                                            new BetterListViewItem("White Shirt with Red Tie")
                                                {
                                                    // Roots start with child selection turned off, which
                                                    // matches the options panel's default of combined
                                                    // items. Only the second root starts expanded.
                                                    Font = fontItem,
                                                    Image = iconItem1,
                                                    AllowSelectChildItems = false,
                                                    IsExpanded = false
                                                },
                                            new BetterListViewItem("Water Resistant Watch")
                                                {
                                                    Font = fontItem,
                                                    Image = iconItem2,
                                                    AllowSelectChildItems = false,
                                                    IsExpanded = true
                                                },
                                            new BetterListViewItem("Black Shoes")
                                                {
                                                    Font = fontItem,
                                                    Image = iconItem3,
                                                    AllowSelectChildItems = false,
                                                    IsExpanded = false
                                                },
                                            new BetterListViewItem("Red Umbrella")
                                                {
                                                    Font = fontItem,
                                                    Image = iconItem4,
                                                    AllowSelectChildItems = false,
                                                    IsExpanded = false
                                                }
                                        });


            // create child items
            foreach (BetterListViewItem item in listView.Items)
            {
                // Each root gets two children, eight child items in all. rnd.Next has an exclusive
                // upper bound, so IDs are seven-digit numbers from 1000000 to 9999999 and
                // availability runs from 2 to 9 days.
                item.ChildItems.AddRange(new[]
                                             {
                                                 new BetterListViewItem
                                                     {
                                                         Font = fontChildItem,
                                                         Text = string.Format("ID: {0}", rnd.Next(1000000, 10000000))
                                                     },
                                                 new BetterListViewItem
                                                     {
                                                         Font = fontChildItem,
                                                         Text = string.Format("Availability: {0} days", rnd.Next(2, 10))
                                                     }
                                             });
            }


            // The expanded second item starts selected.
            listView.SelectedItems.Add(listView.Items[1]);

            listView.AutoSizeItemsInDetailsView = true;
            // With WhenOutOfFocus, the highlight hides while the list does not have focus.
            listView.HideSelectionMode = BetterListViewHideSelectionMode.WhenOutOfFocus;


            listView.EndUpdate();


            // The handler is attached after EndUpdate, so none of the setup above can trigger it.
            listView.DoubleClick += new EventHandler(this.BetterListViewDoubleClick);

            // The options panel gets this same list view, and its constructor applies its defaults
            // to these items straight away.
            SetControls(listView, null, new CombinedItemsOptionsControl(listView));
        }
        #endregion


        #region Events
        /// <summary>
        /// Toggles IsExpanded on the item found by HitTest, so a double-click opens or closes that
        /// item's child lines. When the hit test finds no item, nothing changes.
        /// </summary>
        private void BetterListViewDoubleClick(object sender, EventArgs eventArgs)
        {
            // ReSharper disable PossibleNullReferenceException
            BetterListViewHitTestInfo hitTestInfo = ((BetterListView.BetterListView) sender).HitTest();
            // ReSharper restore PossibleNullReferenceException

            if (hitTestInfo.ItemSelection != null)
            {
                BetterListViewItem item = hitTestInfo.ItemSelection;

                item.IsExpanded = !item.IsExpanded;
            }
        }
        #endregion
    }
}
