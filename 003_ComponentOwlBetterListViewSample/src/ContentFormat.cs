namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /// <summary>
    /// Format of the content saved in memory; Undefined (the default) means nothing was saved yet.
    /// </summary>
    internal enum ContentFormat
    {
        Undefined,
        Xml,
        Binary
    }
}
