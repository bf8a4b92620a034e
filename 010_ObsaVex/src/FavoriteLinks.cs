namespace ObsaVex
{
	using vbAccelerator.Components.Shell;
	using System;
	using System.Linq;
	using Microsoft.Win32;
	using System.IO;
	using System.Drawing;

	public class FavoriteLinks
	{
		// defines where in the registry the quick access links are stored
		private const string ComDlg32RegKey = @"Software\Microsoft\Windows\CurrentVersion\Policies\ComDlg32";
		private const string PlacesBarRegKey = "PlacesBar";
		private const string PlacesBarValue = "Place";

		// For removal from Favorites. The registry firstly lists the last added. We have to start at the end of the list.
		private int placeIndex;
		private string linkName;
		private string targetPath;
		private string iconPath;
		private int iconIndex;
		private bool isVistaOrLater;
		private string linkPath;
		private Icon icon;

		public FavoriteLinks(string linkName, string targetPath, Icon icon)
		{
			// Tests for Vista or later
			isVistaOrLater = Environment.OSVersion.Version.Major > 5;

			placeIndex = 0;
			this.linkName = linkName;
			this.targetPath = targetPath;
			iconPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ico");
			iconIndex = 0;
			this.icon = icon;
			linkPath = Environment.GetEnvironmentVariable("USERPROFILE");

			if (linkPath != null && isVistaOrLater)
			{
				linkPath = linkPath + "\\Links\\" + this.linkName + ".lnk";
			}
		}

		public bool Show()
		{
			try
			{
				if (isVistaOrLater)
				{
					if(linkPath == null)
					{
						return false;
					}

					StreamWriter sr = new StreamWriter(iconPath);
					icon.Save(sr.BaseStream);
					sr.Close();

					using (ShellLink shellLink = new ShellLink())
					{
						shellLink.Target = targetPath;
						shellLink.WorkingDirectory = shellLink.Target;
						shellLink.Description = linkName;
						shellLink.IconIndex = iconIndex;
						shellLink.IconPath = iconPath;
						shellLink.DisplayMode = vbAccelerator.Components.Shell.ShellLink.LinkDisplayMode.edmNormal;
						shellLink.Save(linkPath);
					}
				}
				else
				{
					// Favorites on older Windows versions are managed through the registry
					using (RegistryKey subKey = Registry.CurrentUser.CreateSubKey(ComDlg32RegKey))
					using (RegistryKey placesKey = subKey.CreateSubKey(PlacesBarRegKey))
					{
						// Determine this programs place index on the places bar
						placeIndex = -1;
						foreach (string valueName in placesKey.GetValueNames())
						{
							int i = -1;
							int.TryParse(valueName.Substring(PlacesBarValue.Length), out i);
							if (i > placeIndex) { placeIndex = i; }
						}
						placeIndex++;
						placesKey.SetValue(PlacesBarValue + placeIndex.ToString(), targetPath);
					}
				}
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		public bool Hide()
		{
			try
			{
				if (isVistaOrLater)
				{
					if(linkPath == null)
					{
						return false;
					}
					// Remove normal link
					if (File.Exists(linkPath))
					{
						File.Delete(linkPath);
					}

					// Remove temp icon file
					if (File.Exists(iconPath))
					{
						File.Delete(iconPath);
					}
				}
				else
				{
					// Favorites on older Windows versions are managed through the registry
					using (RegistryKey subKey = Registry.CurrentUser.CreateSubKey(ComDlg32RegKey + '\\' + PlacesBarRegKey))
					{
						subKey.DeleteValue(PlacesBarValue + placeIndex.ToString(), false);
						if (subKey.GetValueNames().Length == 0)
						{
							// remove the sub key as well if there are no values here anymore
							using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ComDlg32RegKey))
							{
								key.DeleteSubKey(PlacesBarRegKey, false);
							}
						}
					}
				}
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}
	}
}
