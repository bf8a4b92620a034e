// Stand-in for the simulator's manikin service (the server side of ILanviviaManikinService),
// which is not part of this project. It keeps the registered clients, the parameters named in its
// parameter file with their values, and the parameter lists the clients subscribe to; it stamps
// every new value with a rising version and sends the lists to the subscribers through the
// server's data jobs. A scenario or patient start and each restart begin a new simulation, mastered
// by the calling client. The scenario, drug, media, ECG and event calls keep what they are given and
// answer from it; every other call gets an empty answer.
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.Xml.Linq;
using NetCommonLib;
using NetDataLib;
using NetParamLibCS;
using NetRpcLib.Wcf;

namespace NetRpcLib.Wcf.Server
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class LanviviaManikinService : ILanviviaManikinService
    {
        private readonly Dictionary<ILanviviaClientCallback, ClientInfo> mClients = new Dictionary<ILanviviaClientCallback, ClientInfo>();
        private readonly Dictionary<string, Parameter> mParameters = new Dictionary<string, Parameter>();
        private readonly Dictionary<string, ushort> mVersions = new Dictionary<string, ushort>();
        private readonly Dictionary<string, ParameterList> mLists = new Dictionary<string, ParameterList>();
        private readonly Dictionary<string, DataPacketDelegate> mSubscriptions = new Dictionary<string, DataPacketDelegate>();
        private readonly List<MediaAction> mMedia = new List<MediaAction>();
        private readonly Dictionary<MediaAction, MediaAction.MediaType> mMediaTypes = new Dictionary<MediaAction, MediaAction.MediaType>();
        private readonly Dictionary<int, InfusionInfo> mInfusions = new Dictionary<int, InfusionInfo>();
        private readonly Dictionary<EventRegistrationDataSet, List<string>> mEvents = new Dictionary<EventRegistrationDataSet, List<string>>();
        private readonly string mFileRoot;
        private EcgAction mEcg;
        private string mScenario;
        private DateTime mScenarioStart;
        private int mSimulationId;
        private int mLockId;

        /// <summary>
        /// aParameterFile lists the server's parameters; aFileRoot is the file service's folder,
        /// where scenarios are looked up.
        /// </summary>
        public LanviviaManikinService(string aParameterFile, string aFileRoot)
        {
            mFileRoot = aFileRoot;
            foreach (XElement e in XDocument.Load(aParameterFile).Root.Elements("parameter"))
            {
                VariantData vd = new VariantData();
                vd.mHostName = "Server";
                vd.mParameterName = (string)e.Attribute("name");
                vd.mDescription = (string)e.Attribute("description");
                vd.mParameterType = (int)Enum.Parse(typeof(ParameterType), (string)e.Attribute("type"));
                vd.mVariantType = (int)Enum.Parse(typeof(VariantType), (string)e.Attribute("variant"));
                // A string never set holds its empty value: clients read a value of no bytes as null.
                vd.mValue = vd.mParameterType == (int)ParameterType.DOC && vd.mVariantType == (int)VariantType.VARIANT_STRING ? DocValue(vd.mParameterName, "") : "";
                Parameter p = new Parameter(vd, null);
                mParameters[p.UniqueId] = p;
                mVersions[p.UniqueId] = 0;
            }
        }

        private static string Key(string aParameterName, int aParameterType)
        {
            return ((char)(aParameterType + '0')).ToString() + "_" + aParameterName;
        }

        private ParameterList GetList(string aParameterListName)
        {
            lock (mLists)
            {
                ParameterList list;
                if (!mLists.TryGetValue(aParameterListName, out list))
                {
                    list = new ParameterList(aParameterListName);
                    mLists.Add(aParameterListName, list);
                }
                return list;
            }
        }

        private List<ILanviviaClientCallback> Clients()
        {
            lock (mClients)
            {
                return new List<ILanviviaClientCallback>(mClients.Keys);
            }
        }

        private void Drop(ILanviviaClientCallback client)
        {
            lock (mClients)
            {
                mClients.Remove(client);
            }
            lock (mSubscriptions)
            {
                foreach (string key in new List<string>(mSubscriptions.Keys))
                {
                    if (key.StartsWith(client.GetHashCode() + "/"))
                    {
                        RemoveSubscription(key.Substring(key.IndexOf('/') + 1), client);
                    }
                }
            }
        }

        public void registerClientInfo(ClientInfo clientInfo)
        {
            ILanviviaClientCallback client = OperationContext.Current.GetCallbackChannel<ILanviviaClientCallback>();
            lock (mClients)
            {
                // A client that connects again replaces its entry: Mono raises no Closed or Faulted
                // for the session it left.
                foreach (ILanviviaClientCallback earlier in Clients())
                    if (earlier != client && mClients[earlier].ClientId == clientInfo.ClientId)
                        Drop(earlier);
                mClients[client] = clientInfo;
            }
            ((ICommunicationObject)client).Closed += delegate { Drop(client); };
            ((ICommunicationObject)client).Faulted += delegate { Drop(client); };
        }

        public ClientInfo[] getRegisteredClientInfos()
        {
            lock (mClients)
            {
                return new List<ClientInfo>(mClients.Values).ToArray();
            }
        }

        public bool IsServerConnectionOk()
        {
            return true;
        }

        public AliveData GetServerAliveData()
        {
            return ServerFacade.sGet().GetServerAliveData();
        }

        public double ConvertTemperature(double aIn)
        {
            // Celsius to Fahrenheit.
            return aIn * 9.0 / 5.0 + 32.0;
        }

        public string GetServerTime()
        {
            return DateTime.Now.ToString("o");
        }

        public int GetNewLockId()
        {
            return System.Threading.Interlocked.Increment(ref mLockId);
        }

        public long SetException(ExceptionData aException)
        {
            foreach (ILanviviaClientCallback client in Clients())
            {
                try { client.NotifyNewException(aException); }
                catch (Exception) { Drop(client); }
            }
            return 0;
        }

        #region parameters

        /// <summary>
        /// The list is sent to this client by the data job named aJobName, every send interval
        /// of the server and whenever the client asks for a resend.
        /// </summary>
        public int AddSubscription(string aClientListeningUri, int aFormatterType, bool aSendOnChange, int aSendInterval, string aJobName, string aParameterListName)
        {
            ILanviviaClientCallback client = OperationContext.Current.GetCallbackChannel<ILanviviaClientCallback>();
            ParameterList list = GetList(aParameterListName);
            DataPacketDelegate send = delegate (DataPacket aPacket)
            {
                try
                {
                    client.ParameterListUpdate(aPacket);
                    return 1;
                }
                catch (Exception)
                {
                    // The client has gone (Mono raises no Closed or Faulted for it). The job counts a packet as sent only
                    // when its last link takes it, so the client is dropped, off the locks the sending thread holds.
                    System.Threading.ThreadPool.QueueUserWorkItem(delegate { Drop(client); });
                    return -1;
                }
            };
            lock (mSubscriptions)
            {
                mSubscriptions[client.GetHashCode() + "/" + aJobName] = send;
                DataTransmitJob job = ServerFacade.sGet().AddSendJob(aJobName, null, send, list.SerializeRawData,
                    (FormatterType)aFormatterType, aSendOnChange, aSendInterval, false, null);
                return job == null ? -1 : 0;
            }
        }

        /// <summary>
        /// Returns the definitions from the parameter's place in the list to the end of the list,
        /// or null when the server has no such parameter.
        /// </summary>
        public VariantData[] AddParameterToSubscription(string aParameterListName, string aParameterName, int aParameterType, int aSendBehavior)
        {
            Parameter p;
            if (!mParameters.TryGetValue(Key(aParameterName, aParameterType), out p))
            {
                return null;
            }
            ParameterList list = GetList(aParameterListName);
            lock (list)
            {
                int index = list.AddParameter(p);
                return list.GetVariantDataArray(index, list.GetCount() - 1);
            }
        }

        public ParameterListEntry[] GetParameterListEntries(string aParameterListName, int start, int count)
        {
            ParameterList list = GetList(aParameterListName);
            List<ParameterListEntry> entries = new List<ParameterListEntry>();
            for (int i = start; i < list.GetCount() && i < start + count; i++)
            {
                ParameterListEntry entry = new ParameterListEntry();
                entry.mId = i;
                entry.mData = list.GetParameter(i).VariantData;
                entries.Add(entry);
            }
            return entries.ToArray();
        }

        public int RemoveSubscription(string aJobName, string aListeningUri)
        {
            return RemoveSubscription(aJobName, OperationContext.Current.GetCallbackChannel<ILanviviaClientCallback>());
        }

        private int RemoveSubscription(string aJobName, ILanviviaClientCallback client)
        {
            lock (mSubscriptions)
            {
                string key = client.GetHashCode() + "/" + aJobName;
                DataPacketDelegate send;
                DataTransmitJob job = ServerFacade.sGet().GetSendJob(aJobName);
                if (!mSubscriptions.TryGetValue(key, out send) || job == null)
                {
                    return -1;
                }
                mSubscriptions.Remove(key);
                job.RemoveTransportationLink(send);
                return 0;
            }
        }

        public void ResendJob(string aJobName)
        {
            DataTransmitJob job = ServerFacade.sGet().GetSendJob(aJobName);
            if (job != null)
            {
                job.Send(true);
            }
        }

        public string GetParameterValue(string aParameterName, int aParameterType)
        {
            Parameter p;
            if (!mParameters.TryGetValue(Key(aParameterName, aParameterType), out p))
            {
                return "";
            }
            return Convert.ToBase64String(DataSerialization.DefaultEncoding.GetBytes(p.paramValue));
        }

        /// <summary>
        /// The value comes base64 coded, as the client's serialized form; the server writes its
        /// next version of the parameter over the version the client left at its start.
        /// </summary>
        public int SetParameterValue(string aParameterId, int aParameterType, string aParameterValue)
        {
            string key = Key(aParameterId, aParameterType);
            Parameter p;
            if (!mParameters.TryGetValue(key, out p))
            {
                return 2;
            }
            byte[] value = Convert.FromBase64String(aParameterValue);
            lock (mParameters)
            {
                if (value.Length >= 2)
                {
                    ushort version = (ushort)(mVersions[key] + 1);
                    mVersions[key] = version;
                    BitConverter.GetBytes(version).CopyTo(value, 0);
                }
                p.SetValue(DataSerialization.DefaultEncoding.GetString(value));
            }
            return 0;
        }

        public int SetParameterValueSynchronous(string aParameterId, int aParameterType, string aParameterValue)
        {
            return SetParameterValue(aParameterId, aParameterType, aParameterValue);
        }

        #endregion

        #region session

        /// <summary>
        /// The scenario must be a file in the server's file folder or its CurrentSession folder.
        /// </summary>
        public void startScenario(string aScenarioName, string aUserId, string aProfileName, string aClientMasterId)
        {
            string file = Path.Combine(mFileRoot, aScenarioName.Replace('\\', Path.DirectorySeparatorChar));
            if (!File.Exists(file))
            {
                // Clients upload a session's files into CurrentSession and name them without it (010).
                file = Path.Combine(mFileRoot, "CurrentSession", aScenarioName);
            }
            if (!File.Exists(file))
            {
                throw new FaultException("No scenario " + aScenarioName);
            }
            mScenario = aScenarioName;
            StartSimulation(aClientMasterId);
        }

        /// <summary>
        /// A new simulation (simulationID one higher), mastered by the given client (LANVIVIA_masterId).
        /// </summary>
        private void StartSimulation(string aClientMasterId)
        {
            mScenarioStart = DateTime.Now;
            SetDocValue("simulationID", ++mSimulationId);
            SetDocValue("LANVIVIA_masterId", aClientMasterId);
        }

        /// <summary>
        /// A document value, serialized as a client does it.
        /// </summary>
        public static string DocValue<T>(string aParameterName, T aValue) where T : IComparable<T>
        {
            ParameterDocValue<T> p = new ParameterDocValue<T>(aParameterName, "", null);
            p.paramValue = aValue;
            return p.Serialize();
        }

        private void SetDocValue<T>(string aParameterName, T aValue) where T : IComparable<T>
        {
            SetParameterValue(aParameterName, (int)ParameterType.DOC, Convert.ToBase64String(DataSerialization.DefaultEncoding.GetBytes(DocValue(aParameterName, aValue))));
        }

        public int getSimulationID()
        {
            return mSimulationId;
        }

        public int getElapsedScenarioTime()
        {
            return mScenario == null ? 0 : (int)(DateTime.Now - mScenarioStart).TotalSeconds;
        }

        public bool administerDrug(DrugAdministration drugAdmin)
        {
            InfusionInfo infusion = new InfusionInfo();
            infusion.indexKey = drugAdmin.indexKey;
            infusion.usingPump = drugAdmin.usingPump;
            infusion.capTotal = drugAdmin.capTotal;
            lock (mInfusions)
            {
                mInfusions[drugAdmin.indexKey] = infusion;
            }
            return true;
        }

        public bool endDrugAdministration(int indexKey)
        {
            lock (mInfusions)
            {
                return mInfusions.Remove(indexKey);
            }
        }

        public InfusionInfo[] getActiveInfusions()
        {
            lock (mInfusions)
            {
                return new List<InfusionInfo>(mInfusions.Values).ToArray();
            }
        }

        public void addMediaAction(MediaAction xa, MediaAction.MediaType type)
        {
            lock (mMedia)
            {
                xa.index = mMedia.Count;
                mMedia.Add(xa);
                mMediaTypes[xa] = type;
            }
        }

        public MediaAction[] getMedia(MediaAction.MediaType type)
        {
            lock (mMedia)
            {
                return mMedia.FindAll(m => mMediaTypes[m] == type).ToArray();
            }
        }

        public void setECG31(EcgAction ecgData)
        {
            mEcg = ecgData;
        }

        public EcgAction syncECGDataStructs(bool running)
        {
            return mEcg;
        }

        public void manuallyAddEvent(string e, string description, string xmltag, int priority, string data)
        {
            doEvent(EventRegistrationDataSet.MISC, e);
        }

        /// <summary>
        /// Registers the event in its data set and returns how many the set holds.
        /// </summary>
        public int doEvent(EventRegistrationDataSet dataset, string eventType)
        {
            lock (mEvents)
            {
                if (!mEvents.ContainsKey(dataset))
                {
                    mEvents[dataset] = new List<string>();
                }
                mEvents[dataset].Add(eventType);
                return mEvents[dataset].Count;
            }
        }

        public string getEventRegistrationData(EventRegistrationDataSet dataset)
        {
            lock (mEvents)
            {
                return mEvents.ContainsKey(dataset) ? string.Join(";", mEvents[dataset]) : "";
            }
        }

        public string[] getFilesInDirectory(string path, bool recursive, string filter)
        {
            string dir = Path.Combine(mFileRoot, path.Replace('\\', Path.DirectorySeparatorChar));
            if (!Directory.Exists(dir))
            {
                return new string[0];
            }
            return Directory.GetFiles(dir, filter, recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
        }

        #endregion

        public void SetServerTime(DateTime utcTime, DateTime localTime, int bias, DayLightInfo standardPeriod, DayLightInfo daylightSavingPeriod) { }
        public void ResendParameterValue(string aParameterId, int aParameterType) { }
        public void traceParameter(string aParameterId,int aParameterType,bool traceOn) { }
        public bool easyGetBool(string aid, string alocation) { return false; }
        public int easyGetInt(string aid, string alocation) { return 0; }
        public double easyGetDouble(string aid, string alocation) { return 0; }
        public string easyGetGString(string aid, string alocation) { return null; }
        public bool updateDelayedMediaAction(MediaActionUpdate xa, MediaAction.MediaType type) { return false; }
        public void manuallyAddEventWithUnitValue(string e, string description, string xmltag, int priority, string value, string unit) { }
        public void manuallyAddEventWithParams(string e, string description, string xmltag, int priority, System.Collections.Generic.Dictionary<string, string> parameters) { }
        public void restartScenario(string aUserId, string aClientMasterId) { StartSimulation(aClientMasterId); }
        public void restartDebrief(string aScenarioName, string aUserId, string aProfileName, string aClientMasterId, int restartTime) { StartSimulation(aClientMasterId); }
        public void orderVenousBloodTest(int panels, int[] individualLabs) { }
        public MediaAction[] getMediaDelayed(MediaAction.MediaType type) { return null; }
        public PendingRFID getCurrentRFIDTag() { return null; }
        public void setNumericParameter(int numId, int val1, int val2, int val3, int minutes, int trendshape) { }
        public void SetWaitEcgData(EcgAction _waitEcgData) { }
        public PatientDescription[] getPatients() { return null; }
        public ModelControlVariable[] getModelControlVariables() { return null; }
        public void startPatient(string aPatientName, string aProfileName, string aClientMasterId) { StartSimulation(aClientMasterId); }
        public void restartPatient(string aClientMasterId) { StartSimulation(aClientMasterId); }
        public DrugAdminInfo[] getDrugAdminInfo() { return null; }
        public bool changeDrugAdministration(int indexKey, double newRate, double newCapTotal, bool putOnHold) { return false; }
        public NebulizerInfo[] getActiveNebulizers() { return null; }
        public DermalInfo[] getActiveDermals() { return null; }
        public ProbableEvent[] getProbableEvents() { return null; }
        public void doProbableEvent(string eventName) { }
        public System.Collections.Generic.List<string> getAuscultationPresets(string category) { return null; }
        public int getTrendLength(int TrendID) { return 0; }
        public int getTrendPlayedLength(int TrendID) { return 0; }
        public bool isTrendRunning(int TrendID) { return false; }
        public void startHandler(string handlerName, string path) { }
        public void stopHandler(string handlerName, string path) { }
        public void startTrend(int TrendID) { }
        public void stopTrend(int TrendID) { }
        public void restartTrend(int TrendID) { }
        public void pauseTrend(int TrendID) { }
        public void resumeTrend(int TrendID) { }
        public void pauseAllTrends() { }
        public void resumeAllTrends() { }
        public int addTrendFromClient(string trendNameFullPath) { return 0; }
        public bool isScenarioUsingNewUserConvention() { return false; }
        public bool isInAutoModeAndNotStartingScenario() { return false; }
        public ExecutionMode getExecutionMode() { return ExecutionMode.UNKNOWN; }
        public bool isBleedingSession() { return false; }
        public string[] getLabReport(string reportType) { return null; }
        public bool removeUnprocessedLabReport(string reportId) { return false; }
        public string[] getSavedSessionSummaryInfo() { return null; }
        public string[] getRunningTrends() { return null; }
        public string[] getRunningHandlers() { return null; }
        public string[] getMonitorLayoutNames() { return null; }
        public void setMonitorLayout(string layoutName) { }
        public BaseboardPacket[] BaseboardRead() { return null; }
        public void BaseboardWrite(byte classId, byte msgId, byte[] data) { }
        public void BaseboardSetState(uint state, bool enable) { }
        public uint BaseboardGetState() { return 0; }
        public void BaseboardSetReadTimeout(int timeout) { }
        public void ChangeLogMarker(string id, int marker, int wording) { }
    }
}
