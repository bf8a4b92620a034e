using System;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Configuration;
using System.Collections.Generic;
using System.Threading;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Text;

using NetCommonLib;
using NetDataLib;
using NetDataLib.Client;
using NetFileLib.Wcf.Client;

namespace NetRpcLib.Wcf.Client
{
    /// <summary>
    /// The actual class responsible for executing calls to the Server
    /// </summary>
    [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class LanviviaManikinProxy : ILanviviaClientCallback
    {
        private const double RPC_OPERATION_TIMEOUT = 20000;
        private const double RPC_LONG_OPERATION_TIMEOUT = 30000;
        private const double RPC_FILE_OPERATION_TIMEOUT = 160000;
        private const double RPC_OPERATION_CLOSING_TIMEOUT = 1000;
        private const int RPC_IS_CONNECTION_OK_UPDATED_SINCE2 = 1000;
        private const int MAX_ELAPSED_CALLTIME_BEFORE_TRACE = 1000;

        /// <summary>
        /// Overwritten from the config file on each connect. Until then, IsServerConnectionOk uses
        /// this 3000 ms value.
        /// </summary>
        private double _operationTimeout = 3000;

        /// <summary>
        /// The page size for GetParameterListEntries. A batch shorter than this marks the last
        /// page.
        /// </summary>
        private const int MAX_PARAMETER_LIST_ENTRIES_IN_ONE_BATCH = 1000; /* max 1000 names in a request */

        private DuplexChannelFactory<ILanviviaManikinService> mChannelFactory = null;
        private ILanviviaManikinService mLanviviaManikinServiceProxy = null;
        private FileTransferClient mFileTransferClient = null;

        private ClientFacade mClientFacade = null;
        private string mServerAddress = null;
        private ClientInfo mClientInfo = null;

        private OnReconnectDelegate onReconnect;
        private bool isConnected;

        private static double mOperationClosingTimeout = RPC_OPERATION_CLOSING_TIMEOUT;

        private double _longOperationTimeout = RPC_LONG_OPERATION_TIMEOUT;
        private int _isConnectionOkIfUpdatedSince = RPC_IS_CONNECTION_OK_UPDATED_SINCE2;

        /// <summary>
        /// When enough time has passed between calls, the proxy can move forwards on its own.
        /// The time since last call to the server is saved in this member.
        /// </summary>
        private DateTime lastContactWithServer = DateTime.Now;

        /// <summary>
        /// A delegate returning the value of an RPC call (or the value to return on error)
        /// </summary>
        private delegate T ReturnValueDelegate<T>();
               
        /// <summary>
        /// This class is needed because the RPC-proxy can't call the Proxy.IsServerConnectionOk(), 
        /// is has to call the method here, which decides wether or not the connection is ok
        /// </summary>
        /// <returns></returns>
        public bool IsServerConnectionOk()
        {
            // you can call an RPC method on a null pointer, and still get it to execute the function!
            if (this == null)
            {
                Reconnect();
                return false;
            }

            // An unconnected proxy always reports false and asks for a reconnect. It never probes
            // the server.
            if (!isConnected)
            {
                Reconnect();
                return false;
            }

            //... chech exception handling subsystem
            ExceptionHandlingClient exceptionHandlingClient = ExceptionHandlingClient.sGet();
            // A broken exception-handling connection also counts as a lost server connection, even
            // when the WCF channel itself is still open.
            if (exceptionHandlingClient.IsConnected() == false)
            {
                Reconnect();
                return false;
            }

            // if we're getting or setting parameters the server is busy and we know it is ok. Save the communication that is needed!
            TimeSpan tsSinceLastCall = DateTime.Now.Subtract(this.lastContactWithServer);

            //limit of _isConnectionOkIfUpdatedSince msec since last function call in which so we presume that the server is ok
            if (tsSinceLastCall < TimeSpan.FromMilliseconds(_isConnectionOkIfUpdatedSince))
            {
                return true;
            }

            bool isOk = false;
            bool done = false;

            // Runs the probe on a pool thread while this thread pumps Windows messages, so a slow
            // server does not freeze the UI. The wait ends only when the worker sets done in its
            // finally block.
            ThreadPool.QueueUserWorkItem(
                delegate(object data)
                {

                    try
                    {
                        lock (mLanviviaManikinServiceProxy)
                        {
                            ((IContextChannel)mLanviviaManikinServiceProxy).OperationTimeout = TimeSpan.FromMilliseconds(this._operationTimeout);
                            isOk = mLanviviaManikinServiceProxy.IsServerConnectionOk();
                        }
                    }
                    catch (Exception) 
                    {
                        isOk = false; 
                    }
                    finally
                    {
                        done = true;
                    }
                }
                );


            // The wait has no limit of its own. It ends only when the WCF call returns or throws,
            // which the operation timeout set above bounds at _operationTimeout milliseconds
            // (20000 by default) once the lock on the channel is free.
            while (!done)
            {
                Thread.Sleep(1);
                // DoEvents can run other UI handlers in the middle of this call, including ones
                // that call back into this proxy. Any code reached from here must tolerate
                // re-entry.
                Application.DoEvents();

            }

            // A failed or timed-out probe triggers Reconnect, which clears isConnected before
            // calling the delegate.
            if (!isOk)
                Reconnect();

            return isOk;
        }

        #region other methods

        /// <summary>
        /// Initializing the proxy (and connection)
        /// </summary>
        public LanviviaManikinProxy()
        {
            this.mClientFacade = ClientFacade.sGet();

            // These settings are read once, at construction. The operation timeouts are read again
            // on each connect.
            mOperationClosingTimeout = GetAppSettingOrDefault("rpcOperationClosingTimeout", RPC_OPERATION_CLOSING_TIMEOUT);
            _isConnectionOkIfUpdatedSince = (int)GetAppSettingOrDefault("isConnectionOkIfUpdatedSince", RPC_IS_CONNECTION_OK_UPDATED_SINCE2);
        }

        /// <summary>
        /// Finialize the proxy
        /// </summary>
        ~LanviviaManikinProxy()
        {
            // The finalizer runs on the finalizer thread, so this teardown can overlap with any
            // other use of the proxy. A proxy already disconnected (no channel factory left) is not
            // disconnected again: that would report the client's newer connection lost.
            if (mChannelFactory != null)
                DisconnectAll();
        }

        /// <summary>
		/// A delegate for the OnReconnect callback
		/// </summary>
		public delegate void OnReconnectDelegate();

        /// <summary>
        /// Next time a connection has to be made, try calling this method first.
        /// It might be able to save the connection.
        /// </summary>
        /// <param name="onReconnect">A delegate that must be set in order for the call to Reconnect() to have any effect</param>
        public void SetOnReconnectCallback(OnReconnectDelegate onReconnect)
        {
            // Without this callback Reconnect only clears isConnected and logs.
            this.onReconnect = onReconnect;
        }

        /// <summary>
		/// Call to check if we are connected
		/// </summary>
		public bool IsConnected
        {
            get
            {
                // Set only after a complete ConnectToServer; cleared by Reconnect and
                // DisconnectAll.
                return isConnected;
            }
        }

        /// <summary>
		/// Call to reconnect to server (if possible)
		/// </summary>
        public void Reconnect()
        {
            // The connection is marked lost even when no delegate is set. After that, every call
            // through makeRpcCall is skipped until ConnectToServer succeeds again.
            isConnected = false;
            if (onReconnect == null)
            {
                AddDataToLocalLog("OnReconnect delegate is not set");
                return;
            }
            AddDataToLocalLog("Reconnect() executed.");
            // The delegate runs on the calling thread, which can be the pool thread of a timed-out
            // call.
            onReconnect();
        }

        /// <summary>
        /// Support function for getting timeout values from config file
        /// </summary>
        private double GetAppSettingOrDefault(string settingName, double defaultValue)
        {
            String settingValue = ConfigurationManager.AppSettings[settingName];
            if (settingValue != null && settingValue.Length > 0)
            {			
                return Convert.ToDouble(settingValue);                
            }
            return defaultValue;
        }

        /// <summary>
		/// Connect to a Server using the RPC protocol
		/// </summary>
		public int ConnectToServer(string aServerRpcAddress, ClientType clientType)
        {
            // The address is stored before the empty check, so a failed or empty connect still
            // leaves the last requested address here.
            mServerAddress = aServerRpcAddress;
            // Any earlier connection is always torn down first, even when the new address is empty
            // and the method returns -1.
            DisconnectAll();

            if (aServerRpcAddress == null || aServerRpcAddress.Length == 0)
                return -1;

            // The timeouts are read again on each connect, so changes to the config file take
            // effect at the next reconnect.
            _operationTimeout = GetAppSettingOrDefault("rpcOperationTimeout", RPC_OPERATION_TIMEOUT);
            _longOperationTimeout = GetAppSettingOrDefault("rpcLongOperationTimeout", RPC_LONG_OPERATION_TIMEOUT);

            try
            {
                // connect
                Trace.WriteLine("LanviviaManikinProxy: Connecting to " + aServerRpcAddress);

                Uri rpcUri = new Uri(aServerRpcAddress);

                bool done = false;
                Exception exception = null;

                // Builds the channel on a pool thread while the UI keeps pumping messages. Any
                // exception is passed back through exception and rethrown on this thread, so one
                // catch handles every connect failure.
                ThreadPool.QueueUserWorkItem(
                    delegate(object data)
                    {

                        try
                        {
                            // Create proxy using DuplexChannelFactory to handle callbacks regarding parameter changes.
                            EndpointAddress endpointAddress = new EndpointAddress(aServerRpcAddress);
                            // Passing this as the InstanceContext is what routes server callbacks
                            // (parameter updates, exceptions) to the methods of this class.
                            InstanceContext context = new InstanceContext(this);
                            mChannelFactory = new DuplexChannelFactory<ILanviviaManikinService>(context, "LanviviaManikinService_" + rpcUri.Scheme.ToUpper(), endpointAddress);

                            // Create proxy for calling functions on server
                            mLanviviaManikinServiceProxy = mChannelFactory.CreateChannel(context, endpointAddress);

                            IContextChannel contextChannel = (IContextChannel)mLanviviaManikinServiceProxy;
                            contextChannel.OperationTimeout = TimeSpan.FromMilliseconds(_operationTimeout);

                            mClientInfo = new ClientInfo(clientType);
                            // Registration is the first call on the new channel. If it fails, the
                            // whole connect fails and everything is torn down again.
                            mLanviviaManikinServiceProxy.registerClientInfo(mClientInfo);
                        }
                        catch (Exception e)
                        {
                            exception = e;
                        }
                        finally
                        {
                            done = true;
                        }
                    }
                    );


                // As in IsServerConnectionOk, this wait is bounded only by the operation timeout
                // set on the channel before registerClientInfo.
                while (!done)
                {
                    Thread.Sleep(1);
                    Application.DoEvents();
                }

                if (exception != null)
                    throw exception;
            }
            catch (Exception ex)
            {
                DisconnectAll();
                AddDataToLocalLog("Exception when trying to connect to LanviviaManikinService: " + ex.Message);
                return -1;
            }

            try
            {
                mFileTransferClient = new FileTransferClient();

                double operationTimeout = GetAppSettingOrDefault("rpcFileOperationTimeout", RPC_FILE_OPERATION_TIMEOUT);

                string serverUri = Regex.Replace(aServerRpcAddress, @"\b.*://(?<host>.*):.\d*/(?<preaddress>.*)ManikinService(?<postaddress>.*)\b", "http://${host}:15023/${preaddress}FileTransferService${postaddress}");
                mFileTransferClient.ConnectToServer(serverUri, TimeSpan.FromMilliseconds(operationTimeout));
            }
            catch (Exception ex)
            {
                // A file-transfer failure also makes the whole connect fail and drops the RPC
                // channel that was just opened.
                DisconnectAll();
                AddDataToLocalLog("Exception when trying to connect to FileTransferService: " + ex.Message);
                return -1;
            }

            // The content filter is widened only after both services are connected. DisconnectAll
            // sets it back to 1u.
            mClientFacade.SetReceiveContentFilter(195u);

            // isConnected becomes true only here, after both connections succeeded. makeRpcCall
            // skips every call until then.
            isConnected = true;
            ExceptionHandlingClient.sGet().ReportNetworkConnected();
            // Seeds the freshness window, so an IsServerConnectionOk call right after connecting
            // does not send a probe.
            this.lastContactWithServer = DateTime.Now;

            return 0;
        }

        /// <summary>
		/// Remove all connected callbacks
		/// </summary>
		public void DisconnectAll()
        {
            // Cleared first, so calls made while the teardown is running are skipped by
            // makeRpcCall and SetException.
            isConnected = false;
            ExceptionHandlingClient.sGet().ReportNetworkException();
            mClientFacade.SetReceiveContentFilter(1u);

            if (mLanviviaManikinServiceProxy != null)
            {
                // Close LanviviaManikinProxy's proxy
                IChannel channel = (IChannel)mLanviviaManikinServiceProxy;
                Trace.WriteLine("LanviviaManikinProxy: Disconnecting.");
                try
                {
                    CommunicationState state = channel.State;
                    // A graceful Close is tried only on an open channel and is limited by
                    // mOperationClosingTimeout (1000 ms by default). Faulted or other states are
                    // aborted, because Close would throw on them.
                    if (state == CommunicationState.Opened)
                        channel.Close(TimeSpan.FromMilliseconds(mOperationClosingTimeout));
                    else
                        channel.Abort();
                }
                catch (Exception)
                {
                    // Abort is the fallback when Close throws or times out, so that the channel is
                    // always released.
                    channel.Abort();
                }
            }
            mLanviviaManikinServiceProxy = null;

            // disconnect control connection
            if (mChannelFactory != null)
            {
                try
                {
                    // The factory is closed after the channel that was created from it, with the
                    // same Close-or-Abort rule.
                    if (mChannelFactory.State == CommunicationState.Opened)
                        mChannelFactory.Close(TimeSpan.FromMilliseconds(mOperationClosingTimeout));
                    else
                        mChannelFactory.Abort();
                }
                catch (Exception)
                {
                    mChannelFactory.Abort();
                }
            }
            mChannelFactory = null;

            
            // Close FileTransferProxy for files
            if (mFileTransferClient != null)
            {
                // DisconnectAll is safe to call repeatedly: each part is null-checked and then set
                // to null.
                mFileTransferClient.DisconnectAll();
                mFileTransferClient = null;
            }
        }
        #endregion


        #region implementation of IDataReceiver interface that all proxies need

        /// <summary>
        /// Use this to send A LOCAL FILE to the server using the remoting protocol.
        /// Example: E:\Lanvivia\VBS\Script.VBS
        /// </summary>
        /// <param name="localFileName">Local filepath (source of the transfer)</param>
        /// <param name="remoteFileName">Server filepath: (class) property traffic.cInputPath </param>
        /// <returns></returns>
        public bool UploadFileAndWait(string localFileName, string remoteFileName)
        {
            try
            {
                return mFileTransferClient.UploadFileAndWait(localFileName, remoteFileName);
            }
            catch (Exception e)
            {
                ReportException(e, "UploadFileAndWait");
            }
            // Any failure, including a null mFileTransferClient before connecting, is reported
            // through ReportException, which also disconnects. false is then returned.
            return false;
        }

        public void UploadFile(string localFileName, string remoteFileName, FileTransferClient.FileTransferCompleteDelegate transferComplete, object data)
        {
            try
            {
                mFileTransferClient.UploadFile(localFileName, remoteFileName, transferComplete, data);
            }
            catch (Exception e)
            {
                ReportException(e, "UploadFile");
            }
        }

        /// <summary>
        /// Use this to fetch files from a place on the server using the remoting protocol
        /// </summary>
        /// <param name="remoteFileName">Server filepath: (class) property traffic.cOutputPath</param>
        /// <param name="localFileName">Local filepath (destination of the transfer)</param>
        /// <returns></returns>
        public bool DownloadFileAndWait(string remoteFileName, string localFileName)
        {
            try
            {
                return mFileTransferClient.DownloadFileAndWait(remoteFileName, localFileName);
            }
            catch (Exception e)
            {
                ReportException(e, "DownloadFileAndWait");
            }
            // Any failure is reported through ReportException, which also disconnects, and false
            // is returned.
            return false;
        }

        public void DownloadFile(string remoteFileName, string localFileName, FileTransferClient.FileTransferCompleteDelegate transferComplete, object data)
        {
            try
            {
                mFileTransferClient.DownloadFile(remoteFileName, localFileName, transferComplete, data);
            }
            catch (Exception e)
            {
                ReportException(e, "DownloadFile");
            }
        }
        #endregion


        #region implementation of ILanviviaManikinService interface... a manual rpc over wcf/http implementation
        public int AddSubscription(string aListeningUri, FormatterType aFormatterType, bool aSendOnChange, int aSendInterval, string aJobName, string aParameterListName, DataPacketDelegate aDataPacketDelegate)
        {
            // ** strnang to have int AddSubscription(string aListeningUri, FormatterType aFormatterType, int aTransport, bool aSendOnChange, int aSendInterval, string aJobName, string aParameterListName, DataPacketDelegate aDataPacketDelegate);
            // ** in ILanviviaManikinService where the callback delegate can't be serialized.
            int result = AddSubscription(aListeningUri, (int)aFormatterType, aSendOnChange, aSendInterval, aJobName, aParameterListName);
            // A negative server result is returned unchanged, and the local receive job is not
            // created.
            if (result < 0) // error
                return result;

            // The local receive job is created only after the server accepted the subscription. If
            // creating it fails, the server-side subscription is not removed.
            DataTransmitJob job = mClientFacade.AddReceiveJob(aListeningUri, aJobName, aDataPacketDelegate, true, aFormatterType);
            if (job != null)
            {
                // When packet loss is detected, ResendJob asks the server to resend the job.
                job.mNotifyWhenPackageLoss += new IncorrectPacketNo(ResendJob);
            }
            else result = -1;
            
            return result;
        }

        /// <summary>
        /// Fallback is -1, which AddSubscription above treats as an error.
        /// </summary>
        public int AddSubscription(string aListeningUri, int aFormatterType, bool aSendOnChange, int aSendInterval, string aJobName, string aParameterListName)
        {
            return this.makeRpcCall<int>(
                delegate()
                {
                    return -1; /* when error return -1 */
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.AddSubscription(aListeningUri, aFormatterType, aSendOnChange, aSendInterval, aJobName, aParameterListName);
                }, TimeoutLength.Default
            );
        }

            public ParameterListEntry[] GetParameterListEntries(string aParameterListName)
            {
                return this.makeRpcCall<ParameterListEntry[]>(
                    delegate()
                    {
                        return null; /* when error return null */
                    }, delegate()
                    {
                        List<ParameterListEntry> resultList = new List<ParameterListEntry>();
                        int numStreamed = 0;

                        // All pages run inside one makeRpcCall and under one timeout setting. A
                        // failure on any page discards the pages already received.
                        while (true)
                        {
                            // Pages through the list in batches of 1000. A short batch marks the
                            // end, so a list of exactly 3000 entries takes a fourth request, which
                            // returns an empty batch.
                            ParameterListEntry[] sortedPartialList = mLanviviaManikinServiceProxy.GetParameterListEntries(aParameterListName, numStreamed, MAX_PARAMETER_LIST_ENTRIES_IN_ONE_BATCH);
                            // A null batch from the server throws here. makeRpcCall then logs the
                            // error and returns null for the whole list.
                            resultList.AddRange(sortedPartialList);

                            /* then all data is fetched */
                            if (sortedPartialList.Length < MAX_PARAMETER_LIST_ENTRIES_IN_ONE_BATCH)
                                break;
                            else
                                numStreamed += MAX_PARAMETER_LIST_ENTRIES_IN_ONE_BATCH;
                        }

                        return resultList.ToArray();
                    }, TimeoutLength.Default
                );
            }

        public AliveData GetServerAliveData()
        {
            // Unlike makeRpcCall, this does not check isConnected, it keeps the timeout already
            // set on the channel, and any exception forces a full disconnect.
            if (mLanviviaManikinServiceProxy == null)
                return null;

            AliveData aliveData = null;

            try
            {
                // Reads the field again after the null check, so a DisconnectAll on another thread
                // between the check and this line can make the lock throw. That exception lands in
                // the catch below.
                lock (mLanviviaManikinServiceProxy)
                {

                    aliveData = mLanviviaManikinServiceProxy.GetServerAliveData();

                }
            }
            catch (Exception)
            {
                // The failure is reported and the connection dropped while holding the same lock
                // that ReportException uses.
                lock (this)
                {
                    ExceptionHandlingClient exceptionHandlingClient = ExceptionHandlingClient.sGet();
                    exceptionHandlingClient.ReportNetworkException();

                    DisconnectAll();
                }
                aliveData = null;
            }

            return aliveData;

        }

        // Begin: general handling of all calls in LanviviaManikinProxy.cs ILanviviaManikinService that are implemented in a standard way (lock, set proxy timeout value, try-catch, ....)
        private enum TimeoutLength { Default, Long };

        private string getNameOfDelegate(Delegate d)
        {
            // used by makeRpcCall to print name of calling function in logfile.
            string sd = d.Method.Name;
            // Extracts the name from the compiler-generated anonymous method name between the
            // leading '<' and the first '>'. For example, "<GetNewLockId>b__0" gives
            // "GetNewLockId". If the name contains no '>', this throws.
            return sd.Substring(1,sd.IndexOf(">") - 1);
        }

        /// <summary>
        /// Protected calls to server proxy made here. locks, handles unexpected cuts by automatically trying to reconnect, and sets timeouts.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="returnZero">Function that returns that value to return if anything unexpected happened.</param>
        /// <param name="returnRpcCall">RPC-call to execute, and save the result from</param>
        /// <param name="timeoutLength">Enumeration value: TimeoutLength.Default or TimeoutLength.Long. Set to use specific timeout length for this function since syncronists set to long operation sometimes.</param>
        /// <returns>Value returned by server or value returned by returnZero() if exception occurred</returns>
        private T makeRpcCall<T>(ReturnValueDelegate<T> returnZero, ReturnValueDelegate<T> returnRpcCall, TimeoutLength timeoutLength)
        {
            /* in case this is null because we were cleaning up. Do nothing, but try reconnecting to remove static flags in RemoteServerProxy.ts */
            if (this == null)
            {
                AddDataToLocalLog("<this> was null when calling function '" + getNameOfDelegate(returnRpcCall) + "'");
                return returnZero();
            }

            // save time doing useless rpc calls if connection is lost
            if (isConnected == false)
            {
                AddDataToLocalLog("Skipped call to '" + getNameOfDelegate(returnRpcCall) + "' because there is no connection yet");
                return returnZero();
            }

            // A null channel while isConnected is still true triggers a reconnect instead of a
            // NullReferenceException.
            if (mLanviviaManikinServiceProxy == null)
            {
                AddDataToLocalLog("Connection to server is null when calling '" + getNameOfDelegate(returnRpcCall) + "'. Trying to reconnect.");
                Reconnect();
                return returnZero();
            }

            /* check if channel is closed */
            IChannel c = (IChannel)mLanviviaManikinServiceProxy;
            CommunicationState e = c.State;

            // Any state other than Opened, for example Faulted, ends the call here with a
            // reconnect request.
            if (e != CommunicationState.Opened)
            {
                AddDataToLocalLog("Connection to server is not opened when calling '" + getNameOfDelegate(returnRpcCall) + "'. Trying to reconnect");
                Reconnect();
                return returnZero();
            }

            /* connection exists from this point */
            bool _retry = true;
            do
            {
                try
                {
                    int timeout;
                    // Locking on the channel object serializes calls through this wrapper, so the
                    // timeout set here stays in place while this call runs. GetServerAliveData
                    // locks on the same object.
                    lock (mLanviviaManikinServiceProxy)
                    {
                        /* Check if there is an open connection with a long timeout length */
                        if (timeoutLength == TimeoutLength.Default)
                            timeout = (int)_operationTimeout;
                        else
                            timeout = (int)_longOperationTimeout;

                        /* set time out length in milliseconds */
                        IContextChannel cContext = ((IContextChannel)mLanviviaManikinServiceProxy);
                        // OperationTimeout is shared by all users of the channel. It is set again
                        // on every call so that an earlier long-timeout call does not leak into
                        // this one.
                        cContext.OperationTimeout = TimeSpan.FromMilliseconds(timeout);

                        /* measure execution of rpc-call */
                        Stopwatch stopw = new Stopwatch();
                        stopw.Start();

                        /* make actual rpc-call */
                        T returnValue = returnRpcCall();
                        
                        /* count elapsed time */
                        stopw.Stop();
                        // Calls slower than 1000 ms are only logged; they still count as success.
                        if (stopw.ElapsedMilliseconds > MAX_ELAPSED_CALLTIME_BEFORE_TRACE)
                            AddDataToLocalLog("Calling function '" + getNameOfDelegate(returnRpcCall) + "' took " + stopw.ElapsedMilliseconds + " msec. This is a sign of a slow network connection or a too busy server.");


                        /* from now on we know that the server is ok, and just save the TCP advertisements and vague checking if server is ok */
                        lastContactWithServer = DateTime.Now;

                        return returnValue;
                    }
                }
                catch (FaultException<InvalidStateRetryException> )
                {
                    AddDataToLocalLog("Server busy (starting session) when calling function '" + getNameOfDelegate(returnRpcCall) + "'. Trying to call again.");
                    Thread.Sleep(500);
                }
                catch (FaultException<InvalidStateForgetException> )
                {
                    AddDataToLocalLog("Server busy (starting session) when calling function '" + getNameOfDelegate(returnRpcCall) + "'. Giving up.");
                    // Gives up without reconnecting, because the server answered and the channel
                    // is still usable.
                    break;
                }
                catch (TimeoutException)
                {
                    AddDataToLocalLog("Timeout when calling function '" + getNameOfDelegate(returnRpcCall) + "'. Trying to reconnect.");
                    Reconnect();
                    _retry = false;
                }
                catch (CommunicationObjectFaultedException ex)
                {
                    AddDataToLocalLog(ex.Message + ". When calling '" + getNameOfDelegate(returnRpcCall) + "''. Trying to reconnect.");
                    Reconnect();
                    _retry = false;
                }
                catch (Exception ex)
                {
                    AddDataToLocalLog(ex.GetType() + " when calling '" + getNameOfDelegate(returnRpcCall) + "': " + ex.Message);
                    _retry = false;
                }
            }
            while (_retry);

            return returnZero();

        }
        // End: general handling of all calls to server in ILanviviaManikinService

        /// <summary>
        /// Setting the time on the proxy
        /// </summary>
        public void SetServerTime(DateTime utcTime, DateTime localTime, int bias, DayLightInfo standardPeriod, DayLightInfo daylightSavingPeriod)
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false; /* when error return false */
                }, delegate()
                {
                    /* ok, make normal Rpc-call */
                    mLanviviaManikinServiceProxy.SetServerTime(utcTime, localTime, bias, standardPeriod, daylightSavingPeriod);
                    return true;

                }, TimeoutLength.Default
                );
        }

        /// <summary>
        /// Not possible because of limit on data size in WCF (memory intensive if you follow the process in TcpSimPrimitve...)
        /// </summary>
        /// <param name="aParameterListName"></param>
        /// <param name="start"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public ParameterListEntry[] GetParameterListEntries(string aParameterListName, int start, int count)
        {
            return this.makeRpcCall<ParameterListEntry[]>(
                delegate()
                {
                    return null; /* when error return null */
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.GetParameterListEntries(aParameterListName, start, count);
                }, TimeoutLength.Default
            );
        }

        public VariantData[] AddParameterToSubscription(string aParameterListName, string aParameterName, int aParameterType, int aChangeBehavior)
		{
            VariantData[] varData = this.makeRpcCall<VariantData[]>(
                delegate()
                {
                    return null; /* when error return null */
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.AddParameterToSubscription(aParameterListName, aParameterName, aParameterType, aChangeBehavior);
                }, TimeoutLength.Default
            );
            // A null here means the call failed or the server returned null; both are logged the
            // same way.
            if (varData == null)
            {
                this.AddDataToLocalLog(string.Format("LanviviaManikinProxy.AddParameterToSubscription() returned null for parameter '{0}' in list '{1}'", aParameterName, aParameterListName));
            }
            return varData;
        }

        public int RemoveSubscription(string aJobName, string aListeningUri)
        {
            return this.makeRpcCall<int>(
                delegate()
                {
                    // A fallback of 0 is also what the server returns for a normal result, so the
                    // two cannot be told apart.
                    return 0; /* when error return 0 */
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.RemoveSubscription(aJobName, aListeningUri);
                }, TimeoutLength.Default
            );
        }


        public string GetParameterValue(string aParameterName, int aParameterType)
        {
            return this.makeRpcCall<string>(
                delegate()
                {
                    return ""; /* when error return an empty string */
                }, delegate()
                {
                    /* normal rpc-call */
                    string sPSB64 = mLanviviaManikinServiceProxy.GetParameterValue(aParameterName, aParameterType);

                    /* Convert Base64 back to bytes, and to unicode string (allowes international characters) */
                    byte[] sPSBytes = Convert.FromBase64String(sPSB64);
                    return DataSerialization.DefaultEncoding.GetString(sPSBytes);
                }, TimeoutLength.Default
            );
        }


        public int SetParameterValue(string aParameterName, int aParameterType, string aParameterValue)
        {
            return this.makeRpcCall<int>(
                delegate()
                {
                    // A fallback of 0 is the same as the server's success code, so a failed call
                    // looks like success to the caller.
                    return 0; /* function returns an int */
                }, delegate()
                {
                    /* Convert unicode string to bytes, and then to base64 */
                    byte[] sPSBytes = DataSerialization.DefaultEncoding.GetBytes(aParameterValue);
                    string sPSB64 = Convert.ToBase64String(sPSBytes);

                    return mLanviviaManikinServiceProxy.SetParameterValue(aParameterName, aParameterType, sPSB64);
                }, TimeoutLength.Default
            );
        }

        /// <summary>
        /// Set synchronous parameter Returns
        /// 0 if no errors
        /// 1 not allowed to set parameter from client
        /// 2 parameter with that ID does not exist
        /// 3 parameter not initilized
        /// 4 does not have synchronous booleans
        /// 5 parameter name is ambigous
        /// </summary>
        /// <param name="aParameterName"></param>
        /// <param name="aParameterType"></param>
        /// <param name="aParameterValue"></param>
        /// <returns></returns>
        public int SetParameterValueSynchronous(string aParameterName, int aParameterType, string aParameterValue)
        {
            return this.makeRpcCall<int>(
                delegate()
                {
                    // Here too the fallback 0 is indistinguishable from the documented "no errors"
                    // result.
                    return 0; /* function returns an int */
                }, delegate()
                {
                    /* Convert unicode string to bytes, and then to base64 */
                    byte[] sPSBytes = DataSerialization.DefaultEncoding.GetBytes(aParameterValue);
                    string sPSB64 = Convert.ToBase64String(sPSBytes);

                    return mLanviviaManikinServiceProxy.SetParameterValueSynchronous(aParameterName, aParameterType, sPSB64);
                }, TimeoutLength.Default
            );
        }

        /// <summary>
        /// Syncronization functions
        /// </summary>
        /// <returns></returns>
        public int GetNewLockId()
        {
            return this.makeRpcCall<int>(
                delegate()
                {
                    return 0; /* when error */
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.GetNewLockId();
                }, TimeoutLength.Default
            );
        }

        public void ResendJob(string aJobName)
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    mLanviviaManikinServiceProxy.ResendJob(aJobName);
                    return true;
                }, TimeoutLength.Default
            );
        }


        public double ConvertTemperature(double aIn)
        {
            return this.makeRpcCall<double>(
                delegate()
                {
                    return 0; /* when error */
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.ConvertTemperature(aIn);
                }, TimeoutLength.Default
            );
        }

        public void ResendParameterValue(string aParameterId, int aParameterType)
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    mLanviviaManikinServiceProxy.ResendParameterValue(aParameterId, aParameterType);
                    return true;
                }, TimeoutLength.Default
            );
        }

        /// <summary>
        /// This bypasses makeRpcCall: no lock, no timeout reset and no reconnect. Every failure is
        /// swallowed, and the result is always 0.
        /// </summary>
        public long SetException(ExceptionData exData)
        {
            try
            {
                if (isConnected == false)
                {
                    /* Silently fail, and save the calling thread some time */
                    return (0);
                }

                /* trace exceptions to server */
                mLanviviaManikinServiceProxy.SetException(exData);
            }
            catch (Exception)
            {
            }

            return (0);
        }


        public void traceParameter(string aParameterId, int aParameterType, bool traceOn)
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    mLanviviaManikinServiceProxy.traceParameter(aParameterId, aParameterType, traceOn);
                    return true;
                }, TimeoutLength.Default
            );
        }

        /*
         * RPC - easy call functions ...
         */
        public bool easyGetBool(string aId, string aLocation)
        {
            return this.makeRpcCall<bool>(
                delegate()
                {
                    return false; /* function returns a boolean */
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.easyGetBool(aId, aLocation);
                }, TimeoutLength.Default
            );

        }

        public int easyGetInt(string aId, string aLocation)
        {
            return this.makeRpcCall<int>(
                delegate()
                {
                    return 0; /* function returns an int */
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.easyGetInt(aId, aLocation);
                }, TimeoutLength.Default
            );

        }

        public double easyGetDouble(string aId, string aLocation)
        {
            return this.makeRpcCall<double>(
                delegate()
                {
                    return 0; /* function returns a double */
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.easyGetDouble(aId, aLocation);
                }, TimeoutLength.Default
            );

        }

        public string easyGetGString(string aId, string aLocation)
        {
            return this.makeRpcCall<string>(
                delegate()
                {
                    return ""; /* function returns an empty string */
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.easyGetGString(aId, aLocation);
                }, TimeoutLength.Default
            );

        }

        /// <summary>
        /// For the WebLANVIVIA project. Important since we need events to be logged without referring to xml-files
        /// Event classes on server generates new XML-tags.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="description"></param>
        /// <param name="xmltag"></param>
        /// <param name="priority"></param>
        /// <param name="data"></param>
        public void manuallyAddEvent(string e, string description, string xmltag, int priority, string data)
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    mLanviviaManikinServiceProxy.manuallyAddEvent(e, description, xmltag, priority, data);
                    return true;
                }, TimeoutLength.Default
            );
        }

        public void manuallyAddEventWithUnitValue(string e, string description, string xmltag, int priority, string value, string unit)
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    mLanviviaManikinServiceProxy.manuallyAddEventWithUnitValue(e, description, xmltag, priority, value, unit);
                    return true;
                }, TimeoutLength.Default
            );
        }

        public void manuallyAddEventWithParams(string e, string description, string xmltag, int priority, Dictionary<string, string> parameters)
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    mLanviviaManikinServiceProxy.manuallyAddEventWithParams(e, description, xmltag, priority, parameters);
                    return true;
                }, TimeoutLength.Default
            );
        }

        public bool startScenario(string aScenarioName, string aUserId, string aProfileName, string aClientMasterId)
        {
            return this.makeRpcCall<bool>(
                delegate()
                {
                    /* to many places to catch this, but it would be possible to servertime = 0 when error */
                    return false;
                }, delegate()
                {
                    // Uses the long timeout (30000 ms by default) because starting a scenario can
                    // take a long time.
                    mLanviviaManikinServiceProxy.startScenario(aScenarioName, aUserId, aProfileName, aClientMasterId);
                    return true;
                }, TimeoutLength.Long
            );
        }

        public void restartScenario(string aUserId, string aClientMasterId)
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    mLanviviaManikinServiceProxy.restartScenario(aUserId, aClientMasterId);
                    return true;
                }, TimeoutLength.Default
            );
        }

        public void restartPatient(string aClientMasterId)
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    mLanviviaManikinServiceProxy.restartPatient(aClientMasterId);
                    return true;
                }, TimeoutLength.Default
            );
        }

        public void restartDebrief(string aDebriefName, string aUserId, string aProfileName, string aClientMasterId, int aRestartTime)
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {

                    /* No need to call the server to stop debrief if our remoting or exception handling connection is broken (this also triggers reconnect based on return values from Sim-tcp) */
                    ExceptionHandlingClient exceptionHandlingClient = ExceptionHandlingClient.sGet();
                    // If this returns false, the call was never made. makeRpcCall still treats it
                    // as a success and refreshes lastContactWithServer.
                    if (exceptionHandlingClient.IsConnected() == false)
                        return false;

                    mLanviviaManikinServiceProxy.restartDebrief(aDebriefName, aUserId, aProfileName, aClientMasterId, aRestartTime);

                    return true;
                }, TimeoutLength.Default
            );
        }

        /// <summary>
        /// A delegate for the async callback
        /// </summary>
        private delegate void addMediaActionWorkerDelegate(MediaAction mA, MediaAction.MediaType type);
        public void addMediaAction(MediaAction mA, MediaAction.MediaType type)
        {
            // fix WebLANVIVIA slowness problems by call with BeginInvoke/EndInvoke because RPC-call is executed on all mediaActionListeners on server, and so is a very time consuming call... may stop.
            addMediaActionWorkerDelegate addMediaActionWorkerDelegateObj = addMediaActionWorker;
            // Runs asynchronously and is never ended with EndInvoke, so the caller gets no result
            // or error. Failures only show in the local log.
            addMediaActionWorkerDelegateObj.BeginInvoke(mA, type, null, null);
        }

        public void addMediaActionWorker(MediaAction mA, MediaAction.MediaType type)
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    mLanviviaManikinServiceProxy.addMediaAction(mA, type);
                    return true;
                }, TimeoutLength.Default
            );
        }

        public bool updateDelayedMediaAction(MediaActionUpdate mA, MediaAction.MediaType type)
        {
            return this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.updateDelayedMediaAction(mA, type);
                }, TimeoutLength.Default
            );
        }

        public void orderVenousBloodTest(int panels, int[] individualLabs)
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    mLanviviaManikinServiceProxy.orderVenousBloodTest(panels, individualLabs);
                    return true;
                }, TimeoutLength.Default
            );
        }

        public MediaAction[] getMedia(MediaAction.MediaType type)
        {
            return this.makeRpcCall<MediaAction[]>(
                delegate()
                {
                    // The list calls return an empty array on failure, so callers never get null
                    // from them.
                    return new MediaAction[0];
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.getMedia(type);
                }, TimeoutLength.Default
            );
        }

        public MediaAction[] getMediaDelayed(MediaAction.MediaType type)
        {
            return this.makeRpcCall<MediaAction[]>(
                delegate()
                {
                    return new MediaAction[0];
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.getMediaDelayed(type);
                }, TimeoutLength.Default
            );
        }

        public PendingRFID getCurrentRFIDTag()
        {
            return this.makeRpcCall<PendingRFID>(
                delegate()
                {
                    // The fallback is a default-constructed PendingRFID, not null.
                    return new PendingRFID();
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.getCurrentRFIDTag();
                }, TimeoutLength.Default
            );
        }

        public void setNumericParameter(int numId, int val1, int val2, int val3, int minutes, int trendshape)
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    mLanviviaManikinServiceProxy.setNumericParameter(numId, val1, val2, val3, minutes, trendshape);
                    return true;
                }, TimeoutLength.Default
            );
        }

        public void setECG31(EcgAction aEcgData)
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {

                    mLanviviaManikinServiceProxy.setECG31(aEcgData);
                    return true;
                }, TimeoutLength.Default
            );
        }

        /// <summary>
        /// This function makes sure that we have the correct shared meory map locations on the server before,
        /// syncronizing the values. This is done through the arguments to PatientDescription.
        /// </summary>
        /// <param name="aRunning">Decides if related .txt-files have to be flushed (it does come some "overplot")</param>
        /// <returns></returns>
        public EcgAction syncECGDataStructs(bool aRunning)
        {
            return this.makeRpcCall<EcgAction>(
                delegate()
                {
                    // The fallback is a default-constructed EcgAction, not null.
                    return new EcgAction(); /* function returns an EcgAction */
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.syncECGDataStructs(aRunning);
                }, TimeoutLength.Default
            );
        }

        public void SetWaitEcgData(EcgAction aWaitEcgData)
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    mLanviviaManikinServiceProxy.SetWaitEcgData(aWaitEcgData);
                    return true;
                }, TimeoutLength.Default
            );
        }

        public PatientDescription[] getPatients()
        {
            return this.makeRpcCall<PatientDescription[]>(
                delegate()
                {
                    return new PatientDescription[0];
                }, delegate()
                {
                    // Uses the long timeout for the patient list.
                    return mLanviviaManikinServiceProxy.getPatients();
                }, TimeoutLength.Long
            );
        }

        public void startPatient(string aPatientName, string aProfileName, string aClientMasterId)
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    mLanviviaManikinServiceProxy.startPatient(aPatientName, aProfileName, aClientMasterId);
                    return true;
                }, TimeoutLength.Default
            );
        }

        public int getSimulationID()
        {
            return this.makeRpcCall<int>(
                delegate()
                {
                    return 0; /* when error, function returns an int */
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.getSimulationID();
                }, TimeoutLength.Default
            );
        }

        public ModelControlVariable[] getModelControlVariables()
        {
            return this.makeRpcCall<ModelControlVariable[]>(
                delegate()
                {
                    return new ModelControlVariable[0];
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.getModelControlVariables();
                }, TimeoutLength.Default
            );
        }

        public DrugAdminInfo[] getDrugAdminInfo()
        {
            return this.makeRpcCall<DrugAdminInfo[]>(
                delegate()
                {
                    return new DrugAdminInfo[0];
                }, delegate()
                {
                    // Uses the long timeout for the drug information list.
                    return mLanviviaManikinServiceProxy.getDrugAdminInfo();
                }, TimeoutLength.Long
            );
        }

        public bool administerDrug(DrugAdministration drugAdmin)
        {
            return this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.administerDrug(drugAdmin);
                }, TimeoutLength.Default
            );
        }

        public bool endDrugAdministration(int indexKey)
        {
            return this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.endDrugAdministration(indexKey);
                }, TimeoutLength.Default
            );
        }

        /// <summary>
        /// Change the administration rate (in ml/h) of an administered drug
        /// </summary>
        /// <param name="indexKey">Index key referencing the running administration</param>
        /// <param name="newRate">New rate (ml/h)</param>
        /// <param name="newCapTotal">New total amount</param>
        /// <param name="putOnHold">Set to true to put drug adminstration on hold, false otherwise</param>
        /// <returns>True if rate was changed</returns>
        public bool changeDrugAdministration(int indexKey, double newRate, double newCapTotal, bool putOnHold)
        {
            return this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.changeDrugAdministration(indexKey, newRate, newCapTotal, putOnHold);
                }, TimeoutLength.Default
            );
        }

        public InfusionInfo[] getActiveInfusions()
        {
            return this.makeRpcCall<InfusionInfo[]>(
                delegate()
                {
                    return new InfusionInfo[0];
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.getActiveInfusions();
                }, TimeoutLength.Default
            );
        }

        public NebulizerInfo[] getActiveNebulizers()
        {
            return this.makeRpcCall<NebulizerInfo[]>(
                delegate()
                {
                    return new NebulizerInfo[0];
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.getActiveNebulizers();
                }, TimeoutLength.Default
            );
        }

        public DermalInfo[] getActiveDermals()
        {
            return this.makeRpcCall<DermalInfo[]>(
                delegate()
                {
                    return new DermalInfo[0];
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.getActiveDermals();
                }, TimeoutLength.Default
            );
        }
        
        public ProbableEvent[] getProbableEvents()
        {
            return this.makeRpcCall<ProbableEvent[]>(
                delegate()
                {
                    return new ProbableEvent[0];
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.getProbableEvents();
                }, TimeoutLength.Default
            );
        }

        public void doProbableEvent(string eventName)
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    mLanviviaManikinServiceProxy.doProbableEvent(eventName);
                    return true;
                }, TimeoutLength.Default
            );
        }

        public List<string> getAuscultationPresets(string category)
        {
            return this.makeRpcCall<List<string>>(
                delegate()
                {
                    return new List<string>();
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.getAuscultationPresets(category);
                }, TimeoutLength.Default
            );
        }

        public int getElapsedScenarioTime()
        {
            return this.makeRpcCall<int>(
                delegate()
                {
                    return 0; /* function returns an int */
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.getElapsedScenarioTime();
                }, TimeoutLength.Default
            );
        }

        public int getTrendLength(int trendID)
        {
            return this.makeRpcCall<int>(
                delegate()
                {
                    return 0; /* function returns an int */
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.getTrendLength(trendID);
                }, TimeoutLength.Default
            );
        }

        public int getTrendPlayedLength(int trendID)
        {
            return this.makeRpcCall<int>(
                delegate()
                {
                    return 0; /* function returns an int */
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.getTrendPlayedLength(trendID);
                }, TimeoutLength.Default
            );
        }

        public bool isTrendRunning(int trendID)
        {
            return this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.isTrendRunning(trendID);
                }, TimeoutLength.Default
            );
        }

        public void startHandler(string handlerName, string path)
		{
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    mLanviviaManikinServiceProxy.startHandler(handlerName, path);
                    return true;
                }, TimeoutLength.Default
            );
        }

        public void stopHandler(string handlerName, string path)
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    mLanviviaManikinServiceProxy.stopHandler(handlerName, path);
                    return true;
                }, TimeoutLength.Default
            );
        }

        public void startTrend(int trendID)
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    mLanviviaManikinServiceProxy.startTrend(trendID);
                    return true;
                }, TimeoutLength.Default
            );
        }

        public void stopTrend(int trendID)
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    mLanviviaManikinServiceProxy.stopTrend(trendID);
                    return true;
                }, TimeoutLength.Default
            );
        }

        public void restartTrend(int trendID)
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    mLanviviaManikinServiceProxy.restartTrend(trendID);
                    return true;
                }, TimeoutLength.Default
            );
        }

        public void pauseTrend(int trendID)
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    mLanviviaManikinServiceProxy.pauseTrend(trendID);
                    return true;
                }, TimeoutLength.Default
            );
        }

        public void resumeTrend(int trendID)
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    mLanviviaManikinServiceProxy.resumeTrend(trendID);
                    return true;
                }, TimeoutLength.Default
            );
        }

        public void pauseAllTrends()
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    mLanviviaManikinServiceProxy.pauseAllTrends();
                    return true;
                }, TimeoutLength.Default
            );
        }

        public void resumeAllTrends()
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    mLanviviaManikinServiceProxy.resumeAllTrends();
                    return true;
                }, TimeoutLength.Default
            );
        }

        public int addTrendFromClient(string trendNameFullPath)
        {
            return this.makeRpcCall<int>(
                delegate()
                {
                    return 0;
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.addTrendFromClient(trendNameFullPath);
                }, TimeoutLength.Default
            );
        }

        public bool isScenarioUsingNewUserConvention()
        {
            return this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.isScenarioUsingNewUserConvention();
                }, TimeoutLength.Default
            );
        }

        public int isScenarioUsingNewUserConvention_ReturningErrorCode()
        {
            return this.makeRpcCall<int>(
                delegate()
                {
                    return -1; /* when error return -1 */
                }, delegate()
                {
                    // Maps the server bool to 0 or 1, so -1 can only mean that the call failed.
                    if (mLanviviaManikinServiceProxy.isScenarioUsingNewUserConvention() == false)
                        return 0;
                    else
                        return 1;
                }, TimeoutLength.Default
            );
        }

        public bool isInAutoModeAndNotStartingScenario()
        {
            return this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.isInAutoModeAndNotStartingScenario();
                }, TimeoutLength.Default
            );
        }

        public int isInAutoModeAndNotStartingScenario_ReturningErrorCode()
        {
            return this.makeRpcCall<int>(
                delegate()
                {
                    return -1; /* when error return -1 */
                }, delegate()
                {
                    // Maps the server bool to 0 or 1, so -1 can only mean that the call failed.
                    if (mLanviviaManikinServiceProxy.isInAutoModeAndNotStartingScenario() == false)
                        return 0;
                    else
                        return 1;
                }, TimeoutLength.Default
            );
        }

        public ExecutionMode getExecutionMode()
        {
            return this.makeRpcCall<ExecutionMode>(
                delegate()
                {
                    /* when error return an invalid mode */
                    return ExecutionMode.UNKNOWN;
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.getExecutionMode();
                }, TimeoutLength.Default
            );
        }

        public bool isBleedingSession()
        {
            return this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.isBleedingSession();
                }, TimeoutLength.Default
            );
        }

        public string[] getLabReport(string reportType)
        {
            return this.makeRpcCall<string[]>(
                delegate()
                {
                    return new string[0];
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.getLabReport(reportType);
                }, TimeoutLength.Default
            );
        }

        public bool removeUnprocessedLabReport(string reportId)
		{
            return this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.removeUnprocessedLabReport(reportId);
                }, TimeoutLength.Default
            );
        }

        /// <summary>
        /// Returns the AmbulanceSimulate/SavedSessionSummaryInfo.txt. Create it on Server through TCP-rpc before using it. Added 2015-03-03. 
        /// Use aLanviviaManikinProxyWrapper.Service.DelegateTcpFunctionCall("show(\"SaveSessionSummaryInfo\", \"\");", -1, ""); to create the file.
        /// </summary>
        /// <returns>Array with all strings in SavedSessionSummaryInfo.txt, null if unable to read file.</returns>
        public string[] getSavedSessionSummaryInfo()
        {
            return this.makeRpcCall<string[]>(
                delegate()
                {
                    return new string[0];
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.getSavedSessionSummaryInfo();
                }, TimeoutLength.Default
            );
        }

        /// <summary>
        /// Returns the current list of all running trenders in Cr2 as an array with strings
        /// </summary>
        /// <returns>Array with all running trenders, returns null if function fails - should not happen (else it is a vbs-error in show trenders function on server)</returns>
        public string[] getRunningTrends()
        {
            return this.makeRpcCall<string[]>(
                delegate()
                {
                    return new string[0];
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.getRunningTrends();
                }, TimeoutLength.Default
            );
        }

        /// <summary>
        /// Returns the current list of all running handlers in Cr2 as an array with strings
        /// </summary>
        /// <returns>Array with all running trenders, returns null if function fails</returns>
        public string[] getRunningHandlers()
        {
            return this.makeRpcCall<string[]>(
                delegate()
                {
                    return new string[0];
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.getRunningHandlers();
                }, TimeoutLength.Default
            );
        }

        public string[] getMonitorLayoutNames()
        {
            return this.makeRpcCall<string[]>(
                delegate()
                {
                    return new string[0];
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.getMonitorLayoutNames();
                }, TimeoutLength.Default
            );
        }

        public void setMonitorLayout(string layoutName)
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    mLanviviaManikinServiceProxy.setMonitorLayout(layoutName);
                    return true;
                }, TimeoutLength.Default
            );
        }

        public string getEventRegistrationData(EventRegistrationDataSet dataset)
        {
            return this.makeRpcCall<string>(
                delegate()
                {
                    return ""; /* function returns an empty string */
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.getEventRegistrationData(dataset);
                }, TimeoutLength.Default
            );
        }

        /// <summary>
        /// Send an event to the eventlogger service (with some interpretation on the server) to visually log "doing something" in the web-interface. Parameters added to the enum: EventRegistrationDataSet (defined in NetCommonLib). eventType available: 
        /// hands, blood, breath, protection, talk, grabbing, brain, eyes, pulse, voice, temperature
        /// </summary>
        /// <param name="dataset">data about the event</param>
        /// <param name="eventType">type of event to log</param>
        /// <returns></returns>
        public int doEvent(EventRegistrationDataSet dataset, string eventType)
        {
            return this.makeRpcCall<int>(
                delegate()
                {
                    return 0; /* function returns an int */
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.doEvent(dataset, eventType);
                }, TimeoutLength.Default
            );
        }

        private void AddDataToLocalLog(string message)
        {
            ClientWarningManager.get().addDataToLocalLog("LanviviaManikinProxy: " + message);
        }

        private void ReportTrace(string message)
        {
            ClientWarningManager.get().reportTrace("LanviviaManikinProxy: " + message);
        }

        private void ReportException(Exception ex, string message)
        {
            // stop traffic in static class instances, if this method was loaded before the class instance RemoteProxy.ts was initialized (which results in a null pointer)
            if (this == null)
            {
                ClientWarningManager.get().reportException(ex, "LanviviaManikinProxy: <this> was null: " + message + " - " + ex.Message);
                return;
            }

            // Locks on this, the same lock as the failure path in GetServerAliveData.
            lock (this)
            {
                ExceptionHandlingClient exceptionHandlingClient = ExceptionHandlingClient.sGet();
                exceptionHandlingClient.ReportNetworkException();

                DisconnectAll();

                ClientWarningManager.get().reportException(ex, "LanviviaManikinProxy: " + message);
            }
        }
        #endregion

        #region LanviviaManikin-callbacks

        // Server uses a callback method on specific parameters. Original signature: void NotifyNewException(LanviviaClient aClient, ExceptionData aData);
        public void NotifyNewException(ExceptionData exData)
        {
            // Server-pushed exceptions go to the local exception handling. lastContactWithServer
            // is not refreshed here.
            ExceptionHandling exHandling = ExceptionHandlingClient.sGet();
            exHandling.ReportReceivedException(exData);
        }

        public void NotifyValueHasChanged(string aParameterId, int aParameterType, string aParameterValue)
        {
            // The callback is accepted so the contract is satisfied, but the data is only logged.
            AddDataToLocalLog("Callback from server received, but no code prepared to process data!");
        }

        #endregion

        #region dataPacket

        public void ParameterListUpdate(DataPacket aPacket)
        {
            // Incoming data also counts as contact, so a steady stream keeps IsServerConnectionOk
            // from sending probes.
            this.lastContactWithServer = DateTime.Now;
            mClientFacade.ProcessReceivedPacket(aPacket, null, null);
        }

        /// <summary>
		/// RPC callback function used for forwarding data from server to client
		/// </summary>
		public void CompressedParameterListUpdate(CompressedDataPacket aPacket)
        {
            this.lastContactWithServer = DateTime.Now;
            /* Extract packet without specifying version */
            mClientFacade.ProcessReceivedPacket(aPacket.GetDataPacket(null), null, null);
        }

        /// <summary>
		/// RPC callback function used for forwarding data from server to client
		/// </summary>
		public void CompressedParameterListUpdateWithPacketVersion(CompressedDataPacket aPacket, Version aPacketVersion)
        {
            this.lastContactWithServer = DateTime.Now;
            mClientFacade.ProcessReceivedPacket(aPacket.GetDataPacket(aPacketVersion), null, null);
        }

        #endregion

        #region other functions

        public FileTransferClient GetFileTransferClient()
        {
            // Returns null while disconnected or after a failed connect.
            return mFileTransferClient;
        }

        /// <summary>
        /// Get a list of files from a directory on the server. Those will look like C:\LANVIVIA\bin\modules\fileoolder\fileofdiles...
        /// It does work to get a list from 'C:\LANVIVIA\bin\scenarios\', 'C:\LANVIVIA\bin\*.dll' ... ... add to the filter on server if you want more...
        /// Allowed paths are limited on the server to html, installed_modules, modules, scenarios to avoid unneccessary file transfer.
        /// </summary>
        /// <param name="path">Path to get filenames from</param>
        /// <param name="recursive">If recursive, get files in sub dir's to that path as well</param>
        /// <param name="filter">Specific pattern of files to get. For example *.txt, ... or maybe chinese with asian charsets *=> 'supported' ,-9601j 4E02j 6587j 53F7j. No chinese on this computer - means asian characters might not be supported in a LANVIVIA simulation. Study log files with notepad.</param>
        /// <returns>An array of strings containing the list of files that were found</returns>
        public string[] getFilesInDirectory(string path, bool recursive, string filter)
        {
            return this.makeRpcCall<string[]>(
                delegate()
                {
                    return new string[0]; /* when error return empty array */
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.getFilesInDirectory(path, recursive, filter);
                }, TimeoutLength.Default
                );
        }

        public void registerClientInfo(ClientInfo clientInfo)
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false;
                }, delegate()
                {
                    mLanviviaManikinServiceProxy.registerClientInfo(clientInfo);
                    return true;
                }, TimeoutLength.Default
                );
        }

        public ClientInfo[] getRegisteredClientInfos()
        {
            return this.makeRpcCall<ClientInfo[]>(
                delegate()
                {
                    return new ClientInfo[0]; /* when error return empty array */
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.getRegisteredClientInfos();
                }, TimeoutLength.Default
                );
        }


        public BaseboardPacket[] BaseboardRead()
		{
            BaseboardPacket[] resultArray = this.makeRpcCall<BaseboardPacket[]>(
                delegate()
                {
                    // The fallback is an empty array, not null.
                    return new BaseboardPacket[0]; /* when error return empty array */
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.BaseboardRead();
                }, TimeoutLength.Default
                );

            return (resultArray);
        }


        public void BaseboardWrite(byte classId, byte msgId, byte[] data)
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false; /* void does not work as return type but who cares about return types anyway! */
                }, delegate()
                {
                    mLanviviaManikinServiceProxy.BaseboardWrite(classId, msgId, data);
                    return true;
                }, TimeoutLength.Default
                );
        }


        public void BaseboardSetState(uint state, bool enable)
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false; /* void does not work as return type but who cares about return types anyway! */
                }, delegate()
                {
                    mLanviviaManikinServiceProxy.BaseboardSetState(state, enable);
                    return true;
                }, TimeoutLength.Default
                );
        }

        public uint BaseboardGetState()
        {
            return this.makeRpcCall<UInt32>(
                delegate()
                {
                    // A state of 0 is returned on failure as well.
                    return 0; /* state is a UInt32 */
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.BaseboardGetState();
                }, TimeoutLength.Default
                );
        }

        public void BaseboardSetReadTimeout(int timeout)
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false; /* void does not work as return type but who cares about return types anyway! */
                }, delegate()
                {
                    mLanviviaManikinServiceProxy.BaseboardSetReadTimeout(timeout);
                    return true;
                }, TimeoutLength.Default
                );
        }

        /// <summary>
        /// Trigger the defibrillator to mark defib event in the datalog
        /// </summary>
        /// <param name="id">id - in practice "Defib" </param>
        /// <param name="marker">marker enum - in practice ELogMarker.eLM_DefibrShock</param>
        /// <param name="wording">wording enum - in practice ELogMarkerWording.eWording_Success</param>
        public void ChangeLogMarker(string id, int marker, int wording)
        {
            this.makeRpcCall<bool>(
                delegate()
                {
                    return false; /* void does not work as return type but who cares about return types anyway! */
                }, delegate()
                {
                    mLanviviaManikinServiceProxy.ChangeLogMarker(id, marker, wording);
                    return true;
                }, TimeoutLength.Default
                );
        }

        /// <summary>
        /// Get the server time as a string in the format "yyyyMMdd HH':'mm':'ss',fff"
        /// </summary>
        /// <returns></returns>
        public String GetServerTime()
        {
            return this.makeRpcCall<String>(
                delegate()
                {
                    // A null fallback, unlike the empty values most string calls here return.
                    return null; /* when error return null */
                }, delegate()
                {
                    return mLanviviaManikinServiceProxy.GetServerTime();
                }, TimeoutLength.Default
                );
        }
        #endregion other methods

    }
}
