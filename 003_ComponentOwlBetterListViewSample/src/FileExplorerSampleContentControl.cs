/*
 * Shows a two-pane file browser, with a folder tree on the left and a list of one folder's
 * subfolders and files on the right. A change of folder in the tree refills the file list through
 * RefreshFileList. Double-clicking a folder in the file list moves the tree's selection to it and
 * expands it. Two radio buttons switch the file list between Details and List view. Folder and
 * file icons are loaded once from embedded resources and shared by every item.
 */
namespace ComponentOwl.BetterListViewSamplesExplorer
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using ComponentOwl.BetterListView;


    [ToolboxItem(false)]
    internal sealed partial class FileExplorerSampleContentControl : UserControl
    {
        #region Fields

        /// <summary>
        /// Both names must match the embedded resource names exactly, including the namespace and
        /// folder prefix, or no stream is found for the icon.
        /// </summary>
        private const string PathIconFolder = @"ComponentOwl.BetterListViewSamplesExplorer.Controls.FileExplorerSampleControl.Resources.icon-folder.png";

        private const string PathIconFile   = @"ComponentOwl.BetterListViewSamplesExplorer.Controls.FileExplorerSampleControl.Resources.icon-file.png";

        private readonly Image iconFolder;

        private readonly Image iconFile;

        #endregion

        #region Properties

        /// <summary>
        /// Exposes the file list, not the folder tree, as this control's list view.
        /// </summary>
        public BetterListView ListView
        {
            get { return this.fileListView; }
        }

        #endregion

        #region Construction

        public FileExplorerSampleContentControl()
        {
            this.InitializeComponent();

            // In the designer the layout is built but nothing else runs, so no icons are loaded
            // and the file system is not read.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            this.iconFolder = Image.FromStream((Assembly.GetAssembly(this.GetType()).GetManifestResourceStream(PathIconFolder)));
            this.iconFile   = Image.FromStream((Assembly.GetAssembly(this.GetType()).GetManifestResourceStream(PathIconFile)));

            // Expects the tree to hold at least one item once InitializeComponent has run.
            this.folderListView.Items[0].IsExpanded = true;

            this.folderListView.DirectoryChanged += this.FolderListViewOnDirectoryChanged;
            this.fileListView.DirectoryChanged += this.FileListViewOnDirectoryChanged;

            // Setting Checked in code raises CheckedChanged, not the Click handlers wired in the
            // designer. The view is therefore applied by the explicit UpdateFileListView call
            // below.
            this.radioButtonViewDetails.Checked = true;

            this.fileListView.BeginUpdate();

            this.UpdateFileListView();

            this.RefreshFileList(this.folderListView.SelectedDirectory);

            this.fileListView.EndUpdate();
        }

        #endregion

        #region Event Handlers

        private void FolderListViewOnDirectoryChanged(string path)
        {
            this.RefreshFileList(path);
        }

        /// <summary>
        /// Keeps the tree in step with the folder opened in the file list. The selected item is
        /// null when the path has no item in the tree, and then nothing is expanded.
        /// </summary>
        private void FileListViewOnDirectoryChanged(string path)
        {
            this.folderListView.BeginUpdate();
            this.folderListView.SelectedDirectory = path;

            FolderListViewItem item = this.folderListView.SelectedFolderListViewItem;
            if (item != null)
                item.IsExpanded = true;

            this.folderListView.EndUpdate();
        }

        private void RadioButtonViewDetailsOnClick(object sender, EventArgs e)
        {
            this.UpdateFileListView();
        }

        private void RadioButtonViewListOnClick(object sender, EventArgs e)
        {
            this.UpdateFileListView();
        }

        #endregion

        #region Methods

        private void UpdateFileListView()
        {
            // Both radio handlers call this, and it reads the button state rather than the sender.
            // Details is shown when the details button is checked; any other state gives List.
            this.fileListView.View = this.radioButtonViewDetails.Checked == true ? BetterListViewView.Details : BetterListViewView.List;
        }

        // Refreshes fileListView content to display items of specified path (only items, that are in the path itself).
        private void RefreshFileList(string path)
        {
            // Subfolders are listed first, then files. A folder that can't be read gives an empty
            // group instead of an exception, so an unreadable path shows an empty list.
            this.fileListView.BeginUpdate();

            this.fileListView.Items.Clear();

            string[] dirsInPath;
            try
            {
                dirsInPath = Directory.GetDirectories(path);
            }
            catch (IOException)
            {
                dirsInPath = new string[0];
            }
            catch(UnauthorizedAccessException)
            {
                dirsInPath = new string[0];
            }

            foreach (string someDir in dirsInPath)
            {
                FileListViewItem item = new FileListViewItem(this.iconFolder, Path.GetFileName(someDir), someDir, true);
                // For a folder this is the text after the last dot in its name, such as ".old" for
                // "lib.old", and is usually empty. Folders get no Size or Date cells.
                item.SubItems.Add(new BetterListViewSubItem { Text = Path.GetExtension(someDir) });
                this.fileListView.Items.Add(item);
            }

            string[] filesInPath;
            try
            {
                filesInPath = Directory.GetFiles(path);
            }
            catch (IOException)
            {
                filesInPath = new string[0];
            }
            catch (UnauthorizedAccessException)
            {
                filesInPath = new string[0];
            }

            foreach (string someFile in filesInPath)
            {
                FileInfo fileInfo;
                long length;

                // Reading Length can fail if a file vanished after listing or access is denied.
                // Such a file is left out rather than stopping the whole refresh.
                try
                {
                    fileInfo = new FileInfo(someFile);
                    length = fileInfo.Length;
                }
                catch (System.Security.SecurityException)
                {
                    continue;
                }
                catch (UnauthorizedAccessException)
                {
                    continue;
                }
                catch (IOException)
                {
                    continue;
                }

                FileListViewItem item = new FileListViewItem(this.iconFile, fileInfo.Name, someFile, false);
                item.SubItems.Add(new BetterListViewSubItem { Text = fileInfo.Extension });
                // Key keeps the raw byte count beside the formatted text. For example, 1536 bytes
                // falls in the KB range with a remainder of 512, giving 1.5 and the text "1.50
                // KB".
                item.SubItems.Add(new BetterListViewSubItem { AlignHorizontal = TextAlignmentHorizontal.Right, Key = length, Text = IOUtils.GetSizeString(length) });
                // Key keeps the full creation time; the short-date text follows the current
                // culture.
                item.SubItems.Add(new BetterListViewSubItem { AlignHorizontal = TextAlignmentHorizontal.Right, Key = fileInfo.CreationTime, Text = fileInfo.CreationTime.ToShortDateString() });
                this.fileListView.Items.Add(item);
            }

            this.fileListView.EndUpdate();
        }

        #endregion
    }
}
