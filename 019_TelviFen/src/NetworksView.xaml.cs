/*
 * Code-behind for a WPF window that shows items in a GridView-based ListView, sorts them when a
 * column header is clicked, and switches the signal column's cell template between dBm and percent
 * display. Header clicks toggle sort direction through two remembered fields and rebuild the
 * default collection view's sort. Any mouse press or key press in the window raises UserAction
 * before normal input handling continues.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using System.Windows.Data;
using System.Windows.Controls.Primitives;
using System.ComponentModel;

namespace TelviFen
{
    public partial class NetworksView : Window
    {
        /// <summary>
        /// Backing delegate for UserAction; callers copy it to a local before invoking so a
        /// concurrent removal can't empty it between the null check and the call.
        /// </summary>
        private Action userAction;
        /// <summary>
        /// Last sorted header and its direction; together they decide whether the next click flips
        /// the direction or restarts at ascending.
        /// </summary>
        GridViewColumnHeader lastHeaderClicked = null;
        ListSortDirection lastDirection = ListSortDirection.Ascending;

        // Fired when user has clicked or pressed a key in window.
        public event Action UserAction
        {
            add
            {
                // Lock-free add: combine onto a snapshot, and CompareExchange stores the result
                // only if the field still equals that snapshot; otherwise the loop retries with
                // the newer value so concurrent subscriptions aren't lost.
                Action a = this.userAction, b;
                do
                {
                    b = a;
                    Action c = (Action)Delegate.Combine(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref this.userAction, c, b);
                } while (a != b);
            }
            remove
            {
                // Same compare-and-retry loop as add, using Delegate.Remove on the snapshot.
                Action a = this.userAction, b;
                do
                {
                    b = a;
                    Action c = (Action)Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref this.userAction, c, b);
                } while (a != b);
            }
        }


        /// <summary>
        /// Null when DataContext is not a NetworksViewModel; ShowDbm_Checked dereferences it
        /// without a check.
        /// </summary>
        public NetworksViewModel Manager => DataContext as NetworksViewModel;

        public NetworksView()
        {
            this.InitializeComponent();
            AppTools.EnableHelp(this, this.helpImage, "TelviFen Help.swf", "Networks");
        }


        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
        }


        /// <summary>
        /// Replaces any earlier sort with a single key, so only one column sorts at a time; sortBy
        /// is a property path on the row items.
        /// </summary>
        private void Sort(string sortBy, ListSortDirection direction)
        {
            ICollectionView dataView = CollectionViewSource.GetDefaultView(lv.ItemsSource);

            dataView.SortDescriptions.Clear();
            SortDescription sd = new SortDescription(sortBy, direction);
            dataView.SortDescriptions.Add(sd);
            dataView.Refresh();
        }


        private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;

            // The padding header is the filler space after the last column and has no column to
            // sort.
            if (headerClicked != null && headerClicked.Role != GridViewColumnHeaderRole.Padding)
            {
                ListSortDirection direction;

                // Example: click A gives Ascending, A again gives Descending, then B restarts at
                // Ascending.
                if (headerClicked != lastHeaderClicked)
                {
                    direction = ListSortDirection.Ascending;
                }
                else
                {
                    if (lastDirection == ListSortDirection.Ascending)
                    {
                        direction = ListSortDirection.Descending;
                    }
                    else
                    {
                        direction = ListSortDirection.Ascending;
                    }
                }

                string bindName = "";
                // Template-based columns have no binding path, so their HeaderStringFormat holds
                // the sort property name.
                if (headerClicked.Column.DisplayMemberBinding == null)
                {
                    bindName = headerClicked.Column.HeaderStringFormat;

                }
                else
                {
                    // Columns that defined with DisplayMemberBinding are here.
                    bindName = (headerClicked.Column.DisplayMemberBinding as System.Windows.Data.Binding).Path.Path;
                }

                Sort(bindName, direction);
                
                // The arrow template shows the newly applied direction.
                if (direction == ListSortDirection.Ascending)
                {
                    headerClicked.Column.HeaderTemplate = Resources["HeaderTemplateArrowUp"] as DataTemplate;
                }
                else
                {
                    headerClicked.Column.HeaderTemplate = Resources["HeaderTemplateArrowDown"] as DataTemplate;
                }

                // Remove arrow from previously sorted header  
                if (lastHeaderClicked != null && lastHeaderClicked != headerClicked)
                {
                    lastHeaderClicked.Column.HeaderTemplate = null;
                }

                lastHeaderClicked = headerClicked;
                lastDirection = direction;
            }
        }


        private void ShowDbm_Checked(object sender, RoutedEventArgs e)
        {
            DataTemplate template;
            // The choice comes from the view model's ShowDbm, not from the sender's checked state.
            if (Manager.ShowDbm)
            {
                template = (DataTemplate)FindResource("SignalDbmTemplate");
            }
            else
            {
                template = (DataTemplate)FindResource("SignalPercentTemplate");
            }

            GridViewColumnCollection vwCol = (lv.View as GridView).Columns;
            foreach (GridViewColumn w in vwCol)
            {
                // The column is found by its HeaderStringFormat marker, which is also its sort
                // key, so sorting stays on the same property whichever template is shown.
                if (w.HeaderStringFormat == "SignalStrengthDBM")
                {
                    w.CellTemplate = template;
                    break;
                }
            }
        }


        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }


        protected override void OnPreviewMouseDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            // Preview events tunnel through the window first, so subscribers hear about the input
            // even when a child control later handles it.
            Action action = this.userAction;
            action?.Invoke();

            base.OnPreviewMouseDown(e);
        }


        protected override void OnPreviewKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            Action action = this.userAction;
            action?.Invoke();

            base.OnPreviewKeyDown(e);
        }
    }
}
