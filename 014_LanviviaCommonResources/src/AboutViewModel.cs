using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using LanviviaCommonResources;

namespace LanviviaCommonResources
{
	class AboutViewModel : INotifyPropertyChanged
	{
		#region Property support methods

		public event PropertyChangedEventHandler PropertyChanged;

		private void NotifyPropertyChanged(string propertyName)
		{
			var handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion

		public string WindowTitle { get { return AssemblyInfo.GetAssemblyInfo(AssemblyInfoEnum.ProgramName); }}

		#region Auxillary settings

		public AboutViewModel()
		{
		}

		/// <summary>
		/// Derived from legalLink, which the LegalLink setter signals alongside this property so
		/// the bound visibility follows the link. A null or empty link gives Collapsed.
		/// </summary>
		public Visibility IsLegalLinkVisible
		{
			get
			{
				if (!string.IsNullOrEmpty(legalLink))
					return Visibility.Visible;
				return Visibility.Collapsed;
			}
		}

		private string legalLink;

		public string LegalLink
		{
			set
			{
				// Setting an unchanged value returns early, so no redundant notifications fire.
				if (legalLink == value)
					return;

				legalLink = value;
				NotifyPropertyChanged("LegalLink");
				NotifyPropertyChanged("IsLegalLinkVisible");
			}
			get
			{
				return legalLink;
			}
		}

		private string hiddenTitle;

		public string HiddenTitle
		{
			get
			{
				return hiddenTitle;
			}
			set
			{
				if (hiddenTitle == value)
					return;

				hiddenTitle = value;
				NotifyPropertyChanged("HiddenTitle");
				NotifyPropertyChanged("IsHiddenTitleVisible");
			}
		}

		private string hiddenText;

		public string HiddenText
		{
			get
			{
				return hiddenText;
			}
			set
			{
				if (hiddenText == value)
					return;

				hiddenText = value;
				NotifyPropertyChanged("HiddenText");
				NotifyPropertyChanged("IsHiddenTextVisible");
			}
		}
		#endregion

		#region Assembly info

		public string Title { get { return AssemblyInfo.GetAssemblyInfo(AssemblyInfoEnum.ProgramName); } }
		public string ProgramName { get { return AssemblyInfo.GetAssemblyInfo(AssemblyInfoEnum.ProgramName); } }
		public string Version { get { return AssemblyInfo.GetAssemblyInfo(AssemblyInfoEnum.Version); } }
		public string Description { get { return Translator.gettextTranslate(AssemblyInfo.GetAssemblyInfo(AssemblyInfoEnum.Description)); } }
		public string Copyright { get { return GUITranslations.CopyrightNotice; } }
		public string BuildDate { get { return AssemblyInfo.GetAssemblyInfo(AssemblyInfoEnum.BuildDate); } }

		#endregion

		#region Commands

		public event Action RequestClose;
		public ICommand RequestCloseCommand
		{
			get
			{
				return new DelegateCommand(o =>
				{
					if (RequestClose != null)
						RequestClose();
				});
			}
		}

		private void OpenLegalLink()
		{
			if (LegalLink != null)
			{
				// Inserts the UI language before the extension. For example, with Locale "de",
				// "legal.html" becomes "legal.de.html". If starting that path throws, the
				// unmodified link is opened instead.
				string legalLink = LegalLink.Replace(".html", "."+Translator.Locale+".html");
				try
				{
					System.Diagnostics.Process.Start(legalLink);
				}
				catch
				{
					System.Diagnostics.Process.Start(LegalLink);
				}
			}
		}

		public ICommand LegalLinkCommand
		{
			get
			{
				return new DelegateCommand(o =>
					{
						OpenLegalLink();
					});
			}
		}

		#region Private types

		/// <summary>
		/// Minimal ICommand: CanExecute always returns true and CanExecuteChanged is never raised,
		/// so bound controls stay enabled.
		/// </summary>
		class DelegateCommand : ICommand
		{
			public event EventHandler CanExecuteChanged;

			private readonly Action<object> executeAction;

			public DelegateCommand(Action<object> executeAction)
			{
				this.executeAction = executeAction;
			}

			public bool CanExecute(object parameter)
			{
				return true;
			}

			public void Execute(object parameter)
			{
				executeAction(parameter);
			}
		}

		#endregion

		#endregion
	}
}
