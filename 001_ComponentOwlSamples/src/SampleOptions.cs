/*
 * Bit flags for a sample; powers of two let them combine.
 */
using System;

namespace ComponentOwl.Samples
{
    [Flags]
    public enum SampleOptions
    {
        None = 0,
        FullVersionOnly = 1,
        IsKiller = 2,
        ResizeNotNeeded = 4,
    }
}
