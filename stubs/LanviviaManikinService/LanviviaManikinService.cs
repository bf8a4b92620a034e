// Stand-in for the simulator's manikin service (the server side of ILanviviaManikinService),
// which is not part of this project. It keeps the registered clients and the parameter values it
// is given, passes changes and exceptions on to the clients through their callbacks, and answers
// every other call with an empty result.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using NetCommonLib;
using NetDataLib;
using NetRpcLib.Wcf;

namespace NetRpcLib.Wcf.Server
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class LanviviaManikinService : ILanviviaManikinService
    {
        private readonly Dictionary<ILanviviaClientCallback, ClientInfo> mClients = new Dictionary<ILanviviaClientCallback, ClientInfo>();
        private readonly Dictionary<string, string> mValues = new Dictionary<string, string>();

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
        }

        public void registerClientInfo(ClientInfo clientInfo)
        {
            ILanviviaClientCallback client = OperationContext.Current.GetCallbackChannel<ILanviviaClientCallback>();
            lock (mClients)
            {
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

        public double ConvertTemperature(double aIn)
        {
            // Celsius to Fahrenheit.
            return aIn * 9.0 / 5.0 + 32.0;
        }

        public string GetParameterValue(string aParameterName, int aParameterType)
        {
            lock (mValues)
            {
                string value;
                return mValues.TryGetValue(aParameterName, out value) ? value : null;
            }
        }

        public int SetParameterValue(string aParameterId, int aParameterType, string aParameterValue)
        {
            lock (mValues)
            {
                mValues[aParameterId] = aParameterValue;
            }
            foreach (ILanviviaClientCallback client in Clients())
            {
                try { client.NotifyValueHasChanged(aParameterId, aParameterType, aParameterValue); }
                catch (Exception) { Drop(client); }
            }
            return 0;
        }

        public int SetParameterValueSynchronous(string aParameterId, int aParameterType, string aParameterValue)
        {
            return SetParameterValue(aParameterId, aParameterType, aParameterValue);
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

        public string GetServerTime()
        {
            return DateTime.Now.ToString("o");
        }

        public void SetServerTime(DateTime utcTime, DateTime localTime, int bias, DayLightInfo standardPeriod, DayLightInfo daylightSavingPeriod) { }
        public int AddSubscription(string aClientListeningUri, int aFormatterType, bool aSendOnChange, int aSendInterval, string aJobName, string aParameterListName) { return 0; }
        public ParameterListEntry[] GetParameterListEntries(string aParameterListName, int start, int count) { return null; }
        public VariantData[] AddParameterToSubscription(string aParameterListName, string aParameterName, int aParameterType, int aSendBehavior) { return null; }
        public int RemoveSubscription(string aJobName, string aListeningUri) { return 0; }
        public int GetNewLockId() { return 0; }
        public AliveData GetServerAliveData() { return null; }
        public void ResendJob(string aJobName) { }
        public void ResendParameterValue(string aParameterId, int aParameterType) { }
        public void traceParameter(string aParameterId,int aParameterType,bool traceOn) { }
        public bool easyGetBool(string aid, string alocation) { return false; }
        public int easyGetInt(string aid, string alocation) { return 0; }
        public double easyGetDouble(string aid, string alocation) { return 0; }
        public string easyGetGString(string aid, string alocation) { return null; }
        public void addMediaAction(MediaAction xa, MediaAction.MediaType type) { }
        public bool updateDelayedMediaAction(MediaActionUpdate xa, MediaAction.MediaType type) { return false; }
        public void manuallyAddEvent(string e, string description, string xmltag, int priority, string data) { }
        public void manuallyAddEventWithUnitValue(string e, string description, string xmltag, int priority, string value, string unit) { }
        public void manuallyAddEventWithParams(string e, string description, string xmltag, int priority, System.Collections.Generic.Dictionary<string, string> parameters) { }
        public void startScenario(string aScenarioName, string aUserId, string aProfileName, string aClientMasterId) { }
        public int getSimulationID() { return 0; }
        public void restartScenario(string aUserId, string aClientMasterId) { }
        public void restartDebrief(string aScenarioName, string aUserId, string aProfileName, string aClientMasterId, int restartTime) { }
        public void orderVenousBloodTest(int panels, int[] individualLabs) { }
        public MediaAction[] getMedia(MediaAction.MediaType type) { return null; }
        public MediaAction[] getMediaDelayed(MediaAction.MediaType type) { return null; }
        public PendingRFID getCurrentRFIDTag() { return null; }
        public void setNumericParameter(int numId, int val1, int val2, int val3, int minutes, int trendshape) { }
        public void setECG31(EcgAction ecgData) { }
        public EcgAction syncECGDataStructs(bool running) { return null; }
        public void SetWaitEcgData(EcgAction _waitEcgData) { }
        public PatientDescription[] getPatients() { return null; }
        public ModelControlVariable[] getModelControlVariables() { return null; }
        public void startPatient(string aPatientName, string aProfileName, string aClientMasterId) { }
        public void restartPatient(string aClientMasterId) { }
        public DrugAdminInfo[] getDrugAdminInfo() { return null; }
        public bool administerDrug(DrugAdministration drugAdmin) { return false; }
        public bool endDrugAdministration(int indexKey) { return false; }
        public bool changeDrugAdministration(int indexKey, double newRate, double newCapTotal, bool putOnHold) { return false; }
        public InfusionInfo[] getActiveInfusions() { return null; }
        public NebulizerInfo[] getActiveNebulizers() { return null; }
        public DermalInfo[] getActiveDermals() { return null; }
        public ProbableEvent[] getProbableEvents() { return null; }
        public void doProbableEvent(string eventName) { }
        public int getElapsedScenarioTime() { return 0; }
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
        public string getEventRegistrationData(NetCommonLib.EventRegistrationDataSet dataset) { return null; }
        public int doEvent(NetCommonLib.EventRegistrationDataSet dataset, string eventType) { return 0; }
        public string[] getFilesInDirectory(string path, bool recursive, string filter) { return null; }
        public BaseboardPacket[] BaseboardRead() { return null; }
        public void BaseboardWrite(byte classId, byte msgId, byte[] data) { }
        public void BaseboardSetState(uint state, bool enable) { }
        public uint BaseboardGetState() { return 0; }
        public void BaseboardSetReadTimeout(int timeout) { }
        public void ChangeLogMarker(string id, int marker, int wording) { }
    }
}
