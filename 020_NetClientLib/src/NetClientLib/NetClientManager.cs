/*
 * Routes a client's calls to a simulation server, to a local parameter manager or to registered
 * user controls, and keeps the records that let data subscriptions be restored after a reconnect.
 * One instance is either created lazily by sGet or installed once by sSet. startClient builds a
 * fresh proxy, connects it and records the server URIs and the encoding formatter; stopClient
 * tears that proxy down again. Subscriptions are tracked by job keys made of the list name, a bar
 * and the formatter name, and stopClient moves their delegates into a stored-job map so that
 * addOldJobs can re-subscribe them after a reconnecting start. Most other members forward a single
 * call to the current proxy, report any exception to the warning manager and return a fixed
 * default instead of throwing.
 */
using System;
using System.Security.Cryptography;
using System.Collections;

using System.Collections.Generic;

using NetDataLib;
using NetDataLib.Client;

using NetCommonLib;
using NetFileLib.Wcf.Client;
using NetRpcLib.Wcf.Client;
using NetRpcLib.Wcf;
using NetRpcLib;
using NetParamLibCS;

using RPCWarningManager = NetDataLib.ClientWarningManager;

namespace NetClientLib
{
/// <summary>
/// Implements INetClient as a process-wide singleton. Every proxy-backed member reads
/// mLanviviaManikinProxy, which stays null until startClient assigns it and becomes null again
/// after stopClient or after a terminateClient that found the connection up.
/// </summary>
public class NetClientManager : INetClient, IDisposable
{
  /// <summary>
  /// Private, so instances come only from sGet or from an instance handed to sSet. It starts with
  /// empty job and component collections, no server URIs and BINARY as the formatter, so keys built
  /// before any start end in that formatter name. It also fetches the facade and parameter manager
  /// singletons that all later calls share.
  /// </summary>
  private NetClientManager()
  {
    mJobNameList = new List<string>();
    mStoredJobs = new Dictionary<string, NetDataLib.DataPacketDelegate>();
    mComponentsList = new SortedList<string, IGenericUserControl>();

    mServerDataUri = null;
    mServerRpcUri = null;

    mServerAliveData = null;

    mDataEncodingFormatter = FormatterType.BINARY;

    mClientFacade     = ClientFacade.sGet();

    mParameterManager = ParameterManager.sGet();

    ExceptionHandlingClient.sGet().ReportNetworkException();

  }

  /// <summary>
  /// Installs an externally created instance as the singleton. It returns 1 and changes nothing if
  /// an instance already exists, including one made by an earlier sGet. It returns -1 if the
  /// argument is null or not a NetClientManager, and 0 once the instance is stored. It must
  /// therefore run before the first sGet to take effect.
  /// </summary>
  public static int sSet(INetClient aNetClient)
  {
    if (null != sThis)
      return 1;
    
    NetClientManager lNetClientManager = aNetClient as NetClientManager;

    if (null == lNetClientManager)
      return -1;

    sThis = lNetClientManager;

    return 0;
  }

  /// <summary>
  /// Creates the singleton on the first call; every later call returns that same object, because
  /// sThis is never reset.
  /// </summary>
  public static NetClientManager sGet()
  {
    if (null == sThis)
      sThis = new NetClientManager();

    return sThis;
  }

  private void mt()
  {
  }

  /// <summary>
  /// starts the local client to serve a server connection
  /// </summary>
  /// <param name="aServerTargetIP">the host info for the connection</param>
  /// <param name="aServerDataTarget">the port info for bare data server connection</param>
  /// <param name="aEncodingFormatter">the general data handling mode</param>
  /// <returns>true on success, false for a vetoed connection</returns>
  public bool startClient(string aServerTargetIP
               , string aServerDataTarget
               , NetDataLib.ClientType clientType
               , NetDataLib.FormatterType aEncodingFormatter
               , bool reconnecting)
  {
    // Tearing down first moves the delegates of the current jobs into mStoredJobs and empties
    // mJobNameList. The same instance can then be started again without meeting its old keys as
    // duplicates.
    stopClient();

    try
    {
      string lsCommaSpace = ", ";
      RPCWarningManager.get().addDataToLocalLog("NetClientManager::startClient(" + aServerTargetIP + lsCommaSpace + aServerDataTarget + lsCommaSpace + clientType.ToString() + lsCommaSpace + aEncodingFormatter.ToString() + ")");

      // On a reconnect the stored jobs are kept for addOldJobs. On a fresh start they are
      // discarded along with the reinitialised local parameters, so a plain startClient never
      // revives subscriptions from an earlier session.
      if (!reconnecting)
      {
        mParameterManager.initializeParameters();
        mStoredJobs.Clear();
      }
      
      // The target must parse as an absolute URI. Only its host part is kept as the server name,
      // while the full URI is what the proxy connects to.
      Uri lServerUri = new Uri(aServerTargetIP);

      mServerRpcUri = lServerUri;
      
      mServerName = lServerUri.Host;

      // A new proxy is made on every start. Callbacks set earlier through
      // SetTransferProgressCallback or SetOnReconnectCallback belong to the old proxy and must be
      // set again after this call.
      mLanviviaManikinProxy = new LanviviaManikinProxy();

      if (null == mLanviviaManikinProxy)
      {
        return false;
      }
      // Any non-zero result ends the start with false. The new proxy stays assigned in that case,
      // so a later stopClient still disconnects it.
      if (0 != mLanviviaManikinProxy.ConnectToServer(mServerRpcUri.AbsoluteUri, clientType))
      {
        return false;
      }

      // The alive data is stored before its null check, so a failed start leaves mServerAliveData
      // null instead of keeping the previous server's value.
      AliveData lAliveData = mLanviviaManikinProxy.GetServerAliveData();

      mServerAliveData = lAliveData;

      if (null == lAliveData)
      {
        return false;
      }

      // second connection used for bare data, not coded memory streams

      mServerDataUri = null;
      // The bare-data URI is optional. A null or empty target leaves mServerDataUri null;
      // addSubscription then passes null to the proxy, and stopClient skips removing each job's
      // subscription at the server.
      if (null != aServerDataTarget && 0 < aServerDataTarget.Length)
      {
        mServerDataUri = new Uri(aServerDataTarget);
      }      

      // The formatter is taken only after the server has answered. On any earlier failure the
      // previous formatter, and with it the previous job key format, stays in effect.
      mDataEncodingFormatter = aEncodingFormatter;

      // From here on, exceptions handed to the exception handling client are forwarded to the
      // server through setException and the current proxy.
      ExceptionHandlingClient.sGet().Initialize(setException);
    }
    catch (Exception)
    {
      // Any exception during the start, including a target that does not parse as a URI, becomes a
      // network-exception report and a false result.
      ExceptionHandlingClient.sGet().ReportNetworkException();
      return false;
    }

    return true;
  }

  /// <summary>
  /// starts the local client to serve a server connection
  /// </summary>
  /// <param name="aServerTargetIP">the host info for the connection</param>
  /// <param name="aServerDataTarget">the port info for bare data server connection</param>
  /// <param name="aEncodingFormatter">the general data handling mode</param>
  /// <returns>true on success, false for a vetoed connection</returns>
  public bool startClient(string aServerTargetIP
               , string aServerDataTarget
               , NetDataLib.ClientType clientType
               , NetDataLib.FormatterType aEncodingFormatter)
  {
    // Behaves as a fresh start: stored jobs are cleared and local parameters reinitialised.
    return startClient(aServerTargetIP, aServerDataTarget, clientType, aEncodingFormatter, false);
  }
  
  /// <summary>
  /// stops the local client to serve any server connection
  /// </summary>
  public void stopClient()
  {
    RPCWarningManager.get().addDataToLocalLog("NetClientManager::stopClient()");

    // For each job the delegate is read from the facade before anything is removed, because it has
    // to be saved while the job still exists. The server subscription is removed only when a data
    // URI, a proxy and a live connection are all present.
    foreach (string lJobName in mJobNameList)
    {
      try
      {
        DataPacketDelegate lDataPacketDelegate = null;
        DataTransmitJob lDataTransmitJob = mClientFacade.GetJob(lJobName);
        if (null != lDataTransmitJob)
        {
          lDataPacketDelegate = lDataTransmitJob.GetDataPacketDelegate();
        }
        if (null != mServerDataUri && null != mLanviviaManikinProxy && ExceptionHandlingClient.sGet().IsConnected())
        {
          mLanviviaManikinProxy.RemoveSubscription(lJobName, mServerDataUri.AbsoluteUri);
        }
        // Only the first delegate stored for a key is kept. A key already in mStoredJobs from an
        // earlier stop is not overwritten, so that entry keeps its older delegate.
        if (null != lDataTransmitJob && null != lDataPacketDelegate && !mStoredJobs.ContainsKey(lJobName))
        {
          mStoredJobs.Add(lJobName, lDataPacketDelegate);
        }
      }
      catch (Exception lException)
      {
        // A failure on one job is reported and the loop goes on to the next job, so every other
        // job still gets its delegate stored.
        RPCWarningManager.get().reportException(lException);
      }
    }
    // Cleared even if some removals failed, so subscriptionExists reports false for every list
    // after a stop.
    mJobNameList.Clear();

    try
    {
      // The field is read once into a local, so the null check and the disconnect act on the same
      // object.
      LanviviaManikinProxy lLanviviaManikinProxy = mLanviviaManikinProxy;
      if (null != lLanviviaManikinProxy)
      {
        lLanviviaManikinProxy.DisconnectAll();
      }
      mClientFacade.RemoveAllConnections();
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    // Assigned after the catch, so the proxy is dropped even when disconnecting threw.
    mLanviviaManikinProxy = null;

  }

  /// <summary>
  /// terminates the local client to serve any server connection
  /// </summary>
  public void terminateClient()
  {
    RPCWarningManager.get().addDataToLocalLog("NetClientManager::terminateClient()");

    // Unlike stopClient, nothing happens while the exception handling client reports the
    // connection down: the job list and the proxy are left as they are. Delegates are never copied
    // into mStoredJobs here, so addOldJobs gains nothing to restore.
    if (null != mLanviviaManikinProxy && ExceptionHandlingClient.sGet().IsConnected())
    {
      mJobNameList.Clear();
      try
      {
        mLanviviaManikinProxy.DisconnectAll();
        mClientFacade.RemoveAllConnections();
      }
      catch (Exception lException)
      {
        RPCWarningManager.get().reportException(lException);
      }
      mLanviviaManikinProxy = null;
    }
  }

  public void addOldJobs()
  {
    // Re-subscribes each stored job that is not active yet. Keys already in mJobNameList are
    // skipped, so a second call adds no duplicates. Entries are never removed from mStoredJobs
    // here.
    foreach (KeyValuePair<string, DataPacketDelegate> lJob in mStoredJobs)
    {
      if (!mJobNameList.Contains(lJob.Key))
      {
        Console.WriteLine("Adding old job: " + lJob.Key);
        string lKey = lJob.Key;
        // Stored keys come from stopClient, which copies only keys built by makeJobName, so the
        // bar is present. The list name is the text before the first bar: a stored key
        // "Vitals|BINARY" yields "Vitals", while a list named "A|B" comes back as just "A".
        int lSeparatorIndex = lKey.IndexOf("|");

        string lParameterListName = lKey.Substring(0, lSeparatorIndex);

        // Every stored job is re-subscribed at the server with the current formatter, whatever
        // host it was first added for. addSubscription rebuilds the key, so with an unchanged
        // formatter it matches the stored key. This loop enumerates mStoredJobs, which
        // addSubscription does not modify.
        addSubscription("server", lParameterListName, lJob.Value);
      }
    }
  }

  public virtual bool isServerConnectionOk()
  {
    // Returns false when there is no proxy, that is before startClient or after stopClient.
    LanviviaManikinProxy lLanviviaManikinProxy = mLanviviaManikinProxy;
    if (null == lLanviviaManikinProxy)
    {
      return false;
    }
    return lLanviviaManikinProxy.IsServerConnectionOk();
  }

  public virtual void SetServerTime(DateTime utcTime, DateTime localTime, int bias, DayLightInfo standardPeriod, DayLightInfo daylightSavingPeriod)
  {
    // Does nothing when there is no proxy.
    LanviviaManikinProxy lLanviviaManikinProxy = mLanviviaManikinProxy;
    if (null != lLanviviaManikinProxy)
    {
      lLanviviaManikinProxy.SetServerTime(utcTime, localTime, bias, standardPeriod, daylightSavingPeriod);
    }
  }

  // assume reporting 'not any subscription', if client unknown
  public virtual bool subscriptionExists(string aParameterListName)
  {
    string lKey;

    {
      System.Enum lFormatter = mDataEncodingFormatter;
      // Builds the same key as makeJobName, so the answer depends on the current formatter. After
      // addSubscription("server", "Vitals", d) under BINARY, the key "Vitals|BINARY" is found;
      // once a later start switches to another formatter, the same list is reported as missing. A
      // null list name gives false.
      lKey = null == aParameterListName ? null : aParameterListName + "|" + lFormatter;
    }

    if (null == lKey)
      return false;
    return mJobNameList.Contains(lKey);
  }

  public string getServerName()
  {
    return mServerName;
  }

  public string getServerAddress()
  {
    // Reads the host straight from the RPC URI, so unlike getServerName it needs an earlier
    // startClient that got as far as parsing the target.
    return mServerRpcUri.Host;
  }

  public Uri getServerRpcUri()
  {
    return mServerRpcUri;
  }

  public int getSimulationID()
  {
    // Any failure, including a missing proxy, is swallowed without a report and yields 0.
    int result = 0;
    try
    {
      result = mLanviviaManikinProxy.getSimulationID();
    }
    catch (Exception)
    {
    } 
    return result;
  }
// component handling
// method can be bridged to component list if still required

  public virtual int AddComponent(string aHostName, IGenericUserControl aComponent)
  {
    // The log line reads aComponent.Name, so a null component throws here. A host name that is
    // already registered keeps its first component and the new one is ignored; the result is 0
    // either way.
    RPCWarningManager.get().addDataToLocalLog("NetClientManager::AddComponent("+aHostName+", "+aComponent.Name+")");
    if (!mComponentsList.ContainsKey(aHostName))
      mComponentsList.Add(aHostName, aComponent);
    return 0;
  }
  public virtual int RemoveComponent(string aHostName)
  {
    RPCWarningManager.get().addDataToLocalLog("NetClientManager::RemoveComponent("+aHostName+")");
    // Removing a name that was never registered is not an error; the result is always 0.
    mComponentsList.Remove(aHostName);
    return 0;
  }
  public virtual bool IsComponentLoaded(string aHostName)
  {
    return mComponentsList.ContainsKey(aHostName);
  }
  public virtual IList<string> GetComponentsNameList()
  {
    // Returns the sorted list's own key collection: a read-only view in ascending name order that
    // reflects later additions and removals.
    return mComponentsList.Keys;
  }

// job handling

  public virtual ParameterListEntry[] getParameterListEntries(string aParameterListName)
  {
    // Has no try block, so unlike its neighbours any proxy exception, or a missing proxy, reaches
    // the caller.
    return mLanviviaManikinProxy.GetParameterListEntries(aParameterListName);
  }

  public virtual int addSubscription(string aHostName
                                        , string aParameterListName
                                        , DataPacketDelegate aDataPacketDelegate)
  {
    // Returns -1 for a null list name, 1 when the key is already active, -3 for an unregistered
    // component and -4 after an exception. Otherwise it returns whatever the chosen target
    // returns.
    string lKey = null;
    try
    {
      // The key includes the current formatter, for example "Vitals|BINARY". An empty list name
      // still yields "|BINARY", so the length check below only catches a null key.
      lKey = makeJobName(aParameterListName, mDataEncodingFormatter);
      if (null == lKey || 0 >= lKey.Length)
        return -1;

      // A repeated request is answered with 1 and its delegate is not used; the active
      // subscription keeps its original delegate.
      if (mJobNameList.Contains(lKey))
        return 1;

      // The key is recorded before the proxy call and removed again if the call fails or
      // throws, or the component is not registered.
      mJobNameList.Add(lKey);
   
      // Host routing shared by the value methods: null, empty or "server" in any casing goes to
      // the proxy, and "client" in any casing goes to the local parameter manager. Every other
      // name is looked up in mComponentsList exactly as given.
      if (null == aHostName || 0 == aHostName.Length || aHostName.ToLower().Equals("server"))
      {
        // With no data URI the proxy receives null for it. The delegate passed here is the one the
        // facade's job hands back when stopClient stores it.
        int lResult = mLanviviaManikinProxy.AddSubscription(mServerDataUri == null ? null : mServerDataUri.AbsoluteUri
                      , mDataEncodingFormatter
                      , true
                      , -1
                      , lKey
                      , aParameterListName
                      , aDataPacketDelegate);
        // Only a negative result removes the key again, so a failed subscribe can be retried; zero
        // and positive results leave the key active.
        if (lResult < 0)
          mJobNameList.Remove(lKey);
        return lResult;
      }
      else if (0 < aHostName.Length && aHostName.ToLower().Equals("client"))
      {
        // The key stays in mJobNameList whatever this returns. A later identical request therefore
        // answers 1, and stopClient and resendAllParameters also visit this key.
        int lResult = mParameterManager.AddComponentParameterList(aParameterListName);
        return lResult;
      }
      else
      {
        IGenericUserControl lIGenericUserControl = null;

        if (!mComponentsList.TryGetValue(aHostName, out lIGenericUserControl))
        {
          mJobNameList.Remove(lKey);
          return -3; // component not registered
        }

        // As in the client branch, the key stays recorded whatever the component returns.
        return lIGenericUserControl.AddSubscription(aParameterListName);
      }
    }
    catch (Exception lException)
    {
      // lKey is null only if makeJobName itself threw, and in that case nothing was added.
      if (null != lKey)
        mJobNameList.Remove(lKey);
      RPCWarningManager.get().reportException(lException);
    }
    return -4;
  }

  public virtual VariantData[] addServerParameterToSubscription(string aHostName
                            , string aParameterListName
                            , string aParameterName
                            , int aParameterType
                            , int aSendBehavior)
  {
    VariantData[] lVariantDataPool;
    try
    {
      // Serves only server hosts. A client or component name falls through and gets null without
      // any call being made.
      if (null == aHostName || 0 == aHostName.Length || aHostName.ToLower().Equals("server"))
      {
        lVariantDataPool = mLanviviaManikinProxy.AddParameterToSubscription(aParameterListName
                                , aParameterName
                                , aParameterType
                                , aSendBehavior);
        return lVariantDataPool;
      }
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }

    return null;
  }

  public virtual VariantData[] addLocalParameterToSubscription(string aHostName
                            , string aParameterListName
                            , string aParameterName
                            , int aParameterType
                            , ByteArrayIndexDelegate aByteArrayIndexDelegate)
  {
    IGenericUserControl lIGenericUserControl = null;
    try
    {
      // This path never reaches the server: "client" goes to the local parameter manager and any
      // other name to a registered component. A null host name throws on Length, which is reported
      // and gives null.
      if (0 < aHostName.Length && aHostName.ToLower().Equals("client"))
      {
        // The integer type code is cast directly to the parameter library's enum, while the
        // component branch passes the integer on unchanged.
        VariantData[] lPool = mParameterManager.AddParameterListParameter(aParameterListName
              , aParameterName
              , (NetParamLibCS.ParameterType)aParameterType
              , aByteArrayIndexDelegate);
        if (null == lPool)
          return null;

        return lPool;
      }

      lIGenericUserControl = null;
      if (!mComponentsList.TryGetValue(aHostName, out lIGenericUserControl))
        return null;
      return lIGenericUserControl.AddLocalParameterToSubscription(aParameterListName
                     , aParameterName
                     , aParameterType
                     , aByteArrayIndexDelegate);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return null;
  }

// value handling

  public virtual string getParameterValue(string aHostName
                , string aParameterName
                , int aParameterType)
  {
    IGenericUserControl lIGenericUserControl = null;
    try
    {
      if (null == aHostName || 0 == aHostName.Length || aHostName.ToLower().Equals("server"))
      {
        string lValue = mLanviviaManikinProxy.GetParameterValue(aParameterName, aParameterType);
        return lValue;
      }
      else if (0 < aHostName.Length && aHostName.ToLower().Equals("client"))
      {
        string lValue = mParameterManager.GetParameterValue(aParameterName
                , (ParameterType)aParameterType);
        return lValue;

      }
      
      lIGenericUserControl = null;
      // An unregistered component gives null, the same result as an exception but without any
      // report.
      if (!mComponentsList.TryGetValue(aHostName, out lIGenericUserControl))
        return null; // component not registered
      return lIGenericUserControl.GetParameterValue(aParameterName, aParameterType);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return null;
  }
  
  public virtual int setParameterValue(string aHostName
                        , string aParameterName
                        , int aParameterType
                        , string aParameterValue)
  {
    IGenericUserControl lIGenericUserControl = null;
    try
    {
      // Returns -2 for an unregistered component and 0 after a reported exception.
      if (null == aHostName || 0 == aHostName.Length || aHostName.ToLower().Equals("server"))
      {
        int lResult = mLanviviaManikinProxy.SetParameterValue(aParameterName
                          , aParameterType
                          , aParameterValue);
        return lResult;
      }
      else if (0 < aHostName.Length && aHostName.ToLower().Equals("client"))
      {
        int lResult = mParameterManager.SetParameterValue(aParameterName
          , (ParameterType)aParameterType
          , aParameterValue);

        return lResult;
      }
      
      lIGenericUserControl = null;
      if (!mComponentsList.TryGetValue(aHostName, out lIGenericUserControl))
        return -2; // component not registered
      return lIGenericUserControl.SetParameterValue(aParameterName, aParameterType, aParameterValue);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return 0;
  }

  public virtual int setParameterValueSynchronous(string aHostName
                        , string aParameterName
                        , int aParameterType
                        , string aParameterValue)
  {
    IGenericUserControl lIGenericUserControl = null;
    try
    {
      // Differs from setParameterValue only on the server path, which uses the synchronous proxy
      // call; the client and component paths make the same calls as setParameterValue.
      if (null == aHostName || 0 == aHostName.Length || aHostName.ToLower().Equals("server"))
      {
        int lResult = mLanviviaManikinProxy.SetParameterValueSynchronous(aParameterName
                          , aParameterType
                          , aParameterValue);
        return lResult;
      }
      else if (0 < aHostName.Length && aHostName.ToLower().Equals("client"))
      {
        int lResult = mParameterManager.SetParameterValue(aParameterName
          , (NetParamLibCS.ParameterType)aParameterType
          , aParameterValue);

        return lResult;
      }
      
      lIGenericUserControl = null;
      if (!mComponentsList.TryGetValue(aHostName, out lIGenericUserControl))
        return -2; // component not registered
      return lIGenericUserControl.SetParameterValue(aParameterName, aParameterType, aParameterValue);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return 0;
  }

  public virtual void resendParameterValue(string aHostName
                        , string aParameterName
                        , int aParameterType)
  {
    IGenericUserControl lIGenericUserControl = null;
    try
    {
      if (null == aHostName || 0 == aHostName.Length || aHostName.ToLower().Equals("server"))
      {
        mLanviviaManikinProxy.ResendParameterValue(aParameterName
                          , aParameterType);
        return;
      }
      else if (0 < aHostName.Length && aHostName.ToLower().Equals("client"))
      {
        mParameterManager.ResendParameterValue(aParameterName
          , (ParameterType)aParameterType);
    
        return;
      }

      lIGenericUserControl = null;
      // An unregistered component is ignored without a report.
      if (mComponentsList.TryGetValue(aHostName, out lIGenericUserControl))
        lIGenericUserControl.ResendParameterValue(aParameterName, aParameterType);
      return;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return;
  }

  public virtual void resendAllParameters()
  {
    // autosend all subscription jobs of server
    foreach (string lJobName in mJobNameList)
    {
      try
      {
        // Every recorded key is resent, including keys added for the client host or for
        // components, since addSubscription records all of them. resendJob catches its own
        // exceptions, so this catch seldom sees one.
        resendJob(lJobName);
      }
      catch (Exception lException)
      {
        RPCWarningManager.get().reportException(lException);
      }
    }
  }

  public virtual void resendJob(string aJobName)
  {
    RPCWarningManager.get().addDataToLocalLog("NetClientManager::resendJob("+aJobName+")");
    try
    {
      mLanviviaManikinProxy.ResendJob(aJobName);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  /// <summary>
  /// Registered by startClient as the exception handling client's callback. Returns the proxy's
  /// result, or -1 when forwarding failed, for example because no proxy exists yet.
  /// </summary>
  public virtual long setException(ExceptionData aException)
  {
    try
    {
      long lResult = mLanviviaManikinProxy.SetException(aException);
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return -1;
  }

  // ##### file transfer #####

  public virtual int getNewLockId()
  {
    try
    {
      // A failure gives 0.
      int lResult = mLanviviaManikinProxy.GetNewLockId();
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return 0;
  }
  
  // ##### service functions #####
  
  public virtual void traceParameter(string aParameterName, int aParameterType, bool traceOn)
  {
    try
    {
      mLanviviaManikinProxy.traceParameter(aParameterName, aParameterType, traceOn);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  public virtual void uploadFile(string localFileName
                  , string remoteFileName
                  , FileTransferClient.FileTransferCompleteDelegate transferComplete
				  , object data)
  {
    try
    {
      // Starts the transfer and returns. The completion callback and the data object are handed to
      // the proxy unchanged.
      mLanviviaManikinProxy.UploadFile(localFileName, remoteFileName, transferComplete, data);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  public virtual void downloadFile(string remoteFileName
                    , string localFileName
                    , FileTransferClient.FileTransferCompleteDelegate transferComplete
					, object data)
  {
    try
    {
      mLanviviaManikinProxy.DownloadFile(remoteFileName, localFileName, transferComplete, data);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  public virtual bool uploadFileAndWait(string localFileName
                    , string remoteFileName)
  {
    try
    {
      // Returns the proxy's result directly; an exception is reported and gives false.
      bool lIsSuccessfull = mLanviviaManikinProxy.UploadFileAndWait(localFileName, remoteFileName);
      return lIsSuccessfull;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return false;
  }

  public virtual bool downloadFileAndWait(string remoteFileName
                      , string localFileName)
  {
    try
    {
      bool lIsSuccessfull = mLanviviaManikinProxy.DownloadFileAndWait(remoteFileName, localFileName);
      return lIsSuccessfull;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return false;
  }

  public void SetTransferProgressCallback(FileTransferClient.TransferProgressChangedDelegate TransferProgressChanged)
  {
    // Has no effect before startClient, after stopClient or with a null callback. The callback is
    // bound only to the current proxy's file transfer client.
    if (mLanviviaManikinProxy != null && TransferProgressChanged != null)
    {
      mLanviviaManikinProxy.GetFileTransferClient().SetTransferProgressCallback(TransferProgressChanged);
    }
  }

  // ##### common functions #####

  public virtual bool easyGetBool(string aid, string alocation)
  {
    try
    {
      // On an exception the four easyGet methods report it and return false, 0, 0.0 and null
      // respectively.
      bool lResult = mLanviviaManikinProxy.easyGetBool(aid, alocation);

      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return false;
  }

  public virtual int easyGetInt(string aid, string alocation)
  {
    try
    {
      int lResult = mLanviviaManikinProxy.easyGetInt(aid, alocation);

      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return 0;
  }

  public virtual double easyGetDouble(string aid, string alocation)
  {
    try
    {
      double lResult = mLanviviaManikinProxy.easyGetDouble(aid, alocation);

      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return 0.0d;
  }
  
  public virtual string easyGetGString(string aid, string alocation)
  {
    try
    {
      string lResult = mLanviviaManikinProxy.easyGetGString(aid, alocation);

      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return null;
  }

  public virtual void manuallyAddEvent(string eventStr, string description, string xmltag, uint priority, string data)
  {
    try
    {
      // The uint priority is cast to int in the default unchecked context, so values above
      // int.MaxValue wrap around; 4294967295, for example, arrives as -1. The two event methods
      // below cast the same way.
      mLanviviaManikinProxy.manuallyAddEvent(eventStr, description,xmltag, (int)priority, data);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  public virtual void manuallyAddEventWithUnitValue(string @event, string description, string xmltag, uint priority, string value, string unit)
  {
    try
    {
      mLanviviaManikinProxy.manuallyAddEventWithUnitValue(@event, description,xmltag, (int)priority, value, unit);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  public virtual void manuallyAddEventWithParams(string @event, string description, string xmltag, uint priority, System.Collections.Generic.Dictionary<string, string> parameters)
  {
    try
    {
      mLanviviaManikinProxy.manuallyAddEventWithParams(@event, description,xmltag, (int)priority, parameters);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  // ##### technical scenario functions ######

  /// <summary>
  /// Returns 0 when the server started the scenario, 1 when the call failed.
  /// </summary>
  public virtual int startScenario(string aScenarioName, string aUserId, string aProfileName, string aClientMasterId)
  {
    string lsCommaSpace = ", ";
    // Logged as a trace, not to the local log that startClient and stopClient write to.
    RPCWarningManager.get().reportTrace("NetClientManager::startScenario(" + aScenarioName + lsCommaSpace + aUserId + lsCommaSpace + aProfileName + lsCommaSpace + aClientMasterId +")");
    try
    {
      // A missing proxy or any other exception is reported and also yields 1.
      return mLanviviaManikinProxy.startScenario(aScenarioName, aUserId, aProfileName, aClientMasterId) ? 0 : 1;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return 1;
  }

  /// <summary>
  /// Applies the data still buffered from the running session before a new session starts.
  /// </summary>
  public void prepareForNewSession()
  {
    processBufferedData();
  }

  public virtual void restartScenario(string aUserId, string aClientMasterId)
  {
    string lsCommaSpace = ", ";
    RPCWarningManager.get().reportTrace("NetClientManager::restartScenario(" + aUserId + lsCommaSpace + aClientMasterId + ")");
    try
    {
      mLanviviaManikinProxy.restartScenario(aUserId, aClientMasterId);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  public virtual void restartDebrief(string aDebriefName, string aUserId, string aProfileName, string aClientMasterId, int aRestartTime)
  {
    string lsCommaSpace = ", ";
    RPCWarningManager.get().reportTrace("NetClientManager::restartDebrief(" + aDebriefName + lsCommaSpace + aUserId + lsCommaSpace + aProfileName + lsCommaSpace + aClientMasterId + lsCommaSpace + aRestartTime + ")");
    try
    {
      mLanviviaManikinProxy.restartDebrief(aDebriefName, aUserId, aProfileName, aClientMasterId, aRestartTime);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  public virtual void orderVenousBloodTest(int panels, int[] individualLabs)
  {
    try
    {
      mLanviviaManikinProxy.orderVenousBloodTest(panels, individualLabs);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  public virtual void addMediaAction(MediaAction mA, MediaAction.MediaType type)
  {
    try
    {
      mLanviviaManikinProxy.addMediaAction(mA, type);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  public virtual bool updateDelayedMediaAction(MediaActionUpdate mA, MediaAction.MediaType type)
  {
    try
    {
      bool lResult = mLanviviaManikinProxy.updateDelayedMediaAction(mA, type);
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return false;
  }

  public virtual MediaAction[] getMedia(MediaAction.MediaType type)
  {
    try
    {
      MediaAction[] lResult = mLanviviaManikinProxy.getMedia(type);
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return null;
  }

  public virtual MediaAction[] getMediaDelayed(MediaAction.MediaType type)
  {
    try
    {
      MediaAction[] lResult = mLanviviaManikinProxy.getMediaDelayed(type);
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return null;
  }

  public virtual PendingRFID getCurrentRFIDTag()
  {
    try
    {
      PendingRFID lResult = mLanviviaManikinProxy.getCurrentRFIDTag();
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return null;
  }

  public virtual void setECG31(EcgAction ecgData)
  {
    try
    {
      mLanviviaManikinProxy.setECG31(ecgData);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  public virtual EcgAction syncECGDataStructs(bool running)
  {
    try
    {
      EcgAction lResult = mLanviviaManikinProxy.syncECGDataStructs(running);
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return null;
  }
  
  public virtual void SetWaitEcgData(EcgAction _waitEcgData)
  {
    try
    {
      mLanviviaManikinProxy.SetWaitEcgData(_waitEcgData);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }
  
  public virtual void setNumericParameter(int numId, int val1, int val2, int val3, int minutes, int trendshape)
  {
    try
    {
      mLanviviaManikinProxy.setNumericParameter(numId, val1, val2, val3, minutes, trendshape);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  public virtual PatientDescription[] getPatients()
  {
    try
    {
      PatientDescription[] lResult = mLanviviaManikinProxy.getPatients();
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return null;
  }

  public virtual void startPatient(string aPatientName, string aProfileName, string aClientMasterId)
  {
    string lsCommaSpace = ", ";
    RPCWarningManager.get().reportTrace("NetClientManager::startPatient(" + aPatientName + lsCommaSpace + aProfileName + lsCommaSpace + aClientMasterId + ")");
    try
    {
      mLanviviaManikinProxy.startPatient(aPatientName, aProfileName, aClientMasterId);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  public virtual void restartPatient(string aClientMasterId)
  {
    RPCWarningManager.get().reportTrace("NetClientManager::restartPatient(" + aClientMasterId + ")");
    try
    {
      mLanviviaManikinProxy.restartPatient(aClientMasterId);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  public virtual ModelControlVariable[] getModelControlVariables()
  {
    try
    {
      ModelControlVariable[] lResult = mLanviviaManikinProxy.getModelControlVariables();
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return null;
  }

  public virtual DrugAdminInfo[] getDrugAdminInfo()
  {
    try
    {
      DrugAdminInfo[] lResult = mLanviviaManikinProxy.getDrugAdminInfo();
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return null;
  }

  public virtual bool administerDrug(DrugAdministration drugAdmin)
  {
    try
    {
      bool lResult = mLanviviaManikinProxy.administerDrug(drugAdmin);
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return false;
  }

  public virtual bool endDrugAdministration(int indexKey)
  {
    try
    {
      bool lResult = mLanviviaManikinProxy.endDrugAdministration(indexKey);
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return false;
  }

  public virtual bool changeDrugAdministration(int indexKey, double newRate, double newCapTotal, bool putOnHold)
  {
    try
    {
      bool lResult = mLanviviaManikinProxy.changeDrugAdministration(indexKey, newRate, newCapTotal, putOnHold);
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return false;
  }

  public virtual InfusionInfo[] getActiveInfusions()
  {
    try
    {
      InfusionInfo[] lResult = mLanviviaManikinProxy.getActiveInfusions();
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return null;
  }

  public virtual NebulizerInfo[] getActiveNebulizers()
  {
    try
    {
      NebulizerInfo[] lResult = mLanviviaManikinProxy.getActiveNebulizers();
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return null;
  }

  public virtual DermalInfo[] getActiveDermals()
  {
    try
    {
      DermalInfo[] lResult = mLanviviaManikinProxy.getActiveDermals();
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return null;
  }

  public virtual ProbableEvent[] getProbableEvents()
  {
    try
    {
      ProbableEvent[] lResult = mLanviviaManikinProxy.getProbableEvents();
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return null;
  }

  public virtual void doProbableEvent(string eventName)
  {
    try
    {
      mLanviviaManikinProxy.doProbableEvent(eventName);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  public virtual int getElapsedScenarioTime()
  {
    try
    {
      // A failure gives -1.
      int lResult = mLanviviaManikinProxy.getElapsedScenarioTime();
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return -1;
  }

  public virtual List<string> getAuscultationPresets(string category)
  {
    try
    {
      List<string> lResult = mLanviviaManikinProxy.getAuscultationPresets(category);
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return null;
  }

  public virtual int getTrendLength(int trendID)
  {
    try
    {
      int lResult = mLanviviaManikinProxy.getTrendLength(trendID);
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return -1;
  }

  public virtual int getTrendPlayedLength(int trendID)
  {
    try
    {
      int lResult = mLanviviaManikinProxy.getTrendPlayedLength(trendID);
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return -1;
  }

  public virtual bool isTrendRunning(int trendID)
  {
    try
    {
      bool lResult = mLanviviaManikinProxy.isTrendRunning(trendID);
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return false;
  }

  public virtual void startHandler(string handlerName, string path)
  {
    try
    {
      mLanviviaManikinProxy.startHandler(handlerName, path);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  public virtual void stopHandler(string handlerName, string path)
  {
    try
    {
      mLanviviaManikinProxy.stopHandler(handlerName, path);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  public virtual void startTrend(int trendID)
  {
    try
    {
      mLanviviaManikinProxy.startTrend(trendID);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  public virtual void stopTrend(int trendID)
  {
    try
    {
      mLanviviaManikinProxy.stopTrend(trendID);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  public virtual void restartTrend(int trendID)
  {
    try
    {
      mLanviviaManikinProxy.restartTrend(trendID);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  public virtual void pauseTrend(int trendID)
  {
    try
    {
      mLanviviaManikinProxy.pauseTrend(trendID);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  public virtual void resumeTrend(int trendID)
  {
    try
    {
      mLanviviaManikinProxy.resumeTrend(trendID);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  public virtual void pauseAllTrends()
  {
    try
    {
      mLanviviaManikinProxy.pauseAllTrends();
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }

  }

  public virtual void resumeAllTrends()
  {
    try
    {
      mLanviviaManikinProxy.resumeAllTrends();
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  public virtual int addTrendFromClient(string trendNameFullPath)
  {
    try
    {
      int lResult = mLanviviaManikinProxy.addTrendFromClient(trendNameFullPath);
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return -1;
  }

  public virtual bool isScenarioUsingNewUserConvention()
  {
    try
    {
      // The mode queries below read the proxy into a local and return their default quietly when
      // there is none. Methods such as isBleedingSession use the field directly, so there a
      // missing proxy is reported as an exception before the default is returned.
      LanviviaManikinProxy lLanviviaManikinProxy = mLanviviaManikinProxy;
      if (null != lLanviviaManikinProxy)
      {
        bool lResult = lLanviviaManikinProxy.isScenarioUsingNewUserConvention();
        return lResult;
      }
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return false;
  }

  public virtual int isScenarioUsingNewUserConvention_ReturningErrorCode()
  {
    try
    {
      LanviviaManikinProxy lLanviviaManikinProxy = mLanviviaManikinProxy;
      if (null != lLanviviaManikinProxy)
      {
        // Gives -1 both when there is no proxy and after an exception.
        int lResult = lLanviviaManikinProxy.isScenarioUsingNewUserConvention_ReturningErrorCode();
        return lResult;
      }
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return -1;
  }

  public virtual bool isInAutoModeAndNotStartingScenario()
  {
    try
    {
      LanviviaManikinProxy lLanviviaManikinProxy = mLanviviaManikinProxy;
      if (null != lLanviviaManikinProxy)
      {
        bool lResult = lLanviviaManikinProxy.isInAutoModeAndNotStartingScenario();
        return lResult;
      }
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return false;
  }

  public virtual int isInAutoModeAndNotStartingScenario_ReturningErrorCode()
  {
    try
    {
      LanviviaManikinProxy lLanviviaManikinProxy = mLanviviaManikinProxy;
      if (null != lLanviviaManikinProxy)
      {
        int lResult = lLanviviaManikinProxy.isInAutoModeAndNotStartingScenario_ReturningErrorCode();
        return lResult;
      }
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return -1;
  }
  
  public virtual ExecutionMode getExecutionMode()
  {
    try
    {
      LanviviaManikinProxy lLanviviaManikinProxy = mLanviviaManikinProxy;
      if (null != lLanviviaManikinProxy)
      {
        ExecutionMode lExecutionMode = lLanviviaManikinProxy.getExecutionMode();
        return lExecutionMode;
      }
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    // UNKNOWN covers both a missing proxy and a failed call.
    return ExecutionMode.UNKNOWN;
  }

  public virtual bool isBleedingSession()
  {
    try
    {
      bool lResult = mLanviviaManikinProxy.isBleedingSession();
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return false;
  }

  public virtual string[] getLabReport(string reportType)
  {
    try
    {
      string[] lResult = mLanviviaManikinProxy.getLabReport(reportType);
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return null;
  }

  public virtual bool removeUnprocessedLabReport(string reportId)
  {
    try
    {
      bool lResult = mLanviviaManikinProxy.removeUnprocessedLabReport(reportId);
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return false;
  }

  public virtual string[] getSavedSessionSummaryInfo()
  {
    try
    {
      string[] lResult = mLanviviaManikinProxy.getSavedSessionSummaryInfo();
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return null;
  }

  public virtual string[] getRunningTrends()
  {
    try
    {
      string[] lResult = mLanviviaManikinProxy.getRunningTrends();
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return null;
  }

  public virtual string[] getRunningHandlers()
  {
    try
    {
      string[] lResult = mLanviviaManikinProxy.getRunningHandlers();
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return null;
  }

  public virtual string[] getMonitorLayoutNames()
  {
    try
    {
      string[] lResult = mLanviviaManikinProxy.getMonitorLayoutNames();
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return null;
  }

  public virtual void setMonitorLayout(string layoutName)
  {
    try
    {
      mLanviviaManikinProxy.setMonitorLayout(layoutName);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  public virtual string[] getFilesInDirectory(string path, bool recursive, string filter)
  {
    try
    {
      string[] lResult = mLanviviaManikinProxy.getFilesInDirectory(path, recursive, filter);
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return null;
  }

  public virtual void registerClientInfo(ClientInfo clientInfo)
  {
    try
    {
      mLanviviaManikinProxy.registerClientInfo(clientInfo);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  public virtual ClientInfo[] getRegisteredClientInfos()
  {
    try
    {
      ClientInfo[] lResult = mLanviviaManikinProxy.getRegisteredClientInfos();
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return null;
  }

  public virtual BaseboardPacket[] BaseboardRead()
  {
    try
    {
      BaseboardPacket[] result = mLanviviaManikinProxy.BaseboardRead();
      return result;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return null;
  }

  public virtual void BaseboardWrite(byte classId, byte msgId, byte[] data)
  {
    try
    {
      mLanviviaManikinProxy.BaseboardWrite(classId, msgId, data);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  public virtual void BaseboardSetState(uint state, bool enable)
  {
    try
    {
      mLanviviaManikinProxy.BaseboardSetState(state, enable);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  public virtual uint BaseboardGetState()
  {
    try
    {
      // A failure gives 0.
      uint lResult = mLanviviaManikinProxy.BaseboardGetState();
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return 0;
  }

  public virtual void BaseboardSetReadTimeout(int timeout)
  {
    try
    {
      mLanviviaManikinProxy.BaseboardSetReadTimeout(timeout);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  
  public virtual void ChangeLogMarker(string id, int marker, int wording)
  {
    try
    {
      mLanviviaManikinProxy.ChangeLogMarker(id, marker, wording);
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
  }

  public virtual string getEventRegistrationData(EventRegistrationDataSet t)
  {
    try
    {
      string ret = mLanviviaManikinProxy.getEventRegistrationData(t);
      return ret;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return null;
  }
  
  public virtual int doEvent(EventRegistrationDataSet eventType, string @event)
  {
    try
    {
      // A failure gives -1.
      int lResult = mLanviviaManikinProxy.doEvent(eventType, @event);
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return -1;
  }

// init of communication

  public int processBufferedData()
  {
    try
    {
      // we are using a copy of the jobnamelist in the case that a scenario has finished
      // and calls addSubscription (i.e. startScenario() in the sim ui) in the processBufferedData(jobname) handler
      // this would result in a concurrent modification exception if using the original jobnamelist as the mJobNameList.Add(lKey) is called 
      // after this iteration, but before  mClientFacade.ProcessBufferedData(lJobName);

      List<string> lCopyOfJobNameList = new List<string>();
      lCopyOfJobNameList.AddRange(mJobNameList);
      
      foreach (string lJobName in lCopyOfJobNameList)
      {
        try
        {
          // Only InvalidOperationException is handled for each job. Any other exception leaves the
          // loop and is reported by the outer catch, and the remaining jobs are skipped.
          mClientFacade.ProcessBufferedData(lJobName);
        }
        catch (InvalidOperationException lException)
        {
          RPCWarningManager.get().reportException(lException);
        }
      }
    }
    catch (InvalidOperationException)
    {
       // Siehe kommentar oben; Also ist alles in Ordnung 
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    // The result is 0 whatever happened.
    return 0;
  }

  // used from foreign control !
  public void processBufferedData(Object sender, EventArgs eventData)
  {
    // Adapter with an event-handler signature; the sender and event data are ignored.
    processBufferedData();
  }

  // support callback after "Reconnect", in some cases the reconnect will start a process that needs the new connection
  public void SetOnReconnectCallback(LanviviaManikinProxy.OnReconnectDelegate onReconnect)
  {
    // Bound only to the current proxy, so it must be registered again after each startClient,
    // which creates a new proxy.
    if (mLanviviaManikinProxy != null && onReconnect != null)
    {
      mLanviviaManikinProxy.SetOnReconnectCallback(onReconnect);
    }
  }
	
	public virtual string GetServerTime()
  {
    try
    {
      string lResult = mLanviviaManikinProxy.GetServerTime();
      return lResult;
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return null;
  }
  
  public virtual bool IsConnected()
  {
    try
    {
      LanviviaManikinProxy lLanviviaManikinProxy = mLanviviaManikinProxy;
      if (null != lLanviviaManikinProxy)
      {
        // Reports the proxy's own connection flag, which is separate from the exception handling
        // client's IsConnected that stopClient and terminateClient check.
        bool lResult = lLanviviaManikinProxy.IsConnected;
        return lResult;
      }
    }
    catch (Exception lException)
    {
      RPCWarningManager.get().reportException(lException);
    }
    return false;
  }

// utilities

  string makeJobName(string aParameterListName, System.Enum aFormatter)
  {
    // A null list name gives null, which addSubscription turns into -1.
    if (null == aParameterListName)
      return null;

    // Concatenation uses the enum value's name, so BINARY gives a key such as "Vitals|BINARY".
    // subscriptionExists builds the same string inline, and the two must stay in step.
    string lJobName = aParameterListName + "|" + aFormatter;
    return lJobName;
  }

  string removeJobName(string jobName)
  {
    // Returns the text before the first bar. A name without a bar makes IndexOf return -1, and
    // Substring then throws.
    int lDivideIndex = jobName.IndexOf("|");

    return jobName.Substring(0, lDivideIndex);
  }
  
  
  /// <summary>
  /// Does nothing here. Dispose() calls it with true, so a subclass puts its cleanup into an
  /// override.
  /// </summary>
  protected virtual void Dispose(bool disposing)
  {
  }

  public void Dispose()
  {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

// background support

  private String mServerName;

  /// <summary>
  /// Null whenever the last startClient got no bare-data target; addSubscription and stopClient
  /// test it before use.
  /// </summary>
  private Uri mServerDataUri;
  /// <summary>
  /// Set from the start target before the connection attempt, so it keeps that value even when the
  /// start fails.
  /// </summary>
  private Uri mServerRpcUri;
  
  /// <summary>
  /// Part of every job key, so a new start with a different formatter changes the keys that
  /// addSubscription and subscriptionExists look for.
  /// </summary>
  private FormatterType mDataEncodingFormatter;
  
  private AliveData mServerAliveData;

// access to netdata librariies

  private ClientFacade mClientFacade;
  
  private ParameterManager mParameterManager;

// access to net rpc librariy
  
  private LanviviaManikinProxy mLanviviaManikinProxy;

// background memory

  private List<string> mJobNameList;

  /// <summary>
  /// Delegates of jobs saved by stopClient, keyed like mJobNameList. Only a start that is not a
  /// reconnect empties it.
  /// </summary>
  private Dictionary<string, DataPacketDelegate> mStoredJobs;

  /// <summary>
  /// Keyed by host name as given, so component lookups are case-sensitive, while "server" and
  /// "client" are matched in any casing.
  /// </summary>
  private SortedList<string, IGenericUserControl> mComponentsList;

  /// <summary>
  /// Set by sSet or by the first sGet and never cleared.
  /// </summary>
  private static NetClientManager sThis = null;
  
  private string mExceptionUri;
}
}
