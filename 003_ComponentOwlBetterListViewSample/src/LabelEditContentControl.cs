/*
 * Builds a list of six players with name, birth date and position columns, and lets the user edit
 * any of these cells in place. The constructor fills the list and hooks two events. When editing
 * starts, the embedded-control handler supplies a date picker for the birth date and a drop-down
 * list for the position. After an edit, the label-edit handler turns the new birth-date text back
 * into a DateTime key. The birth-date column sorts by that key, so CreateItem and the label-edit
 * handler both keep a DateTime in the birth-date sub-item.
 */
using System;

using ComponentOwl.BetterListView;
using ComponentOwl.Samples;

namespace ComponentOwl.BetterListViewSamplesExplorer {
    /// <summary>
    ///     Sample content control for label editing functionality.
    /// </summary>
    [global::System.ComponentModel.ToolboxItem(false)]
    internal sealed partial class LabelEditContentControl : global::System.Windows.Forms.UserControl {
        /// <summary>
        /// Exposes the designer-created list view so LabelEditSampleControl can hand it to the
        /// options control and to SetControls.
        /// </summary>
        public BetterListView.BetterListView ListView {
            get { return listView; }
        }

        public LabelEditContentControl() {
            InitializeComponent();

            // In the designer only InitializeComponent runs, so no columns, items or event
            // handlers are added.
            if (global::System.ComponentModel.LicenseManager.UsageMode == global::System.ComponentModel.LicenseUsageMode.Designtime) {
                // Do not fill with sample content.
                return;
            }

            listView.BeginUpdate();

            listView.Columns.AddRange(new[] {
                new BetterListViewColumnHeader("Name", 128),
                new BetterListViewColumnHeader("Birthdate", 160),
                new BetterListViewColumnHeader("Position", 128)
            });

            // Every column, the first included, gets sub-item label editing; the embedded-control
            // handler serves sub-item indices 1 and 2 and leaves the name column to the stock text
            // box.
            foreach (var columnHeader in listView.Columns) {
                columnHeader.Style = BetterListViewColumnHeaderStyle.AllowsSubItemLabelEdit;
            }

            // Column 1 sorts by each sub-item's Key rather than its text, so dates order by time
            // and not by their short-date strings.
            listView.Columns[1].SortMethod = BetterListViewSortMethod.KeyAscending;

            listView.Items.AddRange(new[] {
                CreateItem("Ondřej Pavelec", 1978, 8, 31, PlayerPosition.Goaltender),
                CreateItem("Jan Hejda", 1978, 6, 18, PlayerPosition.Defenceman),
                CreateItem("Petr Čajánek", 1975, 8, 18, PlayerPosition.RightWing),
                CreateItem("Roman Červenka", 1985, 12, 10, PlayerPosition.Centre),
                CreateItem("Patrik Eliáš", 1976, 4, 13, PlayerPosition.LeftWing),
                CreateItem("Tomáš Rolinek", 1980, 2, 17, PlayerPosition.Forward)
            });

            listView.Font = WinFormsUtils.CreateFont();
            listView.FullRowSelect = true;
            listView.LabelEditModeItems = BetterListViewLabelEditMode.SingleSelectedFocused;
            listView.LabelEditModeSubItems = BetterListViewLabelEditMode.WholeListView;
            listView.Parent = this;
            listView.View = BetterListViewView.Details;

            listView.EndUpdate();

            // Attach event handlers.
            listView.AfterLabelEdit += BetterListViewAfterLabelEdit;
            listView.RequestEmbeddedControl += BetterListViewRequestEmbeddedControl;
        }

        /// <summary>
        /// Maps each of the six listed positions to its display text, and any other value throws.
        /// The same text fills both the position cells and the combo-box choices.
        /// </summary>
        private static string PlayerPositionToString(PlayerPosition playerPosition) {
            switch (playerPosition) {
                case PlayerPosition.Centre:
                    return "Centre";

                case PlayerPosition.Defenceman:
                    return "Defenceman";

                case PlayerPosition.Forward:
                    return "Forward";

                case PlayerPosition.Goaltender:
                    return "Goaltender";

                case PlayerPosition.LeftWing:
                    return "Left wing";

                case PlayerPosition.RightWing:
                    return "Right wing";

                default:
                    throw new ApplicationException(string.Format("Unknown player position: '{0}'.", playerPosition));
            }
        }

        /// <summary>
        ///     Requests for specified control for editing label of off the specified sub-item.
        /// </summary>
        private IBetterListViewEmbeddedControl BetterListViewRequestEmbeddedControl(object sender, BetterListViewRequestEmbeddedControlEventArgs eventArgs) {
            // 1. sub-item is the name, edited in the stock text box.
            if (eventArgs.SubItem.Index == 0) {
                return null;
            }
            // 2. sub-item is for birth date.
            if (eventArgs.SubItem.Index == 1) {
                return new BetterListViewDateTimePickerEmbeddedControl();
            }
                // 3. sub-item is for position.
            else if (eventArgs.SubItem.Index == 2) {
                var result = new BetterListViewComboBoxEmbeddedControl();
                result.BeginUpdate();

                // Adds one entry per value the enum defines; a value missing from the switch above
                // would throw here as the editor opens.
                foreach (var value in Enum.GetValues(typeof (PlayerPosition))) {
                    result.Items.Add(PlayerPositionToString((PlayerPosition) value));
                }

                // DropDownList stops the user from typing text outside the listed positions.
                result.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
                result.EndUpdate();

                return result;
            }

            // Other sub-items reach this throw.
            throw new ApplicationException("Request embedded control for unsupported column.");
        }

        /// <summary>
        ///     Parse date from input string and store parsed date as key object for date sub-items.
        /// </summary>
        private void BetterListViewAfterLabelEdit(object sender, BetterListViewLabelEditEventArgs eventArgs) {
            var subItem = eventArgs.SubItem;
            if (subItem.Index == 1) {
                // DateTime.Parse uses the current culture, as ToShortDateString in CreateItem
                // does, so an unchanged date round-trips; unreadable text throws FormatException.
                subItem.Key = DateTime.Parse(eventArgs.Label);
            }
        }

        /// <summary>
        /// Example: (1978, 8, 31, Goaltender) gives a row whose second cell shows the short date of
        /// 31 August 1978 with that DateTime as Key, and whose third shows "Goaltender". An
        /// impossible date such as day 31 of month 6 makes the DateTime constructor throw.
        /// </summary>
        private BetterListViewItem CreateItem(string name, int year, int month, int day, PlayerPosition playerPosition) {
            var item = new BetterListViewItem(name);

            var birthDate = new DateTime(year, month, day);
            var subItemBirthDate = new BetterListViewSubItem(birthDate.ToShortDateString());
            subItemBirthDate.AlignHorizontal = TextAlignmentHorizontal.Center;
            subItemBirthDate.Key = birthDate;

            var subItemPosition = new BetterListViewSubItem(PlayerPositionToString(playerPosition));
            subItemPosition.AlignHorizontal = TextAlignmentHorizontal.Center;

            // The birth date must come first to get sub-item index 1 and the position second to
            // get index 2, because those are the indices the event handlers test.
            item.SubItems.AddRange(new[] {subItemBirthDate, subItemPosition});

            return item;
        }
    }
}
