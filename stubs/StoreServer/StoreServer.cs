// Stand-in for the scenario store server that the store client (Lannoro.Client) talks to, on loopback.
// It serves the whitelist request, the acknowledge and the scenario downloads. As the licence server
// it refuses every device: the whitelist and the acknowledge are answered 400 "unknown device".
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace StoreServer
{
    public class StoreServer
    {
        private HttpListener listener = new HttpListener();
        private string whitelistPath;
        private string ackPath;
        private string filesPath;
        private string filesFolder;

        public StoreServer(string whitelistUrl, string ackUrl, string filesUrl, string filesFolder)
        {
            Uri whitelist = new Uri(whitelistUrl);
            whitelistPath = whitelist.AbsolutePath;
            ackPath = new Uri(ackUrl).AbsolutePath;
            filesPath = new Uri(filesUrl).AbsolutePath;
            this.filesFolder = Path.GetFullPath(filesFolder);
            listener.Prefixes.Add(whitelist.GetLeftPart(UriPartial.Authority) + "/");
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(context);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url);
            if (path == whitelistPath || path == ackPath)
            {
                context.Request.InputStream.CopyTo(Stream.Null);
                Send(context, 400, Encoding.UTF8.GetBytes("unknown device"));
                return;
            }
            string file = null;
            if (path.StartsWith(filesPath))
                file = Path.GetFullPath(Path.Combine(filesFolder, Uri.UnescapeDataString(path.Substring(filesPath.Length))));
            if (file != null && file.StartsWith(filesFolder + Path.DirectorySeparatorChar) && File.Exists(file))
                Send(context, 200, File.ReadAllBytes(file));
            else
                Send(context, 404, Encoding.UTF8.GetBytes("not found"));
        }

        private static void Send(HttpListenerContext context, int status, byte[] body)
        {
            context.Response.StatusCode = status;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        public static void Main()
        {
            StoreServer server = new StoreServer(ConfigurationManager.AppSettings["WhitelistUrl"], ConfigurationManager.AppSettings["AckUrl"],
                ConfigurationManager.AppSettings["FilesUrl"], ConfigurationManager.AppSettings["FilesFolder"]);
            server.Start();
            Console.WriteLine("Store stand-in listening; every device is unknown.");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
