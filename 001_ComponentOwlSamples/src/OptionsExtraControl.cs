/*
 * Hosts a given options control at its top-left corner. For IExtraControl it reports that
 * control's width plus 8 pixels of spacing on each side. On disposal it detaches the control
 * instead of disposing it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentOwl.Samples {
    [ToolboxItem(false)]
    internal sealed class OptionsExtraControl : UserControl, IExtraControl {
        private const int SpacingOptionsControl = 8;
        private readonly Control optionsControl;

        public OptionsExtraControl(Control optionsControl) {
            Checks.CheckNotNull(optionsControl, "optionsControl");
            this.optionsControl = optionsControl;
            this.optionsControl.Location = new Point(0, 0);
            this.optionsControl.Parent = this;
        }
        protected override void Dispose(bool disposing) {
            // Detaching the control before base.Dispose keeps it out of the child controls
            // disposed with this container.
            if (disposing)
                optionsControl.Parent = null;
            base.Dispose(disposing);
        }
        int IExtraControl.Width {
            // An options control 200 wide gives 200 + 8 * 2 = 216.
            get { return optionsControl.Width + SpacingOptionsControl * 2; }
        }
    }
}
