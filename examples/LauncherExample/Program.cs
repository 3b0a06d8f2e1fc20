/*
 * Builds a list of samples, each pairing a caption with a form type, hands it to a SamplesForm and
 * runs that form as the application's main window. The three sample forms only set their window
 * title.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ComponentOwl.Samples;

namespace ComponentOwl.LauncherExample
{
    /// <summary>
    /// A short host for the SamplesForm launcher: one button per sample, each opening its form.
    /// The express launcher disables the sample flagged FullVersionOnly.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Returns a new list on each call. Only the third entry passes
        /// SampleOptions.FullVersionOnly.
        /// </summary>
        public static List<Sample> CreateSamples()
        {
            return new List<Sample>
            {
                new Sample("Hello", typeof(HelloForm)),
                new Sample("Goodbye", typeof(GoodbyeForm)),
                new Sample("Full Version", typeof(FullVersionForm), SampleOptions.FullVersionOnly),
            };
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread, for example for the
        /// clipboard and drag and drop.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // Must run before any control is created, or those controls keep the classic look.
            Application.EnableVisualStyles();

            // The using block disposes the launcher once Application.Run returns, when its window
            // has closed.
            using (SamplesForm samplesForm = new SamplesForm())
            {
                samplesForm.Initialize("Better ListView", "C#", "Visit our website", "http://www.componentowl.com", CreateSamples(), true);
                Application.Run(samplesForm);
            }
        }
    }

    public sealed class HelloForm : Form
    {
        public HelloForm()
        {
            this.Text = "Hello";
        }
    }

    public sealed class GoodbyeForm : Form
    {
        public GoodbyeForm()
        {
            this.Text = "Goodbye";
        }
    }

    public sealed class FullVersionForm : Form
    {
        public FullVersionForm()
        {
            this.Text = "Full Version";
        }
    }
}
