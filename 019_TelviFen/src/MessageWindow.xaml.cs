using System;
using System.Linq;
using System.Windows;

namespace TelviFen
{
    /// <summary>
    /// A non-modal message. A message with an id can be turned off by the user; the ids turned off
    /// are kept in the DoNotShowMessageAgain setting, separated by ';'.
    /// </summary>
    public partial class MessageWindow : Window
    {
        private readonly string id;

        private MessageWindow(string id, string title, string text)
        {
            InitializeComponent();
            this.id = id;
            Title = title;
            messageText.Text = text;
            if (id == null)
            {
                doNotShowAgainCheckBox.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Shows the message unless its id was turned off; returns the window, or null when not shown.
        /// </summary>
        public static MessageWindow ShowNonModal(string id, string title, string text)
        {
            if (id != null && TurnedOffIds().Contains(id))
            {
                return null;
            }
            MessageWindow window = new MessageWindow(id, title, text);
            window.Show();
            return window;
        }

        /// <summary>
        /// Closes a window from ShowNonModal; may be called from any thread.
        /// </summary>
        public static void CloseWindow(MessageWindow window)
        {
            if (window != null)
            {
                window.Dispatcher.BeginInvoke(new Action(window.Close));
            }
        }

        private static string[] TurnedOffIds()
        {
            string ids = Properties.Settings.Default.DoNotShowMessageAgain ?? "";
            return ids.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            if (id != null && doNotShowAgainCheckBox.IsChecked == true)
            {
                Properties.Settings.Default.DoNotShowMessageAgain = string.Join(";", TurnedOffIds().Concat(new[] { id }));
                Properties.Settings.Default.Save();
            }
            Close();
        }
    }
}
