using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace NetDataLib
{
    //NOTE: Presently non-thread safe, requires single threaded access
    public class DataTransmitJob
    {
        #region Members
        private static long mAccumulatedSendCounter = 0;
        private static long mAccumulatedLatencyLogCounter = 0;
        private static long mAccumulatedDuplicateLogCounter = 0;
        private static bool mLatencyLogFormatHeaderPrinted = false;
        private DataPacketDelegate mOnProcessReceivedDataDelegate;
        private DataPacketDelegate mOnSendDataCallbackDelegate;
        private RetrieveContentsDataDelegate mOnSendDataFetchDelegate;
        private ContentsData mSendData; //Use for sequential data send
        //
        private JobData mJobData;
        //
        private FormatterType mContentFormatterType; //This job's formatter class
        //
        private List<DataPacket> mReceivedDataQueue;
        //
        private long mFirstSendTick;
        private long mLastSendTick;
        private long mNumberOfSendErrors;
        private long mTotalNumberOfSendErrors;
        //
        private long mFirstReceiveTick;
        private long mLastReceiveTick;
        private long mExpectedReceivedCounter;//Check that the packet received is the next packet in the sequence.
        private long mNumberOfReceiveErrors;
        private long mTicksBetweenSendAndReceive;  //The minimum transfer time seen, used for latency measurement.
        private long mTotalNumberOfReceiveErrors;
        //
        private long mMaxLatencyLogEntries; //The maximum number of entries to be written to the log regarding packet latency.
        private long mMaxDuplicateLogEntries;
        //
        private long mThresholdBeforeLoggingLatencyReceiveTime; //The time threshold (latency) when receiving a packet, beyond which a notification is written to the log.
        private long mThresholdBeforeLoggingLatencyProcessTime; //The time threshold (latency) when processing a packet, beyond which a notification is written to the log.
        private long mPacketStatisticsLogInterval; //The inteval betwen logging of packet statistics. 
        private long mLastPacketStatisticsLogTick;
        private long mLargestReceiveLatencySinceLastStatisticsLogEntry;
        private long mLargestProcessLatencySinceLastStatisticsLogEntry;
        private long mGuiRequest4DataSinceLastStatisticsLogEntry;
        private long mNumberOfSynchronousReceivesSinceLastStatisticsLogEntry;
        //
        private bool mReceiveAsynchronously;
        //
        private bool mResetInProgress;
        private bool mPerformResend;
        public static ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        public static bool logTxSendRawSpeexFrames = false;
        /// <summary>
        /// This field is per instance, so the first SPEEX delta is measured from the time this job
        /// was created.
        /// </summary>
        long lastSpeexSendTime = StopwatchMilliseconds();
        private PacketComparer mPacketComparer = new PacketComparer();
        #endregion

        //Hack for GroupInfo history package lost
        public IncorrectPacketNo mNotifyWhenPackageLoss;

        #region Public functions
        //Constructor
        public DataTransmitJob(string aUniqueId, DataPacketDelegate aOnSendDataCallbackDelegate, RetrieveContentsDataDelegate aOnSendDataFetchDelegate, DataPacketDelegate aOnProcessReceivedDataDelegate, FormatterType aFormatterType, bool aSendOnChange, int aSendInterval, bool aReceiveAsynchronously)
        {
            this.mJobData = new JobData();
            this.mJobData.mName = aUniqueId;
            this.mJobData.mSendOnChange = aSendOnChange;
            this.mJobData.mSendInterval = aSendInterval;
            this.mJobData.mReceiveCounter = 0;
            this.mJobData.mReceiveTotalCounter = 0;
            this.mJobData.mSendCounter = 0;
            this.mJobData.mSendTotalCounter = 0;
            this.mJobData.mJobsTotalCounter = 0;
            this.mContentFormatterType = aFormatterType;
            this.mOnSendDataFetchDelegate = aOnSendDataFetchDelegate;
            this.mOnProcessReceivedDataDelegate = aOnProcessReceivedDataDelegate;
            this.mOnSendDataCallbackDelegate = aOnSendDataCallbackDelegate;
            this.mReceivedDataQueue = new List<DataPacket>();
            this.mFirstSendTick = 0;
            this.mLastSendTick = 0;
            this.mNumberOfSendErrors = 0;
            this.mTotalNumberOfSendErrors = 0;
            this.mFirstReceiveTick = 0;
            this.mLastReceiveTick = 0;
            // -1 means no expected counter yet, and 0 means the baseline has not been set.
            this.mExpectedReceivedCounter = -1;
            this.mNumberOfReceiveErrors = 0;
            this.mTicksBetweenSendAndReceive = long.MaxValue;
            this.mTotalNumberOfReceiveErrors = 0;
            this.mReceiveAsynchronously = aReceiveAsynchronously;

            this.mResetInProgress = false;
            //*** packet latency logging ***
            //Read in program configuration (app.config file)
            this.mThresholdBeforeLoggingLatencyReceiveTime = HostNameInfo.GetAppSettingOrDefaultLong("ThresholdBeforeLoggingLatencyReceiveTime", Int64.MaxValue);
            this.mThresholdBeforeLoggingLatencyProcessTime = HostNameInfo.GetAppSettingOrDefaultLong("ThresholdBeforeLoggingLatencyProcessTime", Int64.MaxValue);
            this.mMaxLatencyLogEntries = HostNameInfo.GetAppSettingOrDefaultLong("MaxLatencyLogEntries", 0);
            this.mMaxDuplicateLogEntries = HostNameInfo.GetAppSettingOrDefaultLong("MaxDuplicateLogEntries", 100);
            this.mPacketStatisticsLogInterval = HostNameInfo.GetAppSettingOrDefaultLong("PacketStatisticsLogInterval", Int64.MaxValue);
            this.mLastPacketStatisticsLogTick = 0;
            //Statistics
            this.mLargestReceiveLatencySinceLastStatisticsLogEntry = 0;
            this.mLargestProcessLatencySinceLastStatisticsLogEntry = 0;
            this.mGuiRequest4DataSinceLastStatisticsLogEntry = 0;
            this.mNumberOfSynchronousReceivesSinceLastStatisticsLogEntry = 0;
            //Log configuration
            if (!mLatencyLogFormatHeaderPrinted)
            {
                mLatencyLogFormatHeaderPrinted = true;
                ClientWarningManager.get().addDataToLocalLog("\nDataTransmitJob Relative packet latency logging is enabled." +
                    "\nLatency threshold at receive time before adding to incoming queue (mSec): " + this.mThresholdBeforeLoggingLatencyReceiveTime +
                    ".\nLatency threshold at process time when fetching from incoming queue (mSec): " + this.mThresholdBeforeLoggingLatencyProcessTime +
                    ".\nMessage format 'DTJPacketLatency: JobDataName, ThreadID, SendersPacketCounter, ReceiveCounter, ExtraLatencyComparedToReference(mSec), TimeSinceLastReceive(mSec), RawPacketDataSize, ResetInProgress'.");
                //Packet statistics configuration
                ClientWarningManager.get().addDataToLocalLog("DataTransmitJob packet statistics logging is enabled." +
                    "\nMinimum log interval (mSec): " + this.mPacketStatisticsLogInterval +
                    ".\nMessage format 'DTJPacketStatistics: JobDataName, ThreadID, NumberOfReceives, TotalNumberOfReceives, AverageTimeBetweenReceives, ReceiveErrorCount, TotalReceiveErrorCount, LargestReceiveLatencySinceLastLogEntry, LargestProcessLatencySinceLastLogEntry, AccumulatedLatencyLogCounter, NumberOfSynchronousReceivesSinceLastStatisticsLogEntry, GuiRequest4DataSinceLastLogEntry'.\n");
            }
        }  //constructor

        //Add another transport to use for sending data
        public void AddTransportationLink(DataPacketDelegate aTransport)
        {
            this.mOnSendDataCallbackDelegate += aTransport;
            // A new link invalidates the receive sequence, and mPerformResend makes the next Send
            // do a full resend with a zeroed counter.
            this.mExpectedReceivedCounter = -1; //If we add a connection, we need to reset
            this.mPerformResend = true;
            this.ResetStatistics();
        }  //AddTransportationLink

        public DataPacketDelegate GetDataPacketDelegate()
        {
            return mOnProcessReceivedDataDelegate;
        }

        //Get frequency (times per second) when actually received
        public double GetActualReceiveFrequency()
        {
            if (0 == this.mJobData.mReceiveCounter)
            { //We haven't received anything yet
                return 0.0;
            }
            // The frequency is counted from the first receive since the last statistics reset up
            // to now. For example, 50 receives over 10,000 ms give 5.0 per second.
            double lActualReceiveFrequency = (this.mJobData.mReceiveCounter * 1000.0) // Number of seconds
                / //Divided by
                (StopwatchMilliseconds() - this.mFirstReceiveTick);
            return lActualReceiveFrequency;
        }

        //Get frequency (times per second) when actually sent
        public double GetActualSendFrequency()
        {
            if (0 == this.mJobData.mSendCounter)
            { //We haven't sent anything yet
                return 0.0;
            }
            double lActualSendFrequency = (this.mJobData.mSendCounter * 1000.0) // Number of seconds
                / //Divided by
                (StopwatchMilliseconds() - this.mFirstSendTick);
            return lActualSendFrequency;
        }

        public long GetAverageTimeBetweenReceives()
        {
            if (this.mJobData.mReceiveCounter <= 0) return -1;
            // The result is an integer average in milliseconds. For example, a span of 1000 ms
            // with 4 receives gives 250. It returns -1 before any receive or when the span is
            // zero.
            long lTicks = this.mLastReceiveTick - this.mFirstReceiveTick;
            if (0 == lTicks) return -1;
            return (lTicks / this.mJobData.mReceiveCounter);
        }//GetAverageTimeBetweenReceives

        public FormatterType GetFormatterType()
        {
            return this.mContentFormatterType;
        }

        public JobData GetJobData()
        {
            return this.mJobData;
        }

        public long GetNumberOfReceives()
        {
            return this.mJobData.mReceiveCounter;
        }

        public long GetReceiveErrorCount()
        {
            return this.mNumberOfReceiveErrors;
        }

        public long GetSendErrorCount()
        {
            return this.mNumberOfSendErrors;
        }

        public long GetTimeSinceLastReceive()
        {
            if (this.mLastReceiveTick <= 0) return -1;
            return StopwatchMilliseconds() - this.mLastReceiveTick;
        }

        //Get the number of milliseconds that needs to be passed before the next auto send
        public long GetTimeToNextSendAll()
        {
            if (this.mJobData.mSendInterval < 0)
            { //No automatic sending
                return -1;
            }
            long lTimeToWait = StopwatchMilliseconds() - this.mLastSendTick;
            // Once the interval is exceeded, 0 means send now. For example, with an interval of
            // 100 and 30 ms elapsed, the result is 70.
            if (lTimeToWait > this.mJobData.mSendInterval)
            {
                //The time has already expired so return immediately
                return 0;
            }
            return (this.mJobData.mSendInterval - lTimeToWait);
        }//GetTimeToNextSendAll

        public void ResendNextTime()
        {
            this.mPerformResend = true;
        }

        public long GetTotalNumberOfReceives()
        {
            return this.mJobData.mReceiveTotalCounter;
        }

        public long GetTotalReceiveErrorCount()
        {
            return this.mTotalNumberOfReceiveErrors;
        }

        public long GetTotalSendErrorCount()
        {
            return this.mTotalNumberOfSendErrors;
        }

        //Get the transportation link
        public DataPacketDelegate GetTransportationLink()
        {
            return this.mOnSendDataCallbackDelegate;
        }

        public virtual String GetUniqueId()
        {
            return this.mJobData.mName;
        }

        //Buffer the incoming packet
        public void Receive(DataPacket aPacket)
        {
            //*** packet latency logging ***
            //Log the incoming packet's latency information

            if (mAccumulatedLatencyLogCounter <= this.mMaxLatencyLogEntries)
            { //Log until (not including) the maximum is reached (and we are enabled, ie > 0)
                if ((null != aPacket.mJobData) &&
                    (aPacket.mJobData.mTimeOfLastSend > 0))
                {
                    long relativeLatency = 0;
                    //
                    long lCurrentTime = StopwatchMilliseconds();
                    long lExtraLatencyComparedToReference = lCurrentTime - aPacket.mJobData.mTimeOfLastSend;
                    //Remember the minimum leg time, it is used for relative latency comparison.
                    if (this.mTicksBetweenSendAndReceive > lExtraLatencyComparedToReference)
                    {
                        this.mTicksBetweenSendAndReceive = lExtraLatencyComparedToReference;
                    }
                    //Log relative latency large enough to impact the user experience
                    if (this.mJobData.mReceiveCounter > 5) //Negative after a reset forces the counter to 0 temporarily
                    {
                        relativeLatency = (lExtraLatencyComparedToReference - this.mTicksBetweenSendAndReceive);
                        //Packet statistics logging
                        if (relativeLatency > this.mLargestReceiveLatencySinceLastStatisticsLogEntry)
                        {
                            this.mLargestReceiveLatencySinceLastStatisticsLogEntry = relativeLatency;
                        }
                        if (relativeLatency > this.mThresholdBeforeLoggingLatencyReceiveTime)
                        {
                            if (mAccumulatedLatencyLogCounter < this.mMaxLatencyLogEntries)
                            {
                                ClientWarningManager.get().addDataToLocalLog("DTJPacketLatency@ReceiveTime: " + this.GetUniqueId() + ", " +
                                    Thread.CurrentThread.ManagedThreadId + ", " +
                                    aPacket.mJobData.mSendCounter + ", " +
                                    this.GetNumberOfReceives() + ", " +
                                    relativeLatency + ", " +
                                    this.GetTimeSinceLastReceive() +
                                ", " + (((null != aPacket.mContentsData) && (null != aPacket.mContentsData.mData)) ? aPacket.mContentsData.mData.Length : 0) +
                                ", " + this.mResetInProgress);
                            }
                            else if (mAccumulatedLatencyLogCounter == this.mMaxLatencyLogEntries)
                            {
                                ClientWarningManager.get().addDataToLocalLog("Maximum number of latency log reports as specified in app.config file reached (" + this.mMaxLatencyLogEntries + "). Latency logging will now cease.");
                            }
                            mAccumulatedLatencyLogCounter++;
                        }
                    }
                }
            }
            // In synchronous mode the packet is processed on the caller's thread and never enters
            // the queue.
            if (!this.mReceiveAsynchronously)
            { //Process immediately
                this.ProcessPacket(aPacket);
                this.mNumberOfSynchronousReceivesSinceLastStatisticsLogEntry++;
                return;
            }
            lock (this.mReceivedDataQueue) //lock since we wanna sort
            {
                // The queue is kept sorted by the sender's total counter. A negative BinarySearch
                // result is the complement of the insert position, and equal keys go in at the
                // found index.
                int lIndex = this.mReceivedDataQueue.BinarySearch(aPacket, mPacketComparer);
                if (lIndex < 0)
                    lIndex = ~lIndex;
                this.mReceivedDataQueue.Insert(lIndex, aPacket);
            }
        }  //Receive

        //Process buffered incoming data, normally called from a secondary (non-UI) thread
        public void ProcessBufferedData()
        {
            mGuiRequest4DataSinceLastStatisticsLogEntry++;
            //*** simple interval packet statistics logging (not queue statistics) ***
            long lCurrentTick = StopwatchMilliseconds();
            // The default interval is Int64.MaxValue, so the statistics line is never written
            // unless it is configured. The first eligible call compares against a last tick of 0.
            if (mPacketStatisticsLogInterval < (lCurrentTick - mLastPacketStatisticsLogTick))
            {
                ClientWarningManager.get().addDataToLocalLog("DTJPacketStatistics: " + GetUniqueId() + ", " +
                    Thread.CurrentThread.ManagedThreadId + ", " +
                    GetNumberOfReceives() + ", " +
                    GetTotalNumberOfReceives() + ", " +
                    GetAverageTimeBetweenReceives() + ", " +
                    GetReceiveErrorCount() + ", " +
                    GetTotalReceiveErrorCount() + ", " +
                    this.mLargestReceiveLatencySinceLastStatisticsLogEntry + ", " +
                    this.mLargestProcessLatencySinceLastStatisticsLogEntry + ", " +
                    mAccumulatedLatencyLogCounter + ", " +
                    this.mNumberOfSynchronousReceivesSinceLastStatisticsLogEntry + ", " +
                    this.mGuiRequest4DataSinceLastStatisticsLogEntry);
                this.mLastPacketStatisticsLogTick = lCurrentTick;
                this.mLargestReceiveLatencySinceLastStatisticsLogEntry = 0;
                this.mLargestProcessLatencySinceLastStatisticsLogEntry = 0;
                this.mGuiRequest4DataSinceLastStatisticsLogEntry = 0;
                this.mNumberOfSynchronousReceivesSinceLastStatisticsLogEntry = 0;
            }
            DataPacket lFirstPacket = null;
            do
            { //Loop as long as there is data
                // The lock is held only while taking the head packet, so ProcessPacket runs
                // unlocked and Receive can keep inserting in the meantime.
                lock (this.mReceivedDataQueue)
                { //get the first packet if any
                    if (0 < this.mReceivedDataQueue.Count)
                    { //get the first packet
                        lFirstPacket = this.mReceivedDataQueue[0];
                        this.mReceivedDataQueue.RemoveAt(0); //Remove the packet (eg first)
                    }
                    else
                    { //No more packets available
                        lFirstPacket = null;
                    }
                } //get the first packet if any
                if (null != lFirstPacket)
                { //Process the packet...
                    this.ProcessPacket(lFirstPacket);
                } //Process the packet...
            } while (lFirstPacket != null); //Loop as long as there is data
        }//ProcessBufferedData

        //Remove transportation link
        public void RemoveTransportationLink(DataPacketDelegate aTransport)
        {
            this.mOnSendDataCallbackDelegate -= aTransport;
        }  //RemoveTransportationLink
        //
        //Issue a reset
        public int ResetCommunication(Boolean aForce)
        {
            // The callback and the flag run only when no reset is pending or aForce is set. This
            // keeps repeated losses from notifying again and again. The return value is always 0.
            if ((false == this.mResetInProgress) || aForce)
            {
                //Hack for GroupInfo history package lost
                if (mNotifyWhenPackageLoss != null)
                    mNotifyWhenPackageLoss(this.mJobData.mName);
                this.mResetInProgress = true;
            }
            return (0);
        }

        public int ResetStatistics()
        {
            // The total counters and mLastReceiveTick are kept. The zeroed receive counter also
            // restarts the warm-up of more than five receives before latency is logged.
            this.mFirstSendTick = 0;
            this.mJobData.mSendCounter = 0;
            this.mNumberOfSendErrors = 0;
            //
            this.mFirstReceiveTick = 0;
            //
            this.mJobData.mReceiveCounter = 0;
            this.mNumberOfReceiveErrors = 0;
            //
            this.mTicksBetweenSendAndReceive = Int64.MaxValue;
            //
            return (0);
        }//ResetStatistics

        //
        //Set the data for the next send
        public int SetSendData(ContentsData aContentsData)
        {
            this.mSendData = aContentsData;
            return (0);
        }  //SetSendData
        //

        /// <summary>
        /// Clear the mData buffer
        /// </summary>
        /// <returns>The time to nest send.  Set timeout to zero for immediate send</returns>
        public long ClearData()
        {
            //In the future clear can be true if we need to resend everything (F.X. reset sequence)
            bool lClear = false;

            //When to send next
            long lTimeToNextSendAll = this.GetTimeToNextSendAll();
            // This repeats Send's timing check without the resend path. lClear is fixed at false,
            // so the SEQUENTIAL branch below never runs. The fetch result is not sent.
            if ((!this.mJobData.mSendOnChange) &&
          (!lClear) &&
        (0 < lTimeToNextSendAll))
            { //We don't want to send data now...
                return lTimeToNextSendAll;
            } //We don't want to send data now...
            if (0 == lTimeToNextSendAll)
            { //We actually send data...
                this.mLastSendTick = StopwatchMilliseconds();
            } //We actually send data...

            ContentsData lSendData = null;
            //Check if we fetch or send
            if (null == this.mOnSendDataFetchDelegate)
            {//We have a send buffer available...
                lSendData = this.mSendData;
            } //We have a send buffer available...
            else
            {//We fetch through a callback...
                lSendData = new ContentsData();
                //At the moment, always send key-value pairs...
                lSendData.mLayoutKind = LayoutKind.KV;
                lSendData.mFormatterType = this.mContentFormatterType;
                lSendData.mOrderIsCritical = true; //It has to be incremental
                if (lClear)
                {//resend the data...
                    lSendData.mLayoutKind = LayoutKind.SEQUENTIAL;
                    this.mJobData.mSendCounter = 0;
                }

                this.mOnSendDataFetchDelegate(ref lSendData); //We don't send no more				
            }//We fetch through a callback...
            return GetTimeToNextSendAll();
        }//ClearData

        //Send data
        public long Send(bool aForceResendAll)
        {
            // The pending resend flag is used up here and turns this call into a forced full
            // resend.
            if (this.mPerformResend)
            {
                this.mPerformResend = false;
                aForceResendAll = true;
            }
            //When to send next
            long lTimeToNextSendAll = this.GetTimeToNextSendAll();
            // Without send-on-change or force, nothing is sent until the interval has passed.
            // GetTimeToNextSendAll returns -1 when auto send is off, so the check 0 < -1 fails and
            // sending goes ahead.
            if ((false == this.mJobData.mSendOnChange) &&
                (false == aForceResendAll) &&
                (0 < lTimeToNextSendAll))
            { //We don't want to send data now...
                return lTimeToNextSendAll;
            } //We don't want to send data now...
            // mLastSendTick moves only when the interval has expired, so sends caused by change or
            // force do not shift the periodic schedule.
            if (0 == lTimeToNextSendAll)
            { //We actually send data...
                this.mLastSendTick = StopwatchMilliseconds();
            } //We actually send data...

            ContentsData lSendData = null;
            //Check if we fetch or send
            if (null == this.mOnSendDataFetchDelegate)
            {//We have a send buffer available...
                lSendData = this.mSendData;
            } //We have a send buffer available...
            else
            {//We fetch through a callback...
                lSendData = new ContentsData();
                //At the moment, always send key-value pairs...
                lSendData.mLayoutKind = LayoutKind.KV;
                lSendData.mFormatterType = this.mContentFormatterType;
                lSendData.mOrderIsCritical = true; //It has to be incremental
                // A forced resend zeroes the send counter before the fetch. The packet then
                // carries counter 0, which is what lets a receiver leave reset mode.
                if (aForceResendAll)
                {//resend the data...
                    lSendData.mLayoutKind = LayoutKind.SEQUENTIAL;
                    this.mJobData.mSendCounter = 0;
                    ClientWarningManager.get().addDataToLocalLog("Transmit job was reset. Full resend initiated and counter reset for job " + this.mJobData.mName + ".");
                }

                this.mOnSendDataFetchDelegate(ref lSendData);
            }//We fetch through a callback...
            // Nothing is sent when the fetch gives back null or data with no mData. No send error
            // is counted in that case.
            if ((null != lSendData) &&
                (null != lSendData.mData))
            { //We have something to send, so lets send it...
                this.SendRaw(lSendData);
            } //We have something to send, so lets send it...
            return GetTimeToNextSendAll();
        }//Send

        public long SendRaw(ContentsData aContentsData)
        {
            if (null == aContentsData)
            {
                aContentsData = this.mSendData;
            }
            if (null == aContentsData)
            {//No data to send...
                return this.SendError();
            }//No data to send...
            if (null == this.mOnSendDataCallbackDelegate)
            {//No callback
                return this.SendError();
            } //No callback
            //Wrap the contents into a data packet
            long lResult;
            long CurrentTime = StopwatchMilliseconds();

            // The static total counter is incremented atomically, since jobs on other threads do
            // not share this job's JobData lock.
            lock (mJobData)
            {
                DataPacket lPacket = new DataPacket();
                lPacket.mSenderId = HostNameInfo.GetLocalNameGiven();
                lPacket.mContentsData = aContentsData;
                // The packet gets its own JobData copy, so the statistics updated after the send
                // do not change the packet. Its mSendCounter is the value before the increment
                // below, so the first packet after a reset carries 0.
                lPacket.mJobData = new JobData(this.mJobData); //Get a (NEW) copy			
                // The process-wide send sequence is what PacketComparer orders the receive queue
                // by.
                lPacket.mJobData.mJobsTotalCounter = Interlocked.Increment(ref mAccumulatedSendCounter);

                lPacket.mJobData.mTimeOfLastSend = CurrentTime;

                //Speex logging
                if (lPacket.mContentsData.mFormatterType == FormatterType.SPEEX)
                {
                    // lastSpeexSendTime is per instance, so this delta measures the time between
                    // SPEEX sends of this job only.
                    long sendDelta = CurrentTime - lastSpeexSendTime;
                    if (logTxSendRawSpeexFrames)
                        log.Info("TX40 SendRaw " + sendDelta + " sn " + lPacket.mContentsData.mSequenceEndNumber + " " + lPacket.mContentsData.mSequenceNumber);
                    lastSpeexSendTime = CurrentTime;
                }
                lResult = this.mOnSendDataCallbackDelegate(lPacket);
            }
            //Send it...
            if (0 >= lResult)
            { //Seems to have failed...
                return this.SendError();
            } //Seems to have failed...
            //Update statistics
            this.mJobData.mSendCounter++;
            this.mJobData.mSendTotalCounter++;

            this.mJobData.mTimeOfLastSend = CurrentTime;
            if (0 == this.mFirstSendTick)
            {
                this.mFirstSendTick = CurrentTime;
            }
            return lResult;

        }//SendRaw
        #endregion

        #region Private functions
        //Modify the received packets statistics
        private int IncReceiveStatistics(long aIncrease)
        {
            //
            this.mJobData.mReceiveTotalCounter += aIncrease;
            this.mJobData.mReceiveCounter += aIncrease;
            this.mLastReceiveTick = StopwatchMilliseconds();
            if (0 == this.mFirstReceiveTick)
            {
                this.mFirstReceiveTick = this.mLastReceiveTick;
            }
            return (0);
        }//IncReceiveStatistics

        //Process single packet.
        private void ProcessPacket(DataPacket aPacket)
        {
            //Check if reset is in progress...
            if (this.mResetInProgress)
            {//Communication reset is in progress...
                //Check if we still in connection reset mode...
                if (   
                       (null != aPacket.mJobData)
                    && (0 < aPacket.mJobData.mSendCounter)
                )
                { //The connection reset has propagated the network...
                    return;
                } //The connection reset has propagated the network...
                // The order-check branch is skipped for the packet that ends the reset. Its
                // counter then sets mExpectedReceivedCounter through the assignment below.
                this.mResetInProgress = false;
                ClientWarningManager.get().addDataToLocalLog("Communication reset for job " + this.mJobData.mName + ".");
                //We want to continue processing this packet...
            } //Communication reset is in progress...
            else if ((null != aPacket.mContentsData) &&
            (true == aPacket.mContentsData.mOrderIsCritical) &&
            (null != aPacket.mJobData) &&
            (aPacket.mJobData.mSendCounter > 0))
            { //Ordered data set with non-zero packet counter: check that this packet is the next expected else report network/thread lag
                // -1 means no sequence is established yet, which happens after construction, after
                // AddTransportationLink or after 20 receive errors. The first ordered packet with
                // a positive counter then starts a reset instead of being delivered.
                if (mExpectedReceivedCounter == -1)
                {
                    ResetCommunication(false);  //This will force an incremental send
                    return;
                }

                // A counter below the expected one is treated as a duplicate and dropped without
                // counting a receive error. The log line is capped by the static counter, which is
                // shared by all jobs in the process.
                if (aPacket.mJobData.mSendCounter < mExpectedReceivedCounter)
                {
                    if (mAccumulatedDuplicateLogCounter < this.mMaxDuplicateLogEntries)
                    {
                        ClientWarningManager.get().addDataToLocalLog("Duplicate packet received for job " + this.mJobData.mName + ", packet counter: " + aPacket.mJobData.mSendCounter + ".");
                        mAccumulatedDuplicateLogCounter++;
                    }
                    return;
                }
                //Check if lost packets...
                if (aPacket.mJobData.mSendCounter > mExpectedReceivedCounter)
                {
                    ClientWarningManager.get().addDataToLocalLog("Network packet lost for job " + this.mJobData.mName + "! Expected " + mExpectedReceivedCounter + ", received " + aPacket.mJobData.mSendCounter + ", time since last receive: " + GetTimeSinceLastReceive() + ", average receive interval: " + GetAverageTimeBetweenReceives());
                    ReceiveError();

                    return;
                }
            }
            //Update the last received sequence number...
            if (null != aPacket.mJobData)
            {
                // The expected counter follows every accepted packet, not only order-critical
                // ones. For example, an accepted counter of 7 means 8 must come next.
                mExpectedReceivedCounter = aPacket.mJobData.mSendCounter + 1; //For check at later stage
            }
            //Update receive statistics
            this.IncReceiveStatistics(+1);

            //*** packet latency logging ***
            //Log the processed packet's latency information
            if (mAccumulatedLatencyLogCounter <= this.mMaxLatencyLogEntries)
            { //Log until (not including) the maximum is reached (and we are enabled, ie > 0)
                if ((null != aPacket.mJobData) &&
                    (aPacket.mJobData.mTimeOfLastSend > 0) &&
                    (this.mJobData.mReceiveCounter > 5))
                { //Negative after a reset forces the counter to 0 temporarily
                    long lCurrentTime = StopwatchMilliseconds();
                    long lExtraLatencyComparedToReference = lCurrentTime - aPacket.mJobData.mTimeOfLastSend;
                    long lRelativeLatency = lExtraLatencyComparedToReference - this.mTicksBetweenSendAndReceive;
                    //Packet statistics logging
                    if (lRelativeLatency > this.mLargestProcessLatencySinceLastStatisticsLogEntry)
                    {
                        this.mLargestProcessLatencySinceLastStatisticsLogEntry = lRelativeLatency;
                    }
                    if (lRelativeLatency > this.mThresholdBeforeLoggingLatencyProcessTime)
                    {
                        if (mAccumulatedLatencyLogCounter < this.mMaxLatencyLogEntries)
                        {
                            ClientWarningManager.get().addDataToLocalLog("DTJPacketLatency@ProcessTime: " + this.GetUniqueId() + ", " +
                                Thread.CurrentThread.ManagedThreadId + ", " +
                                aPacket.mJobData.mSendCounter + ", " +
                                this.GetNumberOfReceives() + ", " +
                                lRelativeLatency + ", " +
                                this.GetTimeSinceLastReceive() +
                                ", " + (((null != aPacket.mContentsData) && (null != aPacket.mContentsData.mData)) ? aPacket.mContentsData.mData.Length : 0) +
                                ", " + this.mResetInProgress);
                        }
                        else if (mAccumulatedLatencyLogCounter == this.mMaxLatencyLogEntries)
                        {
                            ClientWarningManager.get().addDataToLocalLog("Maximum number of latency log reports as specified in app.config file reached (" + this.mMaxLatencyLogEntries + "). Latency logging will now cease.");
                        }
                        mAccumulatedLatencyLogCounter++;
                    }
                }
            }

            if (null == this.mOnProcessReceivedDataDelegate)
            { //No receiver
                return;//Will have to do
            }
            try
            {
                this.mOnProcessReceivedDataDelegate(aPacket);
            }
            catch (AccessViolationException lException)
            {

                ClientWarningManager.get().reportException(lException, "Access violation in ProcessPacket!");

            }
        }//ProcessPacket

        private void ReceiveError()
        {
            try
            {
                // The logged counts are the values before this error is added.
                ClientWarningManager.get().addDataToLocalLog("Number of receive errors " + mNumberOfReceiveErrors + " total number of receive errors " + mTotalNumberOfReceiveErrors);

                mNumberOfReceiveErrors++;
                mTotalNumberOfReceiveErrors++;

                // This is not forced, so the notify callback fires only when no reset is already
                // pending.
                ResetCommunication(false);
                // The reset is only flagged until we get the first packet where the reported status will change back.
                // Until then this job will block other jobs from processing.
                // For now we will just reset after a run of errors.

                if (mNumberOfReceiveErrors >= 20)
                {
                    mResetInProgress = false;
                    mNumberOfReceiveErrors = 0; // Restart counting receive errors
                    mExpectedReceivedCounter = -1;
                }
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "Exception in ReceiveError()");
            }
        }

        //Issues a send error
        private int SendError()
        {
            this.mNumberOfSendErrors++;
            this.mTotalNumberOfSendErrors++;
            return (-10);
        }//SendError
        #endregion
        //
        //
        #region Statics
        private static Int64 StopwatchMilliseconds()
        {
            // Converts the raw stopwatch timestamp to milliseconds. Frequency is divided by 1000
            // first, so for example a frequency of 10,000,000 ticks per second gives a divisor of
            // 10,000. All the Tick fields and mTimeOfLastSend are in this unit, so they can only
            // be compared with values from this same method.
            return System.Diagnostics.Stopwatch.GetTimestamp() / (System.Diagnostics.Stopwatch.Frequency / 1000);
        }
        #endregion

        private class PacketComparer : IComparer<DataPacket>
        {
            public int Compare(DataPacket x, DataPacket y)
            {
                if( x == null )
                {
                    if (y == null )
                    {
                        return 0;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    if (y == null)
                    {
                        return 1;
                    }
                    else
                    {
                        // Non-null packets are assumed to carry mJobData, since no null check is
                        // made. Null packets sort before all others.
                        return x.mJobData.mJobsTotalCounter.CompareTo(y.mJobData.mJobsTotalCounter);
                    }
                }
            }
        }
    } //class DataTransmitJob
} //namespace NetDataLib
