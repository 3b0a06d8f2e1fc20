/*
 * Builds a sample whose only content is an empty list view, so the list shows its empty-state
 * message instead: two lines of bold 16-point Tahoma in royal blue on a white background. The list
 * is passed to SetControls with both other slots null.
 */
namespace ComponentOwl.BetterListViewSamplesExplorer
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using ComponentOwl.BetterListView;


    [ToolboxItem(false)]
    internal sealed class EmptyTextSampleControl : BetterListViewSampleControl
    {
        public EmptyTextSampleControl()
        {
            BetterListView betterListView = new BetterListView();
            String         text           = "Items are not displayed,"+ Environment.NewLine +"so this text appears.";

            Font  font  = new Font ("Tahoma", 16.0f, FontStyle.Bold);
            Color color = Color.RoyalBlue;

            betterListView.BackColor  = Color.White;
            betterListView.EmptyText  = new BetterListViewEmptyText(text, font, color);

            this.SetControls(betterListView, null, null);
        }

    }
}
