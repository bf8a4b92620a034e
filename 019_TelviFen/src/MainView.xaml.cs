/*
 * Code-behind for the main window, which shows the network list and the device list bound to a
 * MainViewModel held as DataContext. Startup waits until the window has first rendered; then it
 * may show a disclaimer, subscribes to the model's events and starts the model. Model property
 * changes are marshalled back to the UI thread to pick a default network, relabel the device list
 * and refresh the network view. List selection, mouse and key input flow the other way, into the
 * model, and closing the window disposes the model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using RalvoNor;

namespace TelviFen {
    /// <summary>
    /// Interaction logic for MainView.xaml
    /// </summary>
    public partial class MainView : Window {

        /// <summary>
        /// Captured at construction so the wait cursor is undone by restoring this value rather
        /// than a fixed arrow.
        /// </summary>
        private Cursor defaultCursor;
        /// <summary>
        /// Null when DataContext is unset or is not a MainViewModel, which is why the closing and
        /// input handlers check it.
        /// </summary>
        public MainViewModel Model { get { return DataContext as MainViewModel; } }

        public MainView() {
            InitializeComponent();
            AppTools.EnableHelp(this, helpImage, "TelviFen Help.swf", null);

            defaultCursor = Cursor;
            // Start runs after the first render rather than in the constructor.
            ContentRendered += Start;
        }

        private void Start(object sender, EventArgs e) {
            // The disclaimer is shown unless ApplicationShowStartupMessage is configured false; a
            // missing setting counts as true.
            bool showStartupPopup=Tools.GetAppSettingOrDefault("ApplicationShowStartupMessage", true);
            if (showStartupPopup) {
                MessageWindow.ShowNonModal("disclaimer", Properties.Resources.ProgramName, Properties.Resources.Disclaimer);
            }

            var m = Model;
            m.SetWaitCursorEvent+=Model_SetWaitCursorEvent;
            m.PropertyChanged += Model_PropertyChanged;
            m.ResetNowEvent += Model_ResetNowEvent;
            // Handlers are attached before Start so no event the model raises while starting is
            // missed.
            m.Start();
        }

        private void Model_SetWaitCursorEvent(bool wait) {
            if (wait) {
                Cursor = Cursors.Wait;
            } else {
                Cursor = defaultCursor;
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
            AppTools.CloseHelp();
            if (Model != null) {
                Model.Dispose();
            }
            base.OnClosing(e);
        }

        private void Model_ResetNowEvent(object sender, EventArgs e) {
            devicesInNetworkLabel.Content = Properties.Resources.DevicesInNetwork;
        }

        private void Model_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            // All control and model access runs inside Dispatch. On the first change after
            // networks appear, nothing is selected yet, so item 0 becomes the selection.
            AppTools.Dispatch(() => {
                if (Model.SelectedAdapter == null && Model.AdapterList.Count > 0) {
                    Model.SelectedAdapter = Model.AdapterList[0];
                }
                if (Model.SelectedAdapter != null) {
                    devicesInNetworkLabel.Content = string.Format(Properties.Resources.DevicesInNetwork0, Model.SelectedAdapter.Name);
                }

                // Refresh re-reads the bound items so updated values such as signal quality show
                // even when the collection itself did not change.
                CollectionViewSource.GetDefaultView(CurrentNetworkDataGrid.ItemsSource).Refresh();
                Model.UpdateNetworksWindowIfAny();

            });
        }

        private void CurrentNetworkDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            var listView = sender as ListView;
            // Deselection and non-AdapterData items are ignored, so the model's selection is never
            // cleared from the list.
            if (listView == null || listView.SelectedItems.Count == 0) {
                return;
            }
            AdapterData data = listView.SelectedItems[0] as AdapterData;
            if (data == null) {
                return;
            }
            Model.SelectedAdapter = data;
        }

        private void closeButton_Click(object sender, RoutedEventArgs e) {
            Close();
        }

        public ICommand ShowDbmCommand {
            get {
                return (new RelayCommand(p => {
                    ShowDbmChanged();;
                }));
            }
        }

        /// <summary>
        /// Preview events fire before child controls handle them, so any press anywhere in the
        /// window reports user activity to the model.
        /// </summary>
        protected override void OnPreviewMouseDown(MouseButtonEventArgs e) {
            if (Model != null) {
                Model.NotifyUserAction();
            }
            base.OnPreviewMouseDown(e);
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e) {
            if (Model != null) {
                Model.NotifyUserAction();
            }
            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// The command runs after the checkbox has toggled and its two-way IsChecked binding has
        /// updated Model.ShowDbm, so the new value is read here.
        /// </summary>
        private void ShowDbmChanged() {
            DataTemplate template;
            if (Model.ShowDbm) {
                template = (DataTemplate)FindResource("SignalDbmTemplate"); ;
            } else {
                template = (DataTemplate)FindResource("SignalPercentTemplate"); ;
            }
            var columns = (CurrentNetworkDataGrid.View as GridView).Columns;
            foreach (GridViewColumn column in columns) {
                // The column is found by this HeaderStringFormat marker, not by header text or
                // index; if the XAML attribute changes, no column is updated.
                if (column.HeaderStringFormat == "SignalStrength") {
                    column.CellTemplate = template;
                    break;
                }
            }
        }

    }
}
