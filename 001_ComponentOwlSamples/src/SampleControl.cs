using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace ComponentOwl.Samples {
    [ToolboxItem(false)]
    public abstract class SampleControl : UserControl, ISampleControl {
        /// <summary>
        /// The folder name is a dot-separated segment of the manifest resource names.
        /// </summary>
        private const string DirectoryResources = "Resources";

        private Control component;
        private Control contentControl;
        private Control optionsControl;
        private string pathResourcesBase;
        private bool centerComponent;

        /// <summary>
        /// Gets the sample component.
        /// </summary>
        public Control Component {
            get { return component; }
        }
        /// <summary>
        /// Gets the control with which the sample is constructed.
        /// </summary>
        public Control ContentControl {
            get { return contentControl; }
        }
        /// <summary>
        /// Gets the associated options control.
        /// </summary>
        public Control OptionsControl {
            get { return optionsControl; }
        }
        /// <summary>
        /// Initializes a new instance of the SampleControl class with the specified path to the resource directory and the center position of the component.
        /// </summary>
        /// <param name="pathResourcesBase">The base path to a sample's resource directory.</param>
        /// <param name="centerComponent">Specifies whether the component should be located in the middle.</param>
        /// <exception cref="ArgumentNullException"/>
        /// <exception cref="ArgumentEmptyException"/>
        protected SampleControl(string pathResourcesBase, bool centerComponent) {
            // Every resource name starts with this base path, so it must not be empty.
            Checks.CheckString(pathResourcesBase, "pathResourcesBase");
            this.pathResourcesBase = pathResourcesBase;
            this.centerComponent = centerComponent;
        }
        /// <summary>
        /// Gets the info RTF code of the current sample.
        /// </summary>
        public string GetInfoRtf() {
            // For base "Demo" and type GridSample this gives
            // "Demo.GridSample.Resources.GridSample-info.rtf". GetType() is the concrete subclass,
            // so each sample finds its own files.
            string path = string.Format("{0}.{1}.{2}.{1}-info.rtf", pathResourcesBase, GetType().Name, DirectoryResources);
            // Resources are read from the entry assembly, not the subclass's assembly. A missing
            // name yields a null stream, which makes StreamReader throw.
            StreamReader reader = new StreamReader(Assembly.GetEntryAssembly().GetManifestResourceStream(path));
            string str = reader.ReadToEnd();
            reader.Close();
            return str;
        }
        /// <summary>
        /// Gets the C# source code of the current sample.
        /// </summary>
        public string GetSourceRtfCS() {
            // This uses the same naming as the info file with the suffix "-source-cs.rtf".
            string path = string.Format("{0}.{1}.{2}.{1}-source-cs.rtf", pathResourcesBase, GetType().Name, DirectoryResources);
            StreamReader reader = new StreamReader(Assembly.GetEntryAssembly().GetManifestResourceStream(path));
            string str = reader.ReadToEnd();
            reader.Close();
            return str;
        }
        /// <summary>
        /// Gets the Visual Basic source code of the current sample.
        /// </summary>
        public string GetSourceRtfVB() {
            // This uses the same naming as the info file with the suffix "-source-vb.rtf".
            string path = string.Format("{0}.{1}.{2}.{1}-source-vb.rtf", pathResourcesBase, GetType().Name, DirectoryResources);
            StreamReader reader = new StreamReader(Assembly.GetEntryAssembly().GetManifestResourceStream(path));
            string str = reader.ReadToEnd();
            reader.Close();
            return str;
        }
        /// <summary>
        /// This may be called only once and needs a component. The content and options controls may
        /// be null.
        /// </summary>
        protected void SetControls(Control component, Control contentControl, Control optionsControl) {
            Checks.CheckTrue(this.component == null, "this.component == null");
            Checks.CheckNotNull(component, "component");
            this.component = component;
            this.contentControl = contentControl;
            this.optionsControl = optionsControl;
            // Only the content control becomes a child, or the component when there is no content
            // control. The options control is never added.
            Controls.Add(contentControl ?? component);
        }
        protected override void OnResize(EventArgs eventArgs) {
            base.OnResize(eventArgs);
            // Resize can happen before SetControls, when there is nothing to lay out.
            if (contentControl == null && component == null) return;
            if (contentControl != null) {
                // A centred control keeps its own size; otherwise it fills the client area.
                if (centerComponent)
                    contentControl.Location = new Point((ClientSize.Width - contentControl.Width) >> 1, (ClientSize.Height - contentControl.Height) >> 1);
                else contentControl.Bounds = ClientRectangle;
            }
            else {
                // The component is non-null here because both-null returned earlier.
                if (centerComponent)
                    component.Location = new Point((ClientSize.Width - component.Width) >> 1, (ClientSize.Height - component.Height) >> 1);
                else component.Bounds = ClientRectangle;
            }
        }
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (contentControl != null)
                    contentControl.Dispose();
                // The options control is not a child, so the base dispose would not reach it.
                if (optionsControl != null)
                    optionsControl.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
