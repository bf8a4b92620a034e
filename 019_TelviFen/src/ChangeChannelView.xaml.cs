using System.Windows;

namespace TelviFen
{
    /// <summary>
    /// Chooses how to change the channel. A manual change and a quick analysis run here until the
    /// state machine reports back; a thorough analysis closes this window with the mode set, and
    /// the caller opens the ChannelOptimizationView.
    /// </summary>
    public partial class ChangeChannelView : Window
    {
        private readonly ChannelViewModel model;
        private bool running;
        private bool done;

        public ChangeChannelView(ChannelViewModel model)
        {
            InitializeComponent();
            this.model = model;
            DataContext = model;
            foreach (uint channel in model.LegalChannels)
            {
                channelComboBox.Items.Add(channel);
            }
            channelComboBox.SelectedItem = model.CurrentAdapter.Channel;
        }

        /// <summary>
        /// The mode the user chose
        /// </summary>
        public ChangeChannelModeType ChangeChannelMode { get; private set; }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            if (done)
            {
                DialogResult = true;
                return;
            }
            if (thoroughRadioButton.IsChecked == true)
            {
                ChangeChannelMode = ChangeChannelModeType.ThoroughAnalysis;
                DialogResult = true;
                return;
            }
            if (manualRadioButton.IsChecked == true)
            {
                if (channelComboBox.SelectedItem == null)
                {
                    return;
                }
                ChangeChannelMode = ChangeChannelModeType.Manual;
                model.ChangeChannel(OnDone, (uint)channelComboBox.SelectedItem);
            }
            else
            {
                ChangeChannelMode = ChangeChannelModeType.QuickAnalysis;
                model.StartOptimization(OnDone, true);
            }
            running = true;
            okButton.IsEnabled = false;
        }

        private void OnDone(ChangeChannelDoneEventArgs e)
        {
            running = false;
            done = true;
            okButton.Content = "Close";
            okButton.IsEnabled = true;
            cancelButton.IsEnabled = false;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            if (running)
            {
                model.Stop();
            }
            else
            {
                DialogResult = false;
            }
        }
    }
}
