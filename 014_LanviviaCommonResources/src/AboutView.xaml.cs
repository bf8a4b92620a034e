/*
 * Opens a modal About window bound to a new AboutViewModel and turns the model's RequestClose
 * event, the Escape key and mouse clicks into window behavior. The key and click handlers cast
 * DataContext to AboutViewModel, so the window is meant to be opened through ShowWindow.
 */
using System.Windows;
using System.Windows.Input;

namespace LanviviaCommonResources
{
	/// <summary>
	/// Interaction logic for AboutView.xaml
	/// </summary>
	public partial class AboutView : Window
	{
		public AboutView()
		{
			InitializeComponent();
		}

		public static void ShowWindow(string legalLink = null, string hiddenTitle = null, string hiddenText = null)
		{
			var view = new AboutView();

			AboutViewModel viewModel = new AboutViewModel();
			view.DataContext = viewModel;
			// Only non-null arguments replace the model's values, so passing null leaves that
			// property unset.
			if (legalLink != null)
				viewModel.LegalLink = legalLink;
			if (hiddenTitle != null)
				viewModel.HiddenTitle = hiddenTitle;
			if (hiddenText != null)
				viewModel.HiddenText = hiddenText;

			// Closing goes through the model's event, so the close command and Escape both end up
			// closing this window.
			viewModel.RequestClose += () => { view.Close(); };
			view.ShowDialog();
		}

		private void StartDragMove(object sender, MouseButtonEventArgs e)
		{
			var src = e.MouseDevice.Target;
			// Dragging starts only when the press lands on a border, grid or text element, so
			// presses on other controls keep their own behavior.
			if ((src is System.Windows.Controls.Border) || (src is System.Windows.Controls.Grid) || (src is System.Windows.Controls.TextBlock))
			{
				DragMove();
			}
		}

		private void TextBlock_PreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			var vm = this.DataContext as AboutViewModel;
			// The message box appears only when both hidden strings were given to ShowWindow.
			if (vm.HiddenText != null && vm.HiddenTitle != null)
			{
				MessageBox.Show(vm.HiddenText, vm.HiddenTitle);
			}
		}

		protected override void OnPreviewKeyDown(KeyEventArgs e)
		{
			if (e.Key == Key.Escape)
			{
				((AboutViewModel)this.DataContext).RequestCloseCommand.Execute(null);
			}
			base.OnPreviewKeyDown(e);
		}
	}
}
