/*
 * Builds a sample BetterListView in Details view holding one column, one group and one item, and
 * attaches four ContextMenuStrip instances to it: a common menu for the whole control plus
 * separate menus assigned to column headers, items and groups. Four PNG images read from the
 * assembly's embedded resources give each menu kind its own icon, and every menu gets two entries
 * that share that icon. All of the setup runs between BeginUpdate and EndUpdate, and only then is
 * the finished list handed to the base sample control through SetControls.
 */
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ComponentOwl.BetterListView;
using ComponentOwl.Samples;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /*
     * This sample shows separate context menus for column headers, items and groups,
     * together with a common context menu for the rest of the control.
     */

    #region Sample Control

    [ToolboxItem(false)]
    internal sealed class ContextMenuSampleControl : BetterListViewSampleControl
    {
        public ContextMenuSampleControl()
        {
            // Each resource name must match the embedded path exactly, because
            // GetManifestResourceStream returns null for an unknown name and the image load then
            // fails while the constructor is still running.
            Image iconCommon = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream(
                "ComponentOwl.BetterListViewSamplesExplorer.Controls.ContextMenuSampleControl.Resources.icon-common.png"));
            Image iconItem = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream(
                "ComponentOwl.BetterListViewSamplesExplorer.Controls.ContextMenuSampleControl.Resources.icon-item.png"));
            Image iconColumnHeader = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream(
                "ComponentOwl.BetterListViewSamplesExplorer.Controls.ContextMenuSampleControl.Resources.icon-column-header.png"));
            Image iconGroup = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream(
                "ComponentOwl.BetterListViewSamplesExplorer.Controls.ContextMenuSampleControl.Resources.icon-group.png"));

            var betterListView = new BetterListView.BetterListView();
            // The update bracket batches the configuration steps below so that the control redraws
            // once, at EndUpdate, rather than after each property change.
            betterListView.BeginUpdate();
            betterListView.Font = WinFormsUtils.CreateFont();
            betterListView.View = BetterListViewView.Details;
            betterListView.Columns.Add("Column Header with Context Menu", 256);
            betterListView.Groups.Add("Group with Context Menu");
            betterListView.Items.Add("Item with Context Menu");
            // Index 0 is the item and group that were just added, since each collection receives
            // exactly one entry above.
            betterListView.Items[0].Group = betterListView.Groups[0];
            // Grouped display has to be on so that the group header is drawn and can be
            // right-clicked for the group menu.
            betterListView.ShowGroups = true;

            var contextMenuStrip = new ContextMenuStrip();
            contextMenuStrip.Items.Add("Common Menu 1", iconCommon);
            contextMenuStrip.Items.Add("Common Menu 2", iconCommon);
            // The menu assigned to ContextMenuStrip is the one for clicks that hit none of the
            // three specific areas set below.
            betterListView.ContextMenuStrip = contextMenuStrip;

            var contextMenuStripColumns = new ContextMenuStrip();
            contextMenuStripColumns.Items.Add("Column Menu 1", iconColumnHeader);
            contextMenuStripColumns.Items.Add("Column Menu 2", iconColumnHeader);
            betterListView.ContextMenuStripColumns = contextMenuStripColumns;

            var contextMenuStripItems = new ContextMenuStrip();
            contextMenuStripItems.Items.Add("Item Menu 1", iconItem);
            contextMenuStripItems.Items.Add("Item Menu 2", iconItem);
            betterListView.ContextMenuStripItems = contextMenuStripItems;

            var contextMenuStripGroups = new ContextMenuStrip();
            contextMenuStripGroups.Items.Add("Group Menu 1", iconGroup);
            contextMenuStripGroups.Items.Add("Group Menu 2", iconGroup);
            betterListView.ContextMenuStripGroups = contextMenuStripGroups;

            betterListView.EndUpdate();
            // The list is the only control passed to the base class, and the other two arguments
            // are null.
            base.SetControls(betterListView, null, null);
        }
    }

    #endregion


}
