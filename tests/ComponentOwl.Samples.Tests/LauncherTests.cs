/*
 * Tests the samples launcher form. Initialize takes a product name, a language, link text and an
 * address, the sample list, and a flag. Show followed by DoEvents lets the form build and lay out
 * one button per sample. With the flag true, one of the three sample buttons comes out disabled.
 * Opening windows and links is caught by ModalWindows and FakeOpener, which the tests dispose once
 * their checks are done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Xunit;

namespace ComponentOwl.Samples.Tests
{
    public class LauncherTests
    {
        [Fact]
        public void ExpressLauncherOpensEnabledSamplesAndDisablesFullVersionOnes()
        {
            using (SamplesForm samplesForm = new SamplesForm())
            {
                samplesForm.Initialize("Better ListView", "C#", "Visit our website", "http://www.componentowl.com", LauncherExample.Program.CreateSamples(), true);
                samplesForm.Show();
                Application.DoEvents();

                Assert.Equal("Better ListView C# Samples", samplesForm.Text);
                List<Button> buttons = Descendants(samplesForm).OfType<Button>().ToList();
                Assert.Equal(new[] { "Hello", "Goodbye", "Full Version" }, buttons.Select(button => button.Text));
                Assert.Equal(new[] { true, true, false }, buttons.Select(button => button.Enabled));

                // The Goodbye sample's modal window is captured by title, so the test does not
                // block on it.
                using (ModalWindows modalWindows = new ModalWindows())
                {
                    buttons[1].PerformClick();
                    Assert.Equal(new[] { "Goodbye" }, modalWindows.Texts);
                }

                using (FakeOpener opener = new FakeOpener())
                {
                    // The single link label is clicked, and the opener records the address instead
                    // of launching it.
                    TestPaths.ClickLink(Descendants(samplesForm).OfType<LinkLabel>().Single());
                    Assert.Equal(new[] { "http://www.componentowl.com" }, opener.Opened(1));
                }
            }
        }

        [Fact]
        public void InitializeRejectsEmptyTextsAndNullSamples()
        {
            using (SamplesForm samplesForm = new SamplesForm())
            {
                List<Sample> samples = LauncherExample.Program.CreateSamples();
                // The empty name, the null sample list, and the list holding a null entry each
                // throw a different exception type.
                Assert.Throws<ArgumentEmptyException>(() => samplesForm.Initialize("", "C#", "link", "http://localhost/", samples, false));
                Assert.Throws<ArgumentNullException>(() => samplesForm.Initialize("Name", "C#", "link", "http://localhost/", null, false));

                samples.Add(null);
                Assert.Throws<ArgumentException>(() => samplesForm.Initialize("Name", "C#", "link", "http://localhost/", samples, false));
            }
        }

        /// <summary>
        /// Walks the tree depth first, yielding each parent before its children.
        /// </summary>
        internal static IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control descendant in Descendants(child))
                    yield return descendant;
            }
        }
    }
}
