/*
 * Binds the window to a new Application_VM, exits the process with code 0 when the server raises
 * ShutdownEvent, and disposes the view model once the window is closed.
 */
using System;
using System.Windows;

namespace CtgServerApp
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window
	{
		Application_VM vm = new Application_VM();

		public MainWindow()
		{
			InitializeComponent();
			this.DataContext = this.vm;
			vm.Server.ShutdownEvent += Server_ShutdownEvent;
		}

		void Server_ShutdownEvent() 
		{
			Environment.Exit(0);
		}

		private void Window_Closed(object sender, EventArgs e)
		{
			vm.Dispose();
		}
	}
}
