namespace ComponentOwl.BetterListViewSamplesExplorer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using ComponentOwl.BetterListView;

    /// <summary>
    /// Folder tree node of the File Explorer sample: the desktop node and its special folders, a
    /// drive root, or a subfolder whose path is built from its parents.
    /// </summary>
    internal sealed class FolderListViewItem : BetterListViewItem, IComparable<FolderListViewItem>
    {
        private readonly bool isSpecialNode;
        private readonly Environment.SpecialFolder specialFolder;
        private readonly FolderIcon icon;
        private readonly FolderIcon iconExpanded;

        public FolderListViewItem(Environment.SpecialFolder specialFolder, FolderIcon icon)
            : this(GetSpecialFolderText(specialFolder), icon, icon)
        {
            this.isSpecialNode = true;
            this.specialFolder = specialFolder;
        }

        public FolderListViewItem(string text, FolderIcon icon, FolderIcon iconExpanded)
            : base(text)
        {
            this.icon = icon;
            this.iconExpanded = iconExpanded;

            // A folder starts collapsed: the tree loads one level ahead and opens folders on demand.
            this.IsExpanded = false;

            // Roots and special nodes are never given an image later, so the first one is set here.
            this.ImageIndex = (int)icon;
        }

        public bool IsSpecialNode
        {
            get { return this.isSpecialNode; }
        }

        public Environment.SpecialFolder SpecialFolder
        {
            get { return this.specialFolder; }
        }

        public FolderIcon Icon
        {
            get { return this.icon; }
        }

        public FolderIcon IconExpanded
        {
            get { return this.iconExpanded; }
        }

        /// <summary>
        /// True for the desktop node, its special folders and everything below them.
        /// </summary>
        public bool IsVirtual
        {
            get
            {
                FolderListViewItem parent = this.ParentItem as FolderListViewItem;
                return this.isSpecialNode || (parent != null && parent.IsVirtual);
            }
        }

        /// <summary>
        /// Computed on each call through ParentItem, because subfolder items are created before they
        /// are added to their parent. A root's path is its text, the drive name.
        /// </summary>
        public string FullPath
        {
            get
            {
                if (this.isSpecialNode)
                {
                    // A special folder missing on this system (such as Favorites or Desktop on
                    // Linux) falls back to the user's home folder, so the node always has a path.
                    string path = Environment.GetFolderPath(this.specialFolder);
                    return Directory.Exists(path) ? path : Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                }

                FolderListViewItem parent = this.ParentItem as FolderListViewItem;
                return parent != null ? Path.Combine(parent.FullPath, this.Text) : this.Text;
            }
        }

        /// <summary>
        /// Orders by text with the default string comparer, as the folder names are sorted when
        /// loaded, so a binary search among old children finds them.
        /// </summary>
        public int CompareTo(FolderListViewItem other)
        {
            return other == null ? 1 : Comparer<string>.Default.Compare(this.Text, other.Text);
        }

        /// <summary>
        /// The desktop text starts with a bracket, not a letter, because drive roots are matched on
        /// their first letter and the desktop node is listed before them.
        /// </summary>
        private static string GetSpecialFolderText(Environment.SpecialFolder specialFolder)
        {
            switch (specialFolder)
            {
                case Environment.SpecialFolder.DesktopDirectory:
                    return "(Desktop)";

                case Environment.SpecialFolder.MyMusic:
                    return "Music";

                case Environment.SpecialFolder.MyPictures:
                    return "Pictures";

                case Environment.SpecialFolder.Personal:
                    return "Documents";

                default:
                    return specialFolder.ToString();
            }
        }
    }
}
