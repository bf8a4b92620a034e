using System;

using NetDataLib;

namespace NetDataLib.Server
{
    /// <summary>
    /// Exception handling for the server side.
    /// </summary>
    public class ExceptionHandlingServer : ExceptionHandling
    {
        private static ExceptionHandlingServer sThis;

        /// <summary>
        /// Gets the single instance, creating it on first use.
        /// </summary>
        /// <returns></returns>
        public static ExceptionHandlingServer sGet()
        {
            // Lazy creation without a lock; two threads arriving at the same time could each
            // create an instance.
            if (sThis == null)
            {
                sThis = new ExceptionHandlingServer();
            }
            return sThis;
        }


        /// <summary>
        /// Replaces any earlier callback; the last caller wins.
        /// </summary>
        public void Initialize(ProcessExceptionDelegate aNewExceptionCallback)
        {
            mSendExceptionOnNetworkDelegate = aNewExceptionCallback;
        }

    }
}
