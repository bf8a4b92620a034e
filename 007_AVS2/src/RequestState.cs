/*
 * Carries one HttpWebRequest with its response and response stream, a 1024-byte read buffer and a
 * builder for the received text, plus three options fixed at construction.
 */
using System.Text;
using System.Net;
using System.IO;

namespace AVS2
{
	public class RequestState
	{
		private const int BUFFER_SIZE = 1024;
		public StringBuilder requestData;
		public byte[] BufferRead;
		public HttpWebRequest request;
		public HttpWebResponse response;
		public Stream streamResponse;

		public RequestState(bool getInitialStatus, bool runOnce, FilterType filter, HttpWebRequest webRequest)
		{
			// Each instance allocates its own buffer, so separate requests do not share one.
			BufferRead = new byte[BUFFER_SIZE];
			requestData = new StringBuilder("");
			request = null;
			streamResponse = null;

			GetInitialStatus = getInitialStatus;
			RunOnce = runOnce;
			Filter = filter;
			request = webRequest;
		}

		public bool GetInitialStatus { get; private set; }
		public bool RunOnce { get; private set; }
		public FilterType Filter { get; private set; }
	}
}
