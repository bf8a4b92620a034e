// Stand-in for the debrief video server: the avsWebService HTTP/JSON calls that the AVS2 client
// makes, on loopback. It keeps the sessions in memory (state, recording time, uploaded files and
// imported videos); it records no video.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using AVS2;

namespace AvsWebService
{
    public class Session
    {
        public Guid Id;
        public Guid CallerId;
        public DateTime Created;
        public bool IsRecording;
        public bool IsSimulationRunning = true;
        public bool IsSessionSaved;
        public bool IsClosed;
        public double ElapsedRecordingTimeMilliseconds;
        public DateTime RecordingStarted;
        public Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public List<Guid> ImportedVideos = new List<Guid>();
    }

    public class Server
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly JavaScriptSerializer serializer = new JavaScriptSerializer();
        private readonly object lockObject = new object();

        public List<Session> Sessions = new List<Session>();
        public int KeepAlives;

        public Server(string baseAddress)
        {
            listener.Prefixes.Add(baseAddress);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void Listen()
        {
            while (listener.IsListening)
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
                Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery);
                try
                {
                    string body;
                    lock (lockObject)
                    {
                        body = Handle(context.Request, out int status);
                        context.Response.StatusCode = status;
                    }
                    byte[] data = Encoding.UTF8.GetBytes(body ?? "");
                    context.Response.ContentType = "application/json";
                    context.Response.ContentLength64 = data.Length;
                    context.Response.OutputStream.Write(data, 0, data.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        private string Handle(HttpListenerRequest request, out int status)
        {
            string command = request.Url.Segments.Last();
            var query = request.QueryString;
            status = 200;
            if (command == "session_create")
            {
                var session = new Session { Id = Guid.NewGuid(), CallerId = Guid.Parse(query["caller_id"]), Created = DateTime.UtcNow };
                Sessions.Add(session);
                return serializer.Serialize(session.Id);
            }
            if (command == "keepalive")
            {
                KeepAlives++;
                return "";
            }
            if (command == "getstatus")
            {
                return serializer.Serialize(GetStatus(Sessions.LastOrDefault(s => !s.IsClosed)));
            }
            if (command == "session_reset")
            {
                Guid callerId = Guid.Parse(query["caller_id"]);
                foreach (Session s in Sessions.Where(s => s.CallerId == callerId))
                {
                    Close(s);
                }
                return "";
            }

            Session current = Sessions.FirstOrDefault(s => s.Id.ToString() == query["id"] && !s.IsClosed);
            if (current == null)
            {
                status = 404;
                return "";
            }
            switch (command)
            {
                case "session_record":
                    if (query["command"] == "start" && !current.IsRecording)
                    {
                        current.IsRecording = true;
                        current.RecordingStarted = DateTime.UtcNow;
                    }
                    else if (query["command"] == "stop")
                    {
                        StopRecording(current);
                    }
                    break;
                case "session_debrief":
                    StopRecording(current);
                    current.IsSimulationRunning = false;
                    current.IsSessionSaved = true;
                    break;
                case "session_close":
                    Close(current);
                    break;
                case "session_importvideo":
                    current.ImportedVideos.Add(Guid.Parse(query["videoId"]));
                    break;
                case "session_add_file":
                    using (var data = new MemoryStream())
                    {
                        request.InputStream.CopyTo(data);
                        current.Files[query["file_name"]] = data.ToArray();
                    }
                    break;
                default:
                    status = 404;
                    break;
            }
            return "";
        }

        private static void StopRecording(Session session)
        {
            if (session.IsRecording)
            {
                session.ElapsedRecordingTimeMilliseconds += (DateTime.UtcNow - session.RecordingStarted).TotalMilliseconds;
                session.IsRecording = false;
            }
        }

        private static void Close(Session session)
        {
            StopRecording(session);
            session.IsSimulationRunning = false;
            session.IsClosed = true;
        }

        private static SimViewStatus GetStatus(Session session)
        {
            var status = new SimViewStatus();
            if (session != null)
            {
                status.SimulationId = session.Id;
                status.CallerId = session.CallerId;
                status.Created = session.Created;
                status.IsRecording = session.IsRecording;
                status.IsSimulationRunning = session.IsSimulationRunning;
                status.IsSessionSaved = session.IsSessionSaved;
                status.ElapsedRecordingTimeMilliseconds = session.ElapsedRecordingTimeMilliseconds
                    + (session.IsRecording ? (DateTime.UtcNow - session.RecordingStarted).TotalMilliseconds : 0);
            }
            return status;
        }

        static void Main(string[] args)
        {
            string baseAddress = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["BaseAddress"];
            new Server(baseAddress).Start();
            Console.WriteLine("Debrief video server stand-in listening on " + baseAddress);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
