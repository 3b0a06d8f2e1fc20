/*
 * Fills itself with a PropertyGrid that edits the given non-null object. For IExtraControl it
 * reports a fixed width of 256.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ComponentOwl.Samples {
    [ToolboxItem(false)]
    internal sealed class PropertyGridExtraControl : UserControl, IExtraControl {
        public PropertyGridExtraControl(object component) {
            Checks.CheckNotNull(component, "component");
            PropertyGrid grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            grid.Parent = this;
            grid.SelectedObject = component;
        }
        int IExtraControl.Width {
            get { return 256; }
        }
    }
}
