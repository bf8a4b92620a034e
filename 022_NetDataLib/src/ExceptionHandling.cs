using System;
using System.Collections;
using System.Net.Sockets;
using System.Net.Security;

using NetCommonLib;
using NetDataLib.Server;
using NetDataLib.Client;


namespace NetDataLib
{
  /// <summary>
  /// The base class for the exception handling and the associated
  /// client communication.
  /// </summary>
  public class ExceptionHandling
  {
		protected ProcessExceptionDelegate mSendExceptionOnNetworkDelegate = null;
		/// <summary>
		/// Report an exception from this machine. This could be a local exception (like
		/// a file load error) or a network error (the client or the server is offline).
		/// </summary>
		/// <param name="aException"></param>
		public long SetException(ExceptionData aException)
		{
			// Without a network delegate the exception is delivered to the local callbacks
			// instead.
			if (mSendExceptionOnNetworkDelegate == null)
			{
				return ReportReceivedException(aException);
			}

      try
      {
        return mSendExceptionOnNetworkDelegate(aException);
      }
      catch (System.Exception)
      {
        ReportReceivedException(aException);
        // -2 marks a send failure after local delivery, and callers treat any negative result as a
        // reason for a local fallback.
        return -2L;
      }
		}

    /// <summary>
    /// Add an exception callback handler.
    /// </summary>
    /// <param name="aCallback">The callback delegate.</param>
    public void AddExceptionHandler(ProcessExceptionDelegate aCallback)
    {
      mReceivedExceptionCallbackList.Add(aCallback);
    }
    /// <summary>
    /// A list of callbacks to be called with the exception pocketd when an
    /// exception is arrived via the normal network means.
    /// </summary>
    private ArrayList mReceivedExceptionCallbackList = new ArrayList();

		/// <summary>
		/// Report an exception from the network.
		/// </summary>
    /// <param name="aException">The exception received</param>
    public long ReportReceivedException(ExceptionData aException)
    {
		  long result = 0;
			try
			{
        string[] destinations = aException.mDestination.Split(new char[] { '¤' });
        // Only entries with no destination are passed to the callbacks; an addressed entry is
        // ignored here and returns 0.
        if (destinations.Length == 0 || destinations[0].Length == 0)
        {
          foreach (ProcessExceptionDelegate handler in mReceivedExceptionCallbackList)
          {
            handler(aException);
          }
        }
			}
			catch (System.Exception locException)
			{
				// A failing callback is reported as a new exception, which can come back through
				// this path again.
				ClientWarningManager.get().reportException(locException);
				result = -1L;
			}
			return result;
		}
  }//EOC
}//NS
