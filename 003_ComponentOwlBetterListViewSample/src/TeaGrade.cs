namespace ComponentOwl.BetterListViewSamplesExplorer
{
    using System;

    /// <summary>
    /// Tea grade letters; all six set print as "FTGFOP". Unknown is the empty set.
    /// </summary>
    [Flags]
    internal enum TeaGrade
    {
        Unknown = 0,
        Finest = 1,
        Tippy = 2,
        Golden = 4,
        Flowery = 8,
        Orange = 16,
        Pekoe = 32
    }
}
