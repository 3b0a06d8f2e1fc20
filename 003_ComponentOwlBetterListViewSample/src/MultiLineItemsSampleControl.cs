/*
 * Builds a details-view list that shows multi-line text in four groups: a centered item whose
 * lines are split by explicit newlines, one item whose three sub-items differ only in wrapping
 * mode, a group header that spans two lines, and a group whose focused item grows. The constructor
 * loads two icons from embedded resources into fields that it shares with the focus-change
 * handler. The handler gives the newly focused item of that group the large icon and three text
 * lines, and returns the previously focused one to the small icon and one line. Setup happens
 * between BeginUpdate and EndUpdate before the list is handed to SetControls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ComponentOwl.BetterListView;
using ComponentOwl.Samples;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
  [ToolboxItem(false)]
  internal sealed class MultiLineItemsSampleControl : BetterListViewSampleControl
  {
    #region Constants

    /// <summary>
    /// Must match the embedded resource names exactly, including the namespace and folder prefix,
    /// or no stream is found for the icon.
    /// </summary>
    private const string PathIconSmall = "ComponentOwl.BetterListViewSamplesExplorer.Controls.MultiLineItemsSampleControl.Resources.icon-small.png";
    private const string PathIconLarge = "ComponentOwl.BetterListViewSamplesExplorer.Controls.MultiLineItemsSampleControl.Resources.icon-large.png";

    #endregion

    #region Fields

    /// <summary>
    /// Kept in a field so the focus handler can tell, by reference equality, whether an item
    /// belongs to this group.
    /// </summary>
    private readonly BetterListViewGroup groupDynamic;
    /// <summary>
    /// Both icons are loaded once and shared by every item in the dynamic group; the handler only
    /// swaps which instance an item points to.
    /// </summary>
    private readonly Image iconSmall;
    private readonly Image iconLarge;

    #endregion

    public MultiLineItemsSampleControl()
    {
      var listView = new BetterListView.BetterListView();
      // Batches all the column, group and item changes below into one layout pass, which EndUpdate
      // closes.
      listView.BeginUpdate();
      // Only the first header has text, so only it shows wrapping at a 224-pixel width; the empty
      // headers still give the second and third sub-items their columns.
      listView.Columns.AddRange(new[]
      {
        new BetterListViewColumnHeader("Column header text can be wrapped in several lines.", 224)
        {
          Style = BetterListViewColumnHeaderStyle.NonClickable,
          TextTrimming = TextTrimming.EllipsisWord
        },
        new BetterListViewColumnHeader(String.Empty, 224) 
        {
          Style = BetterListViewColumnHeaderStyle.NonClickable
        },
        new BetterListViewColumnHeader(string.Empty, 128) 
        {
          Style = BetterListViewColumnHeaderStyle.NonClickable
        }
      });

      // Single item whose lines come only from Environment.NewLine; two newlines in a row produce
      // the blank line before the final line.
      BetterListViewGroup groupLayout = new BetterListViewGroup("Text with custom newlines")
      {
        Items =
        {
          new BetterListViewItem(
            "Some say the world will end in fire," + Environment.NewLine +
            "Some say in ice." + Environment.NewLine +
            "From what I've tasted of desire" + Environment.NewLine +
            "I hold with those who favor fire." + Environment.NewLine +
            "But if it had to perish twice," + Environment.NewLine +
            "I think I know enough of hate" + Environment.NewLine +
            "To say that for destruction ice" + Environment.NewLine +
            "Is also great" + Environment.NewLine +
            "And would suffice." + Environment.NewLine +
            Environment.NewLine +
            "-- Robert Frost")
          {
            // Italic font built from the default font's family and size so that only the style
            // differs.
            AlignHorizontal = TextAlignmentHorizontal.Center,
            Font = new Font(
              Control.DefaultFont.FontFamily.Name,
              Control.DefaultFont.Size,
              FontStyle.Italic)
          }
        }
      };
      // One item with three sub-items, one per column, so the wrapping modes can be compared side
      // by side.
      BetterListViewGroup groupWrapping = new BetterListViewGroup("Text wrapping methods")
      {
        Items =
        {
          new BetterListViewItem(new[]
          {
            "This sub-item has maximum number of text lines limited only by the layout." + 
            Environment.NewLine + "Second line of a sample text.",
            "This sub-item has no wrapping turned on." +
            Environment.NewLine + "Each line is thus trimmed separately.",
            "This sub-item has text wrapping allowed only up to available space (TextWrapping.Space)."
          })
        }
      };
      // All three sub-items get top alignment and a 20-line cap and differ only in wrapping mode:
      // Layout, None, then Space.
      groupWrapping.Items[0].SubItems[0].AlignVertical = TextAlignmentVertical.Top;
      groupWrapping.Items[0].SubItems[0].TextWrapping = BetterListViewTextWrapping.Layout;
      groupWrapping.Items[0].SubItems[0].MaximumTextLines = 20;
      groupWrapping.Items[0].SubItems[1].AlignVertical = TextAlignmentVertical.Top;
      groupWrapping.Items[0].SubItems[1].TextWrapping = BetterListViewTextWrapping.None;
      groupWrapping.Items[0].SubItems[1].MaximumTextLines = 20;
      groupWrapping.Items[0].SubItems[2].AlignVertical = TextAlignmentVertical.Top;
      groupWrapping.Items[0].SubItems[2].TextWrapping = BetterListViewTextWrapping.Space;
      groupWrapping.Items[0].SubItems[2].MaximumTextLines = 20;

      // A newline in the header text makes the group caption two lines tall; the group gets no
      // items.
      BetterListViewGroup groupMultiline = new BetterListViewGroup(
        "First line of a multiline group." + Environment.NewLine +
        "Second line of a multiline group.");
      // Assigned here rather than at declaration because the field is readonly and the group is
      // built with the rest of the list.
      this.groupDynamic = new BetterListViewGroup("Group showing focused item more detailed");

      // The icons must exist before the items below are created, because those items are given
      // iconSmall.
      var assembly = Assembly.GetExecutingAssembly();
      this.iconSmall = Image.FromStream(assembly.GetManifestResourceStream(PathIconSmall));
      this.iconLarge = Image.FromStream(assembly.GetManifestResourceStream(PathIconLarge));

      // Every item starts in the collapsed state, with the small icon and one text line, so only
      // the name line of its three lines shows until it is focused.
      this.groupDynamic.Items.AddRange(new[]
      {
        new BetterListViewItem 
        {
          Image = this.iconSmall,
          MaximumTextLines = 1,
          Text = "Jeffrey Gecko" + Environment.NewLine + "Sales Manager" +
            Environment.NewLine + "Dallas"
        },
        new BetterListViewItem 
        {
          Image = this.iconSmall,
          MaximumTextLines = 1,
          Text = "Alexander Mirabel" + Environment.NewLine + "Cook" +
            Environment.NewLine + "Ontario"
        },
        new BetterListViewItem 
        {
          Image = this.iconSmall,
          MaximumTextLines = 1,
          Text = "Lucy Bacon" + Environment.NewLine + "Dancer" +
            Environment.NewLine + "Las Vegas"
        },
      });

      // The order in this array sets the order of the groups on screen.
      listView.Groups.AddRange(new[]
      {
        groupLayout,
        groupWrapping,
        groupMultiline,
        this.groupDynamic
      });
      listView.FullRowSelect = true;
      // Needed so that groupMultiline, which has no items, still shows its two-line header.
      listView.ShowEmptyGroups = true;
      listView.ShowGroupExpandButtons = false;
      listView.ShowGroups = true;
      listView.View = BetterListViewView.Details;
      // Subscribed before EndUpdate, so focus changes after setup resize the items in the dynamic
      // group.
      listView.FocusedItemChanged += this.ListViewFocusedItemChanged;
      listView.EndUpdate();

      this.SetControls(listView, null, new MultiLineItemsOptionsControl(listView));
    }

    /// <summary>
    /// Restores the item that lost focus first and then enlarges the item that gained it, both
    /// inside one update batch, so a move within the group redraws once.
    /// </summary>
    private void ListViewFocusedItemChanged(object sender, BetterListViewFocusedItemChangedEventArgs eventArgs)
    {
      var listView = (BetterListView.BetterListView)sender;
      listView.BeginUpdate();
      // Either item may be null, for example when nothing had focus before or focus is cleared.
      // Items outside the dynamic group are left unchanged.
      if (eventArgs.FocusedItemOld != null && ReferenceEquals(eventArgs.FocusedItemOld.Group, this.groupDynamic))
      {
        eventArgs.FocusedItemOld.Image = this.iconSmall;
        eventArgs.FocusedItemOld.MaximumTextLines = 1;
      }
      if (eventArgs.FocusedItemNew != null && ReferenceEquals(eventArgs.FocusedItemNew.Group, this.groupDynamic))
      {
        eventArgs.FocusedItemNew.Image = this.iconLarge;
        // Three lines match the three newline-separated lines of each item's text, so the whole
        // entry shows together with the large icon.
        eventArgs.FocusedItemNew.MaximumTextLines = 3;
      }
      listView.EndUpdate();
    }
  }
}
