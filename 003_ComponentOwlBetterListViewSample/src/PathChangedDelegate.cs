namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /// <summary>
    /// Raised by the folder and file lists of the File Explorer sample with the newly shown folder.
    /// </summary>
    internal delegate void PathChangedDelegate(string path);
}
