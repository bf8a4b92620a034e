/*
 * Provides one lazily created client instance that stores the delegate the base SetException uses
 * to send exceptions over the network, and keeps a connected flag that callers set and clear.
 */
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using NetCommonLib;


namespace NetDataLib.Client
{
  /// <summary>
  /// The client side of the exception handling and the associated
  /// client communication.
  /// </summary>
  public class ExceptionHandlingClient : ExceptionHandling
  {
    static ExceptionHandlingClient sThis;
    public static ExceptionHandlingClient sGet()
    {
      if (sThis == null)
      {
        sThis = new ExceptionHandlingClient();
      }
      return sThis;
    }

    public void Initialize(ProcessExceptionDelegate aNewExceptionCallback)
    {
			// Until this is called, the base SetException has no delegate and handles each
			// exception locally through ReportReceivedException.
			mSendExceptionOnNetworkDelegate = aNewExceptionCallback;
    }

		/// <summary>
		/// Starts false, so IsConnected reports true until the first ReportNetworkException.
		/// </summary>
		private bool mNetworkError;
    public bool IsConnected()
    {
			return !mNetworkError;
    }

    public void ReportNetworkException()
    {
			mNetworkError = true;
		}
	
		public void ReportNetworkConnected()
    {
			mNetworkError = false;
		}
  }//EOC
}//NS
