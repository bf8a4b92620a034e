/*
 * View model that owns one CtgServer, exposes it through Server for binding and event wiring, and
 * disposes it with itself.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Reflection;
using System.Net.NetworkInformation;
using System.Timers;

namespace CtgServerApp
{
	class Application_VM : PropertyChangedBase, IDisposable
	{
		CtgServer _server = new CtgServer();


		public void Dispose()
		{
			_server.Dispose();
			_server = null;
		}

		public CtgServer Server
		{
			get { return _server; }
		}
		
		static double ProductVersion
		{
			get
			{
				var a = Assembly.GetExecutingAssembly();
				FileVersionInfo info = FileVersionInfo.GetVersionInfo(a.Location);
				// The minor part is scaled by 0.1, so major 2 with minor 3 gives 2.3, but major 2
				// with minor 12 gives 3.2.
				return info.ProductMajorPart + 0.1 * info.ProductMinorPart;
			}
		}
	}
}
