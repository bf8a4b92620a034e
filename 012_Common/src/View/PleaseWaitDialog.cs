using System.Drawing;
using System.Windows.Forms;

namespace Common.View
{
    /// <summary>
    /// Small fixed window that shows a message while a long call runs.
    /// </summary>
    public class PleaseWaitDialog : Form
    {
        private Label messageLabel;

        public PleaseWaitDialog()
        {
            messageLabel = new Label();
            messageLabel.Dock = DockStyle.Fill;
            messageLabel.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(messageLabel);
            BackColor = SystemColors.Window;
            ClientSize = new Size(320, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
        }

        public string Message
        {
            set { messageLabel.Text = value; }
        }
    }
}
