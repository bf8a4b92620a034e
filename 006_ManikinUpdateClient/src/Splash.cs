using System;
using System.Windows.Forms;

namespace ManikinUpdateClient
{
    /// <summary>
    /// Start-up screen with the program name; closes itself after the given time.
    /// </summary>
    public partial class Splash : Form
    {
        public Splash(int milliseconds)
        {
            InitializeComponent();
            label1.Text = Properties.Resources.ProgramName;
            timer1.Interval = milliseconds;
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            Close();
        }
    }
}
