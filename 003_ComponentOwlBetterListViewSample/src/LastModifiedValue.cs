namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /// <summary>
    /// Layout value changed last in the Layout sample options; None (the start) highlights nothing.
    /// </summary>
    internal enum LastModifiedValue
    {
        None,
        GroupSize,
        GroupTextPadding,
        ItemSize,
        ItemOuterPadding,
        ItemInnerPadding
    }
}
