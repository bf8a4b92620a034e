/*
 * Declares the contract a client offers for working with the server: components registered under a
 * host name, parameter-list subscriptions fed through a DataPacketDelegate, parameter get, set and
 * resend by name with the type passed as an int, file transfer, and many scenario, patient, drug,
 * trend, media and lab calls. It holds no state or logic of its own. ParameterMaker in this
 * document calls methods of the same names on NetClientManager in a fixed order:
 * subscriptionExists, then addSubscription only when that is false, then
 * addServerParameterToSubscription. It also passes setParameterValue as the change callback of
 * every parameter it creates.
 */
using System;
using System.Collections.Generic;
using NetCommonLib;
using NetDataLib;
using NetRpcLib;
using NetFileLib.Wcf.Client;

namespace NetClientLib
{
    public interface INetClient
    {
        #region Server connection methods
        bool isServerConnectionOk();

        /// <summary>
        /// Sets the server time in the local computer
        /// </summary>
        /// <param name="utcTime">UTC server time</param>
        /// <param name="localTime">Local server time</param>
        /// <param name="bias">Offset from UTC in minutes</param>
        /// <param name="standardPeriod"></param>
        /// <param name="daylightSavingPeriod"></param>
        void SetServerTime(DateTime utcTime, DateTime localTime, int bias,
            DayLightInfo standardPeriod, DayLightInfo daylightSavingPeriod);

        /// <summary>
        /// ParameterMaker checks this before addSubscription, so each list name gets one
        /// subscription and one data callback.
        /// </summary>
        bool subscriptionExists(string aParameterListName);
        int AddComponent(string aHostName, IGenericUserControl aComponent);
        int RemoveComponent(string aHostName);
        bool IsComponentLoaded(string aHostName);
        IList<string> GetComponentsNameList();
        /// <summary>
        /// ParameterMaker passes the target list's DeserializeRawData as the delegate, so incoming
        /// packets for the list are decoded by that list.
        /// </summary>
        int addSubscription(string aHostName, string aParameterListName, DataPacketDelegate aDataPacketDelegate);
        /// <summary>
        /// Type and send behavior are plain ints here; ParameterMaker casts its ParameterType and
        /// SendBehavior enums. A null return makes ParameterMaker give up and return null, while a
        /// non-null array has every entry turned into a local parameter.
        /// </summary>
        VariantData[] addServerParameterToSubscription(string aHostName, string aParameterListName,
            string aParameterName, int aParameterType, int aSendBehavior);
        /// <summary>
        /// Same shape as IGenericUserControl.AddLocalParameterToSubscription, with the host name
        /// added so the call can be routed to a component.
        /// </summary>
        VariantData[] addLocalParameterToSubscription(string aHostName, string aParameterListName,
            string aParameterName, int aParameterType, ByteArrayIndexDelegate aByteArrayIndexDelegate);
        string getParameterValue(string aHostName, string aParameterName, int aParameterType);
        /// <summary>
        /// Its signature matches the callback ParameterMaker hands to ParameterManager for each
        /// parameter it creates, so local edits of a parameter arrive here.
        /// </summary>
        int setParameterValue(string aHostName, string aParameterName, int aParameterType, string aParameterValue);
        int setParameterValueSynchronous(string aHostName, string aParameterName, int aParameterType, string aParameterValue);
        void resendParameterValue(string aHostName, string aParameterName, int aParameterType);
        void resendJob(string aJobName);
        void resendAllParameters();
        int getNewLockId();
        /// <summary>
        /// ParameterMaker calls this only for a parameter it finds locally, after setting that
        /// parameter's own mTraceOn flag to the same value.
        /// </summary>
        void traceParameter(string aParameterName, int aParameterType, bool traceOn);
        #endregion

        #region FileTransfer client methods
        /// <summary>
        /// The two asynchronous forms take a completion delegate plus a caller object, while the
        /// AndWait forms take neither and report the outcome as a bool.
        /// </summary>
        void uploadFile(string localFileName, string remoteFileName, FileTransferClient.FileTransferCompleteDelegate transferComplete, object data);
        void downloadFile(string remoteFileName, string localFileName, FileTransferClient.FileTransferCompleteDelegate transferComplete, object data);
        bool uploadFileAndWait(string localFileName, string remoteFileName);
        bool downloadFileAndWait(string remoteFileName, string localFileName);
        #endregion

        #region Easy Param Get
        bool easyGetBool(string aid, string alocation);
        int easyGetInt(string aid, string alocation);
        double easyGetDouble(string aid, string alocation);
        string easyGetGString(string aid, string alocation);
        #endregion

        #region Manual Event Methods
        /// <summary>
        /// The @ prefix lets the C# keyword event serve as a parameter name; the three methods
        /// differ only in carrying raw data, a value with its unit, or a name-value dictionary.
        /// </summary>
        void manuallyAddEvent(string @event, string description, string xmltag, uint priority, string data);
        void manuallyAddEventWithUnitValue(string @event, string description, string xmltag, uint priority, string value, string unit);
        void manuallyAddEventWithParams(string @event, string description, string xmltag, uint priority, Dictionary<string, string> parameters);
        #endregion

        #region scenario methods
        int startScenario(string aScenarioName, string aUserId, string aProfileName, string aClientMasterId);
        void restartScenario(string aUserId, string aClientMasterId);
        #endregion

        #region Labs
        void orderVenousBloodTest(int panels, int[] individualLabs);
        #endregion

        #region Media
        void addMediaAction(MediaAction mA, MediaAction.MediaType type);
        bool updateDelayedMediaAction(MediaActionUpdate mA, MediaAction.MediaType type);
        MediaAction[] getMedia(MediaAction.MediaType type);
        MediaAction[] getMediaDelayed(MediaAction.MediaType type);
        #endregion

        #region RFIDTag
        PendingRFID getCurrentRFIDTag();
        #endregion

        #region ECG getters and setters
        void setECG31(EcgAction ecgData);
        EcgAction syncECGDataStructs(bool running);
        void SetWaitEcgData(EcgAction _waitEcgData);
        #endregion

        #region numerics
        /// <summary>
        /// Every value, the minutes and the trend shape are passed as ints.
        /// </summary>
        void setNumericParameter(int numId, int val1, int val2, int val3, int minutes, int trendshape);
        #endregion

        #region patient methods
        PatientDescription[] getPatients();
        void startPatient(string aPatientName, string aProfileName, string aClientMasterId);
        void restartPatient(string aClientMasterId);
        #endregion

        #region model control methods
        ModelControlVariable[] getModelControlVariables();
        DrugAdminInfo[] getDrugAdminInfo();
        bool administerDrug(DrugAdministration drugAdmin);
        bool endDrugAdministration(int indexKey);
        bool changeDrugAdministration(int indexKey, double newRate, double newCapTotal, bool putOnHold);
        InfusionInfo[] getActiveInfusions();
        NebulizerInfo[] getActiveNebulizers();
        DermalInfo[] getActiveDermals();
        #endregion

        #region probable event methods
        ProbableEvent[] getProbableEvents();
        void doProbableEvent(string eventName);
        int getElapsedScenarioTime();
        #endregion

        #region auscultation methods
        List<string> getAuscultationPresets(string category);
        #endregion

        #region handler and trend methods
        int getTrendLength(int trendID);
        int getTrendPlayedLength(int trendID);
        bool isTrendRunning(int trendID);
        void startHandler(string handlerName, string path);
        void stopHandler(string handlerName, string path);
        void startTrend(int trendID);
        void stopTrend(int trendID);
        void restartTrend(int trendID);
        void pauseTrend(int trendID);
        void resumeTrend(int trendID);
        void pauseAllTrends();
        void resumeAllTrends();
        int addTrendFromClient(string trendNameFullPath);
        #endregion

        #region misc other functions
        bool isScenarioUsingNewUserConvention();
        bool isInAutoModeAndNotStartingScenario();
        /// <summary>
        /// Fully qualified because ExecutionMode sits in the NetRpcLib.Wcf namespace, which the
        /// usings do not import.
        /// </summary>
        NetRpcLib.Wcf.ExecutionMode getExecutionMode();
        bool isBleedingSession();
        #endregion

        #region LabReports
        string[] getLabReport(string reportType);
        bool removeUnprocessedLabReport(string reportId);
        #endregion

        #region summary and session recordings
        string[] getSavedSessionSummaryInfo();
        #endregion

        string[] getRunningTrends();
        string[] getRunningHandlers();
        string[] getMonitorLayoutNames();
        void setMonitorLayout(string layoutName);

        #region Server-side Client Time
        string GetServerTime();
        #endregion

        #region Event Registration
        /// <summary>
        /// The only parameter keeps the generated name p0.
        /// </summary>
        string getEventRegistrationData(EventRegistrationDataSet p0);
        #endregion

        #region Event Do
        int doEvent(EventRegistrationDataSet eventType, string @event);
        #endregion
    }
}
