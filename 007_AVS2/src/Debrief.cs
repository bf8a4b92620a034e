/*
 * Finds the local viewer's executable and address, and starts a remote debriefing session through
 * a native activation library. The address path reads an install path from the machine registry.
 * If a process named simviewer is running, it builds a server:port string from the current user's
 * registry. Failure text collects in a shared builder that tryUpdateSimViewerURL clears and shows.
 * LaunchSessionViewer resolves a host to addresses, loads avsActivation.dll from this assembly's
 * folder, starts activation on each address and waits on a shared auto-reset event, which
 * _ResultCallback signals after recording the result in the status field.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AVS2
{
	public class Debrief
	{
		/// <summary>
		/// Empty until UpdateSimViewerURL succeeds; after that it holds the server name and port
		/// joined by a colon.
		/// </summary>
		private static string simViewerURL = "";
		/// <summary>
		/// Shared across calls: cleared at the start of tryUpdateSimViewerURL and appended to by
		/// UpdateSimViewerURL.
		/// </summary>
		private static StringBuilder errorMessages = new StringBuilder();

		private static DebriefingSystemStatus debriefingSystemStatus = DebriefingSystemStatus.None;

		/// <summary>
		/// Native activation object filled by Activation_CoCreate, read by _ResultCallback and
		/// released in LaunchSessionViewer's finally block.
		/// </summary>
		protected static IntPtr _pActivation = IntPtr.Zero;
		/// <summary>
		/// Auto-reset, so each Set releases one WaitOne and the event closes again for the next
		/// attempt.
		/// </summary>
		protected static EventWaitHandle _wHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
		/// <summary>
		/// First wait per address in milliseconds; LaunchSessionViewer multiplies it by ten after a
		/// pass with no reply.
		/// </summary>
		private const int StartingProcessTimeout = 1000;

		protected static RemoteActivation _raModule;

		public static void startDebriefApp(string sessionId, int sessionLicense, string hostName)
		{
			Client.Debrief(sessionId, sessionLicense);
		}

		public static string SimViewerURL
		{
			get
			{
				return simViewerURL;
			}
		}

		public static bool tryUpdateSimViewerURL(string sessionId)
		{
			// Reset first so the message box shows only this call's failures.
			errorMessages.Length = 0;
			string SimViewerExe = getSimViewerPath();

			if (String.IsNullOrEmpty(SimViewerExe))
			{
				MessageBox.Show("An error occurred when trying to start the local debriefing viewer\n" + errorMessages.ToString());
				return false;
			}
			if (!UpdateSimViewerURL(SimViewerExe))
			{
				MessageBox.Show("An error occurred when trying to start the local debriefing viewer\n" + errorMessages.ToString());
				return false;
			}

			return true;
		}

		public static string getSimViewerPath()
		{
			string simViewerExe = "";
			try
			{
				// If the key is missing, OpenSubKey returns null and the dereference throws, which
				// lands in the fallback below; an empty InstallPath returns empty with no
				// fallback.
				simViewerExe = (string)Registry.LocalMachine.OpenSubKey("SOFTWARE\\TelbeTra\\SimViewer").GetValue("InstallPath");
				if (!String.IsNullOrEmpty(simViewerExe))
				{
					simViewerExe = Path.Combine(simViewerExe, "SimViewer.exe");
				}
			}
			catch
			{
				// The fallback is a path relative to the application base directory, kept only if
				// the file exists.
				simViewerExe = AppDomain.CurrentDomain.BaseDirectory + "\\..\\..\\..\\..\\lannoro\\avs2\\avsLite\\browser\\bin\\Debug\\SimViewer.exe";
				if (!File.Exists(simViewerExe))
				{
					simViewerExe = "";
				}
			}

			return simViewerExe;
		}

		public static bool UpdateSimViewerURL(string exeFile, string arguments = "")
		{
			// The address comes from the registry only while a process named simviewer runs;
			// otherwise an error line is added.
			if (Process.GetProcessesByName("simviewer").Count() > 0)
			{
				// CreateSubKey opens the per-user key, creating it if absent, so a missing key
				// gives null values rather than an exception.
				string svServerName = (string)Registry.CurrentUser.CreateSubKey("Software\\TelbeTra\\SimViewer").GetValue("ServerName");
				object svPort = Registry.CurrentUser.CreateSubKey("Software\\TelbeTra\\SimViewer").GetValue("Port");
				if (svPort == null)
				{
					errorMessages.AppendLine("SimViewer port is not available!");
					return false;
				}
				// For example, server "host" and port 8080 give "host:8080".
				simViewerURL = svServerName + ":" + svPort.ToString();
				return true;
			}
			else
			{
				errorMessages.AppendLine("SimViewer is not started!");
			}

			// Reached only after the error line above is appended, so this returns false.
			return errorMessages.Length == 0;
		}

		public static DebriefingSystemStatus DebriefingSystemStatus
		{
			get { return debriefingSystemStatus; }
		}

		/// <summary>
		/// callback called after the session has been activated
		/// </summary>
		/// <returns>always 0</returns>
		protected static int _ResultCallback(ResultCallback callback, IntPtr pResult, IntPtr pThis, IntPtr pState)
		{
			// Releases the handle that callback.Lock took before BeginStart, because the native
			// side has now called back.
			callback.Free();

			try
			{
				// Completes the asynchronous start: 0 marks the instance as running and any other
				// result as started. Exceptions are swallowed so the event below is still set.
				int hr = _raModule.Activation_EndStart(_pActivation, pResult);
				if (hr == 0)
				{
					debriefingSystemStatus = DebriefingSystemStatus.InstanceRunning; 
				}
				else
				{
					debriefingSystemStatus = DebriefingSystemStatus.InstanceStarted; 
				}
			}
			catch (Exception )
			{
			}

			// Wakes the WaitOne in LaunchSessionViewer.
			_wHandle.Set();

			return 0;
		}

		public static bool LaunchSessionViewer(string url)
		{
			int hr = 0;
			bool failed = false;
			int timeout = StartingProcessTimeout;

			try
			{
				if (string.IsNullOrEmpty(url))
				{
					return false;
				}

				List<IPAddress> ipAddressList = null;
				// An empty or unresolvable target returns false before any native library is
				// loaded.
				if (!GetResolvedConnectionIPAddress(url, out ipAddressList))
				{
					return false;
				}

				string dllPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "avsActivation.dll");
				if (!File.Exists(dllPath))
				{
					return false;
				}

				// Create binds the native exports; a missing export throws into the catch below,
				// which marks failure.
				_raModule = RemoteActivation.Create(dllPath);

				hr = _raModule.ModuleInitialize();
				if (hr != 0)
				{
					return false;
				}

				// Fills _pActivation with the native object that every later activation call uses.
				hr = _raModule.Activation_CoCreate(ref _pActivation);
				if (hr != 0)
				{
					return false;
				}

				ResultCallback callback = new ResultCallback(_ResultCallback);

				bool retry = true;
				// Each pass tries every address in order, waiting timeout ms for the callback.
				// Trace: the first pass waits 1000 per address. With no reply, timeout becomes
				// 10000, which is under 15000, so a second pass runs. A further miss makes it
				// 100000 and ends the loop, and the check after finally turns that into false.
				while (retry)
				{
					foreach (IPAddress ip in ipAddressList)
					{
						string strIPAddress = ip.ToString();
						try
						{
							// Keeps the callback object alive while native code holds its function
							// pointer; _ResultCallback frees it.
							callback.Lock();
							hr = _raModule.Activation_BeginStart(strIPAddress, _pActivation, callback.FunctionPointer, IntPtr.Zero, IntPtr.Zero);
						}
						catch
						{
							callback.Free();
						}


						// A failed start on one address ends the whole attempt instead of moving
						// to the next address.
						if (hr != 0)
						{
							return false;
						}

						if (_wHandle.WaitOne(timeout))
						{
							retry = false;
							break;
						}
					}
					if (retry)
					{
						timeout *= 10;
					}

					retry &= (timeout < 15000);
				}
			}
			catch (Exception)
			{
				failed = true;
			}
			finally
			{
				// Runs on every exit once the module exists, including the early returns; the hr
				// values set here do not change a return already chosen.
				if (_raModule != null)
				{
					hr = _raModule.CoRelease(_pActivation);
					hr = _raModule.ModuleShutdown();
				}
			}

			// A reply in the first pass leaves timeout at 1000, and in the second at 10000; both
			// are accepted, and only a miss on both passes exceeds 10000.
			if (failed || timeout > 10000)
			{
				return false;
			}

			// hr now holds the ModuleShutdown result from the finally block.
			return hr == 0;
		}

		// Resolves the connnection string into the ip addresses of its destination.
		// If the input conenction string can be parsed into an ip address then that address is returned.
		// Otherwise, it will attempt to resolve the connection string into ip addresses.
		// If the connection string cannot be resolved then it returns false;
		public static bool GetResolvedConnectionIPAddress(string serverNameOrURL, out List<IPAddress> resolvedIPAddresses)
		{
			string hostName = serverNameOrURL;
			resolvedIPAddresses = new List<IPAddress>();
			bool success = false;

			IPHostEntry host = null;
			IPAddress ipAddress = null;
			try
			{
				// A literal address is returned as is, with no DNS lookup.
				if (!IPAddress.TryParse(hostName, out ipAddress))
				{
					string layerPath;
					hostName = StripUrl(hostName, out layerPath);

					host = Dns.GetHostEntry(hostName);
					// For localhost the lookup is repeated using the host name that the first
					// lookup returned.
					if(hostName.ToLowerInvariant() == "localhost")
					{
						host = Dns.GetHostEntry(host.HostName);
					}

					if (host != null && host.AddressList != null && host.AddressList.Length > 0)
					{
						// A single result is kept whatever its family; with several, only IPv4
						// addresses are kept, and if none is IPv4 the result is false.
						if (host.AddressList.Length == 1)
						{
							ipAddress = host.AddressList[0];
							resolvedIPAddresses.Add(ipAddress);
							success = true;
						}
						else
						{
							foreach (IPAddress ip in host.AddressList)
							{
								if (ip.AddressFamily == AddressFamily.InterNetwork)
								{
									resolvedIPAddresses.Add(ip);
									success = true;
								}
							}
						}
					}
				}
				else
				{
					success = true;
					resolvedIPAddresses.Add(ipAddress);
				}
			}
			catch
			{
				// Any exception gives false, and the list stays empty because the calls that can
				// throw come before any add.
				success = false;
				ipAddress = null;
			}

			return success;
		}

		private static string StripUrl(string fullUrl, out string localPath)
		{
			string serverName = "";

			Uri url;
			Uri.TryCreate(fullUrl, UriKind.Absolute, out url);

			if (url != null)
			{
				serverName = url.Host;
				localPath = url.LocalPath;
			}
			else
			{
				serverName = fullUrl;
				localPath = "";
			}

			return serverName;
		}
	}
}
