/*
 * Common base for these sample controls; it only forwards a fixed namespace string and false to
 * SampleControl.
 */
using ComponentOwl.Samples;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    internal abstract class BetterListViewSampleControl : SampleControl
    {
        protected BetterListViewSampleControl() : base("ComponentOwl.BetterListViewSamplesExplorer.Controls", false) { }
    }
}
