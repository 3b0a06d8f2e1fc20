using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ComponentOwl.Samples.Tests
{
    /// <summary>
    /// Runs the explorer program (003's Program.Main) in an application domain of its own, so it
    /// is the entry assembly, as when a user starts it: the Info and Source Code panels read their
    /// RTF from the entry assembly. A script runs on a timer inside the explorer's message loop
    /// once the samples have loaded, then closes the window; its failure fails the test.
    /// </summary>
    internal static class ExplorerRun
    {
        private const string KeyScript = "script";
        private const string KeyResult = "result";
        private const string KeyArgument = "argument";

        /// <summary>
        /// The text handed to Run, read by the script inside the explorer's domain.
        /// </summary>
        public static string Argument
        {
            get { return (string)AppDomain.CurrentDomain.GetData(KeyArgument); }
        }

        public static void Run(Action<SamplesExplorerForm> script, string argument = null)
        {
            AppDomain domain = AppDomain.CreateDomain("explorer", null, new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(typeof(ExplorerRun).Assembly.Location) });
            try
            {
                domain.SetData(KeyArgument, argument);
                domain.SetData(KeyScript, script.Method.DeclaringType.AssemblyQualifiedName + "|" + script.Method.Name);
                domain.DoCallBack(StartScriptTimer);
                domain.ExecuteAssembly(TestPaths.InBin("ComponentOwl.BetterListViewSamplesExplorer.exe"));
                string result = (string)domain.GetData(KeyResult) ?? "the explorer closed before the script ran";
                if (result != "OK")
                    throw new Xunit.Sdk.XunitException(result);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Clicks a control as the mouse would: a check box toggles and raises Click.
        /// </summary>
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        private static void StartScriptTimer()
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += ScriptTimerOnTick;
            timer.Start();
        }

        private static void ScriptTimerOnTick(object sender, EventArgs eventArgs)
        {
            SamplesExplorerForm form = null;
            foreach (Form openForm in Application.OpenForms)
                form = form ?? openForm as SamplesExplorerForm;

            if (form == null || !Field<Control>(form, "loadingControl").IsDisposed)
                return;

            ((Timer)sender).Stop();
            string[] script = ((string)AppDomain.CurrentDomain.GetData(KeyScript)).Split('|');
            string result = "OK";
            try
            {
                Type.GetType(script[0]).GetMethod(script[1], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, new object[] { form });
            }
            catch (TargetInvocationException exception)
            {
                result = exception.InnerException.ToString();
            }

            AppDomain.CurrentDomain.SetData(KeyResult, result);
            form.Close();
        }
    }
}
