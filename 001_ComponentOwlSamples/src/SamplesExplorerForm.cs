/*
 * Builds and runs a Windows Forms browser for a set of samples. The constructor groups the samples
 * by group name into the BetterListView on the left, shows read-only RTF prolog text in the main
 * panel, and lays a LoadingControl over the list until it raises LoadingFinished. Selecting an
 * item swaps the prolog for that sample's control from the sampleControls cache. Four toggle
 * buttons choose at most one side panel (info, source, options or property grid);
 * UpdateExtraControl rebuilds that panel and LayoutControls places it to the right of the sample.
 * A feedback box posts an email address over HTTP, retrying once through the default proxy.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using ComponentOwl.BetterListView;

namespace ComponentOwl.Samples
{
    #region SamplesExplorerForm

    /// <summary>
    /// ToolboxItem(false) keeps the form out of the designer toolbox.
    /// </summary>
    [ToolboxItem(false)]
    public class SamplesExplorerForm : Form
    {
        /// <summary>
        /// Names of embedded resources, read through GetManifestResourceStream in the main
        /// constructor.
        /// </summary>
        private const string PathIcon = @"ComponentOwl.Samples.Resources.App.ico";
        private const string PathImageLogo = @"ComponentOwl.Samples.Resources.logo.png";
        private const string PathImageInfo = @"ComponentOwl.Samples.Resources.icon-info.png";
        private const string PathImageSourceCode = @"ComponentOwl.Samples.Resources.icon-sourcecode.png";
        private const string PathImageOptions = @"ComponentOwl.Samples.Resources.icon-options.png";
        private const string PathImagePropertyGrid = @"ComponentOwl.Samples.Resources.icon-propertygrid.png";
        private const string PathImageKiller = @"ComponentOwl.Samples.Resources.icon-killer.png";
        /// <summary>
        /// Opened through ShellExecute by both logo click handlers.
        /// </summary>
        private const string UrlComponentOwl = @"http://www.componentowl.com";

        /// <summary>
        /// Gap in pixels that LayoutControls leaves between the sample control and the side panel.
        /// </summary>
        private const int SpacingExtraControl = 8;

        private readonly string componentName;
        private readonly Version componentVersion;
        private readonly RichTextBox richTextBoxProlog;

        /// <summary>
        /// Control of the selected sample, or null while nothing is selected and the prolog is
        /// shown. LayoutControls and UpdateExtraControl both branch on it.
        /// </summary>
        private ISampleControl currentSampleControl;
        /// <summary>
        /// Side panel chosen by the toggle buttons, or None. The Options value is reset to None
        /// when the current sample has no OptionsControl.
        /// </summary>
        private ExtraControlType currentExtraControlType;
        /// <summary>
        /// Side panel now parented to panelMain. It is disposed and replaced on every
        /// UpdateExtraControl call.
        /// </summary>
        private IExtraControl currentExtraControl;
        /// <summary>
        /// Keyed by each sample's ControlType. Values start as null and are handed to the
        /// LoadingControl. The selection handler looks controls up here, so one control instance
        /// serves a sample for the life of the form.
        /// </summary>
        private readonly Dictionary<Type, ISampleControl> sampleControls;
        /// <summary>
        /// Covers the sample list until it raises LoadingFinished, then is detached and disposed.
        /// </summary>
        private readonly LoadingControl loadingControl;

        #region GeneratedCode

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBoxFeedback;
        private System.Windows.Forms.LinkLabel linkLabelEmail;
        private System.Windows.Forms.Label lblAnyQuestions;
        private System.Windows.Forms.GroupBox groupBoxGetInTouch;
        private System.Windows.Forms.Label lblYourProject;
        private System.Windows.Forms.Label lblEmailAddress;
        private System.Windows.Forms.Button buttonSubmit;
        private System.Windows.Forms.TextBox textBoxEmail;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.CheckBox checkBoxExtraControlPropertyGrid;
        private System.Windows.Forms.CheckBox checkBoxExtraControlSourceCode;
        private System.Windows.Forms.CheckBox checkBoxExtraControlOptions;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.CheckBox checkBoxExtraControlInfo;
        private System.Windows.Forms.Panel panelExtraControlButtons;
        private ComponentOwl.BetterListView.BetterListView listViewSamples;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panelLogo;

        #endregion

        /// <summary>
        /// Parameterless constructor for the designer. It checks that LicenseManager reports
        /// design-time use before building the controls.
        /// </summary>
        public SamplesExplorerForm()
        {
            Checks.CheckEqual(LicenseManager.UsageMode, LicenseUsageMode.Designtime, "LicenseManager.UsageMode", "LicenseUsageMode.Designtime");

            InitializeComponent();
        }

        /// <summary>
        /// All four arguments are checked first. Every sample must have a distinct ControlType,
        /// because the second loop over samples uses Dictionary.Add, which throws on a duplicate
        /// key.
        /// </summary>
        public SamplesExplorerForm(string componentName, Version componentVersion, ICollection<Sample> samples, string prologRtf)
        {
            Checks.CheckString(componentName, "componentName");
            Checks.CheckNotNull(componentVersion, "componentVersion");
            Checks.CheckCollection(samples, "samples");
            Checks.CheckString(prologRtf, "prologRtf");

            this.componentName = componentName;
            this.componentVersion = componentVersion;

            InitializeComponent();

            // Initialize window icon.
            Assembly managedCodeAssembly = Assembly.GetExecutingAssembly();
            // Form icon, read from the embedded resources.
            this.Icon = new Icon(managedCodeAssembly.GetManifestResourceStream(PathIcon));

            // Assign the same font values as Better ListView use.
            Font fontRegular = WinFormsUtils.CreateFont();
            // The bold font goes to the two group boxes only.
            Font fontBold = WinFormsUtils.CreateFont(FontStyle.Bold);

            this.Font = fontRegular;
            this.groupBoxFeedback.Font = fontBold;
            this.groupBoxGetInTouch.Font = fontBold;

            // Child controls inherit their parent's font unless one is set, so the labels, link,
            // text box and button get the regular font back explicitly; otherwise they would show
            // bold like their group box.
            foreach (Control control in this.groupBoxFeedback.Controls)
                control.Font = fontRegular;

            foreach (Control control in this.groupBoxGetInTouch.Controls)
                control.Font = fontRegular;

            // Initialize single controls.
            this.pictureBoxLogo.Image = Image.FromStream(managedCodeAssembly.GetManifestResourceStream(PathImageLogo));
            // Each toggle button shows an embedded icon before its text.
            this.checkBoxExtraControlInfo.Image = Image.FromStream(managedCodeAssembly.GetManifestResourceStream(PathImageInfo));
            this.checkBoxExtraControlSourceCode.Image = Image.FromStream(managedCodeAssembly.GetManifestResourceStream(PathImageSourceCode));
            this.checkBoxExtraControlOptions.Image = Image.FromStream(managedCodeAssembly.GetManifestResourceStream(PathImageOptions));
            this.checkBoxExtraControlPropertyGrid.Image = Image.FromStream(managedCodeAssembly.GetManifestResourceStream(PathImagePropertyGrid));

            // Initialize prolog text.
            this.richTextBoxProlog = new RichTextBox();
            // Docked to fill panelMain. It is the only content there until a sample is selected,
            // and the selection handler puts it back when the selection is cleared.
            this.richTextBoxProlog.BackColor = SystemColors.Window;
            this.richTextBoxProlog.Dock = DockStyle.Fill;
            this.richTextBoxProlog.Parent = this.panelMain;
            this.richTextBoxProlog.ReadOnly = true;
            this.richTextBoxProlog.Rtf = prologRtf;
            this.richTextBoxProlog.DetectUrls = true;

            // Items and groups.
            Dictionary<string, List<Sample>> groups = new Dictionary<string, List<Sample>>();
            // Samples are bucketed by their Group string in order of appearance. For example,
            // groups "A", "", "A" give two buckets: "A" with two samples and "" with one.
            foreach (Sample sample in samples)
            {
                List<Sample> groupSamples;
                if (!groups.TryGetValue(sample.Group, out groupSamples))
                {
                    groupSamples = new List<Sample>();
                    groups.Add(sample.Group, groupSamples);
                }

                groupSamples.Add(sample);
            }

            {
                // Marks samples that have the IsKiller option flag. Other items get no image.
                Image killerImage = Image.FromStream(managedCodeAssembly.GetManifestResourceStream(PathImageKiller));

                // BeginUpdate and EndUpdate batch all the insertions below into one refresh.
                this.listViewSamples.BeginUpdate();
                this.listViewSamples.FontItems = WinFormsUtils.CreateFont();
                this.listViewSamples.LayoutItemsDetails.AutoSizeImages = false;
                // With AutoSizeImages off, item images are laid out at a fixed 16×16 size.
                this.listViewSamples.LayoutItemsDetails.ImageSizes = new ReadOnlyCollection<Size>(new Size[] { new Size(16, 16) });

                foreach (var groupEntry in groups)
                {
                    string groupName = groupEntry.Key;
                    List<Sample> groupSamples = groupEntry.Value;

                    BetterListViewItemCollection items = new BetterListViewItemCollection();
                    foreach (Sample groupSample in groupSamples)
                    {
                        BetterListViewItem item = new BetterListViewItem(groupSample.Name);
                        item.Image = (groupSample.Options & SampleOptions.IsKiller) == SampleOptions.IsKiller ? killerImage : null;
                        item.Tag = groupSample;
                        items.Add(item);
                    }

                    // A sample with an empty Group goes straight into the list's items without a
                    // group. Any other name gets its own BetterListViewGroup.
                    if (groupName.Length != 0)
                    {
                        BetterListViewGroup group = new BetterListViewGroup(groupName);
                        group.Items.AddRange(items);
                        this.listViewSamples.Groups.Add(group);
                    }
                    else
                    {
                        this.listViewSamples.Items.AddRange(items);
                    }
                }

                this.listViewSamples.EndUpdate();
            }

            // Sample controls.
            this.sampleControls = new Dictionary<Type, ISampleControl>();
            // One entry per control type with no control yet. The entries are filled after
            // construction, since the selection handler casts a stored value to Control.
            foreach (Sample sample in samples)
                this.sampleControls.Add(sample.ControlType, null);

            // Docked over the list itself, so the list is covered while loading runs. StartLoading
            // is deferred to OnShown.
            this.loadingControl = new LoadingControl(this.sampleControls);
            this.loadingControl.Dock = DockStyle.Fill;
            this.loadingControl.Parent = this.listViewSamples;
            this.loadingControl.LoadingFinished += this.LoadingControlOnLoadingFinished;

            // Extra controls.
            this.checkBoxExtraControlInfo.Tag = ExtraControlType.Info;
            this.checkBoxExtraControlSourceCode.Tag = ExtraControlType.SourceCode;
            this.checkBoxExtraControlOptions.Tag = ExtraControlType.Options;
            this.checkBoxExtraControlPropertyGrid.Tag = ExtraControlType.PropertyGrid;

            // Nothing is selected yet, so the title has no sample name and UpdateExtraControl
            // disables all four buttons.
            this.UpdateTitle();
            this.UpdateExtraControl();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Loading starts only once the form is on screen, so the overlay is visible while it
            // runs.
            this.loadingControl.StartLoading();
        }

        protected override void OnResize(EventArgs eventArgs)
        {
            base.OnResize(eventArgs);

            // panelMain is anchored on all sides and resizes with the form, so the sample and side
            // panel are laid out again.
            this.LayoutControls();
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (this.components != null))
            {
                // The panel's children are detached before the cached sample controls, the
                // prolog and the side panel are disposed.
                panelMain.Controls.Clear();

                // Entries that never got a control are still null and are skipped.
                foreach (ISampleControl control in this.sampleControls.Values)
                {
                    if (control != null)
                        ((Control)control).Dispose();
                }

                this.richTextBoxProlog.Dispose();
                // The side panel may already be detached by the Clear above, so it is disposed
                // explicitly here.
                if (this.currentExtraControl != null)
                    ((Control)this.currentExtraControl).Dispose();

                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// UseShellExecute lets Windows open the path with whatever handler is registered for it,
        /// such as the mail client for mailto: or the browser for http:. Mono has no such shell, so
        /// on Unix the path goes to the desktop's opener, xdg-open.
        /// </summary>
        private static void ShellExecute(string path)
        {
            bool isUnix = Environment.OSVersion.Platform == PlatformID.Unix;
            // On Unix the path is wrapped in double quotes so xdg-open receives it as one argument
            // even when it contains spaces.
            ProcessStartInfo psi = isUnix ? new ProcessStartInfo("xdg-open", "\"" + path + "\"") : new ProcessStartInfo(path);
            psi.UseShellExecute = !isUnix;              // Use Win32 shell to determine how to open the process
            Process.Start(psi);
        }

        private static bool SubmitEmail(string email)
        {
            // Starts the two-attempt sequence: the first attempt bypasses any proxy.
            return SubmitEmail(email, true);
        }

        /// <summary>
        /// Returns true only when the server's body is exactly "OK" (ordinal comparison). A
        /// WebException on the first attempt triggers one more attempt that uses the default proxy.
        /// A second WebException returns false, and other exception types propagate to the caller.
        /// </summary>
        private static bool SubmitEmail(string email, bool isFirstTry)
        {
            try
            {
                // Compose Post Request
                StringBuilder postRequestString = new StringBuilder();
                // Required fields
                postRequestString.AppendFormat("subscription[email]={0}", Uri.EscapeDataString(email));
                // Uri.EscapeDataString percent-encodes the address, so the body holds only ASCII
                // and the ASCII encoding below loses nothing.
                postRequestString.Append("&subscription[subscription_location_code]=launcher");
                postRequestString.Append("&subscription[product_code]=better-listview");

                // Encode post request string
                byte[] postBytes = Encoding.ASCII.GetBytes(postRequestString.ToString());

                // Create the request object and set it to post
                WebRequest request = WebRequest.Create("http://www.componentowl.com/subscriptions");

                // On first attempt, don't use proxy. On second attempt - try to use it.
                if (isFirstTry)
                    request.Proxy = null;

                // The body is sent as a url-encoded form, and ContentLength must match the byte
                // count written.
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = postBytes.Length;

                // Send the post request
                Stream requestStream = request.GetRequestStream();
                try
                {
                    requestStream.Write(postBytes, 0, postBytes.Length);
                }
                finally
                {
                    // The stream is closed in finally, so it is released even if Write throws.
                    requestStream.Close();
                }

                // Get result
                WebResponse webResponse = request.GetResponse();
                Stream responseStream = webResponse.GetResponseStream();
                StreamReader responseReader = new StreamReader(responseStream);
                string response = responseReader.ReadToEnd();
                responseReader.Close();
                webResponse.Close();

                // Any other body, such as an error message or an empty string, counts as failure.
                return (response.Equals("OK", StringComparison.Ordinal));
            }
            catch (WebException)
            {
                if (isFirstTry)
                {
                    return SubmitEmail(email, false);
                }
                else
                {
                    return false;
                }
            }
        }

        private void LoadingControlOnLoadingFinished(object obj, EventArgs eventArgs)
        {
            // Detaching before disposing removes the overlay from the list. Focus then goes to the
            // now-visible list.
            loadingControl.Parent = null;
            loadingControl.Dispose();

            this.listViewSamples.Focus();
        }

        /// <summary>
        /// Handled through ShellExecute, so it goes to the registered mailto handler, or to
        /// xdg-open on Unix.
        /// </summary>
        private void LinkLabelEmailOnLinkClicked(object obj, LinkLabelLinkClickedEventArgs eventArgs)
        {
            // Ask user for E-Mail application.
            ShellExecute(@"mailto:support@welvifen.com?Subject=Better%20ListView%20Express%20Samples%20Explorer%20Contact");
        }

        private void ButtonSubmitOnClick(object sender, EventArgs eventArgs)
        {
            string email = this.textBoxEmail.Text;

            // An address that fails the check is never sent. The user gets a warning and the text
            // box is selected for editing.
            if (Checks.CheckEMailSafe(email))
            {
                // The wait cursor covers the blocking network call, which can take two attempts.
                // It is reset before either message box shows.
                this.Cursor = Cursors.WaitCursor;
                if (SubmitEmail(email))
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show("You will receive a message from us shortly. Thanks!", @"Better ListView", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show("Unable to submit. Please check your firewall and try again.", @"Better ListView", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                MessageBox.Show("Please enter a valid email address.", "Better ListView", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.textBoxEmail.SelectAll();
                this.textBoxEmail.Focus();
            }
        }

        private void PanelLogoClick(object sender, EventArgs e)
        {
            ShellExecute(UrlComponentOwl);
        }

        private void PictureBoxLogoOnClick(object sender, EventArgs eventArgs)
        {
            ShellExecute(UrlComponentOwl);
        }

        private void ListViewSamplesSelectedItemsChanged(object sender, BetterListViewSelectedItemsChangedEventArgs eventArgs)
        {
            // Clearing panelMain also detaches the old side panel, which UpdateExtraControl then
            // disposes and rebuilds for the new sample.
            panelMain.Controls.Clear();

            // MultiSelect is off, so only the first new selected item matters. An empty selection
            // shows the prolog.
            Sample selectedSample = eventArgs.SelectedItemsNew.Count != 0 ? (Sample)eventArgs.SelectedItemsNew[0].Tag : null;
            if (selectedSample == null)
            {
                this.currentSampleControl = null;
                this.richTextBoxProlog.Parent = this.panelMain;
            }
            else
            {
                // The control comes from the cache, not a new instance, so its state is kept
                // across selections.
                this.currentSampleControl = this.sampleControls[selectedSample.ControlType];
                Control sampleControl = (Control) this.currentSampleControl;
                sampleControl.Parent = this.panelMain;
            }

            this.UpdateTitle();
            this.UpdateExtraControl();
        }

        private void ListViewSamplesDoubleClick(object sender, EventArgs eventArgs)
        {
            // Double-clicking a group header toggles whether the group is expanded. Hits outside
            // any group do nothing.
            BetterListViewHitTestInfo hitTestInfo = this.listViewSamples.HitTest();
            if (hitTestInfo.Group != null)
            {
                BetterListViewGroup group = hitTestInfo.Group;
                group.IsExpanded = !group.IsExpanded;
            }
        }

        private void CheckBoxExtraControlOnClick(object sender, EventArgs eventArgs)
        {
            CheckBox checkBox = (CheckBox)sender;

            // Checking a button unchecks the other three, so at most one side panel is chosen.
            // Unchecking the active button selects None.
            if (checkBox.Checked)
            {
                if (!(object.ReferenceEquals(this.checkBoxExtraControlInfo, checkBox)))
                {
                    this.checkBoxExtraControlInfo.Checked = false;
                }

                if (!(object.ReferenceEquals(this.checkBoxExtraControlSourceCode, checkBox)))
                {
                    this.checkBoxExtraControlSourceCode.Checked = false;
                }

                if (!(object.ReferenceEquals(this.checkBoxExtraControlOptions, checkBox)))
                {
                    this.checkBoxExtraControlOptions.Checked = false;
                }

                if (!(object.ReferenceEquals(this.checkBoxExtraControlPropertyGrid, checkBox)))
                {
                    this.checkBoxExtraControlPropertyGrid.Checked = false;
                }

                // The type comes from the Tag set in the constructor.
                this.currentExtraControlType = (ExtraControlType)(checkBox.Tag);
            }
            else
            {
                this.currentExtraControlType = ExtraControlType.None;
            }

            this.UpdateExtraControl();
        }

        /// <summary>
        /// For a selected sample "Grid", a component name "List" and version 2.5.1, the title reads
        /// "Grid - List 2.5 Samples Explorer". Only Major and Minor are used.
        /// </summary>
        private void UpdateTitle()
        {
            StringBuilder sb = new StringBuilder();

            if (this.listViewSamples.SelectedItems.Count != 0)
                sb.AppendFormat("{0} - ", ((Sample)this.listViewSamples.SelectedItems[0].Tag).Name);
            sb.AppendFormat("{0} {1}.{2} Samples Explorer", this.componentName, this.componentVersion.Major, this.componentVersion.Minor);
            this.Text = sb.ToString();
        }

        /// <summary>
        /// Syncs the buttons with the current sample, then rebuilds the side panel. Options is
        /// enabled only when the sample has an OptionsControl. With no sample selected, every
        /// button is unchecked and disabled, and no side panel stays chosen.
        /// </summary>
        private void UpdateExtraControl()
        {
            // The Info, Source Code and Property Grid buttons are enabled whenever a sample is
            // shown.
            if (this.currentSampleControl != null)
            {
                this.checkBoxExtraControlInfo.Enabled = true;
                this.checkBoxExtraControlSourceCode.Enabled = true;
                this.checkBoxExtraControlPropertyGrid.Enabled = true;

                if (this.currentSampleControl.OptionsControl != null)
                {
                    this.checkBoxExtraControlOptions.Enabled = true;
                }
                else
                {
                    this.checkBoxExtraControlOptions.Checked = false;
                    this.checkBoxExtraControlOptions.Enabled = false;

                    // A sample without options cannot keep the Options panel. The type drops to
                    // None and the method runs again, and that second pass only removes the old
                    // panel and lays out.
                    if (this.currentExtraControlType == ExtraControlType.Options)
                    {
                        this.currentExtraControlType = ExtraControlType.None;
                        this.UpdateExtraControl();
                        return;
                    }
                }
            }
            else
            {
                this.checkBoxExtraControlInfo.Checked = false;
                this.checkBoxExtraControlInfo.Enabled = false;
                this.checkBoxExtraControlSourceCode.Checked = false;
                this.checkBoxExtraControlSourceCode.Enabled = false;
                this.checkBoxExtraControlOptions.Checked = false;
                this.checkBoxExtraControlOptions.Enabled = false;
                this.checkBoxExtraControlPropertyGrid.Checked = false;
                this.checkBoxExtraControlPropertyGrid.Enabled = false;
                this.currentExtraControlType = ExtraControlType.None;
            }

            // The previous side panel is always detached and disposed, so each call builds a fresh
            // one from the current sample's data.
            if (this.currentExtraControl != null)
            {
                Control extraControl = (Control)this.currentExtraControl;
                extraControl.Parent = null;
                extraControl.Dispose();
            }

            // A panel is built only when both a sample and a panel type are set. Otherwise the
            // field is cleared to null.
            if ((this.currentSampleControl != null) && (this.currentExtraControlType != ExtraControlType.None))
            {
                switch (this.currentExtraControlType)
                {
                case ExtraControlType.Info:
                    this.currentExtraControl = new TextExtraControl(this.currentSampleControl.GetInfoRtf());
                    break;

                case ExtraControlType.SourceCode:
                    this.currentExtraControl = new SourceCodeExtraControl(this.currentSampleControl.GetSourceRtfCS(), this.currentSampleControl.GetSourceRtfVB());
                    break;

                case ExtraControlType.Options:
                    this.currentExtraControl = new OptionsExtraControl(this.currentSampleControl.OptionsControl);
                    break;

                case ExtraControlType.PropertyGrid:
                    this.currentExtraControl = new PropertyGridExtraControl(this.currentSampleControl.Component);
                    break;

                // Reached only for an ExtraControlType value not handled above. It throws an
                // ApplicationException that names the value.
                default:
                    throw new ApplicationException(String.Format("Unknown extra control type: '{0}'.", this.currentExtraControlType));
                }

                Control newExtraControl = (Control)this.currentExtraControl;
                newExtraControl.Parent = this.panelMain;
            }
            else
            {
                this.currentExtraControl = null;
            }

            // Layout runs last, after the new panel is parented, so it uses the panel's current
            // Width.
            this.LayoutControls();
        }

        /// <summary>
        /// Splits panelMain horizontally: the side panel keeps its own width on the right, and the
        /// sample takes what is left minus the gap. With a 656-pixel panel and a 200-pixel side
        /// panel, the sample gets 0 to 448 and the side panel starts at 456. A panel narrower than
        /// the side panel plus the gap clamps the sample width to 0.
        /// </summary>
        private void LayoutControls()
        {
            // With no sample the prolog is docked to fill panelMain, so nothing needs placing.
            if (this.currentSampleControl == null)
                return;

            if (this.currentExtraControl != null)
            {
                Control extraControl = (Control)this.currentExtraControl;
                int extraControlWidth = this.currentExtraControl.Width;

                ((Control)this.currentSampleControl).Bounds = new Rectangle(0, 0, Math.Max(this.panelMain.Width - extraControlWidth - SpacingExtraControl, 0), this.panelMain.Height);
                extraControl.Bounds = new Rectangle(this.panelMain.Width - extraControlWidth, 0, extraControlWidth, this.panelMain.Height);
            }
            else
            {
                ((Control)this.currentSampleControl).Bounds = new Rectangle(0, 0, this.panelMain.Width, this.panelMain.Height);
            }
        }

        #region GeneratedCode

        /// <summary>
        /// Designer-style setup of the controls. It wires all four toggle buttons to the one
        /// CheckBoxExtraControlOnClick handler and both the logo panel and picture to the same
        /// link. The font set here is replaced by the main constructor. panelMain is anchored on
        /// all sides, which OnResize depends on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBoxFeedback = new System.Windows.Forms.GroupBox();
            this.linkLabelEmail = new System.Windows.Forms.LinkLabel();
            this.lblAnyQuestions = new System.Windows.Forms.Label();
            this.groupBoxGetInTouch = new System.Windows.Forms.GroupBox();
            this.lblYourProject = new System.Windows.Forms.Label();
            this.lblEmailAddress = new System.Windows.Forms.Label();
            this.buttonSubmit = new System.Windows.Forms.Button();
            this.textBoxEmail = new System.Windows.Forms.TextBox();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.checkBoxExtraControlPropertyGrid = new System.Windows.Forms.CheckBox();
            this.checkBoxExtraControlSourceCode = new System.Windows.Forms.CheckBox();
            this.checkBoxExtraControlOptions = new System.Windows.Forms.CheckBox();
            this.panelMain = new System.Windows.Forms.Panel();
            this.checkBoxExtraControlInfo = new System.Windows.Forms.CheckBox();
            this.panelExtraControlButtons = new System.Windows.Forms.Panel();
            this.listViewSamples = new ComponentOwl.BetterListView.BetterListView();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelLogo = new System.Windows.Forms.Panel();
            this.groupBoxFeedback.SuspendLayout();
            this.groupBoxGetInTouch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.panelExtraControlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listViewSamples)).BeginInit();
            this.panelLogo.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxFeedback
            // 
            this.groupBoxFeedback.Controls.Add(this.linkLabelEmail);
            this.groupBoxFeedback.Controls.Add(this.lblAnyQuestions);
            this.groupBoxFeedback.Location = new System.Drawing.Point(16, 16);
            this.groupBoxFeedback.Name = "groupBoxFeedback";
            this.groupBoxFeedback.Size = new System.Drawing.Size(233, 88);
            this.groupBoxFeedback.TabIndex = 0;
            this.groupBoxFeedback.TabStop = false;
            this.groupBoxFeedback.Text = "Any questions? Suggestions?";
            // 
            // linkLabelEmail
            // 
            this.linkLabelEmail.Location = new System.Drawing.Point(16, 52);
            this.linkLabelEmail.Name = "linkLabelEmail";
            this.linkLabelEmail.Size = new System.Drawing.Size(208, 20);
            this.linkLabelEmail.TabIndex = 1;
            this.linkLabelEmail.TabStop = true;
            this.linkLabelEmail.Text = "support@welvifen.com";
            this.linkLabelEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelEmailOnLinkClicked);
            // 
            // lblAnyQuestions
            // 
            this.lblAnyQuestions.Location = new System.Drawing.Point(16, 27);
            this.lblAnyQuestions.Name = "lblAnyQuestions";
            this.lblAnyQuestions.Size = new System.Drawing.Size(208, 21);
            this.lblAnyQuestions.TabIndex = 0;
            this.lblAnyQuestions.Text = "Email us now:";
            // 
            // groupBoxGetInTouch
            // 
            this.groupBoxGetInTouch.Controls.Add(this.lblYourProject);
            this.groupBoxGetInTouch.Controls.Add(this.lblEmailAddress);
            this.groupBoxGetInTouch.Controls.Add(this.buttonSubmit);
            this.groupBoxGetInTouch.Controls.Add(this.textBoxEmail);
            this.groupBoxGetInTouch.Location = new System.Drawing.Point(264, 16);
            this.groupBoxGetInTouch.Name = "groupBoxGetInTouch";
            this.groupBoxGetInTouch.Size = new System.Drawing.Size(336, 89);
            this.groupBoxGetInTouch.TabIndex = 1;
            this.groupBoxGetInTouch.TabStop = false;
            this.groupBoxGetInTouch.Text = "Do you want us to contact you?";
            // 
            // lblYourProject
            // 
            this.lblYourProject.Location = new System.Drawing.Point(10, 26);
            this.lblYourProject.Name = "lblYourProject";
            this.lblYourProject.Size = new System.Drawing.Size(318, 22);
            this.lblYourProject.TabIndex = 0;
            this.lblYourProject.Text = "We would love to help you with your project!";
            // 
            // lblEmailAddress
            // 
            this.lblEmailAddress.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblEmailAddress.Location = new System.Drawing.Point(11, 56);
            this.lblEmailAddress.Name = "lblEmailAddress";
            this.lblEmailAddress.Size = new System.Drawing.Size(85, 24);
            this.lblEmailAddress.TabIndex = 1;
            this.lblEmailAddress.Text = "Your &email:";
            // 
            // buttonSubmit
            // 
            this.buttonSubmit.Location = new System.Drawing.Point(248, 52);
            this.buttonSubmit.Name = "buttonSubmit";
            this.buttonSubmit.Size = new System.Drawing.Size(72, 27);
            this.buttonSubmit.TabIndex = 3;
            this.buttonSubmit.Text = "Submit";
            this.buttonSubmit.UseVisualStyleBackColor = true;
            this.buttonSubmit.Click += new System.EventHandler(this.ButtonSubmitOnClick);
            // 
            // textBoxEmail
            // 
            this.textBoxEmail.Location = new System.Drawing.Point(105, 54);
            this.textBoxEmail.Name = "textBoxEmail";
            this.textBoxEmail.Size = new System.Drawing.Size(129, 21);
            this.textBoxEmail.TabIndex = 2;
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxLogo.InitialImage = null;
            this.pictureBoxLogo.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(328, 88);
            this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxLogo.TabIndex = 0;
            this.pictureBoxLogo.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxLogo, "Visit CalsaRix website");
            this.pictureBoxLogo.Click += new System.EventHandler(this.PictureBoxLogoOnClick);
            // 
            // checkBoxExtraControlPropertyGrid
            // 
            this.checkBoxExtraControlPropertyGrid.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxExtraControlPropertyGrid.Location = new System.Drawing.Point(496, 0);
            this.checkBoxExtraControlPropertyGrid.Name = "checkBoxExtraControlPropertyGrid";
            this.checkBoxExtraControlPropertyGrid.Size = new System.Drawing.Size(144, 32);
            this.checkBoxExtraControlPropertyGrid.TabIndex = 3;
            this.checkBoxExtraControlPropertyGrid.Text = "Property Grid";
            this.checkBoxExtraControlPropertyGrid.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.checkBoxExtraControlPropertyGrid.UseVisualStyleBackColor = true;
            this.checkBoxExtraControlPropertyGrid.Click += new System.EventHandler(this.CheckBoxExtraControlOnClick);
            // 
            // checkBoxExtraControlSourceCode
            // 
            this.checkBoxExtraControlSourceCode.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxExtraControlSourceCode.Location = new System.Drawing.Point(176, 0);
            this.checkBoxExtraControlSourceCode.Name = "checkBoxExtraControlSourceCode";
            this.checkBoxExtraControlSourceCode.Size = new System.Drawing.Size(144, 32);
            this.checkBoxExtraControlSourceCode.TabIndex = 1;
            this.checkBoxExtraControlSourceCode.Text = "Source Code";
            this.checkBoxExtraControlSourceCode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.checkBoxExtraControlSourceCode.UseVisualStyleBackColor = true;
            this.checkBoxExtraControlSourceCode.Click += new System.EventHandler(this.CheckBoxExtraControlOnClick);
            // 
            // checkBoxExtraControlOptions
            // 
            this.checkBoxExtraControlOptions.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxExtraControlOptions.Location = new System.Drawing.Point(336, 0);
            this.checkBoxExtraControlOptions.Name = "checkBoxExtraControlOptions";
            this.checkBoxExtraControlOptions.Size = new System.Drawing.Size(144, 32);
            this.checkBoxExtraControlOptions.TabIndex = 2;
            this.checkBoxExtraControlOptions.Text = "Options";
            this.checkBoxExtraControlOptions.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.checkBoxExtraControlOptions.UseVisualStyleBackColor = true;
            this.checkBoxExtraControlOptions.Click += new System.EventHandler(this.CheckBoxExtraControlOnClick);
            // 
            // panelMain
            // 
            this.panelMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMain.Location = new System.Drawing.Point(288, 168);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(656, 529);
            this.panelMain.TabIndex = 4;
            // 
            // checkBoxExtraControlInfo
            // 
            this.checkBoxExtraControlInfo.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxExtraControlInfo.Location = new System.Drawing.Point(16, 0);
            this.checkBoxExtraControlInfo.Name = "checkBoxExtraControlInfo";
            this.checkBoxExtraControlInfo.Size = new System.Drawing.Size(144, 32);
            this.checkBoxExtraControlInfo.TabIndex = 0;
            this.checkBoxExtraControlInfo.Text = "Info";
            this.checkBoxExtraControlInfo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.checkBoxExtraControlInfo.UseVisualStyleBackColor = true;
            this.checkBoxExtraControlInfo.Click += new System.EventHandler(this.CheckBoxExtraControlOnClick);
            // 
            // panelExtraControlButtons
            // 
            this.panelExtraControlButtons.Controls.Add(this.checkBoxExtraControlPropertyGrid);
            this.panelExtraControlButtons.Controls.Add(this.checkBoxExtraControlOptions);
            this.panelExtraControlButtons.Controls.Add(this.checkBoxExtraControlSourceCode);
            this.panelExtraControlButtons.Controls.Add(this.checkBoxExtraControlInfo);
            this.panelExtraControlButtons.Location = new System.Drawing.Point(288, 120);
            this.panelExtraControlButtons.Name = "panelExtraControlButtons";
            this.panelExtraControlButtons.Size = new System.Drawing.Size(656, 32);
            this.panelExtraControlButtons.TabIndex = 3;
            // 
            // listViewSamples
            // 
            this.listViewSamples.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listViewSamples.AutoSizeItemsInDetailsView = true;
            this.listViewSamples.GroupHeaderBehavior = ((ComponentOwl.BetterListView.BetterListViewGroupHeaderBehavior)((((ComponentOwl.BetterListView.BetterListViewGroupHeaderBehavior.CanChangeExpandState | ComponentOwl.BetterListView.BetterListViewGroupHeaderBehavior.CanChangeSelection) 
            | ComponentOwl.BetterListView.BetterListViewGroupHeaderBehavior.HighlightOnMouseOver) 
            | ComponentOwl.BetterListView.BetterListViewGroupHeaderBehavior.Selectable)));
            this.listViewSamples.HideSelectionMode = ComponentOwl.BetterListView.BetterListViewHideSelectionMode.HideWhenDeactivated;
            this.listViewSamples.Location = new System.Drawing.Point(16, 120);
            this.listViewSamples.MultiSelect = false;
            this.listViewSamples.Name = "listViewSamples";
            this.listViewSamples.ShowDefaultGroupHeader = false;
            this.listViewSamples.ShowGroups = true;
            this.listViewSamples.Size = new System.Drawing.Size(256, 577);
            this.listViewSamples.TabIndex = 2;
            this.listViewSamples.SelectedItemsChanged += new ComponentOwl.BetterListView.BetterListViewSelectedItemsChangedEventHandler(this.ListViewSamplesSelectedItemsChanged);
            this.listViewSamples.DoubleClick += new System.EventHandler(this.ListViewSamplesDoubleClick);
            // 
            // panelLogo
            // 
            this.panelLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLogo.Controls.Add(this.pictureBoxLogo);
            this.panelLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelLogo.Location = new System.Drawing.Point(616, 16);
            this.panelLogo.Name = "panelLogo";
            this.panelLogo.Size = new System.Drawing.Size(328, 88);
            this.panelLogo.TabIndex = 0;
            this.panelLogo.Click += new System.EventHandler(this.PanelLogoClick);
            // 
            // SamplesExplorerForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(960, 713);
            this.Controls.Add(this.listViewSamples);
            this.Controls.Add(this.panelLogo);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelExtraControlButtons);
            this.Controls.Add(this.groupBoxFeedback);
            this.Controls.Add(this.groupBoxGetInTouch);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Name = "SamplesExplorerForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "SamplesExplorerForm";
            this.groupBoxFeedback.ResumeLayout(false);
            this.groupBoxGetInTouch.ResumeLayout(false);
            this.groupBoxGetInTouch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.panelExtraControlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listViewSamples)).EndInit();
            this.panelLogo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }

    #endregion
}
