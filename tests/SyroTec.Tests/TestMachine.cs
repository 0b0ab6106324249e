using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Windows.Forms;
using Microsoft.Win32;
using SyroTec.Models;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SyroTec.Tests
{
    /// <summary>
    /// The tests' own machine: a Mono registry in a temporary folder (set before the first
    /// registry access, and inherited by every program the tests start), folders beside it, and
    /// the program run as a user runs it. Needs the setup of the README: the update server and
    /// InstallUtil stand-ins.
    /// </summary>
    public abstract class MachineTest : IDisposable
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "syrotec-tests-" + Guid.NewGuid().ToString("N"));
        static readonly string ServicesFolder = Path.Combine(Root, "registry", "LocalMachine", "system", "currentcontrolset", "services");
        readonly List<string> installed = new List<string>();

        static MachineTest()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
            Directory.CreateDirectory(ServicesFolder);
        }

        protected MachineTest()
        {
            RemoveSetups();
        }

        /// <summary>
        /// Removes the setups downloaded beside the program, which under the test host is the
        /// test host's folder.
        /// </summary>
        static void RemoveSetups()
        {
            foreach (string folder in new[] { "SetupFiles", "SetupFiles2" })
            {
                if (Directory.Exists(Path.Combine(Application.StartupPath, folder)))
                    Directory.Delete(Path.Combine(Application.StartupPath, folder), true);
            }
        }

        /// <summary>
        /// Downloads the service version 2 package for dbVersion beside the program as
        /// frmDownloadProgress does.
        /// </summary>
        protected static void Setup(string dbVersion)
        {
            InstallItem item = new InstallItem(0, dbVersion, "20", dbVersion, VersionType.MelrefenService) { ServiceVersion = 2 };
            item.LocalPath = Path.Combine(Application.StartupPath, "SetupFiles2", dbVersion);
            tools.PrepareLocalPath(item.LocalPath);
            tools.DownloadFile("20", Path.Combine(item.LocalPath, item.FileName), item);
            tools.WriteVersionInfo(item);
        }

        public static string Folder(string name)
        {
            return Directory.CreateDirectory(Path.Combine(Root, name)).FullName;
        }

        /// <summary>
        /// Runs SyroTec.exe with mono and returns its exit code and console output.
        /// </summary>
        public static (int exit, string output) Run(params string[] args)
        {
            using (Process p = new Process())
            {
                p.StartInfo.FileName = "mono";
                p.StartInfo.Arguments = "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SyroTec.exe") + "\" " + string.Join(" ", args);
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardOutput = true;
                p.Start();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return (p.ExitCode, output);
            }
        }

        /// <summary>
        /// Installs a server from the update server's package for dbVersion the way the console
        /// install does, to be stopped and removed after the test.
        /// </summary>
        protected string Install(string name, string dbVersion, int messagePort, int serviceVersion = 2)
        {
            InstallItem item = new InstallItem { dbVersion = dbVersion, ServiceVersion = serviceVersion };
            string zip = Path.Combine(Folder("packages"), name + ".zip");
            MelrefenServerSettings settings = new MelrefenServerSettings
            {
                ServiceName = name,
                InstallPath = Folder(name),
                DatabasePath = Folder(name + "-db"),
                DocumentPath = Root,
                MelrefenPort = messagePort + 20000,
                ServerPort = messagePort
            };
            tools.DownloadFile("20", zip, item);
            tools.ExtractZip(zip, settings.InstallPath);
            Xunit.Assert.Equal(0, tools.InstallService(name, settings.InstallPath));
            tools.SetServiceParameter(name);
            tools.WriteRegistrySettings(settings, item);
            Track(name);
            return settings.InstallPath;
        }

        /// <summary>
        /// Marks a service that the test installs, to be stopped and removed after it.
        /// </summary>
        protected void Track(string name)
        {
            installed.Add(name);
        }

        public void Dispose()
        {
            RemoveSetups();
            foreach (string name in installed)
            {
                try
                {
                    using (ServiceController service = new ServiceController(name))
                    {
                        if (service.Status == ServiceControllerStatus.Running)
                            service.Stop();
                    }
                }
                catch (InvalidOperationException)
                {
                    // Not registered, or already removed by the test.
                }
                Registry.LocalMachine.DeleteSubKeyTree(@"SYSTEM\CurrentControlSet\Services\" + name, false);
            }
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        /// <summary>
        /// Calls a form's event handler, as a click does.
        /// </summary>
        public static void Click(object form, string handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Runs a piece of window code on this thread while a timer answers each message box with the
    /// given answer (keeping its text) and runs each step in turn, once the one before returned
    /// true. After a minute every open window is closed, so a test that waits for ever fails.
    /// </summary>
    public sealed class Ui
    {
        public readonly List<string> Messages = new List<string>();

        public static Ui Run(Action body, DialogResult answer = DialogResult.OK, params Func<bool>[] steps)
        {
            Ui ui = new Ui();
            HashSet<Form> answered = new HashSet<Form>();
            int next = 0;
            DateTime deadline = DateTime.Now.AddMinutes(1);
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (DateTime.Now > deadline)
                            form.BeginInvoke(new Action(form.Close));
                        else if (form.GetType().Name == "MessageBoxForm" && form.Visible && answered.Add(form))
                        {
                            ui.Messages.Add(MachineTest.Field<string>(form, "msgbox_text"));
                            Button button = form.Controls.OfType<Button>().FirstOrDefault(b => b.Text == answer.ToString()) ?? form.Controls.OfType<Button>().First();
                            form.BeginInvoke(new Action(button.PerformClick));
                        }
                    }
                    if (next < steps.Length && steps[next]())
                        next++;
                };
                timer.Start();
                body();
            }
            Xunit.Assert.True(DateTime.Now < deadline, "Vinduet ble ikke ferdig: " + string.Join(" | ", ui.Messages));
            return ui;
        }
    }
}
