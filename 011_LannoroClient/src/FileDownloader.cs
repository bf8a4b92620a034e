/*
 * Performs one HTTP request with an optional body and collects the whole response into memory,
 * reporting the outcome through a single callback. Start builds and sends the request, begins the
 * asynchronous response, and registers a thread-pool wait that fires TimeoutCallback if no
 * response arrives within Timeout milliseconds. ResponseCallback then begins chunked reads, and
 * ReadCallback keeps re-issuing them until the stream ends, finally checking the byte count
 * against Content-Length. Every path takes the instance lock, and each report clears the callback
 * field, so paths that check it afterwards, such as Abort, timeout and the exception path, stay
 * silent.
 */
using System;
using System.Net;
using System.Threading;
using System.IO;
using System.Xml;

namespace Lannoro.Client
{
    // An instance of this class can only download one file.
    // If you need to download more than one file, you have to create a new instance for each one.
    //
    // Call Start to start the download (it is run in a separate thread), which will later call the callback.
    // The callback may be cancelled by calling Abort.
    sealed class FileDownloader
    {
        /// <summary>
        /// Request description: an empty method leaves the HttpWebRequest default, and a null
        /// sendStream means no body is sent.
        /// </summary>
        public struct DownloadTask
        {
            public string url;
            public string httpMethod;
            public System.IO.MemoryStream sendStream;
            public string sendContentType;

            /// <summary>
            /// Trace output only: the body is written as its length or the text null, never as its
            /// bytes.
            /// </summary>
            public void asXml(XmlWriter w)
            {
                w.WriteStartElement("DownloadTask");
                w.WriteElementString("url", url);
                w.WriteElementString("httpMethod", httpMethod);
                w.WriteElementString("sendStream", (sendStream == null) ? "null" : sendStream.Length.ToString());
                w.WriteElementString("sendContentType", sendContentType);
                w.WriteEndElement();
            }
        }

        /// <summary>
        /// state is the object given to the constructor; on failure paths content, contentType and
        /// statusCode are null or 0 unless an HTTP error response carried them.
        /// </summary>
        public delegate void Callback(object state, Result result, Exception e, byte[] content, string contentType, HttpStatusCode statusCode);

        public enum Result
        {
            Unknown = 0,
            Succeeded = 1,
            Aborted = 2,
            LostBytes = 3,
            Timeout = 4,
            Exception = 5
        };

        /// <summary>
        /// Cleared after the one report, so no later path reports again.
        /// </summary>
        private Callback callback;
        private DownloadTask task;
        private HttpWebRequest request;
        private HttpWebResponse response;
        private Stream responseStream;
        private byte[] content;
        /// <summary>
        /// Content-Length header value, -1 when the response does not state one.
        /// </summary>
        private long contentLength;
        private long contentPos;
        private MemoryStream received;
        private byte[] readBuffer;
        private object state;

        public int Timeout
        {
            get;
            set;
        }

        public FileDownloader(object state, DownloadTask task, Callback callback)
        {
            this.state = state;
            // Default 180000 ms; it must be set before Start, because Start passes it to the wait
            // registration.
            Timeout = 180000;
            this.task = task;
            this.callback = callback;
        }

        public void Start()
        {
            lock (this)
            {
                try
                {
                    request = (HttpWebRequest)WebRequest.Create(task.url);

                    if (!String.IsNullOrEmpty(task.httpMethod))
                        request.Method = task.httpMethod;

                    if (!String.IsNullOrEmpty(task.sendContentType))
                        request.ContentType = task.sendContentType;

                    if (task.sendStream != null)
                    {
                        request.ContentLength = task.sendStream.Length;
                        // The body is written synchronously before the response is requested;
                        // GetBuffer with Length sends only the stream's used bytes, not its spare
                        // capacity.
                        using (Stream requestStream = request.GetRequestStream())
                            requestStream.Write(task.sendStream.GetBuffer(), 0, (int)task.sendStream.Length);
                    }

                    IAsyncResult asyncResult = request.BeginGetResponse(new AsyncCallback(ResponseCallback), this);
                    // The wait is on the response handle and runs once, so the timeout covers only
                    // the time until the response starts; reading the body afterwards is not
                    // timed.
                    ThreadPool.RegisterWaitForSingleObject(asyncResult.AsyncWaitHandle, new WaitOrTimerCallback(TimeoutCallback), request, Timeout, true);
                }
                catch (Exception e)
                {
                    // Also reached if WebRequest.Create rejects the url or the body write fails.
                    SendExceptionCallback(e, String.Format("Download of file '{0}' failed while connecting", task.url));
                }
            }
        }

        /// <summary>
        /// Reports Aborted if nothing has been reported yet, then cancels the request; the
        /// exception this causes in a pending callback finds the callback cleared and stays silent.
        /// </summary>
        public void Abort()
        {
            lock (this)
            {
                if (callback != null)
                {
                    // First call callback as otherwise the request.Abort may cause request to be null.
                    callback(state, Result.Aborted, null, null, null, 0);
                    callback = null;
                }
                if (request != null)
                {
                    request.Abort();
                }
            }
        }

        /// <summary>
        /// timedOut is false when the wait ended because the response handle was signalled, meaning
        /// the response arrived in time, and then nothing happens.
        /// </summary>
        private void TimeoutCallback(object state, bool timedOut)
        {
            lock (this)
            {
                if (!timedOut)
                    return;

                if (callback != null)
                {
                    // First call callback as otherwise the request.Abort may cause request to be null.
                    callback(this.state, Result.Timeout, null, null, null, 0);
                    callback = null;
                }
                if (request != null)
                {
                    request.Abort();
                }
            }
        }

        private void ResponseCallback(IAsyncResult asynchronousResult)
        {
            lock (this)
            {
                try
                {
                    // EndGetResponse throws for aborted requests and for HTTP error statuses; the
                    // exception path extracts any error response.
                    response = (HttpWebResponse)request.EndGetResponse(asynchronousResult);

                    responseStream = response.GetResponseStream();
                    
                    contentLength = response.ContentLength;
                    
                    received = new MemoryStream();
                    // Reads go through an 8192-byte buffer and are appended to received.
                    readBuffer = new byte[8192];
                    contentPos = 0;

                    responseStream.BeginRead(readBuffer, 0, readBuffer.Length, new AsyncCallback(ReadCallback), this);
                }
                catch (Exception e)
                {
                    SendExceptionCallback(e, String.Format("Download of file '{0}' failed while getting response", task.url));
                }
            }
        }

        private void ReadCallback(IAsyncResult asyncResult)
        {
            lock (this)
            {
                try
                {
                    int bytesRead = responseStream.EndRead(asyncResult);
                    // A zero-byte read marks the end of the stream.
                    if (bytesRead > 0)
                    {
                        received.Write(readBuffer, 0, bytesRead);
                        contentPos += bytesRead;
                        responseStream.BeginRead(readBuffer, 0, readBuffer.Length, new AsyncCallback(ReadCallback), this);
                    }
                    else
                    {

                        // Status and content type are read before the response is closed.
                        HttpStatusCode statusCode = response.StatusCode;
                        String contentType = response.ContentType;

                        responseStream.Close();
                        response.Close();
                        request = null;

                        content = received.ToArray();
                        received = null;
                        readBuffer = null;

                        // Example: a Content-Length of 1000 with 900 bytes read reports LostBytes
                        // with the message Could only download 900 bytes out of 1000. A length of
                        // -1 skips the check, and any count succeeds.
                        if (contentLength >= 0 && contentPos != contentLength)
                        {
                            callback(state, Result.LostBytes,
                                     new ApplicationException(String.Format("Could only download {0} bytes out of {1}", contentPos, contentLength)),
                                     null, null, 0);
                        }
                        else
                        {
                            callback(state, Result.Succeeded, null, content, contentType, statusCode);
                        }
                        callback = null;
                    }
                }
                catch (Exception e)
                {
                    if (responseStream != null)
                        responseStream.Close();
                    if (response != null)
                        response.Close();
                    SendExceptionCallback(e, String.Format("Download of file '{0}' failed", task.url));
                }
            }
        }

        /// <summary>
        /// Runs with the instance lock held by its callers. For a WebException carrying an HTTP
        /// error response, the status code, content type and body are passed on so the caller can
        /// read the server's reply; otherwise they stay null and 0. The original exception is
        /// wrapped with a message naming the url.
        /// </summary>
        private void SendExceptionCallback(Exception e, string message)
        {
            if (callback != null)
            {
                byte[] content = null;
                string contentType = null;
                HttpStatusCode statusCode = 0;
                
                WebException webEx = e as WebException;
                if (webEx != null && webEx.Status == WebExceptionStatus.ProtocolError)
                {
                    HttpWebResponse resp = webEx.Response as HttpWebResponse;
                    if (resp != null)
                    {
                        statusCode = resp.StatusCode;
                        contentType = resp.ContentType;
                        try
                        {
                            using (MemoryStream body = new MemoryStream())
                            {
                                resp.GetResponseStream().CopyTo(body);
                                content = body.ToArray();
                            }
                        }
                        catch (Exception)
                        {
                            // A body that cannot be read is reported as null, while the status and
                            // type are kept.
                            content = null;
                        }
                        finally
                        {
                            resp.Close();
                        }
                    }
                }
                
                callback(state, Result.Exception, new ApplicationException(message, e), content, contentType, statusCode);
                callback = null;
            }
        }
    }
}
