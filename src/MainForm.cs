/*
 * Lists Windows services in a details list view and lets the user start, stop, pause or continue
 * the selected service, mark favorites with row checkboxes, and change a service's start mode
 * through a combo box laid over the startup-type cell. Favorites are service names loaded from an
 * XML file in the user's local application data folder when the form loads, and written back when
 * it closes. A timer launches the background worker whenever the previous run ended without an
 * error and the combo editor is closed. The worker reads each service's status and start type and
 * reports it as a detached row, which the progress handler merges into the visible rows on the UI
 * thread. In show-all mode, rows whose names match no installed service are reported with progress
 * 0 so the handler removes them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using AboutBox;

namespace ServiceController
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Names of services the user marked as favorites. When "Show all" is clear, only these are
        /// listed. ReadXML replaces the list as a whole, and WriteXML serializes it.
        /// </summary>
        private List<string> _favoriteServicesList = new List<string>();
        private const string CONFIG_FILENAME = "FavoriteServices.xml";

        /// <summary>
        /// Column positions must match the designer's column order: display name, service name,
        /// status, startup type. Sub-items are placed and read by these indices, and SERVICE_COLS
        /// sizes the sub-item arrays built by the worker.
        /// </summary>
        private const int SERVICE_COLS = 4;
        private const int SERVICE_DISPLAY_NAME_COL = 0;
        private const int SERVICE_NAME_COL = 1;
        private const int SERVICE_STATUS_COL = 2;
        private const int SERVICE_STARTUP_TYPE_COL = 3;

        private string ConfigFilename { get; set; }
        private string AppDataPath { get; set; }
        /// <summary>
        /// True when a new worker run may start: after load, and after each run that ended without
        /// an error text. GuiTimer clears it before launching, so runs never overlap. After a
        /// failed run it stays false and periodic refreshes stop.
        /// </summary>
        private bool StartBackgroundWorker { get; set; }
        /// <summary>
        /// True while the startup-type editor is open, so the timer starts no new refresh under it.
        /// HideStartupTypeComboBox clears it.
        /// </summary>
        private bool BlockBackgroundWorker { get; set; }

        public MainForm()
        {
            InitializeComponent();

            // A folder named after the executing assembly, under local application data. It is
            // created if missing so that WriteXML can create the file inside it.
            AppDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),Assembly.GetExecutingAssembly().GetName().Name);
            if(!Directory.Exists(AppDataPath))
            {
                Directory.CreateDirectory(AppDataPath);
            }
            ConfigFilename = Path.Combine(AppDataPath, CONFIG_FILENAME);
            // The sorter is installed before any rows exist, so every later Sort call, on fill or
            // on column click, orders rows with it.
            listViewColumnSorter = new ListViewColumnSorter();
            ServicesListView.ListViewItemSorter =listViewColumnSorter;
            // All four action buttons start disabled until a row is selected, and the editor
            // starts closed with no pending cell.
            UpdateControls(null);
            HideStartupTypeComboBox();
            // The items are enum values, not strings. MouseUp selects one by enum value, and the
            // combo's change handler casts SelectedItem back to ServiceStartMode.
            StartupTypeComboBox.Items.Add(ServiceStartMode.Automatic);
            StartupTypeComboBox.Items.Add(ServiceStartMode.Disabled);
            StartupTypeComboBox.Items.Add(ServiceStartMode.Manual);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                ReadXML();
                // With no saved favorites, from a missing, empty or unreadable file, show all
                // services. Assigning true raises CheckedChanged, which turns on row checkboxes
                // and fills the list. Assigning false to the already clear box raises nothing, so
                // checkboxes stay off.
                AllServicesCheckBox.Checked = _favoriteServicesList.Count <= 0;
                FillServicesListView();
                // The timer may launch the first refresh only once the list has been filled.
                StartBackgroundWorker = true;
                BlockBackgroundWorker = false;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
        }

        /// <summary>
        /// Rebuilds every row from the installed services. A service is shown if "Show all" is
        /// checked or its name is a favorite. For example, with one favorite and the box clear,
        /// exactly that one row appears. Rows are then re-sorted by the sorter's current column and
        /// order.
        /// </summary>
        private void FillServicesListView()
        {
            try
            {
                var scs = System.ServiceProcess.ServiceController.GetServices();
                // Rows are cleared only after enumeration succeeds, so a failing GetServices
                // leaves the old rows in place.
                ServicesListView.Items.Clear();
                foreach(var sc in scs)
                {
                    // Favorite membership decides both whether the row is shown and whether its
                    // checkbox starts checked.
                    bool isInList =_favoriteServicesList.Contains(sc.ServiceName);
                    if (AllServicesCheckBox.Checked || isInList)
                    {
                        ServicesListView.Items.Add(CreateListViewItem(sc,isInList));
                    }
                }
                ServicesListView.Sort();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
        }

        private ListViewItem CreateListViewItem(System.ServiceProcess.ServiceController service, bool isInList)
        {
            ListViewItem listViewItem=null;
            try
            {
                // The item text fills column 0, and Name holds the service name, which is the key
                // used by IndexOfKey and GetService. Turning off UseItemStyleForSubItems lets the
                // status cell keep its own back color.
                listViewItem=new ListViewItem(service.DisplayName){Name=service.ServiceName,UseItemStyleForSubItems=false};
                // Sub-items are appended in column order. Column 0 is skipped because the item
                // text already occupies it.
                for (int i = 0; i < SERVICE_COLS; i++)
                {
                    switch (i)
                    {
                    case SERVICE_DISPLAY_NAME_COL:
                        continue;
                    case SERVICE_NAME_COL:
                        listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem(listViewItem,service.ServiceName,listViewItem.ForeColor,listViewItem.BackColor,listViewItem.Font));
                        continue;
                    case SERVICE_STATUS_COL:
                        // Paused becomes yellow, running green and stopped red. Pending states
                        // keep the row's back color.
                        Color color = listViewItem.BackColor;
                        switch (service.Status)
                        {
                            case ServiceControllerStatus.Paused:
                                color = Color.Yellow;
                                break;
                            case ServiceControllerStatus.Running:
                                color = Color.Green;
                                break;
                            case ServiceControllerStatus.Stopped:
                                color = Color.Red;
                                break;
                        }
                        listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem(listViewItem, service.Status.ToString(),listViewItem.ForeColor,color,listViewItem.Font));
                        continue;
                    case SERVICE_STARTUP_TYPE_COL:
                        // This text is what MouseUp later matches against "Automatic", "Disabled"
                        // and "Manual" to preset the editor.
                        listViewItem.SubItems.Add(new ListViewItem.ListViewSubItem(listViewItem,NativeMethods.GetStartupType(service.ServiceName).ToString(), listViewItem.ForeColor,listViewItem.BackColor,listViewItem.Font));
                        continue;
                    }
                }
                listViewItem.Checked = isInList;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
            // On an exception the message is shown and whatever was built is returned, which can
            // be null.
            return listViewItem;
        }

        /// <summary>
        /// Returns a new controller for a row, found by the row's Name. With the default of -1 it
        /// uses the first selected row. A non-negative index picks that row if it is in range. It
        /// returns null with no selection, with an out-of-range index, or if construction throws.
        /// </summary>
        private System.ServiceProcess.ServiceController GetService(int index=-1)
        {
            try
            {
                ListView.SelectedListViewItemCollection selectedItems=ServicesListView.SelectedItems;
                if (selectedItems.Count > 0 && index == -1)
                {
                    ListViewItem listViewItem = selectedItems[0];
                    return new System.ServiceProcess.ServiceController(listViewItem.Name);
                }
                if (index >= 0 && index < ServicesListView.Items.Count)
                {
                    ListViewItem listViewItem = ServicesListView.Items[index];
                    return new System.ServiceProcess.ServiceController(listViewItem.Name);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
            return null;
        }

        /// <summary>
        /// Enables only the actions valid for the current status. Start needs stopped. Stop needs
        /// running and CanStop. Pause needs running and CanPauseAndContinue. Continue needs paused
        /// and CanPauseAndContinue. For example, a running service that cannot pause enables only
        /// Stop. A null service, or any exception while reading it, disables all four.
        /// </summary>
        private void UpdateControls(System.ServiceProcess.ServiceController service = null)
        {
            try
            {
                if (service != null)
                {
                    StartButton.Enabled = service.Status == ServiceControllerStatus.Stopped;
                    StopButton.Enabled = service.Status == ServiceControllerStatus.Running && service.CanStop;
                    PauseButton.Enabled = service.Status == ServiceControllerStatus.Running && service.CanPauseAndContinue;
                    ContinueButton.Enabled = service.Status == ServiceControllerStatus.Paused && service.CanPauseAndContinue;
                }
                else
                {
                    StartButton.Enabled = false;
                    StopButton.Enabled = false;
                    PauseButton.Enabled = false;
                    ContinueButton.Enabled = false;
                }
            }
            catch
            {
                StartButton.Enabled = false;
                StopButton.Enabled = false;
                PauseButton.Enabled = false;
                ContinueButton.Enabled = false;
            }
        }

        private void ServicesListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls(GetService());
        }

        private void StartButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Each action works on the selected row, updates the buttons from the same
                // controller, and returns focus to the list. Start does not wait for the service
                // to reach running; each worker run refreshes the buttons of the selected row
                // afterwards.
                System.ServiceProcess.ServiceController service=GetService();
                service.Start();
                UpdateControls(service);
                ServicesListView.Select();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
        }

        private void StopButton_Click(object sender, EventArgs e)
        {
            try
            {
                System.ServiceProcess.ServiceController service=GetService();
                service.Stop();
                UpdateControls(service);
                ServicesListView.Select();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
        }

        private void PauseButton_Click(object sender, EventArgs e)
        {
            try
            {
                System.ServiceProcess.ServiceController service=GetService();
                service.Pause();
                UpdateControls(service);
                ServicesListView.Select();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
        }

        private void ContinueButton_Click(object sender, EventArgs e)
        {
            try
            {
                System.ServiceProcess.ServiceController service=GetService();
                service.Continue();
                UpdateControls(service);
                ServicesListView.Select();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
        }

        /// <summary>
        /// Keeps favorites in step with row checkboxes. ItemCheck fires before the check state
        /// changes, so NewValue is the state about to apply. A name is added once on check and
        /// removed on uncheck. The change is only saved when the form closes.
        /// </summary>
        private void ServicesListView_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                if (e.Index >= 0)
                {
                    System.ServiceProcess.ServiceController service = GetService(e.Index);
                    if (e.NewValue.Equals(CheckState.Checked))
                    {
                        if (!_favoriteServicesList.Contains(service.ServiceName))
                        {
                            _favoriteServicesList.Add(service.ServiceName);
                        }
                    }
                    else
                    {
                        if (_favoriteServicesList.Contains(service.ServiceName))
                        {
                            _favoriteServicesList.Remove(service.ServiceName);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
        }

        private void AllServicesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Row checkboxes, and so favorite editing, exist only in show-all mode. Buttons
                // are disabled before the refill because clearing the rows drops the selection.
                ServicesListView.CheckBoxes = AllServicesCheckBox.Checked;
                UpdateControls();
                FillServicesListView();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
        }

        private void ServicesListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                // Clicking the current sort column flips between ascending and descending, and a
                // new column starts ascending. For example, clicking Status twice sorts it
                // ascending, then descending.
                if (e.Column == listViewColumnSorter.SortColumn)
                {
                    if (listViewColumnSorter.Order == SortOrder.Ascending)
                    {
                        listViewColumnSorter.Order = SortOrder.Descending;
                    }
                    else
                    {
                        listViewColumnSorter.Order = SortOrder.Ascending;
                    }
                }
                else
                {
                    listViewColumnSorter.SortColumn = e.Column;
                    listViewColumnSorter.Order = SortOrder.Ascending;
                }
                ServicesListView.Sort();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Favorites are saved only here, so changes made this session are lost if the
                // process ends without closing the form.
                WriteXML();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
        }

        private bool ReadXML()
        {
            try
            {
                // A missing file returns false and leaves the favorites untouched, which is empty
                // at startup.
                if (!File.Exists(ConfigFilename))
                {
                    return false;
                }
                XmlSerializer xmlSerializer= new XmlSerializer(typeof(List<string>));
                using (var reader = new StreamReader(ConfigFilename))
                {
                    // The list is reset before deserializing, so a malformed file leaves favorites
                    // empty. The reader refuses DTDs and resolves no external resources.
                    _favoriteServicesList = new List<string>();
                    _favoriteServicesList =(List<string>) xmlSerializer.Deserialize(XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
                }
                return true;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
            return false;
        }

        private bool WriteXML()
        {
            try
            {
                // Overwrites the file with the favorites as a serialized List<string>, the same
                // shape ReadXML expects.
                XmlSerializer writer = new XmlSerializer(typeof(List<string>));
                var file = new StreamWriter(ConfigFilename);
                writer.Serialize(file, _favoriteServicesList);
                file.Close();
                return true;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
            return false;
        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
           try
           {
               // A snapshot of row names taken on the UI thread. In favorites mode it is empty.
               // Each name found among the installed services is crossed off, so the leftovers
               // name rows with no matching service.
               List<string> serviceNameNotInList = (List<string>)e.Argument;
               var scs = System.ServiceProcess.ServiceController.GetServices();

               foreach (var sc in scs)
               {
                 // Cancellation is checked between services, so a run stops after at most one more
                 // service is read.
                 if (BackgroundWorker.CancellationPending)
                 {
                     e.Cancel = true;
                     break;
                 }
                 string[] subitems = new string[SERVICE_COLS];
                 subitems[SERVICE_DISPLAY_NAME_COL] = sc.DisplayName;
                 subitems[SERVICE_NAME_COL] = sc.ServiceName;
                 subitems[SERVICE_STATUS_COL] = sc.Status.ToString();
                 subitems[SERVICE_STARTUP_TYPE_COL] = NativeMethods.GetStartupType(sc.ServiceName).ToString();
                 serviceNameNotInList.Remove(sc.ServiceName);
                 var lvi = new ListViewItem(subitems)
                               {
                                 Name=sc.ServiceName,
                                 Checked = _favoriteServicesList.Contains(sc.ServiceName)
                               };
                // Progress 1 marks an update row and progress 0 a removal. For example, snapshot
                // [A, B] with installed services [A] reports A with 1, then B with 0.
                BackgroundWorker.ReportProgress(1, lvi);
               }
               // Each leftover name is reported by name alone: its service is gone, so nothing is
               // read from it.
               foreach (string serviceName in serviceNameNotInList)
                {
                  if (BackgroundWorker.CancellationPending)
                  {
                      e.Cancel = true;
                      break;
                  }
                  string[] subitems = new string[SERVICE_COLS];
                  subitems[SERVICE_NAME_COL] = serviceName;
                  var lvi = new ListViewItem(subitems) {Name = serviceName};
                  // The leftover row carries only the service name cell, which is all the progress
                  // handler needs to find the row it removes.
                  BackgroundWorker.ReportProgress(0, lvi);
                }
            }
           catch (Exception exception)
           {
               // Errors travel as text in Result, so RunWorkerCompleted can show them and stop
               // further runs.
               e.Result = exception.ToString();
           }
        }

        /// <summary>
        /// Runs on the UI thread for each reported row and finds the visible row by its service
        /// name key. Progress 0 removes that row, first disabling the buttons if it was selected.
        /// Otherwise the status and startup-type cells are rewritten only when their text differs,
        /// and the buttons are refreshed if the row is selected.
        /// </summary>
        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                var newLvi = (ListViewItem)e.UserState;
                if (newLvi != null)
                {
                    string serviceName = newLvi.SubItems[SERVICE_NAME_COL].Text;
                    var currentIndex = ServicesListView.Items.IndexOfKey(serviceName);
                    if (currentIndex >= 0)
                    {
                      var lvi = ServicesListView.Items[currentIndex];
                      // The cell color comes from this fresh controller's Status, while the cell
                      // text comes from the worker's snapshot. The controller is disposed at the
                      // end of this branch.
                      var s = GetService(currentIndex);
                      if (e.ProgressPercentage == 0)
                        {
                            foreach (int selectedIndex in ServicesListView.SelectedIndices)
                            {
                                if (currentIndex.Equals(selectedIndex))
                                {
                                    UpdateControls();
                                }
                            }
                            ServicesListView.Items.Remove(lvi);
                        }
                        else
                        {
                            string oldStatus = lvi.SubItems[SERVICE_STATUS_COL].Text;

                            string newStatus = newLvi.SubItems[SERVICE_STATUS_COL].Text;
                            // Comparing text first avoids rewriting cells that did not change on
                            // each half-second cycle.
                            if (!oldStatus.Equals(newStatus))
                            {
                              Color color = lvi.BackColor;
                              switch (s.Status)
                              {
                                case ServiceControllerStatus.Paused:
                                  color = Color.Yellow;
                                  break;
                                case ServiceControllerStatus.Running:
                                  color = Color.Green;
                                  break;
                                case ServiceControllerStatus.Stopped:
                                  color = Color.Red;
                                  break;
                              }
                              lvi.SubItems[SERVICE_STATUS_COL].BackColor = color;
                              lvi.SubItems[SERVICE_STATUS_COL].Text = newStatus;
                            }
                            string oldStartupType = lvi.SubItems[SERVICE_STARTUP_TYPE_COL].Text;
                            string newStartupType = newLvi.SubItems[SERVICE_STARTUP_TYPE_COL].Text;
                            if (!oldStartupType.Equals(newStartupType))
                            {
                              lvi.SubItems[SERVICE_STARTUP_TYPE_COL].Text = newStartupType;
                            }
                            foreach (int selectedIndex in ServicesListView.SelectedIndices)
                            {
                                if (currentIndex.Equals(selectedIndex))
                                {
                                    UpdateControls(GetService(currentIndex));
                                }
                            }
                        }
                        s.Dispose();
                    }
                    else
                    {
                      var s = new System.ServiceProcess.ServiceController(serviceName);
                      CreateListViewItem(s, false);
                      s.Dispose();
                    }
                }
            }
            catch (Exception exception)
            {
               exception.ToString();
            }
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Result holds text only when DoWork caught an exception. In that case the message is
            // shown and StartBackgroundWorker stays false, so no further runs start. Otherwise the
            // next tick may start a new run.
            string error = (string)e.Result; 
            if (!String.IsNullOrEmpty(error))
            {
                MessageBox.Show(error);
            }
            else
            {
                StartBackgroundWorker = true;
            }
        }

        private void GuiTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The flag is cleared before RunWorkerAsync, so later ticks skip until completion
                // sets it again. In show-all mode every current row name goes to the worker to be
                // crossed off. In favorites mode the list is empty, so the worker removes no rows.
                if (StartBackgroundWorker && !BlockBackgroundWorker)
                {
                    StartBackgroundWorker = false;
                    List<string> serviceNameNotInList = new List<string>();
                    if (AllServicesCheckBox.Checked)
                    {
                        foreach (ListViewItem lvi in ServicesListView.Items)
                        {
                            serviceNameNotInList.Add(lvi.Name);
                        }
                    }
                    BackgroundWorker.RunWorkerAsync(serviceNameNotInList);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
        }

        /// <summary>
        /// Closes the startup-type editor. It writes the combo text into the edited cell if there
        /// is one, forgets the cell, and lets the timer resume refreshes. When the editor is
        /// already closed, it only clears these fields.
        /// </summary>
        private void HideStartupTypeComboBox()
        {
            try
            {
                StartupTypeComboBox.Visible = false;
                if (SelectedLSI != null && !string.IsNullOrEmpty(StartupTypeComboBox.Text))
                {
                    // The cell shows the choice at once. A later refresh replaces it with the
                    // start type read from the service.
                    SelectedLSI.Text = StartupTypeComboBox.Text;
                }
                SelectedLSI = null;
                BlockBackgroundWorker = false;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
        }

        private void ServicesListView_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Selects the row under the pointer. Only a hit on the startup-type cell opens the
                // editor, and refreshes stay blocked while it is open.
                ListViewHitTestInfo hit=ServicesListView.HitTest(e.X,e.Y);
                ListViewItem lvi = hit.Item;
                SelectedLSI=hit.SubItem;
                if (SelectedLSI == null)
                {
                    return;
                }
                lvi.Selected = true;
                if (lvi.SubItems.IndexOf(SelectedLSI) != SERVICE_STARTUP_TYPE_COL)
                {
                    SelectedLSI = null;
                    return;
                }
                BlockBackgroundWorker = true;
                // Cell bounds are in list view client coordinates, while the combo sits on the
                // form, so the list's position and border width are added. For example, with the
                // default Fixed3D border, the list at (12,12) and unscrolled columns 205+150+100
                // wide, the combo's left is 2+12+455=469.
                int borderWidth = 0;
                switch (ServicesListView.BorderStyle)
                {
                    case BorderStyle.FixedSingle:
                        borderWidth = 1;
                        break;
                    case BorderStyle.Fixed3D:
                        borderWidth = 2;
                        break;
                }
                int width = SelectedLSI.Bounds.Width;
                int height = SelectedLSI.Bounds.Height;
                int left = borderWidth + ServicesListView.Left + hit.SubItem.Bounds.Left;
                int top = ServicesListView.Top + hit.SubItem.Bounds.Top;
                if (hit.SubItem == hit.Item.SubItems[SERVICE_DISPLAY_NAME_COL])
                {
                    width = ServicesListView.Columns[SERVICE_DISPLAY_NAME_COL].Width;
                }
                StartupTypeComboBox.BeginUpdate();
                StartupTypeComboBox.Location = new System.Drawing.Point(left, top);
                StartupTypeComboBox.Size = new System.Drawing.Size(width, height);
                StartupTypeComboBox.Anchor = AnchorStyles.Left | AnchorStyles.Top;
                // Cell text matching none of the three names presets the combo to Manual.
                ServiceStartMode startupType = ServiceStartMode.Manual;
                switch (hit.SubItem.Text)
                {
                    case "Automatic":
                        startupType = ServiceStartMode.Automatic;
                        break;
                    case "Disabled":
                        startupType = ServiceStartMode.Disabled;
                        break;
                    case "Manual":
                        startupType = ServiceStartMode.Manual;
                        break;
                }
                // The combo items are ServiceStartMode values, so the selection must be an enum
                // value, not the cell text. The handler is detached meanwhile, so only the user's
                // choice closes the editor and changes the start mode.
                StartupTypeComboBox.SelectedIndexChanged -= StartupTypeComboBox_SelectedIndexChanged;
                StartupTypeComboBox.SelectedItem = startupType;
                StartupTypeComboBox.SelectedIndexChanged += StartupTypeComboBox_SelectedIndexChanged;
                StartupTypeComboBox.Visible = true;
                StartupTypeComboBox.BringToFront();
                StartupTypeComboBox.Select();
                StartupTypeComboBox.EndUpdate();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
        }

        /// <summary>
        /// Fires only on the user's choice, because MouseUp detaches it while presetting. It closes
        /// the editor first, then acts on the selected row, which MouseUp selected. ChangeStartMode
        /// is called only when the chosen mode differs from the service's current one.
        /// </summary>
        private void StartupTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                HideStartupTypeComboBox();
                System.ServiceProcess.ServiceController service=GetService();
                if (service != null)
                {
                    var startType=NativeMethods.GetStartupType(service.ServiceName);
                    var selectedItem = (ServiceStartMode) StartupTypeComboBox.SelectedItem;
                    if (!startType.Equals(selectedItem))
                    {
                        NativeMethods.ChangeStartMode(service, selectedItem);
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
        }

        /// <summary>
        /// A click anywhere in the list closes the editor, committing its text into the cell.
        /// </summary>
        private void ServicesListView_MouseDown(object sender, MouseEventArgs e)
        {
            HideStartupTypeComboBox();
        }

        /// <summary>
        /// Scrolling moves the cell away from the combo's fixed position, so the editor is closed.
        /// </summary>
        private void ServicesListView_Scroll(object sender, EventArgs e)
        {
            HideStartupTypeComboBox();
        }

        private void AboutButton_Click(object sender, EventArgs e)
        {
            AboutBox.AboutBox aboutBoxDialog=new AboutBox.AboutBox();
            // The dialog is modal, and a form shown with ShowDialog is not disposed on close,
            // hence the explicit Dispose.
            aboutBoxDialog.ShowDialog();
            aboutBoxDialog.Dispose();
        }

        private void ServicesListView_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 rebuilds the list from scratch. Buttons are disabled first because the rebuild
            // clears the selection.
            if (e.KeyCode.Equals(Keys.F5))
            {
                UpdateControls();
                FillServicesListView();
            }
        }
    }
}
