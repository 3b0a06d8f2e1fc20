/*
 * Fills a BetterListView with three groups of photo thumbnails loaded from embedded image
 * resources, and exposes that list through ListView so a hosting control can attach options and
 * event handlers. The constructor first runs the designer layout. Outside design time it then
 * creates the groups and item collections, adds each collection both to the list and to its group,
 * and sets the font and the thumbnail view. All of this happens inside one BeginUpdate/EndUpdate
 * pair. Every image is resolved by appending a file name to a single resource-name prefix.
 */
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using ComponentOwl.BetterListView;
using ComponentOwl.Samples;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
  [ToolboxItem(false)]
  sealed partial class ThumbnailsSampleContentControl : UserControl
  {
    /// <summary>
    /// Prefix for every image resource. For example, GetResourceImage("ireland1.jpg") looks up this
    /// string followed by "ireland1.jpg".
    /// </summary>
    const string PathResourcesBase = "ComponentOwl.BetterListViewSamplesExplorer.Controls.ThumbnailsSampleControl.Resources.";

    /// <summary>
    /// Returns the designer-created list, the same instance shown in this control.
    /// </summary>
    public BetterListView.BetterListView ListView
    {
      get
      {
        return listView;
      }
    }

    public ThumbnailsSampleContentControl ()
    {
      InitializeComponent();

      // In the designer, LicenseManager reports design time. The constructor stops after the
      // layout there, so no resources are loaded and no items are built.
      if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

      // Batches every change up to EndUpdate, so the list is not refreshed after each of the many
      // additions below.
      listView.BeginUpdate();

      listView.Groups.AddRange(new BetterListViewGroup[] {
        new BetterListViewGroup("Trip to Ireland"),
        new BetterListViewGroup("Belfast 2010"),
        new BetterListViewGroup("On The Walk")});
      // One Image instance is loaded once and assigned to all three groups.
      Image groupIcon = GetResourceImage("icon-group.png");
      foreach (BetterListViewGroup group in listView.Groups) group.Image = groupIcon;

      // The items are kept in separate collections so the same item objects can be added both to
      // listView.Items and to their group below.
      var itemsIreland = new BetterListViewItemCollection(new BetterListViewItem[] {
        new BetterListViewItem(GetResourceImage("ireland1.jpg"), "Galway Church"),
        new BetterListViewItem(GetResourceImage("ireland2.jpg"), "Inishmore"),
        new BetterListViewItem(GetResourceImage("ireland3.jpg"), "View from Boat"),
        new BetterListViewItem(GetResourceImage("ireland4.jpg"), "Dooley"),
        new BetterListViewItem(GetResourceImage("ireland5.jpg"), "Grass"),
        new BetterListViewItem(GetResourceImage("ireland6.jpg"), "Carauntoohill"),
        new BetterListViewItem(GetResourceImage("ireland7.jpg"), "Horses"),
        new BetterListViewItem(GetResourceImage("ireland8.jpg"), "Tower"),
      });
      var itemsBelfast = new BetterListViewItemCollection(new BetterListViewItem[] {
        new BetterListViewItem(GetResourceImage("belfast1.jpg"), "Palm House 1"),
        new BetterListViewItem(GetResourceImage("belfast2.jpg"), "Gardens 2"),
        new BetterListViewItem(GetResourceImage("belfast3.jpg"), "Entries"),
        new BetterListViewItem(GetResourceImage("belfast4.jpg"), "Gardens 1"),
        new BetterListViewItem(GetResourceImage("belfast5.jpg"), "Palm House 2"),
      });
      var itemsWalk = new BetterListViewItemCollection(new BetterListViewItem[] {
        new BetterListViewItem(GetResourceImage("walk1.jpg"), "walk-01"),
        new BetterListViewItem(GetResourceImage("walk2.jpg"), "walk-02"),
        new BetterListViewItem(GetResourceImage("walk3.jpg"), "walk-03"),
        new BetterListViewItem(GetResourceImage("walk4.jpg"), "walk-04"),
        new BetterListViewItem(GetResourceImage("walk5.jpg"), "walk-05"),
        new BetterListViewItem(GetResourceImage("walk6.jpg"), "walk-06"),
      });

      listView.Items.AddRange(itemsIreland);
      listView.Items.AddRange(itemsBelfast);
      listView.Items.AddRange(itemsWalk);

      // Group indexes 0, 1 and 2 follow the order of the AddRange call above, so reordering that
      // array changes which photos land in which group.
      listView.Groups[0].Items.AddRange(itemsIreland);
      listView.Groups[1].Items.AddRange(itemsBelfast);
      listView.Groups[2].Items.AddRange(itemsWalk);

      listView.Font = WinFormsUtils.CreateFont(10);
      listView.LayoutItemsThumbnails.AutoSizeImages = false;
      listView.ShowGroups = true;
      listView.View = BetterListViewView.Thumbnails;

      listView.EndUpdate();
    }

    private static Image GetResourceImage (string filename)
    {
      // The stream is left open because GDI+ needs the source stream of an Image loaded this way
      // for as long as the image is used. A missing resource name gives a null stream, and loading
      // fails.
      return Image.FromStream(Assembly.GetExecutingAssembly().
        GetManifestResourceStream(PathResourcesBase + filename));
    }
  }
}
