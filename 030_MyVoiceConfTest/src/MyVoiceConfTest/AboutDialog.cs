/*
 * A borderless about box. It shows the application name and version side by side, centred
 * together, and paints a logo centred near the top. A scrolling message is built from translated
 * text and the build date. The scroller is started in the constructor and stopped when the form
 * closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Media;

namespace MyVoiceConfTest
{
    public class AboutDialog : Form
    {

        private System.ComponentModel.IContainer components;
        private HorizontalScroller horizontalScroll;
        private AboutCloseButton closeButton;
        private System.Windows.Forms.Label labelApplicationName;
        private System.Windows.Forms.Label labelVersion;
        Bitmap logo;

        protected override void Dispose(bool disposing)
        {

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
            this.labelApplicationName = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.closeButton = new AboutCloseButton();
            this.horizontalScroll = new HorizontalScroller();
            this.SuspendLayout();
            // 
            // labelApplicationName
            // 
            resources.ApplyResources(this.labelApplicationName, "labelApplicationName");
            this.labelApplicationName.ForeColor = System.Drawing.Color.White;
            this.labelApplicationName.Name = "labelApplicationName";
            // 
            // labelVersion
            // 
            resources.ApplyResources(this.labelVersion, "labelVersion");
            this.labelVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(1)))));
            this.labelVersion.Name = "labelVersion";
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.Name = "closeButton";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton1_Click);
            // 
            // horizontalScroll
            // 
            this.horizontalScroll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.horizontalScroll.FrameColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            resources.ApplyResources(this.horizontalScroll, "horizontalScroll");
            this.horizontalScroll.MessageText = "";
            this.horizontalScroll.Name = "horizontalScroll";
            this.horizontalScroll.ScrollBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.horizontalScroll.ScrollFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalScroll.ScrollingEnabled = false;
            this.horizontalScroll.ScrollLineSpacing = 0.9F;
            this.horizontalScroll.ScrollMargins = 15F;
            this.horizontalScroll.ScrollTextColor = System.Drawing.Color.White;
            this.horizontalScroll.VerticalMargin = 15F;
            // 
            // AboutDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.CancelButton = this.closeButton;
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelApplicationName);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.horizontalScroll);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AboutDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public AboutDialog(String name, String version, DateTime buildDate)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The translated text is used as a format string whose {0} placeholder receives
            // buildDate.
            String message = Translator.resTranslate("AboutDialogText");
            //Get scroll text from language file
            this.horizontalScroll.MessageText = String.Format(message, buildDate);
            this.horizontalScroll.start();

            this.labelApplicationName.Text = name;
            this.labelVersion.Text = version;
            // Runs after both texts are set, since it centres using the labels' current widths.
            positionLabels();
            //Load the image for the Logo
            logo = Properties.Resources.AboutLogo;
        }

        private void positionLabels()
        {
            int totalWidth = this.labelApplicationName.Width + this.labelVersion.Width;

            // Example: a form 400 wide with labels 120 and 80 wide gives left 100, and the version
            // label then starts at 220, right after the name.
            int left = Convert.ToInt32((this.Width - totalWidth) / 2);

            this.labelApplicationName.Left = left;
            this.labelVersion.Left = this.labelApplicationName.Right;
        }

        public void setApplicationName(String name)
        {
            this.labelApplicationName.Text = name;
            this.positionLabels();
        }

        public void setApplicationVersion(String version)
        {
            this.labelVersion.Text = version;
            this.positionLabels();
        }

        /// <summary>
        /// Runs however the form closes, including through the close button or Escape via
        /// CancelButton, so the scroller started in the constructor is stopped.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.horizontalScroll.stop();
        }

        private void closeButton1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // Drawn after the base paint so the logo sits over the background; it is centred
            // horizontally, 20 pixels from the top.
            base.OnPaint(e);

            // Draw the image:
            e.Graphics.DrawImage(logo,
                                 new Point((this.Width / 2) - (logo.Width / 2), 20));
        }
    }
}
