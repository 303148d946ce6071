using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace dranolix.Licensing.Tests
{
    /// <summary>
    /// Runs the licence service stand-in on the ports of the example host's settings, points the
    /// library at it as the README does, and reads what the stand-in prints.
    /// </summary>
    public sealed class Service : IDisposable
    {
        internal const string NetworkUrl = "http://127.0.0.1:7466/liccontrol/Service.svc";
        private readonly Process process;
        private readonly List<string> requests = new List<string>();

        public Service()
        {
            // The settings behind XPATH and XHASH, from this assembly's configuration.
            var section = (ClientSettingsSection)ConfigurationManager.GetSection("applicationSettings/dranolix.Licensing.Properties.Settings");
            foreach (SettingElement setting in section.Settings)
                Properties.Settings.Default[setting.Name] = setting.Value.ValueXml.InnerText;
            LicSrvcUrl urls = LicSrvcUrl.Load(Forms.Product);
            urls.NetworkURL = NetworkUrl;
            urls.Save();

            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LicenseServer.exe");
            process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" 7457 7466") { UseShellExecute = false, RedirectStandardOutput = true });
            process.OutputDataReceived += (s, e) => { lock (requests) if (e.Data != null) requests.Add(e.Data); };
            process.BeginOutputReadLine();
            Assert.True(WaitFor("Refusing"));
        }

        /// <summary>
        /// Whether the stand-in printed a line holding all the parts, within a few seconds.
        /// </summary>
        internal bool WaitFor(params string[] parts)
        {
            for (int i = 0; i < 50; i++)
            {
                lock (requests)
                    if (requests.Any(line => parts.All(line.Contains)))
                        return true;
                Thread.Sleep(100);
            }
            return false;
        }

        internal int Count(string part)
        {
            Thread.Sleep(300);
            lock (requests)
                return requests.Count(line => line.Contains(part));
        }

        internal void Clear()
        {
            lock (requests)
                requests.Clear();
        }

        public void Dispose()
        {
            process.Kill();
        }
    }

    /// <summary>
    /// Answers the modal dialogs that a test's clicks bring up, on the test's own thread: each
    /// message box is recorded and closed, each other dialog gets the next scripted step (or is
    /// cancelled when there is none).
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        internal readonly List<string> Messages = new List<string>();
        internal readonly List<Form> Seen = new List<Form>();
        private readonly Queue<Action<Form>> steps;
        private bool busy;
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };

        internal Dialogs(params Action<Form>[] steps)
        {
            this.steps = new Queue<Action<Form>>(steps);
            timer.Tick += OnTick;
            timer.Start();
        }

        private void OnTick(object sender, EventArgs e)
        {
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !(f is DlgPleaseWait));
            if (top == null)
                return;
            if (top.GetType().Name == "MessageBoxForm")
            {
                Messages.Add(Forms.Get<string>(top, "msgbox_text"));
                top.Close();
                return;
            }
            if (busy)
                return;
            Seen.Add(top);
            if (steps.Count == 0)
            {
                top.Close();
                return;
            }
            // Run outside this tick, so that the timer can close the message boxes the step opens.
            Action<Form> step = steps.Dequeue();
            busy = true;
            top.BeginInvoke((Action)(() =>
            {
                try
                {
                    step(top);
                }
                finally
                {
                    busy = false;
                }
            }));
        }

        internal static void Click(Control owner, string button)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Forms.Get<Button>(owner, button), new object[] { EventArgs.Empty });
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
