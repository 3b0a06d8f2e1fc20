/*
 * Displays an info RTF string, checked by Checks.CheckString, in a read-only rich text box that
 * fills the control. For IExtraControl it reports a fixed width of 420.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ComponentOwl.Samples {
    [ToolboxItem(false)]
    internal sealed class TextExtraControl : UserControl, IExtraControl {
        public TextExtraControl(string infoRtf) {
            Checks.CheckString(infoRtf, "infoRtf");
            RichTextBox richTextBox = new RichTextBox();
            richTextBox.BackColor = SystemColors.Window;
            richTextBox.Dock = DockStyle.Fill;
            richTextBox.Font = DefaultFont;
            richTextBox.ReadOnly = true;
            // Assigning Rtf parses the string as rich text rather than showing it as plain
            // characters.
            richTextBox.Rtf = infoRtf;
            richTextBox.Parent = this;
        }
        int IExtraControl.Width {
            get { return 420; }
        }
    }
}
