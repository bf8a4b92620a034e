/*
 * Launches a local CTG server process and works out a stream port for it. StartCtgServer reads the
 * mDNS list of _ctgserver._tcp services and raises maxPortNo to the highest port in their TXT
 * records. It then kills any running ctgserver process, starts CtgServer.exe from the assembly's
 * folder, and polls the service list until a server with a local address appears. GetStreamPort
 * returns one above that maximum.
 */
namespace CtgStreaming {
	using MDNSServices;
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.IO;
	using System.Net;
	using System.Reflection;
	using System.Threading;

	public class CtgServerControl : IDisposable {
		private const string type = "_ctgserver._tcp";

		private Process _myCtgServer;

		private IMDNSService service = MDNSServiceFactory.CreateService(new List<string>() { type });
		private Dictionary<string, MDNSServiceItem> servers = new Dictionary<string, MDNSServiceItem>();
		/// <summary>
		/// Floor for the port search, so GetStreamPort yields at least 15031; servers advertising
		/// 15031 and 15040 make it 15041.
		/// </summary>
		private int maxPortNo = 15030;

		public CtgServerControl() {
			}

		public void Dispose() {
			KillCtgServer();
			}

		public string CtgServerLocation {
			get {
				return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "CtgServer.exe");
				}
			}

		private bool IsLocalAddress(IPAddress anAddress) {
			List<IPAddress> localAddresses = new List<IPAddress>();
			localAddresses.AddRange(Dns.GetHostAddresses(Dns.GetHostName()));
			// Matches by string form against every address the host name resolves to.
			IPAddress match = localAddresses.Find(address => anAddress.ToString() == address.ToString());
			return match != null;
			}

		private void KillCtgServer() {
			Process[] processes = Process.GetProcessesByName("ctgserver");
			foreach (Process process in processes)
				process.Kill();
			}

		public void StartCtgServer() {
			string serverAddress = "";
			Thread.Sleep(2000);

			// find the highest stream port already in use
			if (service == null)
				service = MDNSServiceFactory.CreateService(new List<string>() { type });
			servers = service.ServiceList;
			foreach (KeyValuePair<string, MDNSServiceItem> server in servers) {
				string port = "";
				string version = "0";
				if (!server.Value.TxtDictionary.TryGetValue("textvers", out version) || version != "1")
					Console.WriteLine("Old Bonjour data received");
				if (server.Value.TxtDictionary.TryGetValue("Zalrevel.Control.CTG.StreamPort", out port)) {
					// int.Parse throws on a TXT value that is not a number, which ends
					// StartCtgServer before the server is started.
					int oldPortNo = int.Parse(port);
					maxPortNo = Math.Max(oldPortNo, maxPortNo);
					}
				if (server.Value.TxtDictionary.TryGetValue("port", out port)) {
					int portNo = int.Parse(port);
					maxPortNo = Math.Max(portNo, maxPortNo);
					}
				}

			KillCtgServer();

			_myCtgServer = new Process();
			_myCtgServer.StartInfo.FileName = CtgServerLocation;
			_myCtgServer.Start();

			// wait for the server to be published
			for (int attempt = 0; attempt < 20; attempt++) {
				Thread.Sleep(100);
				servers = service.ServiceList;
				foreach (KeyValuePair<string, MDNSServiceItem> server in servers) {
					if (server.Value.Addresses.Count > 0) {
						IPAddress address = server.Value.Addresses[0].IPAddress;
						if (IsLocalAddress(address)) {
							serverAddress = address.ToString();
							break;
							}
						}
					}
				if (serverAddress != "")
					break;
				}
			service = null;
			}

		public string GetStreamPort() {
			return (maxPortNo + 1).ToString();
			}
		}
	}
