/*
 * Loads a Flash movie from a file path into the docked Flash control and reports whether the load
 * succeeded.
 */
using System;
using System.IO;
using System.Windows.Forms;
using AxShockwaveFlashObjects;


namespace ElteNo
{
	///<summary>
	/// SWF panel that automatically displays a Flash file
	///</summary>
	
	public partial class SwfPanel : UserControl
	{
		
		public SwfPanel()
		{
			InitializeComponent();
		}
		
		//load and play the flash movie
		public bool initSwf(string aPath)
		{
			try
			{
				if (File.Exists(aPath))
				{
					// Layer 0 replaces the main movie; a missing file or any exception makes the
					// method return false.
					this.axSwf.LoadMovie(0, aPath);
				}
				else
				{
					return false;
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
