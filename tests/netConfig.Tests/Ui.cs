using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using netConfig;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace netConfig.Tests
{
    /// <summary>
    /// Runs the program as its start does, on a thread of its own, against a stand-in module on a
    /// port of the test's own. Dialogs that the program opens are answered by the test's handler.
    /// </summary>
    public class Ui : IDisposable
    {
        private static int nextPort = 21000 + Process.GetCurrentProcess().Id % 1000 * 20;
        public readonly int Port = Interlocked.Increment(ref nextPort);
        public ModuleStandIn.ModuleStandIn Module;
        public HomePage Home;
        public DeviceList List { get { return HomePage.netform; } }
        /// <summary>
        /// Texts of the message boxes and titles of the dialogs answered so far: the modal forms and
        /// the notices that the program shows without blocking (SaveHint, outtime).
        /// </summary>
        public readonly List<string> Dialogs = new List<string>();
        private Func<Form, bool> answer = f => false;

        public Ui(bool old = false)
        {
            Module = new ModuleStandIn.ModuleStandIn("127.0.0.2", Port, old);
            Module.Start();
        }

        /// <summary>
        /// The body runs on the one thread that all tests share, as all of the program runs on its
        /// main thread (posts to the UI go to the thread that first made a control); the first
        /// step is the program's start (new HomePage).
        /// </summary>
        public void Run(Action body)
        {
            OnUiThread(() =>
            {
                DeviceList.firstFlag = 0;
                E810NetCfg.writeCmdCnt = 0;
                DeviceList.search.searchPort = Port.ToString();
                DeviceList.search.searchCmd = "www.ixlator.com";
                Home = new HomePage();
                Home.Show();
                System.Windows.Forms.Timer dialogs = new System.Windows.Forms.Timer();
                dialogs.Interval = 50;
                dialogs.Tick += (s, e) => AnswerDialogs();
                dialogs.Start();
                try
                {
                    body();
                }
                finally
                {
                    dialogs.Stop();
                    List.UdpserverStop();
                    if (DeviceList.xServer1 != null)
                    {
                        DeviceList.UdpserverStop1();
                    }
                    // Disposed here, on its thread: Mono's finalizers of toolbar controls fail
                    // once drawing has shut down. The settings window is a form of its own, and
                    // its link check timer would go on into the next test.
                    Home.Dispose();
                    DeviceList.newDevice.Dispose();
                }
            });
        }

        /// <summary>
        /// Runs the body on the one thread that all tests share. The first form that the program
        /// makes (DeviceList's static search window) binds Mono's posts to the UI to its thread, so
        /// a test that touches DeviceList runs here too.
        /// </summary>
        public static void OnUiThread(Action body)
        {
            Exception error = null;
            lock (work)
            {
                if (uiThread == null)
                {
                    uiThread = new Thread(() =>
                    {
                        while (true)
                        {
                            work.Take()();
                        }
                    });
                    uiThread.IsBackground = true;
                    uiThread.SetApartmentState(ApartmentState.STA);
                    uiThread.Start();
                }
            }
            ManualResetEvent done = new ManualResetEvent(false);
            work.Add(() =>
            {
                try
                {
                    body();
                }
                catch (Exception e)
                {
                    error = e;
                }
                done.Set();
            });
            done.WaitOne();
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        private static Thread uiThread;

        /// <summary>Sets how the next dialogs are answered: the handler returns true once done.</summary>
        public void OnDialog(Func<Form, bool> handler)
        {
            answer = handler;
        }

        private void AnswerDialogs()
        {
            List<Form> forms = new List<Form>();
            foreach (Form form in Application.OpenForms)
            {
                forms.Add(form);
            }
            foreach (Form form in forms)
            {
                if ((form.Modal || form is SaveHint || form is outtime) && form.Visible && !answeredForms.Contains(form))
                {
                    Dialogs.Add(form.Text + "|" + MessageOf(form) + TextOf(form));
                    answeredForms.Add(form);
                    if (!answer(form))
                    {
                        form.Close();
                    }
                }
            }
        }

        private readonly HashSet<Form> answeredForms = new HashSet<Form>();

        /// <summary>Mono's message box draws its text instead of holding it in a control.</summary>
        private static string MessageOf(Form form)
        {
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return text == null ? "" : text.GetValue(form) + "|";
        }

        private static string TextOf(Control control)
        {
            string text = "";
            foreach (Control c in control.Controls)
            {
                text += c.Text + "|" + TextOf(c);
            }
            return text;
        }

        /// <summary>Lets the program's posted work and timers run until done() or the time is up.</summary>
        public static bool Pump(Func<bool> done, int ms = 3000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Application.DoEvents();
            return done();
        }

        /// <summary>Clicks a toolbar button of the device list by its text.</summary>
        public void Click(string text)
        {
            foreach (Control c in List.Controls)
            {
                ToolStrip strip = c as ToolStrip;
                if (strip != null)
                {
                    foreach (ToolStripItem item in strip.Items)
                    {
                        if (item.Text.Trim() == text)
                        {
                            item.PerformClick();
                            return;
                        }
                    }
                }
            }
            throw new ArgumentException("no button " + text);
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>The list's rows, each as its column texts joined by "|".</summary>
        public List<string> Rows()
        {
            List<string> rows = new List<string>();
            foreach (ListViewItem item in List.listView1.Items)
            {
                List<string> cells = new List<string>();
                foreach (ListViewItem.ListViewSubItem sub in item.SubItems)
                {
                    cells.Add(sub.Text);
                }
                rows.Add(string.Join("|", cells));
            }
            return rows;
        }

        public void Dispose()
        {
            Module.Stop();
        }
    }
}
