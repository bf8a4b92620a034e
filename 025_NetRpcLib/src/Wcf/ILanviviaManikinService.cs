/*
 * Declares the WCF duplex contract between manikin clients and the simulation server. Clients call
 * ILanviviaManikinService over a session-bound channel, and the server pushes parameter changes,
 * packets and exceptions back through ILanviviaClientCallback on that same channel. Only
 * GetServerAliveData, ConvertTemperature and registerClientInfo may open a session; every other
 * operation is marked non-initiating, so a client must call one of those three first. No operation
 * is terminating, so a session lasts until the channel closes. One-way operations return without
 * reply or fault, while the rest block the caller and may carry the declared fault types.
 */
using System;
using System.ServiceModel;
using NetCommonLib;
using NetDataLib;

namespace NetRpcLib.Wcf
{
  /// <summary>
  /// Implemented on the client and named as the CallbackContract below, so the server reaches it
  /// through the session's duplex channel. Every operation is one-way, so a slow client handler
  /// does not hold the server's call waiting for a reply, and exceptions thrown in the client are
  /// not returned to the server.
  /// </summary>
  public interface ILanviviaClientCallback
  {
    [OperationContract(IsOneWay = true)]
    void NotifyNewException(ExceptionData aException);

    [OperationContract(IsOneWay = true)]
    void NotifyValueHasChanged(string aParameterId, int aParameterType, string aParameterValue);

    [OperationContract(IsOneWay = true)]
    void ParameterListUpdate(DataPacket aPacket);

    [OperationContract(IsOneWay = true)]
    void CompressedParameterListUpdate(CompressedDataPacket aPacket);

    /// <summary>
    /// Takes the same compressed packet as the previous operation plus a System.Version in one
    /// message. Because clients implement this interface, adding or removing a callback operation
    /// changes what every client must provide.
    /// </summary>
    [OperationContract(IsOneWay = true)]
    void CompressedParameterListUpdateWithPacketVersion(CompressedDataPacket aPacket, Version aPacketVersion);
  }

  /// <summary>
  /// Returned by getExecutionMode. The implicit values are UNKNOWN 0, AUTO 1, SCENARIO 2 and
  /// SCENARIO_OLD 3, so a default-initialised field reads as UNKNOWN. The data contract serializer
  /// sends member names, so renaming a member breaks existing clients, while code that casts to int
  /// depends on the order.
  /// </summary>
  public enum ExecutionMode
  {
    UNKNOWN = 0,
    AUTO,  
    SCENARIO,
    SCENARIO_OLD
  }
  
  /// <summary>
  /// Name fixes the contract name on the wire regardless of the interface name, so renaming the
  /// interface does not affect clients. SessionMode.Required makes the host fail to open on a
  /// binding without sessions, and the callback contract needs a duplex-capable binding.
  /// </summary>
  [ServiceContract(Name = "LanviviaManikinService",SessionMode = SessionMode.Required, CallbackContract = typeof(ILanviviaClientCallback))]
  public interface ILanviviaManikinService
  {
 
      /// <summary>
      /// Two-way and non-initiating, so it only works inside a session that is already open. A
      /// false return and a communication exception reach the caller as separate outcomes.
      /// </summary>
      [OperationContract(IsInitiating = false)]
      bool IsServerConnectionOk();

      /// <summary>
      /// One-way, so the caller gets no confirmation that the times were applied, and server-side
      /// errors are not reported back.
      /// </summary>
      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void SetServerTime(DateTime utcTime, DateTime localTime, int bias, DayLightInfo standardPeriod, DayLightInfo daylightSavingPeriod);

      /// <summary>
      /// The listening URI is passed as a plain string, separate from the session's callback
      /// channel. RemoveSubscription takes a job name and a listening URI, the same two strings
      /// supplied here.
      /// </summary>
      [OperationContract(IsInitiating = false)]
      int AddSubscription(string aClientListeningUri, int aFormatterType, bool aSendOnChange, int aSendInterval, string aJobName, string aParameterListName);

      [OperationContract(IsInitiating = false)]
      ParameterListEntry[] GetParameterListEntries(string aParameterListName, int start, int count);
    
      [OperationContract(IsInitiating = false)]
      VariantData[] AddParameterToSubscription(string aParameterListName, string aParameterName, int aParameterType, int aSendBehavior);

      [OperationContract(IsInitiating = false)]
      int RemoveSubscription(string aJobName, string aListeningUri);

      [OperationContract(IsInitiating = false)]
      string GetParameterValue(string aParameterName, int aParameterType);

      /// <summary>
      /// Declares a typed fault, so a client can catch
      /// FaultException&lt;InvalidStateForgetException&gt; apart from other communication errors.
      /// SetParameterValueSynchronous below has the identical signature and fault.
      /// </summary>
      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateForgetException))]
      int SetParameterValue(string aParameterId, int aParameterType, string aParameterValue);

      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateForgetException))]
      int SetParameterValueSynchronous(string aParameterId, int aParameterType, string aParameterValue);

      [OperationContract(IsInitiating = false)]
      int GetNewLockId();

      /// <summary>
      /// One of the three session-opening calls. IsTerminating = false is the default, so the
      /// session stays open for further calls.
      /// </summary>
      [OperationContract(IsInitiating = true, IsTerminating = false)]
      AliveData GetServerAliveData();

      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void ResendJob(string aJobName);

      /// <summary>
      /// Also initiating, so a client may open its session with this call too.
      /// </summary>
      [OperationContract(IsInitiating = true)]
      double ConvertTemperature(double aIn);

      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void ResendParameterValue(string aParameterId, int aParameterType);

      [OperationContract(IsInitiating = false)]
      long SetException(ExceptionData aException);

      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void traceParameter(string aParameterId,int aParameterType,bool traceOn);

      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      bool easyGetBool(string aid, string alocation);

      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      int easyGetInt(string aid, string alocation);
      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      double easyGetDouble(string aid, string alocation);
      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      string easyGetGString(string aid, string alocation);


      /// <summary>
      /// addMediaAction is one-way and reports nothing, whereas updateDelayedMediaAction is two-way
      /// and returns a bool the caller waits for.
      /// </summary>
      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void addMediaAction(MediaAction xa, MediaAction.MediaType type);
      [OperationContract(IsInitiating = false)]
      bool updateDelayedMediaAction(MediaActionUpdate xa, MediaAction.MediaType type);

      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void manuallyAddEvent(string e, string description, string xmltag, int priority, string data);
      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void manuallyAddEventWithUnitValue(string e, string description, string xmltag, int priority, string value, string unit);
      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void manuallyAddEventWithParams(string e, string description, string xmltag, int priority, System.Collections.Generic.Dictionary<string, string> parameters);
      /// <summary>
      /// Unlike startPatient and restartScenario, this is two-way even though it returns void. The
      /// caller therefore blocks until the server finishes and receives server errors as faults.
      /// </summary>
      [OperationContract(IsInitiating = false)]
      void startScenario(string aScenarioName, string aUserId, string aProfileName, string aClientMasterId);
      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      int getSimulationID();
      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void restartScenario(string aUserId, string aClientMasterId);
      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void restartDebrief(string aScenarioName, string aUserId, string aProfileName, string aClientMasterId, int restartTime);
      
      /// <summary>
      /// Two-way void with a typed fault, so the caller learns of a failure even though no value
      /// comes back.
      /// </summary>
      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      void orderVenousBloodTest(int panels, int[] individualLabs);

      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      MediaAction[] getMedia(MediaAction.MediaType type);
      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      MediaAction[] getMediaDelayed(MediaAction.MediaType type);

      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      PendingRFID getCurrentRFIDTag();

      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void setNumericParameter(int numId, int val1, int val2, int val3, int minutes, int trendshape);

      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void setECG31(EcgAction ecgData);
      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateForgetException))]
      EcgAction syncECGDataStructs(bool running);
      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void SetWaitEcgData(EcgAction _waitEcgData);

      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      PatientDescription[] getPatients();

      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      ModelControlVariable[] getModelControlVariables();


      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void startPatient(string aPatientName, string aProfileName, string aClientMasterId);
      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void restartPatient(string aClientMasterId);

      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      DrugAdminInfo[] getDrugAdminInfo();

      /// <summary>
      /// The three drug-administration changes declare InvalidStateForgetException, while the reads
      /// around them declare InvalidStateRetryException. A client handler must catch the matching
      /// generic FaultException type for each.
      /// </summary>
      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateForgetException))]
      bool administerDrug(DrugAdministration drugAdmin);
      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateForgetException))]
      bool endDrugAdministration(int indexKey);
      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateForgetException))]
      bool changeDrugAdministration(int indexKey, double newRate, double newCapTotal, bool putOnHold);

      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      InfusionInfo[] getActiveInfusions();
      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      NebulizerInfo[] getActiveNebulizers();
      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      DermalInfo[] getActiveDermals();

      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      ProbableEvent[] getProbableEvents();
      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void doProbableEvent(string eventName);

      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      int getElapsedScenarioTime();

      /// <summary>
      /// The List&lt;string&gt; is sent as a plain collection. A generated client proxy may expose
      /// it as an array unless configured to use List.
      /// </summary>
      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      System.Collections.Generic.List<string> getAuscultationPresets(string category);

      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateForgetException))]
      int getTrendLength(int TrendID);
      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateForgetException))]
      int getTrendPlayedLength(int TrendID);
      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateForgetException))]
      bool isTrendRunning(int TrendID);

      /// <summary>
      /// All handler and trend control calls are one-way, so an unknown name or TrendID gives the
      /// caller no error. getRunningTrends, getRunningHandlers and isTrendRunning are the two-way
      /// ways to see the outcome.
      /// </summary>
      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void startHandler(string handlerName, string path);
      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void stopHandler(string handlerName, string path);
      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void startTrend(int TrendID);
      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void stopTrend(int TrendID);
      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void restartTrend(int TrendID);
      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void pauseTrend(int TrendID);
      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void resumeTrend(int TrendID);

      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void pauseAllTrends();
      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void resumeAllTrends();

      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      int addTrendFromClient(string trendNameFullPath);

      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      bool isScenarioUsingNewUserConvention();

      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      bool isInAutoModeAndNotStartingScenario();

      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      ExecutionMode getExecutionMode();

      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      bool isBleedingSession();

      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      string[] getLabReport(string reportType);

      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      bool removeUnprocessedLabReport(string reportId);

      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      string[] getSavedSessionSummaryInfo();

      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      string[] getRunningTrends();

      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      string[] getRunningHandlers();

      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      string[] getMonitorLayoutNames();

      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void setMonitorLayout(string layoutName);

      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      string getEventRegistrationData(NetCommonLib.EventRegistrationDataSet dataset);

      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateForgetException))]
      int doEvent(NetCommonLib.EventRegistrationDataSet dataset, string eventType);

      [OperationContract(IsInitiating = false)]
      [FaultContract(typeof(InvalidStateRetryException))]
      string[] getFilesInDirectory(string path, bool recursive, string filter);

      /// <summary>
      /// This call is one-way yet initiating. A client can open its session with it, but the call
      /// returns without waiting for the server to process the info. getRegisteredClientInfos is
      /// non-initiating and needs that session.
      /// </summary>
      [OperationContract(IsOneWay = true, IsInitiating = true)]
      void registerClientInfo(ClientInfo clientInfo);

      [OperationContract(IsInitiating = false)]
      ClientInfo[] getRegisteredClientInfos();


      [OperationContract(IsInitiating = false)]
      BaseboardPacket[] BaseboardRead();

      /// <summary>
      /// One-way, so write failures are not reported. State and read timeout are likewise set
      /// without a reply, and BaseboardGetState is the two-way call that reads state back.
      /// </summary>
      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void BaseboardWrite(byte classId, byte msgId, byte[] data);

      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void BaseboardSetState(uint state, bool enable);

      [OperationContract(IsInitiating = false)]
      uint BaseboardGetState();

      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void BaseboardSetReadTimeout(int timeout);


      [OperationContract(IsOneWay = true, IsInitiating = false)]
      void ChangeLogMarker(string id, int marker, int wording);

      /// <summary>
      /// Returns the time as a string, unlike SetServerTime, which takes DateTime values, so
      /// callers must parse the result themselves.
      /// </summary>
      [OperationContract(IsInitiating = false)]
      string GetServerTime();
      
  }
}
