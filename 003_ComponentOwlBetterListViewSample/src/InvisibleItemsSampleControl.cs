namespace ComponentOwl.BetterListViewSamplesExplorer
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using BetterListView;

    /// <summary>
    /// Sample control demostrating how to make a set of items invisible.
    /// </summary>
    [ToolboxItem(false)]
    internal sealed class InvisibleItemsSampleControl : BetterListViewSampleControl
    {
        #region Constants and Fields

        /// <summary>
        /// Path to embedded resource with happy icon.
        /// </summary>
        private const string PathIconHappy = @"ComponentOwl.BetterListViewSamplesExplorer.Controls.InvisibleItemsSampleControl.Resources.icon-happy.png";

        /// <summary>
        /// Path to embedded resource with sad icon.
        /// </summary>
        private const string PathIconSad = @"ComponentOwl.BetterListViewSamplesExplorer.Controls.InvisibleItemsSampleControl.Resources.icon-sad.png";

        /// <summary>
        /// Happy icon.
        /// </summary>
        private readonly Image imageHappy;

        /// <summary>
        /// Sad icon.
        /// </summary>
        private readonly Image imageSad;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="InvisibleItemsSampleControl"/> class.
        /// </summary>
        public InvisibleItemsSampleControl()
        {
            var assembly = Assembly.GetExecutingAssembly();
            // Both images are kept in fields and shared by all ten items, not loaded once per
            // item.
            this.imageHappy = Image.FromStream(assembly.GetManifestResourceStream(PathIconHappy));
            this.imageSad = Image.FromStream(assembly.GetManifestResourceStream(PathIconSad));

            var listView = new InvisibleItemListView();
            listView.BeginUpdate();

            var groupPropertyMethod = new BetterListViewGroup("Click on item to hide it using BetterListViewItem.Visible");
            var groupOwnerDrawMethod = new BetterListViewGroup("Click on item to hide it using owner drawing");

            // Even numbers get the happy icon and bold text, and odd numbers get the sad icon.
            // Items 0 to 4 go to the first group and 5 to 9 to the second.
            for (int i = 0; i < 10; i++)
            {
                var item = new BetterListViewItem();
                // A bit test for even numbers; for example 4 & 1 is 0, so 4 is happy.
                if ((i & 0x01) == 0)
                {
                    item.Image = this.imageHappy;
                    item.IsBold = true;
                    item.Text = string.Format("{0} is happy!", i);
                }
                else
                {
                    item.Image = this.imageSad;
                    item.IsBold = false;
                    item.Text = string.Format("{0} is sad", i);
                }

                if (i < 5)
                {
                    groupPropertyMethod.Items.Add(item);
                }
                else
                {
                    groupOwnerDrawMethod.Items.Add(item);
                }
            }

            // Group order matters because ListViewItemActivate picks the hiding method by group
            // index. Index 0 is the Visible group.
            listView.Groups.AddRange(new[] { groupPropertyMethod, groupOwnerDrawMethod });

            // With one-click activation, a single click raises ItemActivate and so hides the item.
            listView.Activation = ItemActivation.OneClick;
            listView.LayoutItemsThumbnails.ImageBorderType = ImageBorderType.None;
            listView.ShowGroups = true;
            listView.View = BetterListViewView.Details;
            listView.EndUpdate();

            // The handler is attached after EndUpdate, so setup does not trigger it.
            listView.ItemActivate += this.ListViewItemActivate;

            this.SetControls(listView, null, new InvisibleItemsOptionsControl(listView));
        }

        #endregion

        #region Methods

        /// <summary>
        /// Occurs when an item has been activated.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="eventArgs">The event information.</param>
        private void ListViewItemActivate(object sender, BetterListViewItemActivateEventArgs eventArgs)
        {
            // Items outside both groups would fail here, because Group is read without a null
            // check.
            if (eventArgs.Item.Group.Index == 0)
            {
                // hide using Item.Visible property
                eventArgs.Item.Visible = false;
            }
            else
            {
                // hide using owner drawn
                // we need to set a flag indicating item is invisible
                eventArgs.Item.Tag = false;

                // Only the item's area is invalidated. The Refresh below forces that paint to
                // happen now rather than waiting for the next paint message.
                eventArgs.Item.Invalidate();

                // redraw immediatelly
                eventArgs.Item.ListView.Refresh();
            }
        }

        #endregion
    }
}
