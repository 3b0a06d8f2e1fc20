/*
 * Builds a demo task list: it loads embedded images, fills a TaskListView with five typed columns,
 * two groups and a tree of task items, then attaches handlers and passes the list to SetControls.
 * Each task row stores typed values in its sub-item Keys (priority, date, Int16 percentage,
 * Boolean urgent flag), and the handlers and roll-ups read those Keys back. A check change is
 * pushed down to every descendant first, and then each parent is recomputed as Checked, Unchecked
 * or Indeterminate from its children. The isUpdating flag keeps that handler from re-entering
 * while it sets check states itself. Percentages are rolled up from children once, at the end of
 * construction.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentOwl.BetterListView;
using ComponentOwl.Samples;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /// <summary>
    /// Keeps this sample control out of the designer toolbox.
    /// </summary>
    [ToolboxItem(false)]
    internal sealed class OverviewSampleControl : BetterListViewSampleControl
    {
        /// <summary>
        /// These must match the embedded resource names exactly; for a name that does not match,
        /// GetManifestResourceStream returns null and the image load in the constructor fails.
        /// </summary>
        private const String PathIconTasks        = "ComponentOwl.BetterListViewSamplesExplorer.Controls.OverviewSampleControl.Resources.icon-tasks.png";
        private const String PathIconTask         = "ComponentOwl.BetterListViewSamplesExplorer.Controls.OverviewSampleControl.Resources.icon-task.png";
        private const String PathIconSubtask      = "ComponentOwl.BetterListViewSamplesExplorer.Controls.OverviewSampleControl.Resources.icon-subtask.png";
        private const String PathIconNotes        = "ComponentOwl.BetterListViewSamplesExplorer.Controls.OverviewSampleControl.Resources.icon-notes.png";
        private const String PathIconCalendar     = "ComponentOwl.BetterListViewSamplesExplorer.Controls.OverviewSampleControl.Resources.icon-calendar.png";
        private const String PathIconUrgent       = "ComponentOwl.BetterListViewSamplesExplorer.Controls.OverviewSampleControl.Resources.icon-urgent.png";
        private const String PathImageBackground  = "ComponentOwl.BetterListViewSamplesExplorer.Controls.OverviewSampleControl.Resources.image-background.jpg";

        /// <summary>
        /// Loaded once in the constructor and shared by every item, column and group that shows
        /// them; iconUrgent is also reused when the urgent flag is toggled by mouse.
        /// </summary>
        private readonly Image iconTasks;
        private readonly Image iconTask;
        private readonly Image iconSubtask;
        private readonly Image iconNotes;
        private readonly Image iconCalendar;
        private readonly Image iconUrgent;
        private readonly Image imageBackground;

        /// <summary>
        /// Set while BetterListViewCheckedItemsChanged is changing check states, so that any nested
        /// raise of the same event returns at once.
        /// </summary>
        private Boolean isUpdating;


        public OverviewSampleControl()
        {
            // Load the resources.
            Assembly assemblyResources = Assembly.GetExecutingAssembly();
            this.iconTasks       = Image.FromStream(assemblyResources.GetManifestResourceStream(PathIconTasks));
            this.iconTask        = Image.FromStream(assemblyResources.GetManifestResourceStream(PathIconTask));
            this.iconSubtask     = Image.FromStream(assemblyResources.GetManifestResourceStream(PathIconSubtask));
            this.iconNotes       = Image.FromStream(assemblyResources.GetManifestResourceStream(PathIconNotes));
            this.iconCalendar    = Image.FromStream(assemblyResources.GetManifestResourceStream(PathIconCalendar));
            this.iconUrgent      = Image.FromStream(assemblyResources.GetManifestResourceStream(PathIconUrgent));
            this.imageBackground = Image.FromStream(assemblyResources.GetManifestResourceStream(PathImageBackground));


            // Updates stay suspended until EndUpdate below, so the list is laid out once after all
            // columns, groups and items are in place.
            TaskListView listView = new TaskListView();
            listView.BeginUpdate();

            // Configure columns.
            listView.Columns.AddRange(
                new TaskListViewColumnHeader(TaskListViewColumnType.Name,        "Task Name",   292),
                new TaskListViewColumnHeader(TaskListViewColumnType.Priority,    "Priority",     72),
                new TaskListViewColumnHeader(TaskListViewColumnType.DateCreated, "Date Created",112),
                new TaskListViewColumnHeader(TaskListViewColumnType.PercentDone, "% Done",       56),
                new TaskListViewColumnHeader(TaskListViewColumnType.Urgent,      "!",            26));

            // Tasks column headers specifics.
            listView.Columns[1].MinimumWidth = 64;
            listView.Columns[1].MaximumWidth = 160;
            // Indexes follow the AddRange order above: 1 is Priority, 2 is Date Created and 4 is
            // Urgent.
            listView.Columns[2].Image = this.iconCalendar;
            listView.Columns[4].AlignHorizontal = TextAlignmentHorizontal.Center;

            // Configure groups.
            listView.Groups.AddRange(
                new BetterListViewGroup
                {
                    Header = "Tasks for Phil",
                    Image = this.iconTasks
                },
                new BetterListViewGroup
                {
                    Header = "Tasks for Susan",
                    Image = this.iconTasks,
                    IsExpanded = false
                });

            // Add items with predefined data.
            BetterListViewItem item1 = this.AddTaskItem(listView, "Fix cofee machine in sales dept",
                                                        TaskPriority.High, new DateTime(2011, 7, 1),
                                                        33, 0, null);
            // The notes row has no check box and sits among the task children. It counts in its
            // parent's check roll-up; having no percentage, it is left out of the percentage
            // roll-up, so the task keeps its own 33 %.
            item1.ChildItems.Add(new BetterListViewItem("Notes: Maybe some rock-hard beans stuck in it.")
            {
                AllowShowCheckBox = false,
                Font = new Font("Tahoma", 9, FontStyle.Italic),
                Image = this.iconNotes,
                ForeColor = Color.Gray,
                TextTrimming = TextTrimming.EllipsisCharacter
            });
            // Group index 0 is the first group; a null parent makes this a top-level task.
            this.AddTaskItem(listView, "Check Pete's tablet",
                             TaskPriority.Medium, new DateTime(2011, 6, 20),
                             0, 0, null);

            // A null creation date gives an empty date cell with DateTime.MinValue as its Key, and
            // that empty text later means no date picker is offered for it.
            BetterListViewItem item2 = this.AddTaskItem(listView, "Fix issues no. 314 - 316",
                                                        TaskPriority.Urgent, null,
                                                        0, 0, null);
            // Recomputed by the roll-up loop below: of its three children only one is checked, so
            // it ends Indeterminate anyway.
            item2.CheckState = CheckState.Indeterminate;
            this.AddTaskItem(listView, "Issue no. 314: The robotic cat keeps barking", TaskPriority.None,
                             new DateTime(2010, 5, 15), 20, 0, item2);
            BetterListViewItem item2_check1 = this.AddTaskItem(listView, "Issue no. 315: Tighten all the screws", TaskPriority.None,
                                                               new DateTime(2010, 5, 20), 45, 0, item2);
            item2_check1.CheckState = CheckState.Checked;
            this.AddTaskItem(listView, "Issue no. 316: Fix automatic backup", TaskPriority.None,
                             new DateTime(2010, 4, 7), 7, 0, item2);

            // Group index 1 is the second group, which starts collapsed.
            this.AddTaskItem(listView, "Replace fan in my notebook",
                             TaskPriority.Medium, new DateTime(2011, 3, 10),
                             12, 0, null);
            this.AddTaskItem(listView, "Golf on Monday!",
                             TaskPriority.Medium, new DateTime(2011, 7, 25),
                             7, 1, null);

            // Its own 50 is replaced by the roll-up: the children hold 60 and 0, so (60 + 0) / 2 =
            // 30.
            BetterListViewItem item3 = this.AddTaskItem(listView, "Learn piano",
                                                        TaskPriority.Low,  new DateTime(2004, 1, 28),
                                                        50, 1, null);
            this.AddTaskItem(listView, "Find a good teacher", TaskPriority.None,
                             new DateTime(2009, 3, 3), 60, 1, item3);
            this.AddTaskItem(listView, "Buy a digital piano", TaskPriority.None,
                             new DateTime(2008, 1, 16), 0, 1, item3);

            // Collapsed so its two sub-tasks start hidden.
            item3.IsExpanded = false;

            // General visual settings.
            listView.BackColor           = Color.White;
            listView.BackgroundImage     = this.imageBackground;
            listView.BackgroundImageAlignment = ContentAlignment.BottomRight;
            listView.BackgroundImageLayout = ImageLayout.None;
            // Check boxes must be on for the check roll-up and CheckedItemsChanged handling to
            // have any effect.
            listView.CheckBoxes          = BetterListViewCheckBoxes.Normal;
            listView.ColumnReorderMode   = BetterListViewColumnReorderMode.AnyToAny;
            listView.FontColumns         = WinFormsUtils.CreateFont(9);
            listView.FontItems           = WinFormsUtils.CreateFont(10);
            listView.ItemReorderMode     = BetterListViewItemReorderMode.SwapNeighbors;
            listView.ItemReorderOptions  = BetterListViewItemReorderOptions.SwapItemsWithGroups |
                                           BetterListViewItemReorderOptions.SwapItemsWithChildItems;
            listView.LabelEditActivation = BetterListViewLabelEditActivation.TwoClicks;
            listView.LabelEditModeItems  = BetterListViewLabelEditMode.AutoEndAllKeys;
            listView.LabelEditModeSubItems = BetterListViewLabelEditMode.AutoEndAllKeys;
            listView.LayoutItemsDetailsColumns.MaximumTextLines = 3;
            listView.ShowGroups          = true;

            // Initialize the percentage values.
            foreach (BetterListViewItem item in listView.Items)
            {
                // Each call recomputes this item from its direct children and then climbs through
                // its ancestors. Item1 keeps 33 because its only child, the notes row, lacks the
                // percentage column.
                OverviewSampleControl.UpdateCheckBoxFromChildren(item);
                this.UpdatePercentageFromChildren(listView, item);
            }

            // Handlers are attached only after EndUpdate, so the CheckState and Key assignments
            // made during construction never reach them.
            listView.EndUpdate();


            // Attach to events.
            listView.ColumnReordered += this.BetterListViewColumnReordered;
            listView.CheckedItemsChanged += this.BetterListViewCheckedItemsChanged;
            listView.MouseUp += this.BetterListViewMouseUp;
            listView.RequestEmbeddedControl += this.BetterListViewRequestEmbeddedControl;

            // Add and link the controls.
            this.SetControls(listView, null, null);
        }


        /// <summary>
        /// Cancels any move that takes the first column out of place or puts another column into
        /// its place. The message is shown before the cancel.
        /// </summary>
        private void BetterListViewColumnReordered(Object sender, BetterListViewColumnReorderedEventArgs eventArgs)
        {
            // Do not allow changing order of the 'Task' column.
            if (eventArgs.IndexSource == 0 || eventArgs.IndexTarget == 0)
            {
                MessageBox.Show("'Task' column should be always the first column.", "Column Reorder",
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                eventArgs.Cancel = true;
            }
        }

        private void BetterListViewCheckedItemsChanged(Object sender, BetterListViewCheckedItemsChangedEventArgs eventArgs)
        {
            // The CheckState assignments below can raise this event again; the flag turns those
            // nested calls into no-ops until the outer call ends.
            if (this.isUpdating)
            {
                return;
            }
            this.isUpdating = true;

            TaskListView listView = (TaskListView)sender;
            listView.BeginUpdate();

            // Check if the current check state is indeterminate.
            for (Int32 i = 0; i < eventArgs.Items.Count; i++)
            {
                BetterListViewItem itemCurrent = eventArgs.Items[i];

                // If setting an indeterminate check state, set an opposite value instead.
                if (eventArgs.NewCheckState == CheckState.Indeterminate)
                {
                    // A click can only land on Indeterminate when it cycles through it, so the
                    // item goes to the opposite of its old state: Checked becomes Unchecked, and
                    // Unchecked or Indeterminate becomes Checked.
                    itemCurrent.CheckState = eventArgs.OldCheckStates[i] == CheckState.Checked ?
                                             CheckState.Unchecked : CheckState.Checked;
                }
            }

            // Update check state of the child items.
            foreach (BetterListViewItem itemIterate in eventArgs.Items)
            {
                // Children are set first so that the upward pass below sees their new states.
                OverviewSampleControl.UpdateCheckBoxToChildren(itemIterate);
            }

            // Update check state of the parents.
            foreach (BetterListViewItem itemIterate in listView.Items)
            {
                // Parents are recomputed only after every pushed-down change, so a mixed set of
                // children turns its parent Indeterminate.
                OverviewSampleControl.UpdateCheckBoxFromChildren(itemIterate);
            }

            listView.EndUpdate();
            this.isUpdating = false;
        }

        /// <summary>
        /// Toggles the urgent flag, but only when the Urgent cell of the one selected item is
        /// clicked.
        /// </summary>
        private void BetterListViewMouseUp(Object sender, MouseEventArgs e)
        {
            ComponentOwl.BetterListView.BetterListView listView = (ComponentOwl.BetterListView.BetterListView)sender;

            BetterListViewSubItem subItem = listView.GetSubItemAt(e.Location);
            // The sub-item index is used as a column index, and every column is cast to
            // TaskListViewColumnHeader; a click outside any cell returns here.
            if (subItem == null || ((TaskListViewColumnHeader)listView.Columns[subItem.Index]).ColumnType != TaskListViewColumnType.Urgent)
            {
                return;
            }

            BetterListViewSelectedItemCollection selectedItems = listView.SelectedItems;
            // Requiring the clicked item to be the only selected one means a first click selects
            // the row and a later click toggles the flag.
            if (selectedItems.Count != 1 || !Object.ReferenceEquals(selectedItems[0], subItem.Item))
            {
                // More than 1 item is currently selected, or selected item is not the item we are clicking on.
                return;
            }

            listView.BeginUpdate();

            // Icon and Key are switched together, so the Boolean Key is true exactly when the
            // urgent icon shows.
            subItem.Image = subItem.Image == null ? this.iconUrgent : null;
            subItem.Key = subItem.Image != null;

            listView.EndUpdate();
        }

        /// <summary>
        /// Picks the editor for a cell from its column type; a null result means no embedded
        /// control is used for that cell.
        /// </summary>
        private IBetterListViewEmbeddedControl BetterListViewRequestEmbeddedControl(Object sender, BetterListViewRequestEmbeddedControlEventArgs eventArgs)
        {
            ComponentOwl.BetterListView.BetterListView listView = (ComponentOwl.BetterListView.BetterListView)sender;
            TaskListViewColumnType columnType = ((TaskListViewColumnHeader)listView.Columns[eventArgs.SubItem.Index]).ColumnType;

            IBetterListViewEmbeddedControl embeddedControl;
            switch (columnType)
            {
                // The Tasks column will contain text boxes for editing.
                case TaskListViewColumnType.Name:
                    embeddedControl = new BetterListViewTextBoxEmbeddedControl();
                    break;

                // The Priority column will contain label controls for editing.
                case TaskListViewColumnType.Priority:
                    embeddedControl = new TaskPriorityEmbeddedControl();
                    break;

                // The Date Created column will contain date&time pickers for editing.
                case TaskListViewColumnType.DateCreated:
                    // An empty date cell comes from a task created without a date, and it gets no
                    // date picker.
                    embeddedControl = String.IsNullOrEmpty(eventArgs.SubItem.Text) ? null : new BetterListViewDateTimePickerEmbeddedControl();
                    break;

                // The '% Done' column will be editable without embedded controls.
                case TaskListViewColumnType.PercentDone:
                    embeddedControl = null;
                    break;

                // The 'Urgent' column will not be editable at all.
                case TaskListViewColumnType.Urgent:
                    embeddedControl = null;
                    break;

                default:
                    // Reached only for a column type not handled above, which means the column set
                    // and this switch have drifted apart.
                    throw new ApplicationException(String.Format("Unknown column type: '{0}'.", columnType));
            }

            // Align cells vertically to the middle.
            eventArgs.ControlPlacement = new BetterListViewEmbeddedControlPlacement(eventArgs.ControlPlacement.BoundsText,
                                                                                    eventArgs.ControlPlacement.BoundsCell,
                                                                                    true, ContentAlignment.MiddleCenter);

            if (embeddedControl != null)
            {
                if (columnType == TaskListViewColumnType.Priority || columnType == TaskListViewColumnType.DateCreated)
                {
                    // Limit the width of 'Priority' and 'Date Created' columns.
                    Control controlAsWinForms = (Control)embeddedControl;
                    // Caps the width at 104 while keeping the current maximum height; the cast
                    // needs these embedded controls to be WinForms controls.
                    controlAsWinForms.MaximumSize = new Size(104, controlAsWinForms.MaximumSize.Height);
                }
            }

            return embeddedControl;
        }


        /// <summary>
        /// Sets an item from its direct children and then repeats for each ancestor. Only an
        /// Unchecked child clears allChecked, and only a Checked child clears allUnchecked. For
        /// example, children Checked and Unchecked make the parent Indeterminate, and all Checked
        /// make it Checked. An item without children keeps its own state.
        /// </summary>
        private static void UpdateCheckBoxFromChildren(BetterListViewItem item)
        {
            // Update the currently selected item first if it has some child items.
            if (item.ChildItems.Count > 0)
            {
                Boolean allChecked = true;
                Boolean allUnchecked = true;
                foreach (BetterListViewItem itemChild in item.ChildItems)
                {
                    if (itemChild.CheckState == CheckState.Unchecked)
                    {
                        allChecked = false;
                    }
                    if (itemChild.CheckState == CheckState.Checked)
                    {
                        allUnchecked = false;
                    }
                    // Once both flags are false the result is Indeterminate whatever the remaining
                    // children hold, so the scan can stop.
                    if (!allChecked && !allUnchecked)
                    {
                        // Found at least one unchecked child item and at least one checked child item, break.
                        break;
                    }
                }

                if (allChecked)
                {
                    item.CheckState = CheckState.Checked;
                }
                else if (allUnchecked)
                {
                    item.CheckState = CheckState.Unchecked;
                }
                else
                {
                    item.CheckState = CheckState.Indeterminate;
                }
            }

            // Ascend to the parent item and repeat the process.
            if (item.ParentItem != null)
            {
                // Recursion climbs one level per call, so its depth equals the item's depth in the
                // tree.
                OverviewSampleControl.UpdateCheckBoxFromChildren(item.ParentItem);
            }
        }

        /// <summary>
        /// Copies the item's checked state to every descendant, depth first. An Indeterminate item
        /// returns without touching any children.
        /// </summary>
        private static void UpdateCheckBoxToChildren(BetterListViewItem item)
        {
            if (item.CheckState == CheckState.Indeterminate)
            {
                return;
            }
            Boolean shouldBeChecked = item.Checked;

            foreach (BetterListViewItem itemChild in item.ChildItems)
            {
                itemChild.Checked = shouldBeChecked;
                OverviewSampleControl.UpdateCheckBoxToChildren(itemChild);
            }
        }

        /// <summary>
        /// Sets an item's percentage to the average of its children's, then repeats for each
        /// ancestor up to the root. Items without children that have a percentage keep their own
        /// value, though their ancestors are still recomputed.
        /// </summary>
        private static void UpdatePercentageFromChildren(BetterListViewItem item, Int32 indexColumnPercentage)
        {
            // Update the currently selected item first if it has some child items.
            if (item.ChildItems.Count > 0)
            {
                Int32 total = 0;
                Int32 count = 0;
                foreach (BetterListViewItem itemChild in item.ChildItems)
                {
                    // A child with too few sub-items, such as the notes row, has no percentage, so
                    // it is skipped.
                    if (indexColumnPercentage < itemChild.SubItems.Count)
                    {
                        // Key must hold a boxed Int16, as AddTaskItem stores it. Unboxing a Key of
                        // any other type throws InvalidCastException.
                        total += (Int16)itemChild.SubItems[indexColumnPercentage].Key;
                        count++;
                    }
                }
                // Integer division truncates, so 72 / 3 gives 24 and 7 / 2 gives 3. A child too
                // short to have this column is left out of both the total and the divisor.
                if (count != 0)
                {
                    // Stored back as Int16 so that this item's parent can unbox it the same way on
                    // the next level up. An average of Int16 values always fits in Int16.
                    item.SubItems[indexColumnPercentage].Key = (Int16)(total / count);
                }
            }

            // Ascend to the parent item and repeat the process.
            if (item.ParentItem != null)
            {
                OverviewSampleControl.UpdatePercentageFromChildren(item.ParentItem, indexColumnPercentage);
            }
        }

        /// <summary>
        /// Finds the percentage column by its type rather than by a fixed index, then runs the
        /// static roll-up with that column's index. It throws if the column is missing.
        /// </summary>
        private void UpdatePercentageFromChildren(TaskListView listView, BetterListViewItem item)
        {
            foreach (TaskListViewColumnHeader columnHeader in listView.Columns)
            {
                if (columnHeader.ColumnType == TaskListViewColumnType.PercentDone)
                {
                    OverviewSampleControl.UpdatePercentageFromChildren(item, columnHeader.Index);
                    return;
                }
            }
            throw new ApplicationException("'Percent Done' column header not found.");
        }


        /// <summary>
        /// Creates one task row and attaches it either to a group (top level) or under a parent
        /// task. Sub-task rows get no group and the sub-task icon, and the row is returned so
        /// callers can attach children or set states.
        /// </summary>
        private BetterListViewItem AddTaskItem(TaskListView listView, String name, TaskPriority priority, DateTime? creationDate,
                                               Int16 percentDone, Int32 groupIndex, BetterListViewItem parentTaskItem)
        {
            BetterListViewSubItem subItemPriority = new BetterListViewSubItem
            {
                AlignHorizontal = TextAlignmentHorizontal.Center,
                Key = priority
            };

            BetterListViewSubItem subItemDateCreated = new BetterListViewSubItem
            {
                AlignHorizontal = TextAlignmentHorizontal.Center,
                Key = creationDate ?? DateTime.MinValue,
                Text = creationDate == null ? String.Empty : creationDate.Value.ToShortDateString(),
                TextTrimming = TextTrimming.None,
                TextWrapping = BetterListViewTextWrapping.WordWrap
            };

            BetterListViewSubItem subItemPercentDone = new BetterListViewSubItem
            {
                Key = percentDone
            };

            BetterListViewSubItem subItemUrgent = new BetterListViewSubItem
            {
                Image = priority == TaskPriority.Urgent ? this.iconUrgent : null,
                Key = priority == TaskPriority.Urgent
            };

            // The 'Task' item.
            BetterListViewItem item = new BetterListViewItem(name)
            {
                Group = parentTaskItem == null ? listView.Groups[groupIndex] : null,
                Image = parentTaskItem == null ? this.iconTask : this.iconSubtask,
                UseItemStyleForSubItems = false,
                TextTrimming = TextTrimming.EllipsisCharacter
            };

            // Set sub-items for the 'Task' item.
            item.SubItems.AddRange(subItemPriority,       // 'Priority'
                                   subItemDateCreated,    // 'Date Created'
                                   subItemPercentDone,    // 'Percent Done'
                                   subItemUrgent);        // 'Urgent'

            // Add the task item either under other items or to a group.
            if (parentTaskItem == null)
            {
                // Top-level tasks are added to the list's items and shown in the group chosen
                // above.
                listView.Items.Add(item);
            }
            else
            {
                // Child tasks are added under their parent, whose check and percentage roll-ups
                // then include them.
                parentTaskItem.ChildItems.Add(item);
            }

            return item;
        }
    }
}
