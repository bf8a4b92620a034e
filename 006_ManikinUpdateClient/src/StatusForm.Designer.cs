namespace ManikinUpdateClient
{
    partial class StatusForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.versionList = new System.Windows.Forms.ListView();
            this.moduleColumn = new System.Windows.Forms.ColumnHeader();
            this.installedColumn = new System.Windows.Forms.ColumnHeader();
            this.availableColumn = new System.Windows.Forms.ColumnHeader();
            this.updateColumn = new System.Windows.Forms.ColumnHeader();
            this.batteryTitle = new System.Windows.Forms.Label();
            this.batteryLabel = new System.Windows.Forms.Label();
            this.somImageTitle = new System.Windows.Forms.Label();
            this.somImageLabel = new System.Windows.Forms.Label();
            this.progressLabel = new System.Windows.Forms.Label();
            this.moduleProgressBar = new System.Windows.Forms.ProgressBar();
            this.totalProgressBar = new System.Windows.Forms.ProgressBar();
            this.resultTextBox = new System.Windows.Forms.TextBox();
            this.forceCheckBox = new System.Windows.Forms.CheckBox();
            this.updateButton = new System.Windows.Forms.Button();
            this.abortButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.legacyGroupBox = new System.Windows.Forms.GroupBox();
            this.legacyVersionLabel = new System.Windows.Forms.Label();
            this.legacyCheckBox = new System.Windows.Forms.CheckBox();
            this.uninstallLegacyButton = new System.Windows.Forms.Button();
            this.legacyGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // versionList
            // 
            this.versionList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.moduleColumn,
            this.installedColumn,
            this.availableColumn,
            this.updateColumn});
            this.versionList.FullRowSelect = true;
            this.versionList.Location = new System.Drawing.Point(12, 12);
            this.versionList.Name = "versionList";
            this.versionList.Size = new System.Drawing.Size(560, 200);
            this.versionList.View = System.Windows.Forms.View.Details;
            this.moduleColumn.Text = "Module";
            this.moduleColumn.Width = 140;
            this.installedColumn.Text = "Installed";
            this.installedColumn.Width = 160;
            this.availableColumn.Text = "Available";
            this.availableColumn.Width = 160;
            this.updateColumn.Text = "Update";
            this.updateColumn.Width = 80;
            // 
            // batteryTitle, batteryLabel
            // 
            this.batteryTitle.AutoSize = true;
            this.batteryTitle.Location = new System.Drawing.Point(12, 220);
            this.batteryTitle.Name = "batteryTitle";
            this.batteryTitle.Text = "Batteries:";
            this.batteryLabel.Location = new System.Drawing.Point(110, 220);
            this.batteryLabel.Name = "batteryLabel";
            this.batteryLabel.Size = new System.Drawing.Size(462, 18);
            // 
            // somImageTitle, somImageLabel
            // 
            this.somImageTitle.AutoSize = true;
            this.somImageTitle.Location = new System.Drawing.Point(12, 242);
            this.somImageTitle.Name = "somImageTitle";
            this.somImageTitle.Text = "SOM image:";
            this.somImageLabel.Location = new System.Drawing.Point(110, 242);
            this.somImageLabel.Name = "somImageLabel";
            this.somImageLabel.Size = new System.Drawing.Size(462, 18);
            // 
            // progressLabel
            // 
            this.progressLabel.Location = new System.Drawing.Point(12, 268);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new System.Drawing.Size(560, 18);
            // 
            // moduleProgressBar
            // 
            this.moduleProgressBar.Location = new System.Drawing.Point(12, 290);
            this.moduleProgressBar.Name = "moduleProgressBar";
            this.moduleProgressBar.Size = new System.Drawing.Size(560, 18);
            // 
            // totalProgressBar
            // 
            this.totalProgressBar.Location = new System.Drawing.Point(12, 314);
            this.totalProgressBar.Name = "totalProgressBar";
            this.totalProgressBar.Size = new System.Drawing.Size(560, 18);
            // 
            // resultTextBox
            // 
            this.resultTextBox.Location = new System.Drawing.Point(12, 340);
            this.resultTextBox.Multiline = true;
            this.resultTextBox.Name = "resultTextBox";
            this.resultTextBox.ReadOnly = true;
            this.resultTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.resultTextBox.Size = new System.Drawing.Size(560, 90);
            // 
            // legacyGroupBox
            // 
            this.legacyGroupBox.Controls.Add(this.legacyVersionLabel);
            this.legacyGroupBox.Controls.Add(this.legacyCheckBox);
            this.legacyGroupBox.Controls.Add(this.uninstallLegacyButton);
            this.legacyGroupBox.Location = new System.Drawing.Point(12, 436);
            this.legacyGroupBox.Name = "legacyGroupBox";
            this.legacyGroupBox.Size = new System.Drawing.Size(560, 50);
            this.legacyGroupBox.Text = "Legacy installation";
            this.legacyVersionLabel.Location = new System.Drawing.Point(8, 22);
            this.legacyVersionLabel.Name = "legacyVersionLabel";
            this.legacyVersionLabel.Size = new System.Drawing.Size(200, 18);
            this.legacyCheckBox.AutoSize = true;
            this.legacyCheckBox.Location = new System.Drawing.Point(214, 20);
            this.legacyCheckBox.Name = "legacyCheckBox";
            this.legacyCheckBox.Text = "Run legacy installation";
            this.legacyCheckBox.Click += new System.EventHandler(this.legacyCheckBox_Click);
            this.uninstallLegacyButton.Location = new System.Drawing.Point(440, 17);
            this.uninstallLegacyButton.Name = "uninstallLegacyButton";
            this.uninstallLegacyButton.Size = new System.Drawing.Size(110, 25);
            this.uninstallLegacyButton.Text = "Uninstall legacy";
            this.uninstallLegacyButton.Click += new System.EventHandler(this.uninstallLegacyButton_Click);
            // 
            // forceCheckBox
            // 
            this.forceCheckBox.AutoSize = true;
            this.forceCheckBox.Location = new System.Drawing.Point(12, 498);
            this.forceCheckBox.Name = "forceCheckBox";
            this.forceCheckBox.Text = "Force update";
            // 
            // updateButton
            // 
            this.updateButton.Enabled = false;
            this.updateButton.Location = new System.Drawing.Point(335, 494);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new System.Drawing.Size(75, 25);
            this.updateButton.Text = "Update";
            this.updateButton.Click += new System.EventHandler(this.updateButton_Click);
            // 
            // abortButton
            // 
            this.abortButton.Enabled = false;
            this.abortButton.Location = new System.Drawing.Point(416, 494);
            this.abortButton.Name = "abortButton";
            this.abortButton.Size = new System.Drawing.Size(75, 25);
            this.abortButton.Text = "Abort";
            this.abortButton.Click += new System.EventHandler(this.abortButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(497, 494);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 25);
            this.closeButton.Text = "Close";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // StatusForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 531);
            this.Controls.Add(this.versionList);
            this.Controls.Add(this.batteryTitle);
            this.Controls.Add(this.batteryLabel);
            this.Controls.Add(this.somImageTitle);
            this.Controls.Add(this.somImageLabel);
            this.Controls.Add(this.progressLabel);
            this.Controls.Add(this.moduleProgressBar);
            this.Controls.Add(this.totalProgressBar);
            this.Controls.Add(this.resultTextBox);
            this.Controls.Add(this.legacyGroupBox);
            this.Controls.Add(this.forceCheckBox);
            this.Controls.Add(this.updateButton);
            this.Controls.Add(this.abortButton);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "StatusForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StatusForm_FormClosing);
            this.Shown += new System.EventHandler(this.StatusForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.StatusForm_KeyDown);
            this.legacyGroupBox.ResumeLayout(false);
            this.legacyGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListView versionList;
        private System.Windows.Forms.ColumnHeader moduleColumn;
        private System.Windows.Forms.ColumnHeader installedColumn;
        private System.Windows.Forms.ColumnHeader availableColumn;
        private System.Windows.Forms.ColumnHeader updateColumn;
        private System.Windows.Forms.Label batteryTitle;
        private System.Windows.Forms.Label batteryLabel;
        private System.Windows.Forms.Label somImageTitle;
        private System.Windows.Forms.Label somImageLabel;
        private System.Windows.Forms.Label progressLabel;
        private System.Windows.Forms.ProgressBar moduleProgressBar;
        private System.Windows.Forms.ProgressBar totalProgressBar;
        private System.Windows.Forms.TextBox resultTextBox;
        private System.Windows.Forms.CheckBox forceCheckBox;
        private System.Windows.Forms.Button updateButton;
        private System.Windows.Forms.Button abortButton;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.GroupBox legacyGroupBox;
        private System.Windows.Forms.Label legacyVersionLabel;
        private System.Windows.Forms.CheckBox legacyCheckBox;
        private System.Windows.Forms.Button uninstallLegacyButton;
    }
}
