/*
 * Hosts the thumbnails sample. It pairs the content control's list with a ThumbnailsOptionsControl
 * built on that list, and hands both to SetControls. It also lets Control+mouse wheel step the
 * thumbnail size up or down by one within the options control's limits.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
  [ToolboxItem(false)]
  sealed class ThumbnailsSampleControl : BetterListViewSampleControl
  {
    public ThumbnailsSampleControl ()
    {
      var contentControl = new ThumbnailsSampleContentControl();
      var optionsControl = new ThumbnailsOptionsControl(contentControl.ListView);

      contentControl.ListView.MouseWheel += BetterListViewOnMouseWheel;

      SetControls(contentControl.ListView, contentControl, optionsControl);
    }

    private void BetterListViewOnMouseWheel (object sender, MouseEventArgs eventArgs)
    {
      // Ignores zero deltas and any modifier state other than Control alone, so
      // Control+Shift+wheel does nothing.
      if ((eventArgs.Delta == 0) || (Control.ModifierKeys != Keys.Control)) return;

      var optionsControl = (ThumbnailsOptionsControl) OptionsControl;
      // Each wheel event moves the size by exactly one, whatever the delta's magnitude, and clamps
      // it. For example, at MaximumThumbnailSize a further upward roll leaves the size unchanged.
      if (eventArgs.Delta > 0) optionsControl.CurrentThumbnailSize = Math.Min(
        optionsControl.CurrentThumbnailSize + 1, ThumbnailsOptionsControl.MaximumThumbnailSize);
      else optionsControl.CurrentThumbnailSize = Math.Max(
        optionsControl.CurrentThumbnailSize - 1, ThumbnailsOptionsControl.MinimumThumbnailSize);
    }
  }
}
