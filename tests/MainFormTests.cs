/*
 * xUnit tests that open MainForm as the program does and check its list, buttons, editor, sorting,
 * refresh, favourites file and about box. The checks run against a registry store that is copied
 * fresh from a seed folder before each test. The static constructor points the Mono registry path
 * and the XDG data folder into one temporary root. Each test's constructor wipes that root, copies
 * the seed in and starts a timer that records and closes message boxes, and Dispose closes the
 * forms the test showed. Tests run one at a time because they share the root and these environment
 * variables.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ServiceController.Tests
{
    /// <summary>
    /// Drives the real MainForm as Program.Main shows it, on a fresh copy of stubs/seed as the
    /// registry store, with the favourites file in a folder of the run's own.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// The same path under HKEY_LOCAL_MACHINE that the program and the stub use; the trailing
        /// backslash lets a service name be appended directly.
        /// </summary>
        private const string SERVICES_KEY = @"SYSTEM\CurrentControlSet\Services\";
        private static readonly string Root = Path.Combine(Path.GetTempPath(), "ServiceControllerTests");
        /// <summary>
        /// This is where the tests expect MainForm to keep the ticked services, under the data
        /// folder set below.
        /// </summary>
        private static readonly string FavoritesFile = Path.Combine(Root, "data", "ServiceController", "FavoriteServices.xml");
        private readonly List<Form> _forms = new List<Form>();
        private readonly List<string> _messages = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so it still fires while a modal message
        /// box runs its own message loop.
        /// </summary>
        private readonly System.Windows.Forms.Timer _messageBoxCloser = new System.Windows.Forms.Timer { Interval = 50 };

        /// <summary>
        /// Runs once, before the first test creates a form, so every registry and data-folder
        /// access in the run goes to the temporary root.
        /// </summary>
        static MainFormTests()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "data"));
        }

        public MainFormTests()
        {
            // Removes what the previous test left, including the favourites file and any registry
            // changes.
            if (Directory.Exists(Root))
            {
                Directory.Delete(Root, true);
            }
            string seed = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed");
            foreach (string file in Directory.GetFiles(seed, "*", SearchOption.AllDirectories))
            {
                // Each seed file keeps its relative path under Root/registry: Substring drops the
                // seed path and the separator after it, so seed/a/b becomes Root/registry/a/b.
                string target = Path.Combine(Root, "registry", file.Substring(seed.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            // MessageBox is modal: close each one as it opens and keep its text.
            _messageBoxCloser.Tick += (sender, e) =>
            {
                // The form type name MessageBoxForm and its private field msgbox_text are read by
                // reflection. ToList copies the matches first, because Close changes OpenForms
                // during the loop.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => form.GetType().Name == "MessageBoxForm").ToList())
                {
                    _messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            _messageBoxCloser.Start();
        }

        public void Dispose()
        {
            _forms.ForEach(form => form.Close());
            _messageBoxCloser.Dispose();
        }

        [Fact]
        public void ListsEveryServiceWithColouredStatusAndStartupType()
        {
            // With no favourites file yet, all five seed services are listed and the all-services
            // box is ticked. Each row is the display name, service name, status and startup type
            // joined by |.
            ListView list = List(ShowMainForm());

            Assert.True(Find<CheckBox>(list.FindForm(), "AllServicesCheckBox").Checked);
            Assert.Equal(new[] { "Audio|audiosrv|Running|Automatic", "DHCP Client|dhcp|Running|Automatic", "Fax|fax|Stopped|Disabled", "iSCSI Initiator|msiscsi|Stopped|Manual", "Print Spooler|spooler|Paused|Automatic" }, Rows(list));
            // Status cells are expected to be green for Running, red for Stopped and yellow for
            // Paused.
            Assert.Equal(Color.Green, StatusCell(list, "audiosrv").BackColor);
            Assert.Equal(Color.Red, StatusCell(list, "fax").BackColor);
            Assert.Equal(Color.Yellow, StatusCell(list, "spooler").BackColor);
            Assert.Empty(_messages);
        }

        [Fact]
        public void TickedServicesAreKeptAsFavouritesAcrossRuns()
        {
            MainForm form = ShowMainForm();
            ListView list = List(form);
            list.Items["fax"].Checked = true;
            list.Items["dhcp"].Checked = true;
            // Clearing the all-services box narrows the list to the ticked rows, keeping their
            // order.
            Find<CheckBox>(form, "AllServicesCheckBox").Checked = false;
            Assert.Equal(new[] { "DHCP Client|dhcp|Running|Automatic", "Fax|fax|Stopped|Disabled" }, Rows(list));

            // Closing the form must write the favourites file, and a new form then starts in the
            // favourites view with the same two rows.
            form.Close();
            Assert.True(File.Exists(FavoritesFile));
            MainForm again = ShowMainForm();

            Assert.False(Find<CheckBox>(again, "AllServicesCheckBox").Checked);
            Assert.Equal(new[] { "DHCP Client|dhcp|Running|Automatic", "Fax|fax|Stopped|Disabled" }, Rows(List(again)));
        }

        [Fact]
        public void ButtonsControlTheSelectedServiceAndTheRowFollows()
        {
            MainForm form = ShowMainForm();
            ListView list = List(form);
            // The enabled buttons follow the selected service: only Stop for the running dhcp, and
            // Stop and Pause for the running audiosrv.
            list.Items["dhcp"].Selected = true;
            Assert.Equal("Stop", EnabledButtons(form));
            list.Items["audiosrv"].Selected = true;
            Assert.Equal("Stop Pause", EnabledButtons(form));

            var steps = new[]
            {
                new { Button = "PauseButton", Status = ServiceControllerStatus.Paused, Color = Color.Yellow, Enabled = "Continue" },
                new { Button = "ContinueButton", Status = ServiceControllerStatus.Running, Color = Color.Green, Enabled = "Stop Pause" },
                new { Button = "StopButton", Status = ServiceControllerStatus.Stopped, Color = Color.Red, Enabled = "Start" },
                new { Button = "StartButton", Status = ServiceControllerStatus.Running, Color = Color.Green, Enabled = "Stop Pause" },
            };
            // Each click is checked against the store and the buttons at once, while the row's
            // text is polled, because the row may update later.
            foreach (var step in steps)
            {
                Find<Button>(form, step.Button).PerformClick();
                Assert.Equal((int)step.Status, StoreValue("audiosrv", "Status"));
                Assert.Equal(step.Enabled, EnabledButtons(form));
                Assert.True(Pump(() => StatusCell(list, "audiosrv").Text == step.Status.ToString()), step.Button);
                Assert.Equal(step.Color, StatusCell(list, "audiosrv").BackColor);
            }
            Assert.Empty(_messages);
        }

        [Fact]
        public void StartingADisabledServiceShowsTheErrorAndLeavesItStopped()
        {
            MainForm form = ShowMainForm();
            List(form).Items["fax"].Selected = true;

            // The stub refuses to start a Disabled service, so exactly one message naming fax is
            // expected and the stored status stays Stopped.
            Find<Button>(form, "StartButton").PerformClick();

            Assert.Single(_messages);
            Assert.Contains("fax", _messages[0]);
            Assert.Equal((int)ServiceControllerStatus.Stopped, StoreValue("fax", "Status"));
        }

        [Fact]
        public void StartupTypeCellOpensTheEditorAndTheChosenModeIsStored()
        {
            MainForm form = ShowMainForm();
            ListView list = List(form);
            // SubItems[3] is the startup-type cell. The mouse-up goes straight to MainForm's
            // private handler, 5 pixels inside that cell.
            Rectangle cell = list.Items["msiscsi"].SubItems[3].Bounds;
            ComboBox editor = Find<ComboBox>(form, "StartupTypeComboBox");

            Invoke(form, "ServicesListView_MouseUp", list, new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0));
            Assert.True(editor.Visible);
            // The editor sits over the cell: the cell's top within the list plus the list's top
            // within its parent.
            Assert.Equal(list.Top + cell.Top, editor.Top);
            Assert.Equal(ServiceStartMode.Manual, editor.SelectedItem);

            // Choosing a mode is expected to hide the editor and write the Start value at once,
            // while the cell text may change later.
            editor.SelectedItem = ServiceStartMode.Disabled;

            Assert.False(editor.Visible);
            Assert.Equal(ServiceStartMode.Disabled, NativeMethods.GetStartupType("msiscsi"));
            Assert.True(Pump(() => list.Items["msiscsi"].SubItems[3].Text == "Disabled"));
            Assert.Empty(_messages);
        }

        [Fact]
        public void ColumnHeaderClicksSortAscendingThenDescending()
        {
            ListView list = List(ShowMainForm());

            // Calls the list's protected OnColumnClick to stand in for a header click on column 1,
            // the service names. A second click on the same column reverses the order.
            Invoke(list, "OnColumnClick", new ColumnClickEventArgs(1));
            Assert.Equal(new[] { "audiosrv", "dhcp", "fax", "msiscsi", "spooler" }, list.Items.Cast<ListViewItem>().Select(item => item.Name));
            Invoke(list, "OnColumnClick", new ColumnClickEventArgs(1));
            Assert.Equal(new[] { "spooler", "msiscsi", "fax", "dhcp", "audiosrv" }, list.Items.Cast<ListViewItem>().Select(item => item.Name));
        }

        [Fact]
        public void RefreshDropsRemovedServicesAndF5ShowsAddedOnes()
        {
            MainForm form = ShowMainForm();
            ListView list = List(form);

            // These store changes are made with no action on the form, yet they must show in the
            // list within Pump's ten seconds.
            Registry.LocalMachine.DeleteSubKeyTree(SERVICES_KEY + "fax");
            Assert.True(Pump(() => list.Items["fax"] == null));
            SetStoreValue("dhcp", "Status", (int)ServiceControllerStatus.Stopped);
            Assert.True(Pump(() => StatusCell(list, "dhcp").Text == "Stopped"));

            // A new key counts as a service in the stub once it has a DisplayName. It is expected
            // to appear only after F5 reaches the list's private key handler.
            SetStoreValue("browser", "DisplayName", "Computer Browser");
            SetStoreValue("browser", "Start", (int)ServiceStartMode.Manual);
            SetStoreValue("browser", "Status", (int)ServiceControllerStatus.Stopped);
            Invoke(form, "ServicesListView_KeyDown", list, new KeyEventArgs(Keys.F5));
            Assert.Contains("Computer Browser|browser|Stopped|Manual", Rows(list));
            Assert.Empty(_messages);
        }

        [Fact]
        public void CorruptFavouritesFileIsReportedAndAllServicesAreShown()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FavoritesFile));
            // The file ends inside an element, so reading it fails: one message is expected, and
            // the form falls back to all services with check boxes shown.
            File.WriteAllText(FavoritesFile, "<ArrayOfString><string>fax");

            ListView list = List(ShowMainForm());

            Assert.Single(_messages);
            Assert.True(list.CheckBoxes);
            Assert.Equal(5, list.Items.Count);
        }

        [Fact]
        public void AboutButtonOpensTheAboutBoxAndOkClosesIt()
        {
            MainForm form = ShowMainForm();
            string title = null;
            bool stayedOpen = false;
            // The about box is modal, so PerformClick below returns only after it closes.
            // Meanwhile this timer reads the title and clicks OK on the first tick that finds the
            // box. If a later tick still finds it open, stayedOpen is set and the box is closed so
            // the test can end.
            var okClicker = new System.Windows.Forms.Timer { Interval = 100 };
            okClicker.Tick += (sender, e) =>
            {
                Form aboutBox = Application.OpenForms.OfType<AboutBox.AboutBox>().FirstOrDefault();
                if (aboutBox != null && title == null)
                {
                    title = Find<Label>(aboutBox, "TitleLabel").Text;
                    Find<Button>(aboutBox, "OkButton").PerformClick();
                }
                else if (aboutBox != null)
                {
                    stayedOpen = true;
                    aboutBox.Close();
                }
            };
            okClicker.Start();

            Find<Button>(form, "AboutButton").PerformClick();
            okClicker.Dispose();

            Assert.Equal("Service Controller", title);
            Assert.False(stayedOpen);
        }

        private MainForm ShowMainForm()
        {
            // DoEvents handles the messages that Show queued before the test reads the form.
            var form = new MainForm();
            _forms.Add(form);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Polls done every 10 ms while pumping messages, for up to 10 seconds. The final value of
        /// done is returned, so a condition met right at the deadline still passes.
        /// </summary>
        private static bool Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return done();
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too; Single throws unless exactly one control has the name.
            return (T)form.Controls.Find(name, true).Single();
        }

        private static ListView List(Form form)
        {
            return Find<ListView>(form, "ServicesListView");
        }

        private static string[] Rows(ListView list)
        {
            // For example, the cells Fax, fax, Stopped and Disabled give
            // "Fax|fax|Stopped|Disabled".
            return list.Items.Cast<ListViewItem>().Select(item => string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(cell => cell.Text))).ToArray();
        }

        private static ListViewItem.ListViewSubItem StatusCell(ListView list, string serviceName)
        {
            // Items[serviceName] looks a row up by its Name, so rows are keyed by service name,
            // and the status is the third cell.
            return list.Items[serviceName].SubItems[2];
        }

        private static string EnabledButtons(Form form)
        {
            // Gives the enabled buttons in the fixed order Start, Stop, Pause, Continue, joined by
            // spaces, such as "Stop Pause".
            return string.Join(" ", new[] { "Start", "Stop", "Pause", "Continue" }.Where(name => Find<Button>(form, name + "Button").Enabled));
        }

        private static void Invoke(object target, string method, params object[] arguments)
        {
            // Finds a non-public instance method on the object's runtime type, such as a private
            // handler or a protected On method. GetMethod throws if more than one overload has the
            // name.
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, arguments);
        }

        private static object StoreValue(string serviceName, string valueName)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SERVICES_KEY + serviceName))
            {
                // Reads the registry store directly, to check what the form and the stub wrote.
                return key.GetValue(valueName);
            }
        }

        private static void SetStoreValue(string serviceName, string valueName, object value)
        {
            // CreateSubKey opens the key or creates it, so this can also add a new service.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(SERVICES_KEY + serviceName))
            {
                key.SetValue(valueName, value);
            }
        }
    }
}
