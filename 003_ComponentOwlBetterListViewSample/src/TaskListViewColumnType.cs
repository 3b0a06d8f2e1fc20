namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /// <summary>
    /// Columns of the Overview task list.
    /// </summary>
    internal enum TaskListViewColumnType
    {
        Name,
        Priority,
        DateCreated,
        PercentDone,
        Urgent
    }
}
