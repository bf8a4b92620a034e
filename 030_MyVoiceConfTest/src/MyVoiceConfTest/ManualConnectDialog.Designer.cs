namespace MyVoiceConfTest
{
    partial class ManualConnectDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label addressesLabel;
        private System.Windows.Forms.TextBox addressesTextBox;
        private System.Windows.Forms.Button connectButton;
        private System.Windows.Forms.Button cancelButton;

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
            this.addressesLabel = new System.Windows.Forms.Label();
            this.addressesTextBox = new System.Windows.Forms.TextBox();
            this.connectButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // addressesLabel
            // 
            this.addressesLabel.Location = new System.Drawing.Point(8, 8);
            this.addressesLabel.Name = "addressesLabel";
            this.addressesLabel.Size = new System.Drawing.Size(250, 16);
            this.addressesLabel.TabIndex = 0;
            this.addressesLabel.Text = "IP addresses (one a line):";
            // 
            // addressesTextBox
            // 
            this.addressesTextBox.Location = new System.Drawing.Point(8, 28);
            this.addressesTextBox.Multiline = true;
            this.addressesTextBox.Name = "addressesTextBox";
            this.addressesTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.addressesTextBox.Size = new System.Drawing.Size(250, 100);
            this.addressesTextBox.TabIndex = 1;
            // 
            // connectButton
            // 
            this.connectButton.Location = new System.Drawing.Point(102, 136);
            this.connectButton.Name = "connectButton";
            this.connectButton.Size = new System.Drawing.Size(75, 23);
            this.connectButton.TabIndex = 2;
            this.connectButton.Text = "Connect";
            this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(183, 136);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            // 
            // ManualConnectDialog
            // 
            this.CancelButton = this.cancelButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(266, 166);
            this.Controls.Add(this.addressesLabel);
            this.Controls.Add(this.addressesTextBox);
            this.Controls.Add(this.connectButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManualConnectDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connect Manually";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
