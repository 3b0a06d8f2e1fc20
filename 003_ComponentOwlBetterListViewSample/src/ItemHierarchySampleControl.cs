/*
 * Builds the item hierarchy sample: a details-view BetterListView filled with a folder tree of
 * document items, each carrying an icon loaded from embedded resources. The list is built in the
 * constructor between BeginUpdate and EndUpdate. The finished list and an options panel bound to
 * the same list are then passed to the base class through SetControls.
 */
namespace ComponentOwl.BetterListViewSamplesExplorer
{
	using System.ComponentModel;
	using System.ComponentModel.Design;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using ComponentOwl.BetterListView;
    using ComponentOwl.Samples;

    [ToolboxItem(false)]
    internal sealed class ItemHierarchySampleControl : BetterListViewSampleControl
    {
        /// <summary>
        /// These are manifest resource names. GetManifestResourceStream returns null for a name
        /// that is not embedded, and the image load below then fails, so each name must match an
        /// embedded resource exactly.
        /// </summary>
        private const string PathImageDocument1 = "ComponentOwl.BetterListViewSamplesExplorer.Controls.ItemHierarchySampleControl.Resources.icon-document1.png";
        private const string PathImageDocument2 = "ComponentOwl.BetterListViewSamplesExplorer.Controls.ItemHierarchySampleControl.Resources.icon-document2.png";
        private const string PathImageFolder = "ComponentOwl.BetterListViewSamplesExplorer.Controls.ItemHierarchySampleControl.Resources.icon-folder.png";
        private const string PathImageFolderDocument = "ComponentOwl.BetterListViewSamplesExplorer.Controls.ItemHierarchySampleControl.Resources.icon-folder-document.png";

        public ItemHierarchySampleControl()
        {
            var listView = new ComponentOwl.BetterListView.BetterListView();

            // Groups all the following additions and property changes until the matching EndUpdate
            // call.
            listView.BeginUpdate();

            var assembly = Assembly.GetExecutingAssembly();
            var imageDocument1 = Image.FromStream(assembly.GetManifestResourceStream(PathImageDocument1));
            var imageDocument2 = Image.FromStream(assembly.GetManifestResourceStream(PathImageDocument2));
            var imageFolder = Image.FromStream(assembly.GetManifestResourceStream(PathImageFolder));
            var imageFolderDocument = Image.FromStream(assembly.GetManifestResourceStream(PathImageFolderDocument));

            // The child collections below are reached by index, so they depend on this insertion
            // order: Items[0] is Documents and Items[1] is Notes.
            listView.Items.AddRange(
                new BetterListViewItem(imageFolder, "Documents"),
                new BetterListViewItem(imageFolder, "Notes")
            );

            listView.Items[0].ChildItems.AddRange(
                new BetterListViewItem(imageFolderDocument, "Alice's Documents"),
                new BetterListViewItem(imageFolderDocument, "Bob's Documents")
            );
            
            // Items[0].ChildItems[0] is the first subfolder added above, and its three documents
            // form a third tree level.
            listView.Items[0].ChildItems[0].ChildItems.AddRange(
                new BetterListViewItem(imageDocument1, "How to deal with Bob in 13 easy steps.pdf"),
                new BetterListViewItem(imageDocument1, "Driving an electric SUV.pdf"),
                new BetterListViewItem(imageDocument1, "Guidelines for space hotel visitors.pdf")
            );

            listView.Items[0].ChildItems[1].ChildItems.AddRange(
                new BetterListViewItem(imageDocument1, "How to deal with Alice in 10 super-easy steps.pdf"),
                new BetterListViewItem(imageDocument1, "Cooking for fools.pdf"),
                new BetterListViewItem(imageDocument2, "Mastering the drunken boxing.pdf")
            );

            listView.Items[1].ChildItems.AddRange(
                new BetterListViewItem(imageDocument2, "Riemann conjecture proof.txt"),
                new BetterListViewItem(imageDocument2, "Component IQ test.txt"),
                new BetterListViewItem(imageDocument1, "Top websites of 2012.txt")
            );

            // Only the second subfolder of Documents is set collapsed here; every other parent
            // keeps the expansion state it was created with.
            listView.Items[0].ChildItems[1].IsExpanded = false;
            listView.AutoSizeItemsInDetailsView = true;
            listView.Font = WinFormsUtils.CreateFont();
            listView.View = BetterListViewView.Details;

            listView.EndUpdate();

            // The options control gets this same list instance, so its settings act directly on
            // the list shown here. The middle argument is null.
            SetControls(listView, null, new ItemHierarchyOptionsControl(listView));
        }
    }
}
