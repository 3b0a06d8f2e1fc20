/*
 * Wraps the two-pane explorer as a sample by passing its file list as the list view and the whole
 * content control as the second argument.
 */
namespace ComponentOwl.BetterListViewSamplesExplorer
{
    using System.ComponentModel;
    using System.Windows.Forms;


    [ToolboxItem(false)]
    internal sealed class FileExplorerSampleControl : BetterListViewSampleControl
    {
        public FileExplorerSampleControl()
        {
            FileExplorerSampleContentControl sampleContentControl  = new FileExplorerSampleContentControl();
            base.SetControls(sampleContentControl.ListView, sampleContentControl, null);
        }
    }
}
