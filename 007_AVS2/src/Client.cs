/*
 * Static HTTP client for a recording and debriefing web service, plus helpers that pack a session
 * folder into a zip file and read a per-user caller ID from the registry. All state is held in
 * static fields. Init or Connect sets the host, and Connect obtains the session GUID that
 * IsConnected depends on. Recording, debrief, upload, close and import calls each take lockObject
 * and store a LastCommand before sending. That record is cleared only when the call succeeds, so
 * ResendLastCommand can replay a failed call. GetStatus polls asynchronously through a chain of
 * callbacks that raises StatusUpdated and signals StatusUpdatedEvent, with a thread-pool watchdog
 * aborting slow requests.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using UnifiedTools;
using ICSharpCode.SharpZipLib.Zip;

namespace AVS2
{
   public class Client
   {
      /// <summary>
      /// Appended to the host only when IsSimViewServer is false; the other layout uses the default
      /// HTTP port and a path prefix instead.
      /// </summary>
      private const string Port = ":6681";
      /// <summary>
      /// Chunk size for each asynchronous read of the status response body; RequestState.BufferRead
      /// is filled up to this many bytes per callback.
      /// </summary>
      private const int BUFFER_SIZE = 1024;
      /// <summary>
      /// Watchdog timeout for an ordinary status request; GetStatus uses 50000 ms instead when
      /// runOnce is set.
      /// </summary>
      private const int DefaultTimeout = 5000; // milliseconds
      /// <summary>
      /// Serializes the server calls so that only one request and one LastExecutedCommand update
      /// run at a time. A Monitor lock is reentrant on the same thread.
      /// </summary>
      private static object lockObject = new object();
      /// <summary>
      /// Guards logWriter, which Log opens and closes on every call.
      /// </summary>
      private static object lockLogFile = new object();

      /// <summary>
      /// Initial folder for the save dialog in MakeSessionFile; when null it is set to the user's
      /// Personal folder on first use.
      /// </summary>
      public static string SessionSavePath = null;

      /// <summary>
      /// Recomputed on every ConnectToServer call from a sentinel file next to the assembly, so
      /// logging before the first connect depends only on this default.
      /// </summary>
      public static bool loggingEnabled = false;

      private static string hostName;
      /// <summary>
      /// Set by ImportVideoSession and cleared by KeepAlive; exposed read-only through
      /// IsBusyWakingUp.
      /// </summary>
      private static bool busyWakingUp = false;
      /// <summary>
      /// Set to true by FinishWebRequest when a keepalive response arrives.
      /// </summary>
      private static bool awoken = false;
      private static bool isSimViewServer = false;

      /// <summary>
      /// Earlier session IDs, newest first. ConnectToServer inserts at index 0 before replacing
      /// SessionID, ImportVideoSession reads index 0, and InitSession clears the list.
      /// </summary>
      private static List<Guid> previousSessionIDs = new List<Guid>();
      private static Guid sessionID = Guid.Empty;
      /// <summary>
      /// Holds the call in progress so a failed call can be replayed. It is set before each request
      /// and reset to null only after success.
      /// </summary>
      private static LastCommand LastExecutedCommand = null;
      private static TextWriter logWriter = null;

      #region Public methods

      /// <summary>
      /// Reset at the start of each GetStatus call. It is set by BroadCastStatus, by
      /// TimeoutCallback, or on a WebException, so GetStatus can wait briefly for the result.
      /// </summary>
      public static ManualResetEvent StatusUpdatedEvent = new ManualResetEvent(false);

      /// <summary>
      /// Most recent status passed to subscribers; HasConnectionError inspects it.
      /// </summary>
      public static SimViewStatus LastStatus = null;

      /// <summary>
      /// Win32 import; because SetLastError is true, the error code after a false return can be
      /// read with Marshal.GetLastWin32Error.
      /// </summary>
      [DllImport("user32.dll", SetLastError = true)]
      [return: MarshalAs(UnmanagedType.Bool)]
      public static extern bool BringWindowToTop(IntPtr hWnd);

      #region Properties and such
      /// <summary>
      /// Trims leading and trailing slashes from the stored value, so "/myhost/" reads as "myhost".
      /// A null or empty stored value reads as "".
      /// </summary>
      public static string HostName
      {
         get
         {
            string ret = "";
            if (String.IsNullOrEmpty(hostName) == false)
            {
               ret = hostName.TrimStart(new char[] { '/' }).TrimEnd(new char[] { '/' });
            }
            return ret;
         }
         set
         {
            if (hostName != value)
            {
               hostName = value;
            }
         }
      }

      /// <summary>
      /// Selects the URL layout used by BaseURL and DebriefURL, and changes how Debrief and
      /// SessionClose behave.
      /// </summary>
      public static bool IsSimViewServer
      {
         get
         {
            return isSimViewServer;
         }
         set
         {
            if (isSimViewServer != value)
            {
               isSimViewServer = value;
            }
         }
      }

      /// <summary>
      /// Sets IsSimViewServer and returns true; false is returned only if the assignment throws.
      /// </summary>
      public static bool SetServerType(bool _isSimViewServer)
      {
         try
         {
            IsSimViewServer = _isSimViewServer;
            return true;
         }
         catch
         {
            return false;
         }
      }

      /// <summary>
      /// Base URL depends on hostname and client type
      /// </summary>
      private static string BaseURL
      {
         get
         {
            string url = string.Format(@"http://{0}{1}/{2}avsWebService/", HostName, IsSimViewServer ? "" : Port, IsSimViewServer ? "SimView/" : "");
            Log(string.Format("AVS2.BaseURL: {0}", url));
            return url;
         }
      }

      /// <summary>
      /// Base URL depends on hostname and client type
      /// </summary>
      private static string DebriefURL
      {
         get
         {
            string debriefUrl = string.Format(@"http://{0}{1}{2}/", HostName, IsSimViewServer ? "" : Port, IsSimViewServer ? "/SimView" : "");
            Log(string.Format("AVS2.BaseURL: {0}", debriefUrl));
            return debriefUrl;
         }
      }

      /// <summary>
      /// True once a non-empty host is set; CreateRequest refuses to build any request until then.
      /// </summary>
      private static bool IsInitialized
      {
         get
         {
            bool ret = false;
            if (string.IsNullOrEmpty(HostName) == false)
            {
               ret = true;
            }
            return ret;
         }
      }

      public static bool IsBusyWakingUp
      {
         get
         {
            return busyWakingUp;
         }
      }

      /// <summary>
      /// Reflects whether a keepalive has succeeded; callers may also reset it through the setter.
      /// </summary>
      public static bool HasAwoken
      {
         get
         {
            return awoken;
         }
         set
         {
            if (awoken != value)
            {
               awoken = value;
            }
         }
      }

      /// <summary>
      /// Guid.Empty means no session; IsConnected and every failure path rely on that value.
      /// </summary>
      public static Guid SessionID
      {
         get
         {
            return sessionID;
         }
         private set
         {
            if (sessionID != value)
            {
               sessionID = value;
            }
         }
      }

      /// <summary>
      /// Clears LastExecutedCommand first in every case. An empty ID returns true with the session
      /// unchanged. An ID equal to the current session clears it and the history and returns true.
      /// Any other valid GUID returns false, and a malformed string makes Guid.Parse throw.
      /// </summary>
      public static bool InitSession(string ID)
      {
         LastExecutedCommand = null;
         if (String.IsNullOrEmpty(ID))
         {
            return true;
         }

         if (SessionID == Guid.Parse(ID))
         {
            SessionID = Guid.Empty;
            previousSessionIDs.Clear();
         }
         else
         {
            return false;
         }
         return true;
      }

      public static bool SetSessionID(string ID)
      {
         Log(String.Format("Setting SessionID to {0}", ID));
         // Cleared before parsing, so an empty, malformed or all-zero ID leaves the client
         // disconnected and returns false.
         SessionID = Guid.Empty;
         if (String.IsNullOrEmpty(ID))
            return false;
         try
         {
            Guid id = Guid.Parse(ID);
            if (id != Guid.Empty)
               SessionID = id;
         }
         catch
         {
            Log(String.Format("Errror parsing Session ID: {0}", ID));
         }
         return SessionID != Guid.Empty;
      }

      public static string SessionIDAsString()
      {
         Log(String.Format("Returning SessionIDAsString: {0}", SessionID.ToString()));
         return SessionID.ToString();
      }

      /// <summary>
      /// Based only on the locally held SessionID; no server round trip is made.
      /// </summary>
      public static bool IsConnected
      {
         get
         {
            return SessionID != Guid.Empty;
         }
      }

      #endregion


      #region Utility methods

      /// <summary>
      /// Stores the host and returns true only when it differs from the current trimmed HostName.
      /// The existing SessionID is left untouched.
      /// </summary>
      public static bool Init(string host)
      {
         if (HostName != host)
         {
            HostName = host;
            Log("AVS2.Init: New host name = '" + host + "'");
            return true;
         }
         return false;
      }

      /// <summary>
      /// Returns null when no host is set, and callers treat null as nothing to send. Otherwise it
      /// builds BaseURL plus the relative URL with a JSON content type.
      /// </summary>
      private static HttpWebRequest CreateRequest(string url, string method)
      {
         if (IsInitialized == false)
         {
            Log("AVS2.CreateRequest: AVS2 connection not initialized");
            return null;
         }

         var request = WebRequest.Create(string.Format(@"{0}{1}", BaseURL, url)) as HttpWebRequest;
         if (request != null)
         {
            request.Method = method;
            request.ContentType = "application/json";
         }
         return request;
      }
      #endregion
      #region Events

      /// <summary>
      /// Subscriber signature. isInitialStatus and runOnce are copied from the GetStatus call that
      /// produced the status.
      /// </summary>
      public delegate void StatusHandler(SimViewStatus status, bool isInitialStatus, bool runOnce = false);

      //
      // Keep a list of subscribers to the attribute. The address to a subscriber is the address of a delegate.
      //
      public static event StatusHandler StatusUpdated;
      #endregion

      #endregion

      #region Logging

      /// <summary>
      /// No-op unless loggingEnabled. Each call writes to the console and appends one timestamped
      /// line to a log file in a fixed folder under the common application data folder. Only
      /// IOException is swallowed.
      /// </summary>
      public static void Log(string txt)
      {
         if (!loggingEnabled)
            return;

         lock (lockLogFile)
         {
            try
            {
               // logWriter is always null here after the first call, because the writer is closed
               // at the end of each call; the file is reopened in append mode every time.
               if (logWriter == null)
               {
                  String folderPath = Environment.GetFolderPath(
                  Environment.SpecialFolder.CommonApplicationData);
                  String managerPath = folderPath + @"\Zalrevel Medical\LLEAP\";
                  Directory.CreateDirectory(managerPath);
                  String logFile = managerPath + @"LLEAP_SimView.log";
                  logWriter = File.AppendText(logFile);
               }

               Console.WriteLine(txt + System.Environment.NewLine);
               if (logWriter != null)
               {
                  logWriter.WriteLine(String.Format("{0} >> {1}" + Environment.NewLine, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), txt));
                  logWriter.Flush();
                  // Closing after each line keeps the file unlocked between calls, at the cost of
                  // reopening it on the next message.
                  logWriter.Close();
                  logWriter = null;
               }
            }
            catch (IOException)
            {
            }
         }
      }

      #endregion

      #region Connection management
      /// <summary>
      /// Posts session_create and stores the returned GUID as SessionID. It returns true on
      /// success, false on any exception, and also true when no request could be built because the
      /// host is empty.
      /// </summary>
      private static bool ConnectToServer(bool checkDiskSpace)
      {
         try
         {
            var assemblyLocation = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var loggingSentinelPath = string.Format(@"{0}\enablelogging.now", assemblyLocation);
            loggingEnabled = File.Exists(loggingSentinelPath); // verbose logging will only be enabled if the file "enablelogging.now" exists
         }
         catch
         {
            loggingEnabled = false;
         }

         Log("ConnectToServer(): ENTER");
         // clientTime is a Windows file time in UTC, counted in 100-nanosecond ticks since 1601.
         // checkDiskSpace is sent as the literal text "true" or "false".
         string url = String.Format("session_create?caller_id={0}&clientTime={1}&checkDiskSpace={2}&hostname={3}&username={4}&command=remote",
                  callerID,
                  DateTime.UtcNow.ToFileTimeUtc(),
                  checkDiskSpace ? "true" : "false",
                  Environment.MachineName,
                  Environment.UserName);
         Log(string.Format("ConnectToServer(): Create request: {0}", url));
         HttpWebRequest request = CreateRequest(url, "POST");
         // Recorded before sending so that a failure, which returns before any reset, leaves
         // Connect2Server available to ResendLastCommand.
         LastCommand cmd = new LastCommand();
         cmd.LastCommandEnum = LastCommandEnum.Connect2Server;
         cmd.checkDiskSpace = checkDiskSpace;
         LastExecutedCommand = cmd;
         if (request != null)
         {
            try
            {
               request.ContentLength = 0L;
               Log("ConnectToServer(): Get response");
               using (var response = (HttpWebResponse)request.GetResponse())
               { 
                  Log("ConnectToServer(): Got response from server.");
                  using (var responseStream = new MemoryStream())
                  {
                     var jSerializer = new JavaScriptSerializer();
                     using (var sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                     {
	                     var responseData = sr.ReadToEnd();
	                     // The outgoing session is pushed to the front of the history so
	                     // ImportVideoSession can pass it as videoId to the new session.
	                     if (SessionID != Guid.Empty)
	                        previousSessionIDs.Insert(0, SessionID);
	                     // The body is expected to be a JSON string holding a GUID; a body that
	                     // does not parse falls into the generic catch and clears the session.
	                     SessionID = jSerializer.Deserialize<Guid>(responseData);
                     }
                     bool success = SessionID != Guid.Empty;
                     Log(string.Format("ConnectToServer(): {0}", success ? "SUCCESS" : "FAILURE"));
                     return success;
                  }
               }
            }
            catch (WebException ex)
            {
               Log("ConnectToServer(): Error occurred when asking fo a SessionID!");
               LogWebException(ex);
               SessionID = Guid.Empty;
               Log("ConnectToServer(): FAILED");
               return false;
            }
            catch
            {
               Log("SessionID error, something else!");
               SessionID = Guid.Empty;
               Log("ConnectToServer(): FAILED");
               return false;
            }
         }
         // Reached only when CreateRequest returned null; no session is created, yet true is
         // returned.
         Log("ConnectToServer(): EXIT");
         return true;
      }

      
      /// <summary>
      /// Same as Connect with forceReconnect false, so an existing session is kept.
      /// </summary>
      public static bool Connect(string host, bool checkDiskSpace)
      {
         return Connect(host, checkDiskSpace, false);
      }

      /// <summary>
      /// Under lockObject, this skips the request when already connected unless forceReconnect is
      /// set. The result is always taken from IsConnected, not from ConnectToServer's return value.
      /// </summary>
      public static bool Connect(string host, bool checkDiskSpace, bool forceReconnect)
      {
         lock (lockObject)
         {
            Log(String.Format("Connect to AVS2: {0}!", host));
            if (IsConnected && forceReconnect == false)
            {
               Log("AVS2.Connect(): Warning! IsConnected == true");
            }
            else
            {
               Init(host);
               LastCommand cmd = new LastCommand();
               cmd.LastCommandEnum = LastCommandEnum.Connect;
               cmd.checkDiskSpace = checkDiskSpace;
               cmd.forceReconnect = forceReconnect;
               cmd.host = host;
               LastExecutedCommand = cmd;
               // ConnectToServer overwrites LastExecutedCommand with its own Connect2Server
               // record. Resetting to null afterwards means Connect leaves no command to resend,
               // whatever the outcome.
               ConnectToServer(checkDiskSpace);
               LastExecutedCommand = null;
            }
         }
         return IsConnected;
      }

      /// <summary>
      /// Is Called when simulator disconnects form simulator
      /// </summary>
      /// <returns>true for success</returns>
      public static bool Disconnect(string ID)
      {
         // Succeeds only if SessionClose reports success and the local session was cleared;
         // SessionClose clears SessionID in its finally block.
         Log(String.Format("Disconnecting... {0} !", ID));
         if (SessionClose(ID) == false)
            return false;
         return IsConnected == false;
      }

      #endregion

      #region Recording management

      /// <summary>
      /// Sends the "start" command. An empty ID or any exception gives false.
      /// </summary>
      public static bool StartRecording(string ID, int license)
      {
         try
         {
            if (string.IsNullOrEmpty(ID))
               return false;
            Log(String.Format("Starting Recording for: {0}...!", ID));
            return SendRecordingCommand(ID, "start", license);
         }
         catch (Exception)
         {
            return false;
         }
      }

      /// <summary>
      /// Pausing sends the same "stop" command as StopRecording; this client does not distinguish
      /// pause from stop to the server.
      /// </summary>
      public static bool PauseRecording(string ID, int license)
      {
         try
         {
            if (string.IsNullOrEmpty(ID))
               return false;
            Log(String.Format("Pausing Recording for: {0}...!", ID));
            return SendRecordingCommand(ID, "stop", license);
         }
         catch (Exception)
         {
            return false;
         }
      }

      /// <summary>
      /// Resuming sends the same "start" command as StartRecording.
      /// </summary>
      public static bool ResumeRecording(string ID, int license)
      {
         try
         {
            if (string.IsNullOrEmpty(ID))
               return false;
            Log(String.Format("Resuming Recording for: {0}...!", ID));
            return SendRecordingCommand(ID, "start", license);
         }
         catch (Exception)
         {
            return false;
         }
      }

      /// <summary>
      /// The empty-ID check is outside the try here, but the outcome matches the other recording
      /// methods.
      /// </summary>
      public static bool StopRecording(string ID, int license)
      {
         if (string.IsNullOrEmpty(ID))
            return false;
         try
         {
            Log(String.Format("Stopping Recording for: {0}...!", ID));
            return SendRecordingCommand(ID, "stop", license);
         }
         catch (Exception)
         {
            return false;
         }
      }

      /// <summary>
      /// Posts session_record under lockObject. It returns true when the request completes, or when
      /// no host is set so nothing is sent, and false on any exception, leaving the command
      /// available for resend.
      /// </summary>
      private static bool SendRecordingCommand(string ID, string command, int license)
      {
         // License 1 is sent as 2, and every other value unchanged: license 1 gives lic=2, license
         // 3 gives lic=3. The original value is stored in LastCommand, so a resend maps it again
         // to the same result.
         int lic = license == 1 ? 2 : license;
         try
         {
            if (string.IsNullOrEmpty(ID))
               return false;
            lock (lockObject)
            {
               try
               {
                  var request = CreateRequest(string.Format("session_record?id={0}&command={1}&lic={2}", ID, command, lic), "POST");
                  LastCommand cmd = new LastCommand();
                  cmd.LastCommandEnum = LastCommandEnum.RecordingCommand;
                  cmd.ID = ID;
                  cmd.command = command;
                  cmd.license = license;
                  LastExecutedCommand = cmd;
                  if (request != null)
                  {
                     request.ContentLength = 0L;
                     using (var response = (HttpWebResponse)request.GetResponse())
                     {
                        // Only ContentLength is read; the using block disposes the response so the
                        // connection is released.
                        var responseValue = response.ContentLength;
                     }
                  }
                  LastExecutedCommand = null;
               }
               catch (WebException ex)
               {
                  Log("Error occurred when starting recording!");
                  LogWebException(ex);
                  return false;
               }
               catch
               {
                  return false;
               }
            }
            return true;
         }
         catch (Exception)
         {
            return false;
         }
      }

      #endregion

      #region Debrief mode

      /// <summary>
      /// True when the last recorded call did not complete; callers can then use ResendLastCommand.
      /// </summary>
      public static bool HasLastCommand
      {
         get
         {
            return LastExecutedCommand != null;
         }
      }
      /// <summary>
      /// Replays the stored call with its saved arguments. It returns false when nothing is stored
      /// and true for enum values it does not handle.
      /// </summary>
      public static bool ResendLastCommand()
      {
         if (LastExecutedCommand == null)
            return false;
         Log("Try to ResendLastCommand!");
         switch (LastExecutedCommand.LastCommandEnum)
         {
            case LastCommandEnum.CloseSession:
               return SessionClose(LastExecutedCommand.ID);
            case LastCommandEnum.Connect:
               return Connect(LastExecutedCommand.host, LastExecutedCommand.checkDiskSpace, LastExecutedCommand.forceReconnect);
            case LastCommandEnum.Connect2Server:
               return ConnectToServer(LastExecutedCommand.checkDiskSpace);
            case LastCommandEnum.Disconnect:
               return Disconnect(LastExecutedCommand.ID);
            case LastCommandEnum.RecordingCommand:
               return SendRecordingCommand(LastExecutedCommand.ID, LastExecutedCommand.command, LastExecutedCommand.license);
            case LastCommandEnum.Debrief:
               return Debrief(LastExecutedCommand.ID, LastExecutedCommand.license);
            case LastCommandEnum.AddFile:
               return AddFile(LastExecutedCommand.ID, LastExecutedCommand.fullname, LastExecutedCommand.filename);
            case LastCommandEnum.AddFiles:
               return AddFiles(LastExecutedCommand.ID, LastExecutedCommand.folder);
            case LastCommandEnum.ImportVideoSession:
               return ImportVideoSession(LastExecutedCommand.ID);
            default:
               return true;
         }
      }

      /// <summary>
      /// In the IsSimViewServer case, this opens the server's details page for the session in a
      /// browser and returns true even if the launch fails with a Win32Exception. Otherwise it
      /// posts session_debrief under lockObject, like SendRecordingCommand.
      /// </summary>
      public static bool Debrief(string ID, int license)
      {

         try
         {
            if (string.IsNullOrEmpty(ID))
               return false;

            if (IsSimViewServer == true)
               Log(String.Format("Launch default browser for SimView server to debrief page", ID));
            else
               Log(String.Format("Redirect Session Viewer to debrief page", ID));

            lock (lockObject)
            {
               try
               {
                  if (string.IsNullOrEmpty(ID))
                     return false;

                  if (IsSimViewServer == true)
                  {
                     var url = String.Format("{0}Simulation/Details/{1}", DebriefURL, ID);
                     Log(String.Format("Call SimView Server debrief page", url));
                     try
                     {
                        // StartProcess may return a process the code cannot wait on; any failure
                        // while waiting or raising the window is only logged, because the page has
                        // already been requested.
                        var pro = StartProcess(url);
                        try
                        {
                           pro.WaitForInputIdle();
                           Log("Setting browser as topmost");
                           WindowHelper.ForceAppForeground(pro);
                        }
                        catch
                        {
                           Log("Unable to bring debriefing window to the top.");
                        }
                     }
                     catch (Exception ex)
                     {
                        // Win32Exception from the browser launch is ignored. Any other exception
                        // is rethrown to the outer catch blocks, which return false.
                        if (!(ex is System.ComponentModel.Win32Exception))
                           throw ex;
                     }

                     return true;
                  }

                  // Same license mapping as SendRecordingCommand: 1 becomes 2.
                  int lic = license == 1 ? 2 : license;
                  try
                  {
                     var request = CreateRequest(string.Format("session_debrief?id={0}&lic={1}", ID, lic), "POST");
                     LastCommand cmd = new LastCommand();
                     cmd.LastCommandEnum = LastCommandEnum.Debrief;
                     cmd.ID = ID;
                     cmd.license = license;
                     LastExecutedCommand = cmd;
                     if (request != null)
                     {
                        request.ContentLength = 0L;
                        using (var response = (HttpWebResponse)request.GetResponse())
                        {
                           var _response = response.ContentLength;
                        }
                     }
                     LastExecutedCommand = null;
                  }
                  catch (WebException ex)
                  {
                     Log("Error occurred when redirecting to debrief page");
                     LogWebException(ex);
                     return false;
                  }
                  catch
                  {
                     return false;
                  }
               }
               catch (Exception)
               {
                  return false;
               }
            }
            return true;
         }
         catch (Exception)
         {
            return false;
         }
      }


      /// <summary>
      /// Logs the exception message, then the HTTP response body if the server sent one, skipping
      /// either when it is only whitespace.
      /// </summary>
      private static void LogWebException(WebException webException)
      {
         string responseString = webException.Message;

         HttpWebResponse response = webException.Response as HttpWebResponse;
         if (responseString.Trim().Length > 0)
            Log("Response from video server: " + responseString);
         if (response != null)
         {
            using (System.IO.StreamReader sr = new System.IO.StreamReader(response.GetResponseStream()))
            {
               responseString = sr.ReadToEnd();
               if (responseString.Trim().Length > 0)
                  Log("Response body from video server: " + responseString);
            }
         }
      }

      /// <summary>
      /// Posts session_close under lockObject. The local SessionID is cleared in every case once
      /// the lock is held. A WebException counts as success only when IsSimViewServer is true.
      /// </summary>
      public static bool SessionClose(string ID)
      {
         if (string.IsNullOrEmpty(ID))
            return false;
         lock (lockObject)
         {
            try
            {
               var request = CreateRequest(string.Format("session_close?id={0}", ID), "POST");
               LastCommand cmd = new LastCommand();
               cmd.LastCommandEnum = LastCommandEnum.CloseSession;
               cmd.ID = ID;
               LastExecutedCommand = cmd;
               if (request != null)
               {
                  request.ContentLength = 0L;
                  using (var response = (HttpWebResponse)request.GetResponse())
                  {
                     var _response = response.ContentLength;
                  }
               }
               LastExecutedCommand = null;
            }
            catch (WebException ex)
            {
               Log("Error occurred when closing session!");
               LogWebException(ex);
               return IsSimViewServer ? true : false;
            }
            catch
            {
               return false;
            }
            finally
            {
               // Runs after both success and failure, so a failed close still leaves the client
               // disconnected.
               SessionID = Guid.Empty;
            }
         }
         return true;
      }

      /// <summary>
      /// Starts an asynchronous GET for the status and returns after at most about one second. The
      /// result reaches subscribers later through ResponseCallback, ReadCallBack and
      /// BroadCastStatus.
      /// </summary>
      public static void GetStatus(bool getInitialStatus = false, bool runOnce = false, FilterType filter = FilterType.None)
      {
         lock (lockObject)
         {
            // Create the request evey time we request updates.
            // This is necessary to avoid keeping open connections which makes the Video server stop reacting after a few hours
            StatusUpdatedEvent.Reset();
            try
            {
               HttpWebRequest request;
               if(getInitialStatus == true)
                  request = CreateRequest(string.Format("getstatus"), "GET");
               else
                  request = CreateRequest(string.Format("getstatus?filter={0}", filter), "GET");
               if (request == null)
                  return;
               var requestState = new RequestState(getInitialStatus, runOnce, filter, request);
               IAsyncResult responseResult = request.BeginGetResponse(new AsyncCallback(ResponseCallback), requestState);
               // Aborts the request if no response arrives within 5000 ms, or 50000 ms for
               // runOnce. The registration executes only once.
               ThreadPool.RegisterWaitForSingleObject(responseResult.AsyncWaitHandle, new WaitOrTimerCallback(TimeoutCallback), request, runOnce ? 50000 : DefaultTimeout, true);
               // If no subscriber is attached, BroadCastStatus never sets the event, so this wait
               // always runs the full second.
               bool statusUpdated = StatusUpdatedEvent.WaitOne(1000); // Timeout to avoid lock when called by the main GUI thread
               // Closes the response only when the status arrived within the wait; otherwise the
               // callbacks still own it.
               if (statusUpdated && requestState.response != null)
                  requestState.response.Close();
            }
            catch (WebException ex)
            {
               Log("Error occurred when requesting status!");
               LogWebException(ex);
               // Signals the event so that any thread waiting on it is not held until its own
               // timeout.
               StatusUpdatedEvent.Set();
            }
         }
      }

      /// <summary>
      /// True only when the last status holds exactly one warning of type DebriefingSystemLost or
      /// FeatureNotSupported. The two-warning status that ResponseCallback builds for an HTTP error
      /// code does not match.
      /// </summary>
      public static bool HasConnectionError()
      {
         return LastStatus != null && LastStatus.Warnings != null && LastStatus.Warnings.Count == 1 && (LastStatus.Warnings[0].Id == NotificationType.DebriefingSystemLost || LastStatus.Warnings[0].Id == NotificationType.FeatureNotSupported);
      }

      /// <summary>
      /// Runs on a thread-pool thread. On timeout it signals waiters and aborts the request, so
      /// EndGetResponse in ResponseCallback then throws a WebException.
      /// </summary>
      private static void TimeoutCallback(object state, bool timedOut)
      {
         if (timedOut)
         {
            var request = state as HttpWebRequest;
            if (request != null)
            {
               StatusUpdatedEvent.Set();
               request.Abort();
            }
         }
      }

      /// <summary>
      /// Completes the response and starts the first body read. On a WebException with no response,
      /// a 404, or any other status code, it builds a synthetic status warning that the debriefing
      /// system was lost and broadcasts it.
      /// </summary>
      private static void ResponseCallback(IAsyncResult asynchronousResult)
      {
         RequestState requestState = (RequestState)asynchronousResult.AsyncState;
         HttpWebRequest request = requestState.request;
         SimViewStatus _status = null;
         try
         {
            requestState.response = (HttpWebResponse)request.EndGetResponse(asynchronousResult);
            var code = requestState.response.StatusCode;
            var desc = requestState.response.StatusDescription;
            Stream responseStream = requestState.response.GetResponseStream();
            requestState.streamResponse = responseStream;
            // Reading continues in ReadCallBack, which gets the same RequestState and keeps
            // appending to its buffer.
            responseStream.BeginRead(requestState.BufferRead, 0, BUFFER_SIZE, new AsyncCallback(ReadCallBack), requestState);
         }
         catch (WebException ex)
         {
            Log("ResponseCallBack Exception raised!");
            LogWebException(ex);
            HttpWebResponse response = ex.Response as HttpWebResponse;
            // No response or 404 gives one warning, unless the exception status is Success or
            // CacheEntryNotFound, in which case nothing is broadcast. Any other HTTP status code,
            // for example 500, takes the second branch.
            if (response == null || (response != null && response.StatusCode == HttpStatusCode.NotFound))
            {
               if (ex.Status != WebExceptionStatus.Success && ex.Status != WebExceptionStatus.CacheEntryNotFound)
                  _status = new SimViewStatus { CallerId = callerID, SimulationId = SessionID, Warnings = new List<Warning> { new Warning { Id = NotificationType.DebriefingSystemLost, Message = avs2_lib.Properties.Resources.NotificationType_DebriefingSystemLost } } };
            }
            else if (response != null)
            {
               // Two warnings: the generic lost-system message and the status code name, for
               // example "InternalServerError".
               _status = new SimViewStatus { CallerId = callerID, SimulationId = SessionID, Warnings = new List<Warning> { new Warning { Id = NotificationType.DebriefingSystemLost, Message = avs2_lib.Properties.Resources.NotificationType_DebriefingSystemLost }, new Warning { Id = NotificationType.DebriefingSystemLost, Message = response.StatusCode.ToString() } } };
            }
         }
         finally // Ensures that the executed even trough a webexception is thrown
         {
            // Broadcasts only when a synthetic status was built; on the normal path ReadCallBack
            // broadcasts once the body is complete.
            if (_status != null)
               BroadCastStatus(_status, requestState.GetInitialStatus, requestState.RunOnce);
         }
      }

      // Called then asynchronous data is ready to be copied to the buffer 
      private static void ReadCallBack(IAsyncResult asyncResult)
      {
         // Each call decodes the bytes just read and starts the next read until EndRead returns 0.
         // Then it closes the stream, deserializes the accumulated JSON into a status and
         // broadcasts it. Exceptions are only logged.
         try
         {
            RequestState requestState = (RequestState)asyncResult.AsyncState;
            Stream responseStream = requestState.streamResponse;
            int read = responseStream.EndRead(asyncResult);
            // We are in an asynchronous call back.
            if (read > 0)
            {
               requestState.requestData.Append(Encoding.UTF8.GetString(requestState.BufferRead, 0, read));
               // Return right after re-arming so only the final callback, with 0 bytes read,
               // parses the data.
               responseStream.BeginRead(requestState.BufferRead, 0, BUFFER_SIZE, new AsyncCallback(ReadCallBack), requestState);
               return;
            }
            string responseData = "";
            // Accumulated text of one character or less is treated as empty.
            if (requestState.requestData.Length > 1)
            {
               responseData = requestState.requestData.ToString();
            }
            responseStream.Close();

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            SimViewStatus response = serializer.Deserialize<SimViewStatus>(responseData);
            BroadCastStatus(response, requestState.GetInitialStatus, requestState.RunOnce);
         }
         catch (WebException ex)
         {
            Log("ReadCallBack Exception raised!");
            LogWebException(ex);
         }
         catch (Exception ex)
         {
            Log("ReadCallBack Exception: " + ex.Message);
         }
      }

      // Broadcast new status
      private static void BroadCastStatus(SimViewStatus simViewStatus, bool isInitialStatus = false, bool runOnce = false)
      {
         // Does nothing, not even updating LastStatus or setting StatusUpdatedEvent, when there
         // are no subscribers. Otherwise it stores the status, invokes the handlers on the calling
         // thread, and then signals the event.
         if (StatusUpdated != null)
         {
            LastStatus = simViewStatus;
            StatusUpdated(simViewStatus, isInitialStatus, runOnce);
            StatusUpdatedEvent.Set();
         }
      }

      /// <summary>
      /// Switches to the given host if needed and posts session_reset under lockObject. It returns
      /// false on any exception and true otherwise, including when no request could be built.
      /// Nothing is recorded for resend.
      /// </summary>
      public static bool ResetDebriefingSystem(string _Url)
      {
         lock (lockObject)
         {
            try
            {
               if (HostName != _Url)
               {
                  HostName = _Url;
               }
               var request = CreateRequest(String.Format("session_reset?caller_id={0}&hostname={1}&username={2}", callerID, Environment.MachineName, Environment.UserName), "POST");
               if (request != null)
               {
                  request.ContentLength = 0L;
                  using (var response = (WebResponse)request.GetResponse())
                  {
                     var responeValue = response.ContentLength; // dummy operation in order to prevent that the compiler removes the "using" code-block
                  }
               }
            }
            catch (WebException ex)
            {
               Log("Error occurred when trying to reset session!");
               LogWebException(ex);
               return false;
            }
            catch
            {
               return false;
            }
         }
         return true;
      }

      /// <summary>
      /// Uploads every file under the folder, recursively, one request per file. A missing folder
      /// returns true without uploading anything. The first failed upload returns false and leaves
      /// AddFiles stored for resend, which re-uploads the whole folder.
      /// </summary>
      public static bool AddFiles(string ID, string folder)
      {
         if (string.IsNullOrEmpty(ID))
            return false;
         lock (lockObject)
         {
            if (Directory.Exists(folder))
            {
               LastCommand cmd = new LastCommand();
               cmd.LastCommandEnum = LastCommandEnum.AddFiles;
               cmd.ID = ID;
               cmd.folder = folder;
               LastExecutedCommand = cmd;

               var files = tryGetFiles(folder);
               if (files != null)
               {
                  foreach (var fullFileName in files)
                  {
                     using (var file = File.OpenRead(fullFileName))
                     {
                        // Server-side names are relative to the folder: folder "C:\s" and file
                        // "C:\s\a\b.txt" give "a\b.txt". This assumes the folder path has no
                        // trailing separator.
                        var fileName = fullFileName.Substring(folder.Length + 1);
                        if (!WriteFileToServer(ID, fileName, file))
                           return false;
                     }
                  }
               }
               else
                  return false;
               LastExecutedCommand = null;
            }
         }
         return true;
      }

      /// <summary>
      /// Uses just the file's name, without directories, as the server-side name.
      /// </summary>
      public static bool AddFile(string ID, string fullName)
      {
         return AddFile(ID, fullName, Path.GetFileName(fullName));
      }

      /// <summary>
      /// Uploads one file under the given server-side name. A missing file returns true without
      /// sending; a failed upload returns false and keeps AddFile stored for resend.
      /// </summary>
      public static bool AddFile(string ID, string fullName, string fileName)
      {
         if (string.IsNullOrEmpty(ID))
            return false;
         lock (lockObject)
         { 
            if (File.Exists(fullName))
            {
               LastCommand cmd = new LastCommand();
               cmd.LastCommandEnum = LastCommandEnum.AddFile;
               cmd.ID = ID;
               cmd.fullname = fullName;
               cmd.filename = fileName;
               LastExecutedCommand = cmd;
               using (var file = File.OpenRead(fullName))
               {
                  if (!WriteFileToServer(ID, fileName, file))
                     return false;
               }
               LastExecutedCommand = null;
            }
         }
         return true;
      }

      /// <summary>
      /// Asks user for Debrief session file
      /// User is offered save dialog
      /// if OK-button is pressed all files in 'sourceFolder' is compressed
      /// </summary>
      /// <param name="sourceFolder">Path to folder with files to compress to session file</param>
      public static bool MakeSessionFile(string ID, string sourceFolder, bool recordingEnabled)
      {
         // Asks for confirmation, using the server-not-responding wording when recording is
         // enabled. It then lets the user choose an .ssx path and writes every file under
         // sourceFolder into a zip archive at that path. It returns true when the user cancels,
         // when the folder is missing, and on success; it returns false only after a write error,
         // when the partial file is deleted.
         string title = "";
         string message = "";
         if (recordingEnabled)
         {
            title = avs2_lib.Properties.Resources.DialogText_ServerNotRespondingTitle;
            message = avs2_lib.Properties.Resources.DialogText_ServerNotResponding + "\n" + avs2_lib.Properties.Resources.DialogText_SaveSessionNow;
         }
         else
         {
            title = avs2_lib.Properties.Resources.DialogText_SaveSessionFiles;
            message = avs2_lib.Properties.Resources.DialogText_SaveSessionNow;
         }

         if (DialogResult.OK == System.Windows.Forms.MessageBox.Show(null, message, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning))
         {
            System.Windows.Forms.SaveFileDialog fileDialog = new System.Windows.Forms.SaveFileDialog();
            fileDialog.Filter = avs2_lib.Properties.Resources.DialogText_DebriefingFiles + " (*.ssx) |*.ssx";
            fileDialog.FilterIndex = 0;
            if (SessionSavePath == null)
               SessionSavePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            fileDialog.InitialDirectory = SessionSavePath;
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
               lock (lockObject)
               { 
                  using (var outputFile = new FileStream(fileDialog.FileName, FileMode.Create, FileAccess.Write))
                  {
                     ZipOutputStream zip = new ZipOutputStream(outputFile);
                     // The zip stream does not close outputFile; the enclosing using block closes
                     // it, or the error path closes it before deleting.
                     zip.IsStreamOwner = false;
                     zip.SetLevel(3);    //0-9, 9 being the highest level of compression
                     // The session ID is stored as the archive comment.
                     zip.SetComment(ID);

                     if (Directory.Exists(sourceFolder))
                     {
                        var _files = tryGetFiles(sourceFolder);
                        if(_files != null)
                        {
                           bool _error = false;
                           try
                           {
                              foreach (var file in _files)
                              {
                                 // Entry names are relative to sourceFolder, the same way as in
                                 // AddFiles.
                                 var entry = new ZipEntry(file.Substring(sourceFolder.Length + 1));
                                 using (var _file = File.OpenRead(file))
                                 {
                                    // Each file is read fully into memory before being written to
                                    // the archive, so memory use grows with the largest file.
                                    var _data = new byte[_file.Length];
                                    _file.Read(_data, 0, (int)_file.Length);
                                    entry.Size = _file.Length;
                                    _file.Close();
                                    zip.PutNextEntry(entry);
                                    zip.Write(_data, 0, _data.Length);
                                 }
                              }
                           }
                           catch (Exception ex)
                           {
                              _error = true;
                              MessageBox.Show(ex.Message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                           }
                           finally
                           {
                              // Finish writes the zip central directory; without it the archive
                              // would not be readable.
                              zip.Finish();
                              zip.Close();
                           }
                           if(_error == false)
                              MessageBox.Show(avs2_lib.Properties.Resources.DialogText_SessionDataNowSaved);
                           else
                           {
                              // The output stream must be closed before File.Delete, or the delete
                              // fails because the file is still open.
                              outputFile.Close();
                              File.Delete(fileDialog.FileName);
                              return false;
                           }
                        }
                     }
                  }
               }
            }
         }

         return true;
      }

      /// <summary>
      /// PUTs the stream's contents as the body of session_add_file. It returns true when no host
      /// is set, since nothing is sent, and false on any exception, which is logged with its inner
      /// exception.
      /// </summary>
      private static bool WriteFileToServer(string ID, string fileName, Stream fileStream)
      {
         Log(String.Format("WriteFileToServer: id={0}, fileName={1}", ID, fileName));

         try
         {
            // The name is percent-escaped for the query, so "a b.txt" is sent as "a%20b.txt" and a
            // path separator as "%5C".
            var request = CreateRequest(string.Format("session_add_file?id={0}&file_name={1}", ID, Uri.EscapeDataString(fileName)), "PUT");
            if (request != null)
            {
               using (var stream = request.GetRequestStream())
               {
                  fileStream.CopyTo(stream);
               }
               request.GetResponse().Dispose();
            }
         }
         catch (Exception e)
         {
            Log(String.Format("ERROR DURING FILE UPLOAD: \nMessage: {0}\nException: {1}",  e.Message , e.InnerException));
            return false;
         }

         return true;
      }

      private static byte[] tryGetFileData(string fileName)
      {
         System.IO.Stream fileStream = System.IO.File.Open(fileName, System.IO.FileMode.Open);
         var data = new byte[fileStream.Length];
         fileStream.Read(data, 0, (int)fileStream.Length);
         fileStream.Close();
         return data;
      }

      /// <summary>
      /// Recursive listing of every file; any exception, such as a missing folder or denied access,
      /// gives null, which callers treat as failure.
      /// </summary>
      private static string[] tryGetFiles(string folder)
      {
         string[] files = null;

         try
         {
            files = Directory.GetFiles(folder, "*.*", SearchOption.AllDirectories);
         }
         catch
         {
         }
         return files;
      }

      /// <summary>
      /// Asks the server to attach the previous session's video, taken from previousSessionIDs[0],
      /// to session id. With no previous session it returns true without sending anything.
      /// </summary>
      public static bool ImportVideoSession(string id)
      {
         if (string.IsNullOrEmpty(id))
            return false;

         if (previousSessionIDs.Count > 0)
         {
            Log(String.Format("Calling ImportVideoSession: id={0}", id));
            Guid lastPreviousSessionID = previousSessionIDs[0];
            var videoId = lastPreviousSessionID.ToString();
            lock (lockObject)
            {
               // Stays true after this call, including on failure, until KeepAlive clears it.
               busyWakingUp = true;
               try
               {
                  var request = CreateRequest(string.Format("session_importvideo?id={0}&videoId={1}", id, videoId), "POST");
                  LastCommand cmd = new LastCommand();
                  cmd.LastCommandEnum = LastCommandEnum.ImportVideoSession;
                  cmd.ID = id;
                  LastExecutedCommand = cmd;
                  if (request != null)
                  {
                     request.ContentLength = 0L;
                     using (var response = (WebResponse)request.GetResponse())
                     {
                        var responseData = response.ContentLength; // dummy operation in order to prevent that the compiler removes te "using" code-block
                        Log(String.Format("ImportVideoSession succeedded for ID: {0}", id));
                     }
                  }
                  LastExecutedCommand = null;
               }
               catch
               {
                  Log(String.Format("ImportVideoSession failed for ID: {0}", id));
                  return false;
               }
            }
         }
         return true;
      }

      /// <summary>
      /// Fires an asynchronous keepalive POST and returns immediately. busyWakingUp is cleared as
      /// soon as the request is issued, not when the response arrives.
      /// </summary>
      public static void KeepAlive()
      {
         Log("KeepAlive - ENTER");
         try {
            var request = CreateRequest(string.Format("keepalive"), "POST");
            if (request != null) {
               request.ContentLength = 0L;
               request.BeginGetResponse(new AsyncCallback(FinishWebRequest), request);
            }
         }
         catch (Exception ex)
         {
            Log("KeepAlive - Error occurred: " + ex.Message);
         }
         busyWakingUp = false;
      }

      /// <summary>
      /// Completes the keepalive. A response marks the client as awoken; a failure is only logged
      /// and leaves awoken unchanged.
      /// </summary>
      private static void FinishWebRequest(IAsyncResult result) {
         try { 
            var request = result.AsyncState as HttpWebRequest;
            using (var response = request.EndGetResponse(result) as HttpWebResponse) {
               var _response = response.ContentLength; // dummy operation in order to prevent that the compiler removes the "using" code-block
               Log("KeepAlive - SUCCESS");
               awoken = true;
            }
         }
         catch (WebException ex) {
            LogWebException(ex);
            Log("KeepAlive - FAILED");
         }
         catch (Exception ex) {
            Log("KeepAlive - Error occurred: " + ex.Message);
         }
      }
      #endregion



      #region Session file management
      /// <summary>
      /// Reads the registry value through GetCallerId each time, so it does not reflect a value set
      /// with SetCallerID.
      /// </summary>
      public static string CallerIDAsString()
      {
         string result = GetCallerId().ToString();
         Log(String.Format("Returning CallerIDAsString: {0}", result));
         return result.ToString();
      }

      /// <summary>
      /// Utility method for reading the simulator Caller ID from the registry
      /// If the ID is not found in the registry a new ID is generated and stored in the regiqstry
      /// </summary>
      /// <returns></returns>
      private static Guid GetCallerId()
      {
         // Reads the caller GUID from the current user's registry. A missing or unparsable value
         // is replaced by a new GUID that is written back. If registry access throws, a
         // per-process fallback GUID is used instead.
         Guid callerId;
         try
         {
            var registryPath = @"HKEY_CURRENT_USER\Software\Zalrevel Medical\SimView";
            var registryValueName = "SimulatorCallerId";

            var callerIdRawValue = Registry.GetValue(registryPath, registryValueName, null) as string;
            if (callerIdRawValue == null || !Guid.TryParse(callerIdRawValue, out callerId))
            {
               callerId = Guid.NewGuid();
               Registry.SetValue(registryPath, registryValueName, callerId.ToString());
            }
         }
         catch(Exception ex)
         {
            Log("GetCallerId failed: " + ex);
            // The fallback is created once and then reused, so repeated registry failures in one
            // process report the same ID.
            if (fallbackCallerId == Guid.Empty)
               fallbackCallerId = Guid.NewGuid();
            callerId = fallbackCallerId;
         }

         return callerId;

      }
      /// <summary>
      /// Declared before callerID, so it is still Guid.Empty when callerID's initializer calls
      /// GetCallerId.
      /// </summary>
      private static Guid fallbackCallerId;
      /// <summary>
      /// Initialized once when the class is first used; it is sent with session_create and
      /// session_reset and placed in synthetic statuses.
      /// </summary>
      private static Guid callerID = GetCallerId();

      /// <summary>
      /// A valid GUID string overrides the caller ID and returns true. Anything else restores the
      /// registry value and returns false.
      /// </summary>
      public static bool SetCallerID(string guid)
      {
         Guid tryID;
         if (Guid.TryParse(guid, out tryID))
         {
            callerID = tryID;
            return true;
         }
         callerID = GetCallerId();
         return false;
      }

      public static bool IsSameCallerID(Guid guid)
      {
         return callerID == guid;
      }

      /// <summary>
      /// Looks up the current user's chosen ProgId for http, or uses "http" itself when no choice
      /// is recorded, and reads that class's open command. It returns the path up to and including
      /// ".exe"; a missing key throws, which StartProcess handles.
      /// </summary>
      internal static string GetSystemDefaultBrowser()
      {
         string browser = "http";
         using (RegistryKey regKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\Shell\\Associations\\UrlAssociations\\" + browser + "\\UserChoice"))
         {
            if (regKey != null)
            {
               browser = regKey.GetValue("Progid").ToString();
            }
         }
         string exePath;
         using (RegistryKey regSubKey = Registry.ClassesRoot.OpenSubKey(string.Format(@"{0}\shell\open\command\", browser)))
         {
            exePath = regSubKey.GetValue(null).ToString().ToLower().Replace("\"", "");
         }
         // A command such as "\"C:\\Apps\\B.exe\" -- \"%1\"" is lowercased and stripped of quotes,
         // giving "c:\apps\b.exe -- %1", and then cut to "c:\apps\b.exe".
         return exePath.Substring(0, exePath.IndexOf(".exe") + 4);
      }

      /// <summary>
      /// Starts the default browser directly with the URL as its argument so the returned Process
      /// refers to the browser. If that fails for any reason, it opens the URL through the shell.
      /// </summary>
      public static Process StartProcess(string URL)
      {
         Process debriefingBrowser = null;
         // Opens the debriefing the browser
         try
         {
            debriefingBrowser = new Process();
            debriefingBrowser.StartInfo = new ProcessStartInfo(GetSystemDefaultBrowser(), URL) { CreateNoWindow = true, UseShellExecute = false };
            debriefingBrowser.Start();
         }
         catch
         {
            // The shell route may return null, for example when an existing process handles the
            // URL; Debrief then logs its failure to bring the window to the top.
            debriefingBrowser = Process.Start(URL);
         }
         return debriefingBrowser;
      }
   }
   #endregion

}
