/*
 * Serializable job metadata: name, revision, send mode and interval, send, receive and job
 * counters, and the last send time.
 */
namespace NetDataLib
{
    using System;

    /// <summary>
    /// Description of JobData.
    /// </summary>
    [Serializable]
    public class JobData
    {
		public JobData() {}

		/// <summary>
		/// Copies every field of org into a new instance; the strings are shared, which is harmless
		/// because strings are immutable, and a null org throws.
		/// </summary>
		public JobData( JobData org )
		{
			mName					= org.mName;
			mRevision				= org.mRevision;
			mSendOnChange			= org.mSendOnChange;
			mSendInterval			= org.mSendInterval;
			mReceiveCounter			= org.mReceiveCounter;
			mReceiveTotalCounter	= org.mReceiveTotalCounter;
			mSendCounter			= org.mSendCounter;
			mSendTotalCounter		= org.mSendTotalCounter;
			mJobsTotalCounter		= org.mJobsTotalCounter;
			mTimeOfLastSend			= org.mTimeOfLastSend;
		}

        public String mName;
        public String mRevision;
        public bool mSendOnChange;
        public long mSendInterval;
        public long mReceiveCounter;
        public long mReceiveTotalCounter;
        public long mSendCounter;
        public long mSendTotalCounter;
        public long mJobsTotalCounter;
        public long mTimeOfLastSend;
    }
}
