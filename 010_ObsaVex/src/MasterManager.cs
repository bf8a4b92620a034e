/*
 * Keeps every client in a training session agreed on which station leads it and on that station's
 * clock, by mirroring shared parameters and reacting through value listeners. When the leading
 * station sees its own id in the master parameter, it publishes its local time and long-time
 * pattern; every other client turns that time into a seconds offset used by the clock methods
 * below. The same singleton also mirrors the debriefing video server's name, session id and use
 * flag and server type into AVS2.Client, and polls its status as the application config says. The instance must
 * be created through get() before any of the parameters or clock methods are used.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Timers;
using System.Configuration;
using System.Globalization;
using NetParamLibCS;

namespace ObsaVex
{
    public class MasterManager
    {
        /// <summary>
        /// Created on the first call to get() and shared afterwards, so all listeners below are
        /// registered exactly once.
        /// </summary>
        private static MasterManager instance;

        /// <summary>
        /// Seconds to add to UTC to get the master's local wall-clock time, e.g. 7200 when the
        /// master runs at UTC+2.
        /// </summary>
        private int masterUtcOffset = 0;
        /// <summary>
        /// This machine's own UTC offset in seconds, measured once in the constructor.
        /// </summary>
        private int localUtcOffset = 0;

        public ParameterDocValue<string> masterClientDoc;
        public ParameterDocValue<int> masterLocalTime;
        public ParameterDocValue<string> masterTimeFormat;
        public ParameterDocValue<string> sessionIDDoc;
        public ParameterDocValue<string> avs2ServerNameDoc;
        public ParameterDocValue<int> useAvs2ServerDoc;
        public ParameterDocValue<int> isAvs2ServerDoc;
        public ParameterDocValue<string> avs2ReconnectDoc;
        public ParameterDocValue<string> avs2ResendLastCommandDoc;
        public event Action SessionEndedByOthers;

        public ParameterDocValue<int> recordingEventDoc;

        private string _sessionID = "";
        private string _hostname = "";

        /// <summary>
        /// Copies of the mirrored flags, refreshed by their listeners; initAvs2StatusPolling
        /// compares the use flag with 1.
        /// </summary>
        private int _useAvs2Server = 0;
        private int _isAvs2Server = 0;
        private Timer statusPollingTimer;
        #region Constructors


        private MasterManager()
        {
            masterClientDoc = (ParameterDocValue<string>)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter("UT", "LANVIVIA_masterId", ParameterType.DOC, SendBehavior.DefaultBehavior);
            masterClientDoc.AddValueListener(masterIdChanged);

            masterLocalTime = (ParameterDocValue<int>)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter("UT", "LANVIVIA_masterLocalTime", ParameterType.DOC, SendBehavior.DefaultBehavior);
            masterLocalTime.AddValueListener(masterLocalTimeChanged);

            masterTimeFormat = (ParameterDocValue<string>)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter("UT", "LANVIVIA_masterTimeFormat", ParameterType.DOC, SendBehavior.DefaultBehavior);

            isAvs2ServerDoc = (ParameterDocValue<int>)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter("UT", "LANVIVIA_isAVS2Server", ParameterType.DOC, SendBehavior.DefaultBehavior);
            isAvs2ServerDoc.AddValueListener(isAvs2ServerChanged);

            useAvs2ServerDoc = (ParameterDocValue<int>)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter("UT", "LANVIVIA_useAVS2Server", ParameterType.DOC, SendBehavior.DefaultBehavior);
            useAvs2ServerDoc.AddValueListener(useAvs2ServerChanged);

            avs2ServerNameDoc = (ParameterDocValue<string>)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter("UT", "LANVIVIA_AVS2ServerName", ParameterType.DOC, SendBehavior.DefaultBehavior);
            avs2ServerNameDoc.AddValueListener(avs2ServerNameChanged);

            avs2ReconnectDoc = (ParameterDocValue<string>)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter("UT", "LANVIVIA_AVS2Reconnect", ParameterType.DOC, SendBehavior.DefaultBehavior);
            avs2ReconnectDoc.AddValueListener(avs2ReconnectChanged);

            avs2ResendLastCommandDoc = (ParameterDocValue<string>)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter("UT", "LANVIVIA_AVS2ResendLastCommand", ParameterType.DOC, SendBehavior.DefaultBehavior);
            avs2ResendLastCommandDoc.AddValueListener(avs2ResendLastCommandChanged);

            sessionIDDoc = (ParameterDocValue<string>)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter("UT", "LANVIVIA_AVS2SessionID", ParameterType.DOC, SendBehavior.DefaultBehavior);
            sessionIDDoc.AddValueListener(sessionIDChanged);

            recordingEventDoc = (ParameterDocValue<int>)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter("UT", "LANVIVIA Video Recording Event", ParameterType.DOC, SendBehavior.DefaultBehavior);
            recordingEventDoc.AddValueListener(recordingEventChanged);

            // Until a master publishes its time, the offset falls back to this machine's own zone,
            // so the clock methods still show local time.
            TimeSpan diff = DateTime.Now - DateTime.UtcNow;
            localUtcOffset = (int)Math.Round(diff.TotalSeconds);
            masterUtcOffset = localUtcOffset;
        }
        /// <summary>
        /// Lazily builds the singleton on first use; the constructor creates the mirrored
        /// parameters and hooks their listeners.
        /// </summary>
        public static MasterManager get()
        {
            if (instance == null)
            {
                instance = new MasterManager();
            }

            return instance;
        }

        /// <summary>
        /// Host name plus process id, so two clients on the same host still get different ids.
        /// </summary>
        public static string getOwnMasterId()
        {
            return Dns.GetHostName() + " " + Process.GetCurrentProcess().Id;
        }

        #endregion Constructors

        #region Methods


        /// <summary>
        /// Clears the master id no matter who holds it; other clients see the empty id in
        /// masterIdChanged and raise SessionEndedByOthers.
        /// </summary>
        public void clearMasterId()
        {
            if (masterClientDoc != null)
            {
                masterClientDoc.paramValue = "";
            }
        }
        /// <summary>
        /// Unlike clearMasterId, this gives up the master role only if this process currently holds
        /// it, leaving another station's claim untouched.
        /// </summary>
        public void removeMeAsMasterManager()
        {
            if(masterClientDoc != null)
            {
                if (masterClientDoc.paramValue.Equals(getOwnMasterId()))
                {
                    masterClientDoc.paramValue = "";
                }
            }
        }

        /// <summary>
        /// Unix seconds plus the master offset, giving the master's local wall time counted as
        /// seconds since 1970 rather than a true UTC timestamp.
        /// </summary>
        public long getMastersNow()
        {
            return (long)Math.Round((DateTime.UtcNow - new DateTime(1970,1,1, 0,0,0, DateTimeKind.Utc)).TotalSeconds) + masterUtcOffset;
        }

        public String getMastersNowAsString(Boolean forceSkipSeconds, Boolean forceUseSeconds)
        {
            string format = "HH:mm"; // Use a 24h clock format as default

            // With no published format the result stays "HH:mm", and the seconds flags are
            // ignored. Contains is case-sensitive, so only a lowercase "h" in the master's pattern
            // selects the 12-hour clock. For example, "h:mm:ss tt" yields "hh:mm:ss tt", and
            // "HH:mm:ss" yields "HH:mm:ss".
            if (masterTimeFormat != null && masterTimeFormat.paramValue.Length > 0)
            {
                // Construct the time/date format string used for ToString()
                if (masterTimeFormat.paramValue.Contains("h"))
                {
                    // 12h clock
                    format = "hh:";
                }
                else
                {
                    // 24h clock
                    format = "HH:";
                }

                // Add minutes
                format += "mm";

                // Add seconds if configured to do so
                if (forceUseSeconds || (!forceSkipSeconds && masterTimeFormat.paramValue.Contains("s")))
                {
                    // forceUseSeconds wins over forceSkipSeconds; without either flag, seconds
                    // follow the master's pattern.
                    format += ":ss";
                }

                // Add AM/PM if configured to do so
                if (masterTimeFormat.paramValue.Contains("t"))
                {
                    format += " tt";
                }
            }

            // Shifting UTC by the master offset gives the master's wall time; the AM/PM designator
            // comes from this machine's current culture.
            return (DateTime.UtcNow + TimeSpan.FromSeconds(masterUtcOffset)).ToString(format);
        }

        /// <summary>
        /// Runs on every change of the master id, and also from masterLocalTimeChanged when the
        /// time was reset to 0.
        /// </summary>
        private void masterIdChanged(Object sender, EventArgs args)
        {
            if (masterClientDoc != null)
            {
                if (masterClientDoc.paramValue.Equals(getOwnMasterId()))
                {
                    // Inform system of time format: US/GB 12-hour versus EU 24-hour clock
                    DateTimeFormatInfo info = DateTimeFormatInfo.CurrentInfo;
                    // The long time pattern carries the h/H, s and t markers that
                    // getMastersNowAsString looks for.
                    masterTimeFormat.paramValue = info.LongTimePattern;

                    // Inform system of local time, so client can compute an approximate relative local time on master based on the (real tiny) difference in UTC sending time
                    TimeSpan diff = DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                    // Subtracting a Utc-kind epoch from DateTime.Now ignores the kinds, so this is
                    // local wall-clock seconds since 1970. Receivers compare it with their own UTC
                    // seconds to derive the master offset.
                    masterLocalTime.paramValue = (int)Math.Round(diff.TotalSeconds);
                }
                else
                {
                    // An empty id that is not ours means the role was cleared elsewhere; a change
                    // to another station's id raises nothing.
                    if(masterClientDoc.paramValue.Length == 0)
                    {
                        // An other component is ending this session
                        if(SessionEndedByOthers != null)
                        {
                            SessionEndedByOthers();
                        }                           
                    }
                }
            }
        }

        /**
         * Whenever the master local time has changed, the master time with UTC offset is calculated
         */
        private void masterLocalTimeChanged(Object sender, EventArgs args)
        {
            // A value of 0 carries no time, so it is routed to masterIdChanged. If this station is
            // master, that republishes its real time; otherwise it only checks for an ended
            // session.
            if(masterLocalTime.paramValue == 0)
            {
                masterIdChanged(null, null);
                return;
            }

            // Calulate diff between master local time and our UTC time (in seconds)
            TimeSpan diff = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Example: a master at UTC+1 sends about our UTC seconds plus 3600, so the offset
            // becomes 3600, plus any small clock skew and transit delay.
            masterUtcOffset = masterLocalTime.paramValue - (int)Math.Round(diff.TotalSeconds);
        }


        /// <summary>
        /// Read from the config on every access. Convert.ToBoolean accepts "true" or "false" in any
        /// case and throws FormatException on other non-empty text.
        /// </summary>
        public bool DebriefingSystemPollingEnabled
        {
            get
            {
                string debriefingPollingEnabled = ConfigurationManager.AppSettings["DebriefingPollingEnabled"];
                return debriefingPollingEnabled != null && 0 < debriefingPollingEnabled.Length && Convert.ToBoolean(debriefingPollingEnabled);
            }
        }

        /// <summary>
        /// Falls back to 10 seconds when the setting is missing or empty; non-numeric text throws
        /// from Convert.ToInt32.
        /// </summary>
        public int DebriefingSystemPollingInterval
        {
            get
            {
                string debriefingPollingTimeInSeconds = ConfigurationManager.AppSettings["DebriefingPollingTimeInSeconds"];
                if (debriefingPollingTimeInSeconds != null && 0 < debriefingPollingTimeInSeconds.Length)
                {
                    return Convert.ToInt32(debriefingPollingTimeInSeconds);
                }

                return 10;
            }
        }

        /// <summary>
        /// Passes each new session id from the shared parameter straight to the AVS2 client.
        /// </summary>
        private void sessionIDChanged(Object sender, EventArgs args)
        {
            _sessionID = sessionIDDoc.paramValue.ToString();
            AVS2.Client.SetSessionID(_sessionID);
           
        }

        /// <summary>
        /// The host name is set before polling starts, so the status request goes to the new
        /// server.
        /// </summary>
        private void avs2ServerNameChanged(Object sender, EventArgs args)
        {
            _hostname = avs2ServerNameDoc.paramValue.ToString();
            AVS2.Client.HostName = _hostname;
            
            initAvs2StatusPolling();
        }

        /// <summary>
        /// Only stores the flag; a later change of this flag alone does not start polling, which
        /// happens only on a server-name change.
        /// </summary>
        private void useAvs2ServerChanged(Object sender, EventArgs args)
        {
            _useAvs2Server = useAvs2ServerDoc.paramValue;
        }

        private void isAvs2ServerChanged(Object sender, EventArgs args)
        {
            _isAvs2Server = isAvs2ServerDoc.paramValue;
            AVS2.Client.SetServerType(_isAvs2Server == 1);

        }
        /// <summary>
        /// Starts a status request only when a server name is known, the use flag equals 1 and
        /// config polling is enabled; from then on the status is polled every
        /// DebriefingSystemPollingInterval seconds while a server name is known and the use flag is 1.
        /// </summary>
        private void initAvs2StatusPolling()
        {
            // Kick off status call again as soon as Server name has arrived.
            if (_hostname != "" && 
                _useAvs2Server == 1 && 
                DebriefingSystemPollingEnabled)
            {                                
                AVS2.Client.GetStatus(true);
                if (statusPollingTimer == null)
                {
                    statusPollingTimer = new Timer(DebriefingSystemPollingInterval * 1000);
                    statusPollingTimer.Elapsed += (s, e) => { if (_hostname != "" && _useAvs2Server == 1) AVS2.Client.GetStatus(); };
                    statusPollingTimer.Start();
                }
            }
        }


        private void recordingEventChanged(Object sender, EventArgs args)
        {
            
        }
        private void avs2ReconnectChanged(Object sender, EventArgs args)
        {

        }

        private void avs2ResendLastCommandChanged(Object sender, EventArgs args)
        {

        }



        #endregion Methods

    }
}
