namespace AboutBox
{
    partial class AboutBox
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
          this.TitleLabel = new System.Windows.Forms.Label();
          this.VersionLabel = new System.Windows.Forms.Label();
          this.DescriptionLabel = new System.Windows.Forms.Label();
          this.OkButton = new System.Windows.Forms.Button();
          this.SuspendLayout();
          // 
          // TitleLabel
          // 
          this.TitleLabel.Location = new System.Drawing.Point(12, 12);
          this.TitleLabel.Name = "TitleLabel";
          this.TitleLabel.Size = new System.Drawing.Size(320, 17);
          this.TitleLabel.TabIndex = 0;
          // 
          // VersionLabel
          // 
          this.VersionLabel.Location = new System.Drawing.Point(12, 35);
          this.VersionLabel.Name = "VersionLabel";
          this.VersionLabel.Size = new System.Drawing.Size(320, 17);
          this.VersionLabel.TabIndex = 1;
          // 
          // DescriptionLabel
          // 
          this.DescriptionLabel.Location = new System.Drawing.Point(12, 58);
          this.DescriptionLabel.Name = "DescriptionLabel";
          this.DescriptionLabel.Size = new System.Drawing.Size(320, 45);
          this.DescriptionLabel.TabIndex = 2;
          // 
          // OkButton
          // 
          this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
          this.OkButton.Location = new System.Drawing.Point(257, 110);
          this.OkButton.Name = "OkButton";
          this.OkButton.Size = new System.Drawing.Size(75, 23);
          this.OkButton.TabIndex = 3;
          this.OkButton.Text = "OK";
          this.OkButton.UseVisualStyleBackColor = true;
          // 
          // AboutBox
          // 
          this.AcceptButton = this.OkButton;
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.CancelButton = this.OkButton;
          this.ClientSize = new System.Drawing.Size(344, 145);
          this.Controls.Add(this.OkButton);
          this.Controls.Add(this.DescriptionLabel);
          this.Controls.Add(this.VersionLabel);
          this.Controls.Add(this.TitleLabel);
          this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
          this.MaximizeBox = false;
          this.MinimizeBox = false;
          this.Name = "AboutBox";
          this.ShowIcon = false;
          this.ShowInTaskbar = false;
          this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
          this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label TitleLabel;
        private System.Windows.Forms.Label VersionLabel;
        private System.Windows.Forms.Label DescriptionLabel;
        private System.Windows.Forms.Button OkButton;
    }
}
