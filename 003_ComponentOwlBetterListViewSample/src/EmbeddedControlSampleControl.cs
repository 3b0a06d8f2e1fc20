/*
 * Builds a details list of teas in which a click or a key press opens an embedded editor for any
 * cell. The list asks RequestEmbeddedControl for an editor each time, and the handler chooses by
 * column index. The origin column gets a drop-down of fixed origins, the grade column gets a
 * TeaGradeControl, and every other column gets a text box. CreateItem stores each grade both as
 * letters and as flags, so the grade editor can read the flags back.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ComponentOwl.BetterListView;
using ComponentOwl.Samples;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /// <summary>
    /// Tea list whose cells are edited with embedded controls: a text box for the name, a combo box
    /// for the origin and the custom TeaGradeControl for the grade.
    /// </summary>
    [ToolboxItem(false)]
    internal sealed class EmbeddedControlSampleControl : BetterListViewSampleControl
    {
        /// <summary>
        /// The only values the origin editor offers; every sample item uses one of them.
        /// </summary>
        private static readonly string[] Origins = { "China", "India", "Japan", "Kenya", "Sri Lanka" };

        public EmbeddedControlSampleControl()
        {
            var listView = new BetterListView.BetterListView();

            listView.BeginUpdate();

            listView.Columns.AddRange(new[] { new BetterListViewColumnHeader("Tea", 192), new BetterListViewColumnHeader("Origin", 96), new BetterListViewColumnHeader("Grade", 96) });

            // Every column allows sub-item editing; the editor for each column comes from the
            // RequestEmbeddedControl handler.
            foreach (var columnHeader in listView.Columns)
            {
                columnHeader.Style = BetterListViewColumnHeaderStyle.AllowsSubItemLabelEdit;
            }

            // Grades are flag combinations. For example, Nuwara Eliya combines Orange and Pekoe,
            // and its grade cell shows the letters that TeaGradeToString builds from these two
            // flags.
            listView.Items.AddRange(new[]
            {
                CreateItem("Darjeeling First Flush", "India", TeaGrade.Finest | TeaGrade.Tippy | TeaGrade.Golden | TeaGrade.Flowery | TeaGrade.Orange | TeaGrade.Pekoe),
                CreateItem("Assam Golden Tips", "India", TeaGrade.Tippy | TeaGrade.Golden | TeaGrade.Flowery | TeaGrade.Orange | TeaGrade.Pekoe),
                CreateItem("Nuwara Eliya", "Sri Lanka", TeaGrade.Orange | TeaGrade.Pekoe),
                CreateItem("Keemun", "China", TeaGrade.Flowery | TeaGrade.Orange | TeaGrade.Pekoe),
                CreateItem("Sencha", "Japan", TeaGrade.Unknown)
            });

            listView.Font = WinFormsUtils.CreateFont();
            listView.FullRowSelect = true;
            listView.LabelEditActivation = BetterListViewLabelEditActivation.SingleClick | BetterListViewLabelEditActivation.Keyboard;
            // Items and sub-items both use the callback mode, so the tea name in column 0 is also
            // edited through RequestEmbeddedControl.
            listView.LabelEditModeItems = BetterListViewLabelEditMode.CustomEmbeddedControlsCallback;
            listView.LabelEditModeSubItems = BetterListViewLabelEditMode.CustomEmbeddedControlsCallback;
            listView.View = BetterListViewView.Details;

            listView.EndUpdate();

            // Hooked after EndUpdate; the handler matters only once the user starts an edit.
            listView.RequestEmbeddedControl += BetterListViewRequestEmbeddedControl;

            SetControls(listView, null, null);
        }

        /// <summary>
        /// The grade cell keeps its TeaGrade in Tag and its letters in Text, as TeaGradeControl reads
        /// and writes them.
        /// </summary>
        private static BetterListViewItem CreateItem(string name, string origin, TeaGrade teaGrade)
        {
            var item = new BetterListViewItem(new[] { name, origin, TeaGradeControl.TeaGradeToString(teaGrade) });

            item.SubItems[2].Tag = teaGrade;

            return item;
        }

        /// <summary>
        /// A new editor is created on every request, so no editor state carries over from one cell
        /// to another.
        /// </summary>
        private IBetterListViewEmbeddedControl BetterListViewRequestEmbeddedControl(object sender, BetterListViewRequestEmbeddedControlEventArgs eventArgs)
        {
            if (eventArgs.SubItem.Index == 1)
            {
                // DropDownList lets the user pick only one of the listed origins and not type a
                // new one.
                var comboBox = new BetterListViewComboBoxEmbeddedControl { DropDownStyle = ComboBoxStyle.DropDownList };

                comboBox.BeginUpdate();
                foreach (string origin in Origins)
                {
                    comboBox.Items.Add(origin);
                }
                comboBox.EndUpdate();

                return comboBox;
            }

            if (eventArgs.SubItem.Index == 2)
            {
                return new TeaGradeControl();
            }

            // Column 0, and any other index, gets a plain text box.
            return new BetterListViewTextBoxEmbeddedControl();
        }
    }
}
