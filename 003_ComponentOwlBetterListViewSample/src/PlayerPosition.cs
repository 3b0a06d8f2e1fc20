namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /// <summary>
    /// Ice-hockey positions of the Label Edit sample.
    /// </summary>
    internal enum PlayerPosition
    {
        Centre,
        Defenceman,
        Forward,
        Goaltender,
        LeftWing,
        RightWing
    }
}
