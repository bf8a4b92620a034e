namespace MyVoiceConfTest
{
    partial class DeviceConfigurationForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label inputDeviceLabel;
        private System.Windows.Forms.ComboBox inputDeviceComboBox;
        private System.Windows.Forms.Label outputDeviceLabel;
        private System.Windows.Forms.ComboBox outputDeviceComboBox;
        private System.Windows.Forms.CheckBox useNewDeviceCheckBox;
        private System.Windows.Forms.Button okButton;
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
            this.inputDeviceLabel = new System.Windows.Forms.Label();
            this.inputDeviceComboBox = new System.Windows.Forms.ComboBox();
            this.outputDeviceLabel = new System.Windows.Forms.Label();
            this.outputDeviceComboBox = new System.Windows.Forms.ComboBox();
            this.useNewDeviceCheckBox = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // inputDeviceLabel
            // 
            this.inputDeviceLabel.Location = new System.Drawing.Point(8, 10);
            this.inputDeviceLabel.Name = "inputDeviceLabel";
            this.inputDeviceLabel.Size = new System.Drawing.Size(90, 16);
            this.inputDeviceLabel.TabIndex = 0;
            this.inputDeviceLabel.Text = "Input device:";
            // 
            // inputDeviceComboBox
            // 
            this.inputDeviceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.inputDeviceComboBox.Location = new System.Drawing.Point(100, 8);
            this.inputDeviceComboBox.Name = "inputDeviceComboBox";
            this.inputDeviceComboBox.Size = new System.Drawing.Size(240, 21);
            this.inputDeviceComboBox.TabIndex = 1;
            // 
            // outputDeviceLabel
            // 
            this.outputDeviceLabel.Location = new System.Drawing.Point(8, 40);
            this.outputDeviceLabel.Name = "outputDeviceLabel";
            this.outputDeviceLabel.Size = new System.Drawing.Size(90, 16);
            this.outputDeviceLabel.TabIndex = 2;
            this.outputDeviceLabel.Text = "Output device:";
            // 
            // outputDeviceComboBox
            // 
            this.outputDeviceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.outputDeviceComboBox.Location = new System.Drawing.Point(100, 38);
            this.outputDeviceComboBox.Name = "outputDeviceComboBox";
            this.outputDeviceComboBox.Size = new System.Drawing.Size(240, 21);
            this.outputDeviceComboBox.TabIndex = 3;
            // 
            // useNewDeviceCheckBox
            // 
            this.useNewDeviceCheckBox.Location = new System.Drawing.Point(100, 68);
            this.useNewDeviceCheckBox.Name = "useNewDeviceCheckBox";
            this.useNewDeviceCheckBox.Size = new System.Drawing.Size(240, 20);
            this.useNewDeviceCheckBox.TabIndex = 4;
            this.useNewDeviceCheckBox.Text = "Use a new device automatically";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(184, 98);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(265, 98);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // DeviceConfigurationForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(350, 130);
            this.Controls.Add(this.inputDeviceLabel);
            this.Controls.Add(this.inputDeviceComboBox);
            this.Controls.Add(this.outputDeviceLabel);
            this.Controls.Add(this.outputDeviceComboBox);
            this.Controls.Add(this.useNewDeviceCheckBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceConfigurationForm";
            this.Text = "Device Configuration";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
