using System;
using System.Windows.Forms;
namespace ManikinUpdateClient
{
    /// <summary>
    /// "Litle" form to be used with background apps
    /// </summary>
    public partial class PleaseWait : Form
    {
        #region Construktor
        public PleaseWait()
        {
            InitializeComponent();
        }
        public PleaseWait(string Text)
        {
            InitializeComponent();
            label1.Text = Text;
        }
        #endregion
        /// <summary>
        /// Invoke Close Form
        /// </summary>
        public void InvokeClose()
        {
            this.Invoke(new Action(Close));
        }
        /// <summary>
        /// Show form dialog, but do not wait for users reply
        /// </summary>
        public void ShowWindow()
        {
            Show();
            this.SetTopLevel(true);
            TopMost = true;
            BringToFront();

            //present message
            for (int iSleep = 0; iSleep < 10; iSleep++)
            {
                System.Threading.Thread.Sleep(3);
                Application.DoEvents();
            }
        }
    }
}
