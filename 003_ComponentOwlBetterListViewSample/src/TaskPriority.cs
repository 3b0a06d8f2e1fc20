namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /// <summary>
    /// Task priority in ascending urgency, so sorting by the underlying value sorts by urgency.
    /// </summary>
    internal enum TaskPriority
    {
        None,
        Low,
        Medium,
        High,
        Urgent
    }
}
