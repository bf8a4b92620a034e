namespace CtgStreaming {
	using MDNSServices;
	using System;
	using System.Collections.Generic;
	using System.Net;
	using System.Threading;

	// hopefully never killed by the consumer, Dispose may not have been inserted
	// UnPublish does not require elaborate cleanup, and no Dispose should preclude a Publish
	public class CtgServerPublisher : IDisposable {

		private static mDNSPublisher publisher;

		public CtgServerPublisher() {
			}

		public void Dispose() {
			this.UnPublish();
			}

		public void UnPublish() {
			if (publisher == null)
				return;

			// Unsubscribe any previous service publishing we may have done
			publisher.PublishReply -= OnPublisherPublishReply;

			// Unpublish anything we may already have been publishing
			publisher.UnPublish();
			publisher = null;
			}

		public void Publish() {
			if (publisher != null)
				UnPublish();

			// Test to see if a version of the mDNS service it running. If not 
			// try to install and start it.
			bool success = false;
			switch (HandleService.getStatus) {
					// Installed but not running. Try to start it....
				case HandleService.ServiceStatus_t.mDNSResponderDisabled:
					if (HandleService.installService())
						success = true;
					break;
					// service installed and running.....
				case HandleService.ServiceStatus_t.mDNSResponderRunning:
					success = true;
					break;
					// mDNS not installed
				case HandleService.ServiceStatus_t.mDNSResponderNotInstalled:
					break;
					// platform not supported
				case HandleService.ServiceStatus_t.PlatformNotSupported:
					break;
				}

			if (success) {
				// format the template to create a uniqe name using the host and thread name
				Dictionary<string,string> txtRecordDictionary = new Dictionary<string,string>();
				txtRecordDictionary[ "textvers" ]="1";
				txtRecordDictionary[ "port" ]=StreamPort;

				string serverName = @"CTG server;" + Dns.GetHostName() + ";" + 
					Thread.CurrentThread.ManagedThreadId;
				publisher = new mDNSPublisher(serverName, "_ctgserver._tcp",
					 txtRecordDictionary, 80);
				publisher.PublishReply += OnPublisherPublishReply;
				publisher.Publish();
				}
			else {
				// !Running
				System.Console.WriteLine("mDNSResponder not running. mDNSDiscovery disabled");
				}
			}


		// Gets called when the publisher is complete
		private static void OnPublisherPublishReply(bool ok) {
			if (!ok)
				// Failed
				System.Console.WriteLine("CTG Server: Failed to publish mDNS service");
			}

		public string StreamPort { get;  set; }
		}
	}
