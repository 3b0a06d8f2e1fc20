// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The list-view control, input part: mouse and keyboard handling and item activation.
// The handling itself is still a placeholder.
namespace ComponentOwl.BetterListView
{
    public partial class BetterListView
    {
        public event BetterListViewItemActivateEventHandler ItemActivate;

        internal void RaiseItemActivate(BetterListViewItemActivateEventArgs eventArgs)
        {
            BetterListViewItemActivateEventHandler handler = this.ItemActivate;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }
    }
}
