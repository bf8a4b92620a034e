/*
 * Shows a help .swf file in a Flash panel. The file is looked for first under a folder named after
 * the UI language, then by its plain name, across several directories. If no candidate loads, an
 * error label shows with one expected path appended. If building the panel throws, a link to the
 * player download page appears instead; clicking it opens the page in the browser and closes the
 * dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;

namespace ElteNo
{
	/// <summary>
	/// Summary description for SwfHelpDialog.
	/// </summary>
	public class SwfHelpDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.LinkLabel lnkFlash;
        private System.Windows.Forms.Label lblFileError;
        /// <summary>
        /// Help file name as passed in; the search tries it both under a language folder and on its
        /// own.
        /// </summary>
        string mHelpFile = "";

		public SwfHelpDialog(string aHelpSwfName)
		{
            mHelpFile = aHelpSwfName;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Both start hidden: a failed search shows the error label, and an exception shows the
            // link instead.
            this.lblFileError.Visible = false;
            this.lnkFlash.Visible = false;

            try
            {
                InitializeFlashComponent();
            }
            catch (Exception)
            {
                this.lnkFlash.Visible = true;
                // Makes the first nine characters of the link text clickable and stores the
                // download page address as LinkData, which the click handler opens.
                this.lnkFlash.Links.Add(0, 9, "http://www.adobe.com/products/flashplayer/");
            }
		}

        private void InitializeFlashComponent()
        {
            // Read once so that every candidate path is built from the same directory.
            string currentDirectory = Environment.CurrentDirectory;
            SwfPanel swfPanel = new SwfPanel();
            // The panel spans from the top-left corner down to the top edge of the close button
            // and is as wide as the button; anchoring on all four sides then resizes it with the
            // form.
            swfPanel.Size = new Size( this.btnClose.Size.Width, this.btnClose.Location.Y );
            swfPanel.Location = new Point(0,0);
            swfPanel.Visible = true;
            swfPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            //Load the correct file depending on the current UILanguage and/or the folder structure.
            //Correct UILanguage e.g. nn-NO will result in nn in the filename.
            //It will search first in the current folder then in the documentation folder.
            string workingFile = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName + @"\" + mHelpFile;
            // The && chain stops at the first initSwf call that returns true. Example: with UI
            // culture nn-NO and file help.swf, the first try is currentDirectory\nn\help.swf,
            // followed by the relative path and the Documentation folders. Only after those does
            // it try help.swf without the language folder.
            if (!swfPanel.initSwf(currentDirectory + @"\" + workingFile) && //open new layout; installed
                !swfPanel.initSwf(workingFile) && //open new layout; dev
                !swfPanel.initSwf(currentDirectory + @"\..\..\Documentation\" + workingFile) && //open new layout; installed; dev located internally
                !swfPanel.initSwf(currentDirectory + @"\..\Documentation\" + workingFile) && //open new layout; installed; dev located internally
                !swfPanel.initSwf(currentDirectory + @"\..\..\..\..\LanviviaClientBuild\Documentation\" + workingFile) && //open new layout; dev; dev located internally
                !swfPanel.initSwf(currentDirectory + @"\" + mHelpFile) &&
                !swfPanel.initSwf(mHelpFile) &&
                !swfPanel.initSwf(currentDirectory + @"\..\Documentation\" + mHelpFile) &&
                !swfPanel.initSwf(currentDirectory + @"\..\..\..\..\LanviviaClientBuild\Documentation\" + mHelpFile))
            {

                swfPanel.Visible = false;
                swfPanel.Dispose();
                this.lblFileError.Visible = true;
                // Appends only the ..\Documentation location to the label's resource text, though
                // more paths were tried.
                this.lblFileError.Text += currentDirectory + @"\..\Documentation\" + mHelpFile;
            }
            else
            {
                // Only a panel that loaded a file is added to the form.
                this.Controls.Add(swfPanel);
            }
        }

        #region Public methods
        /// <summary>
        /// Returns the name given to the constructor, not the path that was resolved.
        /// </summary>
        public string getHelpFile()
        {
            return mHelpFile;
        }
        #endregion

        #region Event handlers
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void lnkFlash_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Opens the address stored in the constructor through the shell, then closes the
            // dialog.
            System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
            this.Close();
        }

        #endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SwfHelpDialog));
            this.btnClose = new System.Windows.Forms.Button();
            this.lnkFlash = new System.Windows.Forms.LinkLabel();
            this.lblFileError = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lnkFlash
            // 
            resources.ApplyResources(this.lnkFlash, "lnkFlash");
            this.lnkFlash.Name = "lnkFlash";
            this.lnkFlash.TabStop = true;
            this.lnkFlash.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkFlash_LinkClicked);
            // 
            // lblFileError
            // 
            resources.ApplyResources(this.lblFileError, "lblFileError");
            this.lblFileError.Name = "lblFileError";
            // 
            // SwfHelpDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.lblFileError);
            this.Controls.Add(this.lnkFlash);
            this.Controls.Add(this.btnClose);
            this.Name = "SwfHelpDialog";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
	}
}
