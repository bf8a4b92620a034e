using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;

namespace CtgServerApp
{
	/// <summary>
	/// Server end of a named pipe that carries one text message per line. A thread accepts one client at a
	/// time and raises MessageReceived for each line it sends; Send writes a line back to that client.
	/// </summary>
	class NamedPipeServer
	{
		public class Client
		{
			readonly StreamWriter writer;

			internal Client(NamedPipeServerStream pipe)
			{
				writer = new StreamWriter(pipe, new UTF8Encoding(false)) { AutoFlush = true };
			}

			internal void Send(string message)
			{
				lock (writer)
				{
					writer.WriteLine(message);
				}
			}
		}

		readonly string pipeName;
		readonly Thread thread;
		volatile bool running = true;
		Client current;

		public event Action<Client, string> MessageReceived;

		public NamedPipeServer(string pipeName, string threadName)
		{
			this.pipeName = pipeName;
			thread = new Thread(Listen) { Name = threadName, IsBackground = true };
			thread.Start();
		}

		void Listen()
		{
			while (running)
			{
				try
				{
					using (var pipe = new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte))
					{
						pipe.WaitForConnection();
						if (!running) break;
						var client = new Client(pipe);
						current = client;
						var reader = new StreamReader(pipe, Encoding.UTF8);
						string line;
						while (running && (line = reader.ReadLine()) != null)
						{
							var handler = MessageReceived;
							if (handler != null) handler(client, line);
						}
						current = null;
					}
				}
				catch (IOException)
				{
					current = null;
				}
			}
		}

		/// <summary>Sends a message to the connected client; without one it is dropped.</summary>
		public void Send(string message)
		{
			var client = current;
			if (client == null) return;
			try
			{
				client.Send(message);
			}
			catch (IOException)
			{
			}
		}

		public void Stop()
		{
			if (!running) return;
			running = false;
			// wake the listening thread if it waits for a client
			try
			{
				using (var wake = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut))
					wake.Connect(500);
			}
			catch (Exception)
			{
			}
			thread.Join(1000);
		}
	}
}
