using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

using Xunit;

// Windows Forms state is per process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ComponentOwl.Samples.Tests
{
    /// <summary>
    /// Runs the subscription service stand-in as its own process on a free loopback port.
    /// </summary>
    internal sealed class SubscriptionServiceProcess : IDisposable
    {
        private readonly Process process;

        public int Port { get; private set; }

        public string PathLog { get; private set; }

        public string ProxyUrl
        {
            get { return "http://127.0.0.1:" + this.Port; }
        }

        public SubscriptionServiceProcess()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            this.Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            this.PathLog = Path.Combine(Path.GetTempPath(), "subscriptions-" + Guid.NewGuid().ToString("N") + ".txt");
            this.process = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\"", TestPaths.InBin("SubscriptionService.exe"), this.Port, this.PathLog))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });

            // The first output line is written once the socket listens.
            this.process.StandardOutput.ReadLine();
        }

        public string[] ReadRecords()
        {
            return File.Exists(this.PathLog) ? File.ReadAllLines(this.PathLog) : new string[0];
        }

        public void Dispose()
        {
            if (!this.process.HasExited)
                this.process.Kill();
            this.process.Dispose();
            File.Delete(this.PathLog);
        }
    }

    /// <summary>
    /// Puts a stand-in for the desktop's opener, xdg-open, first on the PATH; it records each
    /// address it is handed.
    /// </summary>
    internal sealed class FakeOpener : IDisposable
    {
        private readonly string directory = Path.Combine(Path.GetTempPath(), "opener-" + Guid.NewGuid().ToString("N"));
        private readonly string path = Environment.GetEnvironmentVariable("PATH");

        public FakeOpener()
        {
            Directory.CreateDirectory(this.directory);
            string script = Path.Combine(this.directory, "xdg-open");
            File.WriteAllText(script, "#!/bin/sh\necho \"$1\" >> \"$0.log\"\n");
            Process.Start("chmod", "+x \"" + script + "\"").WaitForExit();
            Environment.SetEnvironmentVariable("PATH", this.directory + ":" + this.path);
        }

        /// <summary>
        /// The addresses handed over so far, waiting up to five seconds for the expected count.
        /// </summary>
        public string[] Opened(int expectedCount)
        {
            string log = Path.Combine(this.directory, "xdg-open.log");
            for (int i = 0; i < 50 && (!File.Exists(log) || File.ReadAllLines(log).Length < expectedCount); i++)
                Thread.Sleep(100);
            return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PATH", this.path);
            Directory.Delete(this.directory, true);
        }
    }

    internal static class TestPaths
    {
        /// <summary>
        /// Clicks a link label's first link as the mouse would.
        /// </summary>
        public static void ClickLink(LinkLabel linkLabel)
        {
            typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(linkLabel, new object[] { new LinkLabelLinkClickedEventArgs(linkLabel.Links[0]) });
        }

        public static string InBin(string fileName)
        {
            return Path.Combine(Path.GetDirectoryName(typeof(TestPaths).Assembly.Location), fileName);
        }
    }

    /// <summary>
    /// Answers the modal windows (message boxes, sample forms) that a UI action opens: a timer
    /// that runs inside their modal loop records each window's text and closes it.
    /// </summary>
    internal sealed class ModalWindows : IDisposable
    {
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        private readonly HashSet<Form> known = new HashSet<Form>();

        public List<string> Texts { get; private set; }

        public ModalWindows()
        {
            this.Texts = new List<string>();

            foreach (Form form in Application.OpenForms)
                this.known.Add(form);

            this.timer.Tick += this.TimerOnTick;
            this.timer.Start();
        }

        private void TimerOnTick(object sender, EventArgs e)
        {
            foreach (Form form in new List<Form>(GetOpenForms()))
            {
                if (this.known.Contains(form) || !form.Visible || !form.Modal)
                    continue;

                this.known.Add(form);
                this.Texts.Add(FormText(form));
                form.Close();
            }
        }

        private static IEnumerable<Form> GetOpenForms()
        {
            foreach (Form form in Application.OpenForms)
                yield return form;
        }

        /// <summary>
        /// The title, followed by the texts of the window's controls. Mono's message box paints
        /// its message itself and keeps it in a field.
        /// </summary>
        private static string FormText(Control control)
        {
            string text = control.Text;
            System.Reflection.FieldInfo message = control.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (message != null)
                text += "\n" + message.GetValue(control);
            foreach (Control child in control.Controls)
                text += "\n" + FormText(child);
            return text;
        }

        public void Dispose()
        {
            this.timer.Stop();
            this.timer.Dispose();
        }
    }
}
