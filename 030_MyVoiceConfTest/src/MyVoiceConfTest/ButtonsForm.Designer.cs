namespace MyVoiceConfTest
{
    partial class ButtonsForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox newChannelButton;
        private System.Windows.Forms.ToolTip m_ToolTip;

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
            this.components = new System.ComponentModel.Container();
            this.newChannelButton = new System.Windows.Forms.PictureBox();
            this.m_ToolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.newChannelButton)).BeginInit();
            this.SuspendLayout();
            // 
            // newChannelButton
            // 
            this.newChannelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.newChannelButton.Image = global::MyVoiceConfTest.Properties.Resources.newChannelButton;
            this.newChannelButton.Location = new System.Drawing.Point(4, 4);
            this.newChannelButton.Name = "newChannelButton";
            this.newChannelButton.Size = new System.Drawing.Size(120, 32);
            this.newChannelButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.newChannelButton.TabIndex = 0;
            this.newChannelButton.TabStop = false;
            this.m_ToolTip.SetToolTip(this.newChannelButton, global::MyVoiceConfTest.Resources.StringTranslations.CreateChannel);
            this.newChannelButton.Click += new System.EventHandler(this.newChannelButton_Click);
            this.newChannelButton.MouseEnter += new System.EventHandler(this.newChannelButton_MouseEnter);
            this.newChannelButton.MouseLeave += new System.EventHandler(this.newChannelButton_MouseLeave);
            // 
            // ButtonsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(128, 40);
            this.ControlBox = false;
            this.Controls.Add(this.newChannelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ButtonsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            ((System.ComponentModel.ISupportInitialize)(this.newChannelButton)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
