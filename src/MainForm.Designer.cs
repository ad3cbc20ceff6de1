using System.Windows.Forms;
using ServiceController.Properties;

namespace ServiceController
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
          this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
          this.PauseButton = new System.Windows.Forms.Button();
          this.ContinueButton = new System.Windows.Forms.Button();
          this.AllServicesCheckBox = new System.Windows.Forms.CheckBox();
          this.StopButton = new System.Windows.Forms.Button();
          this.StartButton = new System.Windows.Forms.Button();
          this.BackgroundWorker = new System.ComponentModel.BackgroundWorker();
          this.GuiTimer = new System.Windows.Forms.Timer(this.components);
          this.StartupTypeComboBox = new System.Windows.Forms.ComboBox();
          this.AboutButton = new System.Windows.Forms.Button();
          this.ServicesListView = new ServiceController.ListViewWithOnScroll();
          this.DisplayNameColHeader = new System.Windows.Forms.ColumnHeader();
          this.ServiceNameColHeader = new System.Windows.Forms.ColumnHeader();
          this.StatusColHeader = new System.Windows.Forms.ColumnHeader();
          this.StartupTypeColHeader = new System.Windows.Forms.ColumnHeader();
          this.SuspendLayout();
          // 
          // PauseButton
          // 
          this.PauseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
          this.PauseButton.Enabled = false;
          this.PauseButton.Image = Resources.PauseIcon;
          this.PauseButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.PauseButton.Location = new System.Drawing.Point(204, 199);
          this.PauseButton.Name = "PauseButton";
          this.PauseButton.Size = new System.Drawing.Size(90, 40);
          this.PauseButton.TabIndex = 3;
          this.PauseButton.Text = "Pause";
          this.PauseButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          this.PauseButton.UseVisualStyleBackColor = true;
          this.PauseButton.Click += new System.EventHandler(this.PauseButton_Click);
          // 
          // ContinueButton
          // 
          this.ContinueButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
          this.ContinueButton.Enabled = false;
          this.ContinueButton.Image = Resources.ForwardIcon;
          this.ContinueButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.ContinueButton.Location = new System.Drawing.Point(300, 199);
          this.ContinueButton.Name = "ContinueButton";
          this.ContinueButton.Size = new System.Drawing.Size(90, 40);
          this.ContinueButton.TabIndex = 4;
          this.ContinueButton.Text = "Continue";
          this.ContinueButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          this.ContinueButton.UseVisualStyleBackColor = true;
          this.ContinueButton.Click += new System.EventHandler(this.ContinueButton_Click);
          // 
          // AllServicesCheckBox
          // 
          this.AllServicesCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
          this.AllServicesCheckBox.AutoSize = true;
          this.AllServicesCheckBox.Location = new System.Drawing.Point(506, 203);
          this.AllServicesCheckBox.Name = "AllServicesCheckBox";
          this.AllServicesCheckBox.Size = new System.Drawing.Size(66, 17);
          this.AllServicesCheckBox.TabIndex = 5;
          this.AllServicesCheckBox.Text = "Show all";
          this.AllServicesCheckBox.UseVisualStyleBackColor = true;
          this.AllServicesCheckBox.CheckedChanged += new System.EventHandler(this.AllServicesCheckBox_CheckedChanged);
          // 
          // StopButton
          // 
          this.StopButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
          this.StopButton.Enabled = false;
          this.StopButton.Image = Resources.StopIcon;
          this.StopButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.StopButton.Location = new System.Drawing.Point(108, 199);
          this.StopButton.Name = "StopButton";
          this.StopButton.Size = new System.Drawing.Size(90, 40);
          this.StopButton.TabIndex = 2;
          this.StopButton.Text = "Stop";
          this.StopButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          this.StopButton.UseVisualStyleBackColor = true;
          this.StopButton.Click += new System.EventHandler(this.StopButton_Click);
          // 
          // StartButton
          // 
          this.StartButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
          this.StartButton.Enabled = false;
          this.StartButton.Image = Resources.PlayIcon;
          this.StartButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.StartButton.Location = new System.Drawing.Point(12, 199);
          this.StartButton.Name = "StartButton";
          this.StartButton.Size = new System.Drawing.Size(90, 40);
          this.StartButton.TabIndex = 1;
          this.StartButton.Text = "Start";
          this.StartButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          this.StartButton.UseVisualStyleBackColor = true;
          this.StartButton.Click += new System.EventHandler(this.StartButton_Click);
          // 
          // BackgroundWorker
          // 
          this.BackgroundWorker.WorkerReportsProgress = true;
          this.BackgroundWorker.WorkerSupportsCancellation = true;
          this.BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker_DoWork);
          this.BackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorker_ProgressChanged);
          this.BackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker_RunWorkerCompleted);
          // 
          // GuiTimer
          // 
          this.GuiTimer.Enabled = true;
          this.GuiTimer.Interval = 500;
          this.GuiTimer.Tick += new System.EventHandler(this.GuiTimer_Tick);
          // 
          // StartupTypeComboBox
          // 
          this.StartupTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.StartupTypeComboBox.FormattingEnabled = true;
          this.StartupTypeComboBox.Location = new System.Drawing.Point(506, 218);
          this.StartupTypeComboBox.Name = "StartupTypeComboBox";
          this.StartupTypeComboBox.Size = new System.Drawing.Size(66, 21);
          this.StartupTypeComboBox.TabIndex = 6;
          this.StartupTypeComboBox.Visible = false;
          this.StartupTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.StartupTypeComboBox_SelectedIndexChanged);
          // 
          // AboutButton
          // 
          this.AboutButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
          this.AboutButton.Image = Resources.InfoIcon;
          this.AboutButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.AboutButton.Location = new System.Drawing.Point(397, 199);
          this.AboutButton.Name = "AboutButton";
          this.AboutButton.Size = new System.Drawing.Size(90, 40);
          this.AboutButton.TabIndex = 7;
          this.AboutButton.Text = "About";
          this.AboutButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          this.AboutButton.UseVisualStyleBackColor = true;
          this.AboutButton.Click += new System.EventHandler(this.AboutButton_Click);
          // 
          // ServicesListView
          // 
          this.ServicesListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
          this.ServicesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.DisplayNameColHeader,
            this.ServiceNameColHeader,
            this.StatusColHeader,
            this.StartupTypeColHeader});
          this.ServicesListView.GridLines = true;
          this.ServicesListView.HideSelection = false;
          this.ServicesListView.Location = new System.Drawing.Point(12, 12);
          this.ServicesListView.MultiSelect = false;
          this.ServicesListView.Name = "ServicesListView";
          this.ServicesListView.Size = new System.Drawing.Size(560, 180);
          this.ServicesListView.TabIndex = 0;
          this.ServicesListView.UseCompatibleStateImageBehavior = false;
          this.ServicesListView.View = System.Windows.Forms.View.Details;
          this.ServicesListView.Scroll += new System.EventHandler(this.ServicesListView_Scroll);
          this.ServicesListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ServicesListView_ColumnClick);
          this.ServicesListView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ServicesListView_ItemCheck);
          this.ServicesListView.SelectedIndexChanged += new System.EventHandler(this.ServicesListView_SelectedIndexChanged);
          this.ServicesListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ServicesListView_KeyDown);
          this.ServicesListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ServicesListView_MouseDown);
          this.ServicesListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ServicesListView_MouseUp);
          // 
          // DisplayNameColHeader
          // 
          this.DisplayNameColHeader.Text = "Display name";
          this.DisplayNameColHeader.Width = 205;
          // 
          // ServiceNameColHeader
          // 
          this.ServiceNameColHeader.Text = "Service name";
          this.ServiceNameColHeader.Width = 150;
          // 
          // StatusColHeader
          // 
          this.StatusColHeader.Text = "Status";
          this.StatusColHeader.Width = 100;
          // 
          // StartupTypeColHeader
          // 
          this.StartupTypeColHeader.Text = "Startup type";
          this.StartupTypeColHeader.Width = 80;
          // 
          // MainForm
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.ClientSize = new System.Drawing.Size(584, 247);
          this.Controls.Add(this.AboutButton);
          this.Controls.Add(this.StartupTypeComboBox);
          this.Controls.Add(this.AllServicesCheckBox);
          this.Controls.Add(this.ContinueButton);
          this.Controls.Add(this.PauseButton);
          this.Controls.Add(this.StopButton);
          this.Controls.Add(this.StartButton);
          this.Controls.Add(this.ServicesListView);
          this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
          this.MinimumSize = new System.Drawing.Size(590, 180);
          this.Name = "MainForm";
          this.Text = "Service Controller";
          this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
          this.Load += new System.EventHandler(this.MainForm_Load);
          this.ResumeLayout(false);
          this.PerformLayout();

        }

        #endregion

        private ListViewWithOnScroll ServicesListView;
        private System.Windows.Forms.ColumnHeader ServiceNameColHeader;
        private System.Windows.Forms.ColumnHeader StatusColHeader;
        private System.Windows.Forms.ColumnHeader DisplayNameColHeader;
        private System.Windows.Forms.Button StartButton;
        private System.Windows.Forms.Button StopButton;
        private System.Windows.Forms.Button PauseButton;
        private System.Windows.Forms.Button ContinueButton;
        private System.Windows.Forms.CheckBox AllServicesCheckBox;
        private ListViewColumnSorter listViewColumnSorter;
        private System.ComponentModel.BackgroundWorker BackgroundWorker;
        private System.Windows.Forms.Timer GuiTimer;
        private System.Windows.Forms.ColumnHeader StartupTypeColHeader;
        private System.Windows.Forms.ComboBox StartupTypeComboBox;
        private System.Windows.Forms.Button AboutButton;
        private ListViewItem.ListViewSubItem SelectedLSI;
    }
}
