using System;
using System.Windows;

namespace TelviFen
{
    /// <summary>
    /// Runs a channel analysis when shown and lists the channels with their measured speed until
    /// the state machine reports back.
    /// </summary>
    public partial class ChannelOptimizationView : Window
    {
        private readonly ChannelViewModel model;
        private readonly bool quickAnalysis;

        public ChannelOptimizationView(ChannelViewModel model, bool quickAnalysis)
        {
            InitializeComponent();
            this.model = model;
            this.quickAnalysis = quickAnalysis;
            DataContext = model;
            ContentRendered += Start;
        }

        private void Start(object sender, EventArgs e)
        {
            ContentRendered -= Start;
            model.StartOptimization(OnDone, quickAnalysis);
        }

        private void OnDone(ChangeChannelDoneEventArgs e)
        {
            stopButton.IsEnabled = false;
            closeButton.IsEnabled = true;
        }

        private void StopButton_Click(object sender, RoutedEventArgs e)
        {
            model.Stop();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
