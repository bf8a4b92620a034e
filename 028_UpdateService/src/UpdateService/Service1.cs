/*
 * Runs as a Windows service that, on start, brings up a remoting server with an alive-responder
 * thread and a system monitor whose shutdown-listener and application-monitor threads are each
 * switched on by an app setting, plus an optional network ConfigManager. The server and the
 * monitor both report through PropertyChanged events into one handler, which turns event names
 * into event-log entries and, for the four shutdown names, powers the PC off. Failures during
 * start are logged, not rethrown. Stop aborts the server and the monitor, then can kill named
 * companion processes depending on further app settings.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.ServiceProcess;
using System.Management;
using System.Configuration;
using System.Configuration.Install;
using NetworkConfig;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Lifetime;
using System.Xml.Serialization;


namespace UpdateService
{
    /// <summary>
    /// OnStart and OnStop are called by the service control manager; OnStartCommandLine lets other
    /// code run the same start path.
    /// </summary>
    public class Service1 : ServiceBase
    {
        /// <summary>
        /// Stays null because InitializeComponent creates no components, so Dispose skips it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Created in OnStart; EventOccurred reads its getLastError when a remoting error is
        /// reported.
        /// </summary>
        private Server server;
        /// <summary>
        /// OnStop never touches these threads directly; it calls Abort on server and m_SysMon
        /// instead.
        /// </summary>
        private Thread aliveThread;
        /// <summary>
        /// Used by the shutdown-listener thread, by the monitor thread and by OnStop, which kills
        /// companion processes through it.
        /// </summary>
        private SystemMonitor m_SysMon;
        private Thread m_SysMonThread;
        private Thread m_ServerMonitorThread;
        /// <summary>
        /// Only created when useConfigManager is "true"; otherwise it stays null.
        /// </summary>
        private ConfigManager cm;
        /// <summary>
        ///  Clean up any resource being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed on an explicit Dispose call, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        } 

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ServiceName = "Zalrevel UpdateService";
        }

        #endregion

        public Service1()
        {
            // Points the service's own EventLog component at a dedicated log and source;
            // EventOccurred also locks on this component.
            EventLog.Log = "UpdateService_Zalrevel";
            EventLog.Source = "UpdateService_Zalrevel";

            InitializeComponent();
           
        }

        protected override void OnStart(string[] args)
        {
            // Any exception stops the rest of the start sequence, is written to the event log and
            // swallowed, so the service still counts as started; for example, a missing or
            // non-numeric RemotingTCPChannelPort makes Int32.Parse throw before any thread is
            // created.
            try
            {
                server = new Server();
                server.startRemoting(Int32.Parse(@ConfigurationManager.AppSettings.Get("RemotingTCPChannelPort")));
                // The handler is attached after startRemoting returns, so only server events
                // raised after that call reach EventOccurred.
                server.PropertyChanged += new PropertyChangedEventHandler(EventOccurred);
                
                // Started as a foreground thread, since IsBackground is left at its default of
                // false.
                aliveThread = new Thread(server.RespondToAliveRequests);
                aliveThread.Start();
                
                m_SysMon = new SystemMonitor();
                m_SysMon.PropertyChanged += new PropertyChangedEventHandler(EventOccurred);

                // Flags are compared exactly with "true", so "True" or a missing key disables the
                // feature and only an information entry is written.
                if (ConfigurationManager.AppSettings.Get("listenForShutdown") == "true")
                {
                    m_SysMonThread = new Thread(m_SysMon.waitForShutDownSignal);
                    m_SysMonThread.Start();
                }
                else
                {
                    System.Diagnostics.EventLog.WriteEntry("UpdateService_Zalrevel", "Listening for Shutdown disabled in configuration.", System.Diagnostics.EventLogEntryType.Information);
                }

                // One AliveMessageReceiver thread is started if either monitoring flag is "true".
                if (ConfigurationManager.AppSettings.Get("monitorLANVIVIAServer") == "true"
                    || ConfigurationManager.AppSettings.Get("monitorVoiceConfApp") == "true")
                {
                    m_ServerMonitorThread = new Thread(m_SysMon.AliveMessageReceiver);
                    m_ServerMonitorThread.Start();
                }
                else
                {
                    System.Diagnostics.EventLog.WriteEntry("UpdateService_Zalrevel", "Monitoring of LANVIVIA Server disabled in configuration", System.Diagnostics.EventLogEntryType.Information);
                }

                //Start NetworkConfig ConfigManager:
                if (ConfigurationManager.AppSettings.Get("useConfigManager") == "true")
                {
                    cm = new ConfigManager();
                }
                else
                {
                    System.Diagnostics.EventLog.WriteEntry("UpdateService_Zalrevel", "Configuration manager disabled", System.Diagnostics.EventLogEntryType.Information);
                }
            }
            catch (Exception e1)
            {
                System.Diagnostics.EventLog.WriteEntry("UpdateService_Zalrevel", e1.Message + e1.StackTrace, System.Diagnostics.EventLogEntryType.Error);
            }
        }
                
        /// <summary>
        /// Public wrapper because OnStart is protected; it passes null args, which OnStart never
        /// reads.
        /// </summary>
        public void OnStartCommandLine()
        {
            OnStart(null);
        }
        
        protected override void OnStop()
        {
            // Null checks cover a start sequence that failed before these objects were created.
            if (server != null)
            {
                server.Abort();
            }

            if (m_SysMon != null)
            {
                m_SysMon.Abort();
            }

            // Optional code
            if (m_SysMon != null && ConfigurationManager.AppSettings.Get("CloseLANVIVIAServerOnExit") == "true")
            {
                // Companion processes are killed by process name only after the server and the
                // monitor have been aborted.
                m_SysMon.killServersRunning("ri_app");
            }

            // Optional code
            if (m_SysMon != null && ConfigurationManager.AppSettings.Get("CloseVoiceConfAppOnExit") == "true")
            {
                m_SysMon.killServersRunning("VoiceConferenceApplication");
            }

            Thread.Sleep(200);
        }

        /// <summary>
        /// Called whenever one of the concerned event happens. It adds a relevant log entry representing what caused the event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EventOccurred(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // PropertyChanged handlers run on whichever thread raised the event, so calls can
            // arrive at the same time from the server and monitor threads; the lock serializes log
            // writes and the empty catch keeps a logging failure from reaching the raising thread.
            try
            {
                lock (EventLog)
                {
                    // Prefixed names carry a payload after the prefix; for example
                    // "TryKill_notepad" is logged as "Trying to kill process notepad".
                    if (e.PropertyName.StartsWith("TryKill_"))
                    {
                        System.Diagnostics.EventLog.WriteEntry("UpdateService_Zalrevel","Trying to kill process " + e.PropertyName.Substring("TryKill_".Length),System.Diagnostics.EventLogEntryType.Information);
                    }
                    else if (e.PropertyName.StartsWith("Exception_"))
                    {
                        System.Diagnostics.EventLog.WriteEntry("UpdateService_Zalrevel", "Exception " + e.PropertyName.Substring("Exception_".Length), System.Diagnostics.EventLogEntryType.Information);
                    }
                    else
                    {
                        switch (e.PropertyName)
                        {
                            // Each of the four Shutdown_ names logs its reason and then launches
                            // the OS shutdown while the lock is still held.
                            case "Shutdown_battery":
                                System.Diagnostics.EventLog.WriteEntry("UpdateService_Zalrevel", "Accepted shutdown request due to empty battery", System.Diagnostics.EventLogEntryType.Information);
                                doShutdown();
                                break;
                            case "Shutdown_temperature":
                                System.Diagnostics.EventLog.WriteEntry("UpdateService_Zalrevel", "Accepted shutdown request due to high temperature", System.Diagnostics.EventLogEntryType.Information);
                                doShutdown();
                                break;
                            case "Shutdown_button":
                                System.Diagnostics.EventLog.WriteEntry("UpdateService_Zalrevel", "Accepted shutdown request due to pressed poser button", System.Diagnostics.EventLogEntryType.Information);
                                doShutdown();
                                break;
                            case "Shutdown_unknown":
                                System.Diagnostics.EventLog.WriteEntry("UpdateService_Zalrevel", "Accepted shutdown request, reason unknown??", System.Diagnostics.EventLogEntryType.Warning);
                                doShutdown();
                                break;
                            case "AcceptedConnection":
                                System.Diagnostics.EventLog.WriteEntry("UpdateService_Zalrevel", "Accepted connection", System.Diagnostics.EventLogEntryType.Information);
                                break;
                            case "AbortedConnection":
                                System.Diagnostics.EventLog.WriteEntry("UpdateService_Zalrevel", "Connection aborted", System.Diagnostics.EventLogEntryType.Information);
                                break;
                            case "LANVIVIAServerMonitorStarted":
                                System.Diagnostics.EventLog.WriteEntry("UpdateService_Zalrevel", "Monitoring of LANVIVIA Server started.", System.Diagnostics.EventLogEntryType.Information);
                                break;
                            case "LANVIVIAServerDownStart":
                                System.Diagnostics.EventLog.WriteEntry("UpdateService_Zalrevel", "LANVIVIA Server not running. Starting for first time.", System.Diagnostics.EventLogEntryType.Information);
                                break;
                            case "LANVIVIAServerDownRestart":
                                System.Diagnostics.EventLog.WriteEntry("UpdateService_Zalrevel", "LANVIVIA Server has stopped running. Restarting...", System.Diagnostics.EventLogEntryType.Warning);
                                break;
                            case "ShutdownListenerStarted":
                                System.Diagnostics.EventLog.WriteEntry("UpdateService_Zalrevel", "Listening for Shutdown connection.", System.Diagnostics.EventLogEntryType.Information);
                                break;
                            case "ShutdownListenerStopped":
                                System.Diagnostics.EventLog.WriteEntry("UpdateService_Zalrevel", "Stopped listening for Shutdown connection.", System.Diagnostics.EventLogEntryType.Information);
                                break;
                            case "LANVIVIAServerMonitorStopped":
                                System.Diagnostics.EventLog.WriteEntry("UpdateService_Zalrevel", "Stopped Monitoring LANVIVIA Server.", System.Diagnostics.EventLogEntryType.Information);
                                break;
                            case "RemotingErrorOccurred":
                                // Here the entry text comes from the server, not from the event
                                // name.
                                System.Diagnostics.EventLog.WriteEntry("UpdateService_Zalrevel", server.getLastError, System.Diagnostics.EventLogEntryType.Error);
                                break;
                            case "RemotingStarted":
                                System.Diagnostics.EventLog.WriteEntry("UpdateService_Zalrevel", "Remoting configured.", System.Diagnostics.EventLogEntryType.Information);
                                break;
                            case "AliveThreadStart":
                                System.Diagnostics.EventLog.WriteEntry("UpdateService_Zalrevel", "Started sending out alive data.", System.Diagnostics.EventLogEntryType.Information);
                                break;
                            case "VoiceConfAppDownStart":
                                System.Diagnostics.EventLog.WriteEntry("UpdateService_Zalrevel", "VCA not running. Starting for first time.", System.Diagnostics.EventLogEntryType.Information);
                                break;
                            case "VoiceConfAppDownRestart":
                                System.Diagnostics.EventLog.WriteEntry("UpdateService_Zalrevel", "VCA has stopped running. Restarting...", System.Diagnostics.EventLogEntryType.Information);
                                break;
                            // Unrecognized event names are ignored without any log entry.
                            default:
                                break;
                        }
                    }
                }
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Shutdown the computer
        /// </summary>
        private void doShutdown()
        {
           // Runs the Windows shutdown command: /s powers the machine off and /t 10 waits 10
           // seconds before doing so.
           Process p = System.Diagnostics.Process.Start("Shutdown", "/s /t 10");
        }


     }
}
