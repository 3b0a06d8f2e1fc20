namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /// <summary>
    /// Gender of a <see cref="Person"/>.
    /// </summary>
    public enum PersonGender
    {
        Male,
        Female
    }
}
