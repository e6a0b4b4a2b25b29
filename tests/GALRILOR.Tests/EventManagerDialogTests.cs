using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows.Forms;
using VELVIVEX.GALRILOR.UI;
using VELVIVEX.NEWAEM.Foundation;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace GALRILOR.Tests
{
    // Alone: the dialogs hold the server's data, which the other tests change.
    [CollectionDefinition("EventManagerDialog", DisableParallelization = true)]
    public class EventManagerDialogCollection { }

    /// <summary>
    /// The Event Manager dialog as EventHost's dashboard opens it, against EventHostTests' server
    /// (one per process) and the UI plug-ins it registered; each test uses its own events.
    /// </summary>
    [Collection("EventManagerDialog")]
    public class EventManagerDialogTests
    {
        static readonly ActionDescriptor LOG_WRITE = new ActionDescriptor("Log", "Write");

        [Fact]
        public void TreeListsTheServersSourcesAndSinksShowsThePanelAndRestoresTheSelection()
        {
            EventHostTests.Run("create gd VideoMode");
            OnUIThread(() =>
            {
                Form form = Open();
                TreeView tree = Find<TreeView>(form).Single();
                Assert.Equal(Host.GetSources().Select(s => s.Name), Names(tree.Nodes["EventsRootNode"].Nodes));
                Assert.Equal(new[] { "Log" }, Names(tree.Nodes["ActionsRootNode"].Nodes));

                tree.SelectedNode = tree.Nodes["EventsRootNode"].Nodes["GD source"];
                Assert.Equal(Events("GD source").Select(e => e.Name), Names(PanelList(form).Items));
                form.Close();

                form = Open();
                Assert.Equal("GD source", Find<TreeView>(form).Single().SelectedNode.Name);
                Assert.Contains("VideoMode", Names(PanelList(form).Items));
                form.Close();
            });
        }

        [Fact]
        public void BindingAnEEUEventToTheLogActionAndApplyingMakesTheServerLogItUntilUnbound()
        {
            EventHostTests.Run("create eeu EEU:41");
            OnUIThread(() =>
            {
                Form form = Open();
                Bindings(form, "EEU:41", "Write", "&Bind", "&Ok");
                Assert.Equal("", EventHostTests.Run("eeu 41 2"));
                Click(form, "&Apply");
                Assert.Contains("Log.Write \"EEU:41\" EventType=EEU EventID=41 ExtraID=2", EventHostTests.Run("eeu 41 2"));
                Assert.Equal(Bound, PanelList(form).Items["EEU:41"].BackColor);

                Bindings(form, "EEU:41", "Write", "&Unbind", "&Ok");
                Click(form, "&Apply");
                Assert.Equal("", EventHostTests.Run("eeu 41 3"));
                form.Close();
            });
        }

        [Fact]
        public void CancelInTheBindingsDialogDropsItsChanges()
        {
            EventHostTests.Run("create eeu EEU:42");
            OnUIThread(() =>
            {
                Form form = Open();
                Bindings(form, "EEU:42", "Write", "&Bind", "&Cancel");
                Assert.False(Find<Button>(form).Single(b => b.Text == "&Apply").Enabled);
                Click(form, "&Ok");
                Assert.Equal("", EventHostTests.Run("eeu 42 1"));
                Assert.Empty(Host.GetBoundActions(Events("EEU source").Single(e => e.Name == "EEU:42")));
            });
        }

        [Fact]
        public void ShowBoundOnlyAndShowAllListWhatTheServerHoldsWithBoundItemsMarked()
        {
            EventHostTests.Run("create eeu EEU:43", "bind eeu EEU:43", "create eeu EEU:44", "create gd Overdriver", "bind gd Overdriver", "create audio", "bind audio");
            // What the server holds for the action: each source's events, and those bound to it.
            var all = Host.GetSources().Where(s => Events(s.Name).Any()).Select(s => s.Name + ": " + string.Join(", ", Events(s.Name).Select(e => e.Name))).ToList();
            var bound = Host.GetBoundEvents(LOG_WRITE).Select(b => b.SourceName + "." + b.EventName).OrderBy(b => b).ToList();
            OnUIThread(() =>
            {
                Form form = Open();
                Select(Find<TreeView>(form).Single(), "ActionsRootNode", "Log");
                Select(PanelList(form), "Write");
                ShowBindings(form, dialog =>
                {
                    // Bound only first: it lists events of sources no panel has loaded yet.
                    Find<CheckBox>(dialog).Single().Checked = true;
                    var showAll = Find<ComboBox>(dialog).Single();
                    showAll.SelectedIndex = showAll.Items.Count - 1;
                    Assert.Equal("Show All", showAll.Text);
                    Assert.Equal(bound, Items(Find<TreeView>(dialog).Single()).Select(e => e.Parent.Name + "." + e.Name).OrderBy(b => b));

                    Find<CheckBox>(dialog).Single().Checked = false;
                    TreeView list = Find<TreeView>(dialog).Single();
                    Assert.Equal(all, list.Nodes.Cast<TreeNode>().Select(s => s.Text + ": " + string.Join(", ", Names(s.Nodes))));
                    Assert.Equal(bound, Items(list).Where(e => e.BackColor == Bound).Select(e => e.Parent.Name + "." + e.Name).OrderBy(b => b));
                    Click(dialog, "&Ok");
                });
                form.Close();
            });
        }

        [Fact]
        public void AChangeByAnotherClientMakesTheDialogReportStaleDataAndClose()
        {
            EventHostTests.Run("create eeu EEU:45");
            OnUIThread(() =>
            {
                Form form = Open();
                Bindings(form, "EEU:45", "Write", "&Bind", "&Ok");

                // Another client (the server's own command, without this dialog's watcher).
                object watcher = CallContext.GetData(GALRILORDataChangeWatcher.DATA_CHANGE_WATCHER_KEY);
                CallContext.FreeNamedDataSlot(GALRILORDataChangeWatcher.DATA_CHANGE_WATCHER_KEY);
                EventHostTests.Run("create eeu EEU:46");
                CallContext.SetData(GALRILORDataChangeWatcher.DATA_CHANGE_WATCHER_KEY, watcher);

                string caption = null;
                WhenShown(box => { caption = box.Text; box.Close(); });
                Click(form, "&Apply");
                Assert.Equal("Error", caption);
                Assert.False(form.Visible);
                Assert.Equal("", EventHostTests.Run("eeu 45 1"));
            });
        }

        #region Driving the dialogs
        static readonly System.Drawing.Color Bound = System.Drawing.Color.Cyan;

        static EventHost.EventManager Host
        {
            get { return EventHostTests.Host_.Manager; }
        }

        static EventDescriptor[] Events(string source)
        {
            return Host.GetSourceEvents(Host.GetSource(source).Descriptor);
        }

        /// <summary>
        /// Runs the dialog's part on a thread of its own, as the dashboard does, so its watcher and
        /// message loop stay there; an error in a handler fails the test, and so does a hang.
        /// </summary>
        static void OnUIThread(Action body)
        {
            Exception error = null;
            ThreadExceptionEventHandler handlerError = (s, e) => error = error ?? e.Exception;
            Thread thread = new Thread(() =>
            {
                Application.ThreadException += handlerError;
                try { body(); }
                catch (Exception ex) { error = error ?? ex; }
                foreach (Form form in OwnForms().ToList())
                    form.Dispose();
                Application.ThreadException -= handlerError;
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            // Mono's modal loop disables every open form of the process, also those that other
            // tests' UI threads own (the wizard's), and each UI thread's loop handles X events of
            // the others' windows (the EEU monitor's too): left off for the rest of the run.
            Control.CheckForIllegalCrossThreadCalls = false;
            thread.Start();
            Assert.True(thread.Join(60000), "The dialog did not return within a minute.");
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        static Form Open()
        {
            Form form = new AceEventManagerForm();
            // Expanded before it shows: Mono's TreeView, expanding a node on screen, waits for an X
            // event that the EEU monitor's message loop in this process can take first.
            Find<TreeView>(form).Single().ExpandAll();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Selects the item in the tree's panel, opens Bindings, selects the other end in the
        /// dialog's first plug-in panel and clicks the buttons.
        /// </summary>
        static void Bindings(Form form, string item, string other, params string[] buttons)
        {
            Select(Find<TreeView>(form).Single(), "EventsRootNode", "EEU source");
            Select(PanelList(form), item);
            ShowBindings(form, dialog =>
            {
                Find<CheckBox>(dialog).Single().Checked = false;
                Select(Find<ListView>(dialog).Single(), other);
                foreach (string button in buttons)
                    Click(dialog, button);
            });
        }

        /// <summary>
        /// Clicks Bindings; drive acts on the modal dialog once it is shown.
        /// </summary>
        static void ShowBindings(Form form, Action<Form> drive)
        {
            WhenShown(drive);
            Find<ToolStrip>(form).Single().Items.Cast<ToolStripItem>().Single(b => b.Text == "&Bindings").PerformClick();
        }

        /// <summary>
        /// Once a modal form opens over the others, drive acts on it (and closes it on failure).
        /// </summary>
        static void WhenShown(Action<Form> drive)
        {
            int openForms = OwnForms().Count();
            DateTime deadline = DateTime.Now.AddSeconds(20);
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form dialog = OwnForms().Skip(openForms).FirstOrDefault(f => f.Visible);
                if (dialog == null && DateTime.Now < deadline)
                    return;
                timer.Dispose();
                if (dialog == null)
                    throw new TimeoutException("No dialog opened.");
                try
                {
                    drive(dialog);
                }
                catch
                {
                    dialog.Close();
                    throw;
                }
            };
            timer.Start();
        }

        /// <summary>
        /// The open forms of this thread.
        /// </summary>
        static IEnumerable<Form> OwnForms()
        {
            return Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired);
        }

        static void Select(TreeView tree, string root, string node)
        {
            tree.SelectedNode = tree.Nodes[root].Nodes[node];
        }

        static void Select(ListView list, string item)
        {
            list.Items[item].Selected = true;
        }

        static void Click(Form form, string text)
        {
            Find<Button>(form).Single(b => b.Text == text).PerformClick();
        }

        /// <summary>
        /// The list of the plug-in panel the Event Manager shows.
        /// </summary>
        static ListView PanelList(Form form)
        {
            return Find<ListView>(form).Single();
        }

        static IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                if (control is T)
                    yield return (T)control;
                foreach (T child in Find<T>(control))
                    yield return child;
            }
        }

        static IEnumerable<string> Names(System.Collections.IEnumerable items)
        {
            return items.Cast<object>().Select(i => i is TreeNode ? ((TreeNode)i).Name : ((ListViewItem)i).Name);
        }

        static IEnumerable<TreeNode> Items(TreeView tree)
        {
            return tree.Nodes.Cast<TreeNode>().SelectMany(s => s.Nodes.Cast<TreeNode>());
        }
        #endregion
    }
}
