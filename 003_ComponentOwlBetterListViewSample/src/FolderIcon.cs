namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /// <summary>
    /// Folder tree icons; each value is the index of its 16x16 frame in Strip.FolderView.png.
    /// </summary>
    internal enum FolderIcon
    {
        Desktop,
        Favorites,
        MyMusic,
        MyPictures,
        Personal,
        RemovableDisk1,
        RemovableDisk2,
        LocalDisk,
        NetworkDrive,
        CompactDisk,
        RamDisk,
        DirectoryClosed,
        DirectoryOpened
    }
}
