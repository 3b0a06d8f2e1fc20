namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /// <summary>
    /// Item comparer chosen in the Sorting sample options.
    /// </summary>
    internal enum ItemComparerType
    {
        Default,
        Natural,
        Custom
    }
}
