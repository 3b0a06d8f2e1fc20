/*
 * A list view of folder and file items with four clickable columns (Name, Extension, Size and
 * Date) and a custom item comparer. Double-clicking a folder item raises DirectoryChanged with
 * that folder's path. Files and empty space raise nothing.
 */
namespace ComponentOwl.BetterListViewSamplesExplorer
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using ComponentOwl.BetterListView;


    internal sealed class FileListView : BetterListView
    {
        #region Events

        public event PathChangedDelegate DirectoryChanged;

        #endregion

        #region Construction

        public FileListView()
        {
            // In the designer all setup is skipped, so the designer shows a bare list.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            // Groups all view, layout and column changes into one update.
            this.BeginUpdate();

            this.ColumnsDisplayMode             = BetterListViewColumnHeaderDisplayMode.Preferred;
            this.HideSelection                  = false;
            this.ItemComparer                   = new FileListViewItemComparer();
            this.LayoutItemsDetails.ElementInnerPadding   = new Padding(1);
            this.LayoutItemsDetails.ImagePadding          = new Padding(0);
            this.View                           = BetterListViewView.List;

            this.Columns.AddRange(new BetterListViewColumnHeader[]
            {            
                new BetterListViewColumnHeader("Name",       128),
                new BetterListViewColumnHeader("Extension",  64),
                new BetterListViewColumnHeader("Size",       72),
                new BetterListViewColumnHeader("Date",       80)
            });

            foreach (BetterListViewColumnHeader columnHeader in this.Columns)
                columnHeader.Style = BetterListViewColumnHeaderStyle.Clickable;

            this.EndUpdate(true);
        }

        #endregion

        #region Overrides

        protected override void OnDoubleClick(EventArgs eventArgs)
        {
            base.OnDoubleClick(eventArgs);

            // If double clicked on a FileListViewItem that is a folder, the FileListView informs the listeners.
            BetterListViewItem item = this.GetItemAt(this.PointToClient(MousePosition));

            if (item == null)
                return;

            // Every item in this list must be a FileListViewItem; any other item type makes this
            // cast throw.
            FileListViewItem fileListViewItem = (FileListViewItem) item;
            // With no subscriber, a double-click on a folder does nothing.
            if (fileListViewItem.IsFolder && this.DirectoryChanged != null)
                this.DirectoryChanged(fileListViewItem.Path);
        }

        #endregion

    }
}
