/*
 * Shows any uncaught exception in a message box and saves its text to the desktop; the handler is
 * attached in OnStartup, before base startup runs.
 */
using System;
using System.Windows;
using System.IO;

namespace CtgServerApp
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App : Application
	{
		protected override void OnStartup(StartupEventArgs e)
		{
			AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
			base.OnStartup(e);
		}

		void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			MessageBox.Show(e.ExceptionObject.ToString());
			// CreateText overwrites any earlier APPERROR.txt, so only the latest error is kept.
			var f = File.CreateText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "APPERROR.txt"));
			f.WriteLine(e.ExceptionObject.ToString());
			f.Close();
		}
	}
}
