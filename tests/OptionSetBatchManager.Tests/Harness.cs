/*
 * Test helpers that run a CrmServer process under mono on a free loopback port and drive MainForm
 * and its dialogs from the test thread, reading private fields by reflection. Ui owns a Windows
 * Forms timer that answers each modal window once and records its caption; modal windows run their
 * own message loop and WaitFor pumps messages, so the timer keeps ticking while the program waits
 * on a dialog. Tests create CrmStandIn first, pass its Url to Ui, and call Open before any member
 * that reads the form. Test parallelization is off for the assembly, so one server and one set of
 * forms run at a time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OptionSetBatchManager.Tests
{
    /// <summary>The CRM stand-in of stubs/CrmServer, started on a free loopback port.</summary>
    public sealed class CrmStandIn : IDisposable
    {
        private readonly Process _process;

        public CrmStandIn(string dataFile = "sample-data.xml")
        {
            // Binding to port 0 lets the system choose a free port; the listener is stopped again
            // before the server is started on it.
            int port = FreePort();
            Url = "http://127.0.0.1:" + port;
            var ready = new ManualResetEvent(false);
            // The working directory is the test output folder, so CrmServer.exe and a relative
            // data file name such as sample-data.xml are resolved there.
            _process = new Process()
            {
                StartInfo = new ProcessStartInfo("mono", string.Format("CrmServer.exe \"{0}\" {1}", dataFile, port))
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
                }
            };
            // Any line written to standard output counts as the server being ready; later lines
            // set the event again to no effect.
            _process.OutputDataReceived += (sender, e) => ready.Set();
            _process.Start();
            _process.BeginOutputReadLine();
            // Fails the test if no output arrives within 30 seconds.
            Assert.True(ready.WaitOne(30000), "the CRM stand-in did not start");
        }

        public string Url { get; private set; }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            // Kill ends the server at once; Dispose then releases the process handle.
            _process.Kill();
            _process.Dispose();
        }
    }

    /// <summary>Drives the program's forms on the test's thread, answering every modal window that opens.</summary>
    public sealed class Ui : IDisposable
    {
        /// <summary>
        /// This timer ticks on the thread that pumps messages, so answering dialogs and touching
        /// controls happen on the UI thread without Invoke.
        /// </summary>
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer() { Interval = 50 };
        /// <summary>
        /// HashSet.Add returns false for a form seen before, so each modal window is handled on its
        /// first tick only.
        /// </summary>
        private readonly HashSet<Form> _answered = new HashSet<Form>();

        public Ui(string loginUrl)
        {
            _timer.Tick += (sender, e) =>
            {
                // ToList takes a snapshot, because answering a dialog closes it and changes
                // Application.OpenForms.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(c => c.Modal && _answered.Add(c)).ToList())
                {
                    Captions.Add(dialog.Text);
                    if (dialog is LoginForm)
                    {
                        Field<TextBox>(dialog, "txtServerURL").Text = loginUrl;
                        // A null loginUrl clears the URL and presses Cancel instead of Connect.
                        Field<Button>(dialog, loginUrl == null ? "btnCancel" : "btnConnect").PerformClick();
                    }
                    else
                    {
                        // Setting DialogResult on a modal form closes it and makes ShowDialog
                        // return Reply.
                        dialog.DialogResult = Reply;
                    }
                }
            };
            _timer.Start();
        }

        public List<string> Captions { get; } = new List<string>();

        /// <summary>
        /// Defaults to No; tests that must accept a Confirm window set Yes.
        /// </summary>
        public DialogResult Reply { get; set; } = DialogResult.No;

        public MainForm Form { get; private set; }

        public static T Field<T>(object owner, string name)
        {
            // A wrong name makes GetField return null and the call throw NullReferenceException; a
            // wrong T throws InvalidCastException.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        public MainForm Open()
        {
            // The login dialog opens and is answered before Open returns, as the first test checks
            // through Captions.
            Form = new MainForm();
            Form.Show();
            return Form;
        }

        public T Get<T>(string name)
        {
            return Field<T>(Form, name);
        }

        public void Click(string button)
        {
            Get<Button>(button).PerformClick();
        }

        public void Type(string textBox, string text)
        {
            Get<TextBox>(textBox).Text = text;
        }

        public void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(60), "timed out; windows answered: " + string.Join(" | ", Captions));
                // DoEvents lets the timer tick and lets work posted back to the UI thread run;
                // without it no condition that depends on the form could change.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public void WaitForCaption(string caption)
        {
            WaitFor(() => Captions.Contains(caption));
        }

        public string Output
        {
            get { return Get<RichTextBox>("txtOutput").Text; }
        }

        /// <summary>The option list as "label=value, …".</summary>
        public string Options
        {
            // SubItems[1] is the second column, read as the option value.
            get { return string.Join(", ", Get<ListView>("lstOptionSetItems").Items.Cast<ListViewItem>().Select(c => c.Text + "=" + c.SubItems[1].Text)); }
        }

        /// <summary>The tree as "parent[child,child] …", by tag (by text where there is no tag), ticked nodes marked with *.</summary>
        public string Tree
        {
            get
            {
                Func<TreeNode, string> name = c => (c.Tag ?? c.Text) + (c.Checked ? "*" : "");
                return string.Join(" ", Get<TreeView>("tvOptionSets").Nodes.Cast<TreeNode>().Select(c => name(c) + "[" + string.Join(",", c.Nodes.Cast<TreeNode>().Select(name)) + "]"));
            }
        }

        public TreeNode Node(string path)
        {
            string[] names = path.Split('/');
            // Single throws when no node or more than one matches; top-level nodes match by Tag or
            // Text, but children by Tag only.
            TreeNode parent = Get<TreeView>("tvOptionSets").Nodes.Cast<TreeNode>().Single(c => (c.Tag ?? c.Text).Equals(names[0]));
            return names.Length == 1 ? parent : parent.Nodes.Cast<TreeNode>().Single(c => c.Tag.Equals(names[1]));
        }

        /// <summary>Selects a tree node and waits until the list shows the option set it names.</summary>
        public void Select(string path, string expectedOptions)
        {
            Get<TreeView>("tvOptionSets").SelectedNode = Node(path);
            WaitFor(() => Options == expectedOptions);
        }

        /// <summary>Ticks or unticks a node as a mouse click does.</summary>
        public void Tick(string path, bool check)
        {
            TreeNode node = Node(path);
            node.Checked = check;
            // Setting Checked from code raises AfterCheck with TreeViewAction.Unknown, so the
            // handler is called again with ByMouse to get the action a user click gives.
            typeof(MainForm).GetMethod("tvOptionSets_AfterCheck", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Form, new object[] { node.TreeView, new TreeViewEventArgs(node, TreeViewAction.ByMouse) });
        }

        /// <summary>Presses a Retrieve button and waits until loading is over.</summary>
        public void Retrieve(string button)
        {
            Click(button);
            // Returns only once the progress bar is hidden again.
            WaitFor(() => !Get<ToolStripProgressBar>("progressBarLoading").Visible);
        }

        public void RetrieveAll(bool onlyCustom, bool includeGlobal)
        {
            Get<CheckBox>("chkOnlyCustomAttribute").Checked = onlyCustom;
            Get<CheckBox>("chkIncludeGlobalOptionSet").Checked = includeGlobal;
            Retrieve("btnRetrieveAllOptionSets");
        }

        public void Dispose()
        {
            // The timer goes first, so no tick runs against a disposed form.
            _timer.Dispose();
            if (Form != null)
            {
                Form.Dispose();
            }
        }
    }
}
