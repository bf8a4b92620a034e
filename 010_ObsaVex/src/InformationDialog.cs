/*
 * Shows a fixed-size, centered message box with a caption, a text label, an optional scrollable
 * list of lines and either a single OK button or a Yes/No pair. The caller builds it with the
 * second constructor and reads DialogResult once the form closes. Each button handler stores its
 * own result before closing the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObsaVex
{
    public partial class InformationDialog : Form
    {
        public InformationDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null list hides the list box, while an empty list leaves it visible with no rows. Only
        /// OK and YesNo are accepted: the Cancel and Retry combinations throw before the form can
        /// be shown.
        /// </summary>
        public InformationDialog(string title, string text, List<string> list, MessageBoxButtons buttons)
            : this()
        {
            DialogResult = DialogResult.Cancel;

            Text = title;
            if (list != null)
            {
                foreach (string s in list)
                {
                    listBox1.Items.Add(s);
                }
            }
            else
            {
                listBox1.Visible = false;
            }
            textLabel.Text = text;

            switch (buttons)
            {
                case MessageBoxButtons.OK:
                    OKButton.Visible = true;
                    YesButton.Visible = false;
                    NoButton.Visible = false;
                    break;
                case MessageBoxButtons.OKCancel:
                    throw new System.Exception("Cancel not supported");
                case MessageBoxButtons.RetryCancel:
                    throw new System.Exception("Retry and cancel not supported");
                case MessageBoxButtons.YesNo:
                    OKButton.Visible = false;
                    YesButton.Visible = true;
                    NoButton.Visible = true;
                    break;
                case MessageBoxButtons.YesNoCancel:
                    throw new System.Exception("Cancel not supported");
            }

            // Brings the form forward and keeps it above other windows for as long as it is open.
            BringToFront();
            TopMost = true;
        }

        private void YesButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void NoButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }
    }
}
