namespace Common.View
{
    partial class LoginForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
            this.manikinListBox = new System.Windows.Forms.ListBox();
            this.closeButton = new System.Windows.Forms.Button();
            this.connectButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.manualAddress = new System.Windows.Forms.TextBox();
            this.startVirtualManikinButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // manikinListBox
            // 
            this.manikinListBox.DisplayMember = "Item1";
            this.manikinListBox.FormattingEnabled = true;
            this.manikinListBox.Location = new System.Drawing.Point(12, 25);
            this.manikinListBox.Name = "manikinListBox";
            this.manikinListBox.Size = new System.Drawing.Size(521, 121);
            this.manikinListBox.TabIndex = 1;
            this.manikinListBox.SelectedValueChanged += new System.EventHandler(this.manikinListBox_SelectedValueChanged);
            this.manikinListBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.manikinListBox_KeyUp);
            this.manikinListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.manikinListBox_MouseDoubleClick);
            // 
            // closeButton
            // 
            this.closeButton.BackColor = System.Drawing.Color.White;
            this.closeButton.ForeColor = System.Drawing.Color.Black;
            this.closeButton.Location = new System.Drawing.Point(458, 192);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 4;
            this.closeButton.Text = "C&lose";
            this.closeButton.UseVisualStyleBackColor = false;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // connectButton
            // 
            this.connectButton.BackColor = System.Drawing.Color.White;
            this.connectButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.connectButton.ForeColor = System.Drawing.Color.Black;
            this.connectButton.Location = new System.Drawing.Point(377, 192);
            this.connectButton.Name = "connectButton";
            this.connectButton.Size = new System.Drawing.Size(75, 23);
            this.connectButton.TabIndex = 3;
            this.connectButton.Text = "&Connect";
            this.connectButton.UseVisualStyleBackColor = false;
            this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(145, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Select manikin to connect to:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(12, 149);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(274, 13);
            this.label6.TabIndex = 15;
            this.label6.Text = "Manually connect to manikin server name or IP address: ";
            // 
            // manualAddress
            // 
            this.manualAddress.Location = new System.Drawing.Point(12, 166);
            this.manualAddress.Name = "manualAddress";
            this.manualAddress.Size = new System.Drawing.Size(521, 20);
            this.manualAddress.TabIndex = 16;
            // 
            // startVirtualManikinButton
            // 
            this.startVirtualManikinButton.BackColor = System.Drawing.Color.White;
            this.startVirtualManikinButton.ForeColor = System.Drawing.Color.Black;
            this.startVirtualManikinButton.Location = new System.Drawing.Point(12, 192);
            this.startVirtualManikinButton.Name = "startVirtualManikinButton";
            this.startVirtualManikinButton.Size = new System.Drawing.Size(119, 23);
            this.startVirtualManikinButton.TabIndex = 19;
            this.startVirtualManikinButton.Text = "&Start virtual manikin";
            this.startVirtualManikinButton.UseVisualStyleBackColor = false;
            this.startVirtualManikinButton.Click += new System.EventHandler(this.runVirtualManikinButton_Click);
            // 
            // LoginForm
            // 
            this.AcceptButton = this.connectButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.ClientSize = new System.Drawing.Size(545, 226);
            this.Controls.Add(this.connectButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.startVirtualManikinButton);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.manualAddress);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.manikinListBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select manikin";
            this.Shown += new System.EventHandler(this.SelectManikinForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox manikinListBox;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button connectButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox manualAddress;
        private System.Windows.Forms.Button startVirtualManikinButton;
    }
}
