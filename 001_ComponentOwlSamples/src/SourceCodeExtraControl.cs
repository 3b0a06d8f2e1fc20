/*
 * Shows the C# and Visual Basic source RTF on two tabs. Each tab holds a read-only rich text box
 * that fills the page. For IExtraControl it reports a fixed width of 420.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ComponentOwl.Samples {
    [ToolboxItem(false)]
    internal sealed class SourceCodeExtraControl : UserControl, IExtraControl {
        public SourceCodeExtraControl(string sourceCodeRtfCS, string sourceCodeRtfVB) {
            TabControl tabControl = new TabControl();
            tabControl.TabPages.AddRange(new[] { CreateTabPage("C#", sourceCodeRtfCS), CreateTabPage("Visual Basic", sourceCodeRtfVB) });
            tabControl.Dock = DockStyle.Fill;
            tabControl.Parent = this;
        }
        /// <summary>
        /// The page becomes the text box's parent, so adding the page to the tab control brings the
        /// text box along.
        /// </summary>
        private static TabPage CreateTabPage(string languageName, string sourceCodeRtf) {
            TabPage page = new TabPage(languageName);
            RichTextBox rt = new RichTextBox();
            rt.BackColor = SystemColors.Window;
            rt.Dock = DockStyle.Fill;
            // The font is set before the RTF is loaded, so it applies to any text the RTF leaves
            // unformatted.
            rt.Font = DefaultFont;
            rt.ReadOnly = true;
            rt.Rtf = sourceCodeRtf;
            rt.Parent = page;
            return page;
        }
        int IExtraControl.Width {
            get { return 420; }
        }
    }
}
