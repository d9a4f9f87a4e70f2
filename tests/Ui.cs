// Test helpers: one WinForms thread for all tests, the host example created as at start, and a
// watcher that answers message boxes (recording their text) so that modal dialogs don't block.
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using AtomHost;
using AtomPluginNet;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public static class Ui
    {
        private static readonly Control Marshaller;

        // Mono takes Application.StartupPath from the first command-line argument, which under the
        // test runner is the runner's own folder: point it at the folder of the tests, where the
        // host example, Plugins/ and ini/ are, as if the host example had been started there.
        [DllImport("__Internal")]
        private static extern int mono_runtime_set_main_args(int argc, string[] argv);

        /// <summary>Runs when the test assembly loads, so every test sees the program folder, also those that don't use Ui.</summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Start() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Ui).TypeHandle);

        static Ui()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            mono_runtime_set_main_args(1, new[] { Path.Combine(folder, "AtomHost.exe") });
            Directory.SetCurrentDirectory(folder);
            Control created = null;
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                created = new Control();
                created.CreateControl();
                var _ = created.Handle;
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            Marshaller = created;
        }

        /// <summary>
        /// Runs the test body on the WinForms thread. The garbage of the tests before is finalized
        /// first, while this thread waits: the closed hosts leave many fonts behind, and the finalizer
        /// thread freeing them beside the window thread has aborted the test host inside libgdiplus
        /// (a double free in fontconfig).
        /// </summary>
        public static void Run(Action body)
        {
            Exception error = null;
            Marshaller.Invoke(new Action(() =>
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
                try { body(); } catch (Exception e) { error = e; }
            }));
            if (error != null) throw new Exception(error.Message, error);
        }

        /// <summary>Pumps the message loop until the condition holds; false on timeout.</summary>
        public static bool WaitUntil(Func<bool> condition, int milliseconds = 30000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static void Pump(int milliseconds) => WaitUntil(() => false, milliseconds);

        public static HostForm StartHost()
        {
            var host = new HostForm();
            host.Show();
            return host;
        }

        public static AtomPluginNetBaseClass Show(HostForm host, string internalName)
        {
            var plugin = host.Find(internalName);
            host.ShowPlugin(plugin);
            Application.DoEvents();
            return plugin;
        }

        public static T Get<T>(Control root, string name) where T : Control =>
            (T)root.Controls.Find(name, true).Single();

        public static object Field(object target, string name) =>
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);

        public static object Call(object target, string name, params object[] args) =>
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
    }

    /// <summary>Closes every message box shown while it lives and keeps their texts.</summary>
    public sealed class MessageBoxes : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 50 };

        public MessageBoxes()
        {
            _timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.GetType().Name != "MessageBoxForm") continue;
                    var text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(form) as string;
                    Texts.Add(form.Text + ": " + text);
                    form.Close();
                }
            };
            _timer.Start();
        }

        public void Dispose() => _timer.Dispose();
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>net48 lacks the attribute; the compiler only needs its name.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}
