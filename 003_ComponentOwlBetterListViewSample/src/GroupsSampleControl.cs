/*
 * Builds a sample list view with three groups and seven items, then hands it to SetControls
 * together with a GroupsOptionsControl bound to the same list. The icons come from two embedded
 * resources and are shared: one image object is used by all three groups, and another by all seven
 * items. Items are first added to the list and only then placed into groups by index. The first
 * two groups get three items each, "Other Items" stays empty, and the last item belongs to no
 * group.
 */
namespace ComponentOwl.BetterListViewSamplesExplorer
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using BetterListView;
    using Samples;

    /// <summary>
    /// Sample control demonstrating the ability to create and configure groups.
    /// </summary>
    [ToolboxItem(false)]
    internal sealed class GroupsSampleControl : BetterListViewSampleControl
    {
        #region Constants and Fields

        /// <summary>
        /// Path to embedded resource with group icon.
        /// </summary>
        private const string PathIconGroup = @"ComponentOwl.BetterListViewSamplesExplorer.Controls.GroupsSampleControl.Resources.icon-group.png";

        /// <summary>
        /// Path to embedded resource with item icon.
        /// </summary>
        private const string PathIconItem = @"ComponentOwl.BetterListViewSamplesExplorer.Controls.GroupsSampleControl.Resources.icon-item.png";

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupsSampleControl"/> class.
        /// </summary>
        public GroupsSampleControl()
        {
            var assembly = Assembly.GetExecutingAssembly();
            // GetManifestResourceStream returns null when the name matches no embedded resource,
            // and Image.FromStream then throws, so a renamed resource makes the constructor fail.
            Image imageGroup = Image.FromStream(assembly.GetManifestResourceStream(PathIconGroup));
            Image imageItem = Image.FromStream(assembly.GetManifestResourceStream(PathIconItem));

            var listView = new ComponentOwl.BetterListView.BetterListView();
            // Everything up to EndUpdate is batched, so the list is not laid out again after each
            // group, item or property change.
            listView.BeginUpdate();

            BetterListViewGroup groupPictures = new BetterListViewGroup("Pictures in Stock") {Image = imageGroup};

            BetterListViewGroup groupSoldOut = new BetterListViewGroup("Sold Out Items")
            {
                Image = imageGroup,
                Font = new Font(FontFamily.GenericSerif, 11, FontStyle.Italic),
                ForeColor = Color.DarkGray
            };

            BetterListViewGroup additionalGroup = new BetterListViewGroup("Other Items") {Image = imageGroup};

            // The order here fixes the indexes used below: 0 is "Pictures in Stock", 1 is "Sold
            // Out Items" and 2 is "Other Items".
            listView.Groups.AddRange(new[] {groupPictures, groupSoldOut, additionalGroup});

            listView.Items.AddRange(new[]
                                        {
                                            new BetterListViewItem(imageItem, "Blue Mountain"),
                                            new BetterListViewItem(imageItem, "Sleeping in the Clouds"),
                                            new BetterListViewItem(imageItem, "Total Awakening"),
                                            new BetterListViewItem(imageItem, "Painter's Impression"),
                                            new BetterListViewItem(imageItem, "Story of Chucky"),
                                            new BetterListViewItem(imageItem, "Supernovae"),
                                            new BetterListViewItem(imageItem, "Item without group lingers in the 'Default' group"),
                                        });

            // The indexes follow the order of the items AddRange, so reordering either list moves
            // items into other groups.
            listView.Groups[0].Items.AddRange(new[] {listView.Items[0], listView.Items[1], listView.Items[2]});
            listView.Groups[1].Items.AddRange(new[] {listView.Items[3], listView.Items[4], listView.Items[5]});

            listView.AutoSizeItemsInDetailsView = true;
            listView.FontItems = WinFormsUtils.CreateFont();
            listView.LayoutItemsThumbnails.ImageBorderType = ImageBorderType.None;
            listView.EndUpdate();

            SetControls(listView, null, new GroupsOptionsControl(listView));
        }

        #endregion
    }
}
