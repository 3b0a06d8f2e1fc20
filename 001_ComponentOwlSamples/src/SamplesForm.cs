/*
 * Builds a launcher window at runtime: a centered link label above a scrolling grid with one
 * button per sample. Initialize does all the setup, so nothing appears until it runs. It checks
 * its inputs, keeps the link URL for the link handler, sizes the grid to be roughly square and
 * sizes the window around it. A button click creates that sample's form type by reflection and
 * shows it modally. A link click opens the stored URL.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ComponentOwl.Samples
{
    public class SamplesForm : Form
    {
        private const string PathIcon = "ComponentOwl.Samples.Resources.App.ico";
        private const int Spacing = 16;
        private const int RowHeight = 64;
        private const int ButtonWidth = 128;
        private const int ButtonHeight = 64;
        private const int ButtonPadding = 4;
        /// <summary>
        /// Saved by Initialize so LinkLabelLinkClicked can open it later; null before that.
        /// </summary>
        private string linkUrl;

        public void Initialize (string componentName, string languageName, string linkText, string linkUrl,
            ICollection<Sample> samples, bool isExpress)
        {
            Checks.CheckString (componentName, "componentName");
            Checks.CheckString (languageName, "languageName");
            Checks.CheckString (linkText, "linkText");
            Checks.CheckString (linkUrl, "linkUrl");
            Checks.CheckCollection (samples, "samples");

            this.linkUrl = linkUrl;

            // Layout is held off while controls are created and positioned, then resumed at the
            // end without forcing an immediate layout pass.
            SuspendLayout();

            FlowLayoutPanel panelButtons = new FlowLayoutPanel();

            panelButtons.AutoScroll = true;
            panelButtons.FlowDirection = FlowDirection.LeftToRight;
            panelButtons.WrapContents = true;

            foreach (Sample sample in samples)
            {
                SampleButton button = new SampleButton (sample.Name, sample.ControlType);

                // In the express edition, samples flagged FullVersionOnly get a disabled button;
                // otherwise every button is enabled.
                button.Enabled = !isExpress ||
                    (sample.Options & SampleOptions.FullVersionOnly) != SampleOptions.FullVersionOnly;
                button.Padding = new Padding (ButtonPadding);
                button.Size = new Size (ButtonWidth, ButtonHeight);
                button.Click += SampleButtonClick;

                panelButtons.Controls.Add (button);
            }

            // Integer division runs before the square root, so columns are about sqrt(count / 2):
            // for 10 samples, 640 / 128 = 5, sqrt 5 ≈ 2.24, ceiling 3. For one sample the result
            // is 0 and Max raises it to 1.
            int countX = Math.Max ((int) Math.Ceiling (Math.Sqrt (RowHeight * samples.Count / ButtonWidth)), 1);
            int countY = samples.Count / countX;

            // Rounds the row count up so a partial last row fits: 10 / 3 gives 3 rows, 9 < 10, so
            // 4.
            if (countX * countY < samples.Count)
                ++countY;

            // The panel sits below the link row, and each cell leaves room for a button plus
            // padding on both sides: 3 × 136 = 408 wide and 4 × 72 = 288 high.
            panelButtons.Bounds = new Rectangle (
                Spacing,
                Spacing * 2 + RowHeight,
                countX * (ButtonWidth + 2 * ButtonPadding),
                countY * (RowHeight + 2 * ButtonPadding));

            LinkLabel linkLabel = new LinkLabel();

            linkLabel.Bounds = new Rectangle (Spacing, Spacing, panelButtons.Width, RowHeight);
            linkLabel.Font = WinFormsUtils.CreateFont();
            linkLabel.Parent = this;
            linkLabel.Text = linkText;
            linkLabel.TextAlign = ContentAlignment.MiddleCenter;
            linkLabel.LinkClicked += LinkLabelLinkClicked;

            // Margins go around the panel and a spaced link row goes above it: 16 + 408 + 16 = 440
            // wide and 32 + 64 + 288 + 16 = 400 high.
            ClientSize = new Size (Spacing + panelButtons.Width + Spacing, Spacing * 2 + RowHeight + panelButtons.Height + Spacing);

            Controls.AddRange (new Control[] { linkLabel, panelButtons });
            Font = WinFormsUtils.CreateFont();
            // Reads the icon from the resource embedded in this assembly under PathIcon.
            Icon = new Icon (Assembly.GetExecutingAssembly().GetManifestResourceStream (PathIcon));
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = string.Format ("{0} {1} Samples", componentName, languageName);

            // On resize the link stretches sideways and the panel in all directions, scrolling
            // when the buttons overflow.
            linkLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panelButtons.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            ResumeLayout (false);
        }

        private void SampleButtonClick (object sender, EventArgs eventArgs)
        {
            // Activator needs a public parameterless constructor, and the cast needs a Form
            // subtype; the using block disposes the form after the dialog closes.
            using (Form sampleForm = (Form) Activator.CreateInstance (((SampleButton) sender).SampleFormType))
            { 
                sampleForm.ShowDialog();
            }
        }

        private void LinkLabelLinkClicked (object sender, LinkLabelLinkClickedEventArgs eventArgs)
        {
            bool isUnix = Environment.OSVersion.Platform == PlatformID.Unix;
            // Quoting the URL keeps it as a single argument to xdg-open even if it contains
            // spaces.
            ProcessStartInfo processStartInfo = isUnix ? new ProcessStartInfo ("xdg-open", "\"" + linkUrl + "\"") : new ProcessStartInfo (linkUrl);
            // Shell execution lets the URL open in the default handler instead of being run as a
            // program. Mono has no such shell, so on Unix the desktop's opener, xdg-open, gets it.
            processStartInfo.UseShellExecute = !isUnix;
            Process.Start (processStartInfo);
        }
    }
}
