/*
 * Runs a list of download tasks one after another, each through its own FileDownloader started on
 * the thread pool, and collects one DownloadResult per finished task. DownloadCallback either
 * keeps the response bytes in the result or writes them to the task's file and raises
 * OnFileDownloaded, then advances currentTaskIndex and starts the next task. That index is the
 * shared progress marker: GetProgress reads it, and GetResults returns the list only once it
 * equals the task count. Abort jumps the index to the count so late callbacks see a mismatch and
 * are dropped. When tracing is enabled, each result is also dumped to the temp folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Net;

namespace Lannoro.Client
{
    public class FileDownloadEventArg
    {
        public String Filename;
        public Result result;

        public String ToString
        {
            get
            {
                return Filename;
            }
        }
    }

    sealed class FileDownloaderQueue
    {
        public delegate void FileDownloaded(object sender, FileDownloadEventArg e);

        /// <summary>
        /// taskName is what GetProgress reports; an empty fileName keeps the body in memory instead
        /// of writing a file.
        /// </summary>
        public struct DownloadTaskQueue
        {
            public FileDownloader.DownloadTask task;
            public string taskName;
            public string fileName;

            public void asXml(XmlWriter w)
            {
                w.WriteStartElement("DownloadTaskQueue");
                task.asXml(w);
                w.WriteElementString("taskName", taskName);
                w.WriteElementString("fileName", fileName);
                w.WriteEndElement();
            }
        }

        /// <summary>
        /// content is null when the body was written to the task's fileName.
        /// </summary>
        public struct DownloadResult
        {
            public DownloadTaskQueue task;
            public byte[] content;
            public FileDownloader.Result result;
            public System.Exception ex;
            public string contentType;
            public HttpStatusCode statusCode;

            public void asXml(XmlWriter w)
            {
                w.WriteStartElement("DownloadResult");
                task.asXml(w);
                w.WriteElementString("content", (content == null) ? "null" : content.Length.ToString());
                w.WriteElementString("result", result.ToString());
                w.WriteElementString("ex", (ex == null) ? null : ex.ToString());
                w.WriteElementString("contentType", contentType);
                w.WriteElementString("statusCode", statusCode.ToString());
                w.WriteEndElement();
            }
        }
        private FileDownloaded fileDownloaded;

        /// <summary>
        /// Carries the task index as the downloader's state object, so DownloadCallback can tell
        /// which task a report belongs to.
        /// </summary>
        class StateIndex
        {
            public int index;

            public StateIndex(int index)
            {
                this.index = index;
            }
        }

        private FileDownloader fileDownloader;
        private List<DownloadTaskQueue> tasks;
        private int currentTaskIndex;
        /// <summary>
        /// Filled in task order; only complete once currentTaskIndex reaches tasks.Count.
        /// </summary>
        private List<DownloadResult> results;

        /// <summary>
        /// Starts the first download immediately. With an empty list nothing starts and the queue
        /// counts as finished from the outset, so GetResults returns an empty list.
        /// </summary>
        public FileDownloaderQueue(List<DownloadTaskQueue> tasks)
        {
            // Keeps the caller's list instance, so later changes to that list affect this queue.
            this.tasks = tasks;
            currentTaskIndex = 0;
            results = new List<DownloadResult>();
            // There's no reason to start downloading when there's nothing to download.
            if (currentTaskIndex != tasks.Count)
            {
                Start();
            }
        }

        /// <summary>
        /// Results already collected are kept; the task that was running is not added, because its
        /// Aborted report arrives with a stale index.
        /// </summary>
        public void Abort()
        {
            FileDownloader fileDownloaderCopy = null;
            // setting the currentTaskIndex before aborting causes the
            // abort callback to not attempt downloading the next file.
            lock (results) currentTaskIndex = tasks.Count;
            if(fileDownloader != null)
                fileDownloaderCopy = fileDownloader;
            
            // fileDownloader may already be null as we do not call callback from a critical section.
            if (fileDownloaderCopy != null)
            {
                fileDownloaderCopy.Abort();
            }
        }

        /// <summary>
        /// Returns true when all tasks are done or after Abort. taskIndex counts finished tasks:
        /// with three tasks and the second one running, it is 1, the name is that task's taskName,
        /// and the result is false.
        /// </summary>
        public bool GetProgress(out int taskIndex, out string currentTaskName)
        {
            taskIndex = currentTaskIndex;

            if (currentTaskIndex == tasks.Count)
            {
                currentTaskName = "";
                return true;
            }
            else
            {
                currentTaskName = tasks[currentTaskIndex].taskName;
                return false;
            }
        }

        /// <summary>
        /// Null until the queue has finished or been aborted.
        /// </summary>
        public List<DownloadResult> GetResults()
        {
            if (currentTaskIndex == tasks.Count)
            {
                return results;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The configured timeout in seconds is converted to milliseconds, for example 120 to
        /// 120000. The downloader's Start runs on a pool thread because it writes any request body
        /// synchronously.
        /// </summary>
        private void Start()
        {
            DownloadTaskQueue task = tasks[currentTaskIndex];

            fileDownloader = new FileDownloader(new StateIndex(currentTaskIndex), task.task, new FileDownloader.Callback(DownloadCallback));
            fileDownloader.Timeout = Config.DownloadTimeoutSeconds * 1000;
            ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadStart), fileDownloader);
        }

        private static void ThreadStart(object fileDownloader)
        {
            ((FileDownloader)fileDownloader).Start();
        }
        /// <summary>
        /// Lock-free add and remove: read the current delegate, build the combined or reduced one,
        /// and publish it with CompareExchange only if the field still holds what was read;
        /// otherwise retry with the value another thread stored.
        /// </summary>
        public event FileDownloaded OnFileDownloaded
        {
            add
            {
                FileDownloaded prevHandler;
                FileDownloaded newHandler = fileDownloaded;
                do
                {
                    prevHandler = newHandler;
                    FileDownloaded newHandlerTemp = (FileDownloaded)Delegate.Combine(prevHandler, value);
                    newHandler = System.Threading.Interlocked.CompareExchange(ref fileDownloaded, newHandlerTemp, prevHandler);
                } while (newHandler != prevHandler);
            }
            remove
            {
                FileDownloaded prevHandler;
                FileDownloaded newHandler = fileDownloaded;
                do
                {
                    prevHandler = newHandler;
                    FileDownloaded newHandlerTemp = (FileDownloaded)Delegate.Remove(prevHandler, value);
                    newHandler = System.Threading.Interlocked.CompareExchange(ref fileDownloaded, newHandlerTemp, prevHandler);
                } while (newHandler != prevHandler);
            }
        }

        /// <summary>
        /// Runs on the downloader's pool thread for every report, including Aborted and Timeout.
        /// </summary>
        private void DownloadCallback(object stateObject, FileDownloader.Result result, Exception ex, byte[] content, string contentType, HttpStatusCode statusCode)
        {
            StateIndex stateIndex = stateObject as StateIndex;
            if (stateIndex != null)
            {
                if (stateIndex.index != currentTaskIndex)
                {
                    // this is a stale callback from a previously downloaded file. Abort has probably been called.
                    return;
                }

                DownloadResult tr;
                tr.task = tasks[currentTaskIndex];
                tr.result = result;
                tr.ex = ex;
                tr.content = null;
                tr.contentType = contentType;
                tr.statusCode = statusCode;

                String filename = tr.task.fileName;

                // Content is kept in memory when there is no target file or the status is not 200
                // OK, which includes status 0 from aborts, timeouts and network failures; an HTTP
                // error body therefore stays readable in the result.
                if (String.IsNullOrEmpty(filename) || statusCode != HttpStatusCode.OK)
                {
                    // Return the received content.
                    tr.content = content;
                }
                else
                {
                    // Download result should be stored in a file.
                    if (result == FileDownloader.Result.Succeeded)
                    {
                        try
                        {
                            // FileMode.Create overwrites an existing file; the bytes are not also
                            // kept in the result.
                            using (FileStream fs = new FileStream(filename, FileMode.Create))
                            {
                                fs.Write(content, 0, content.Length);
                            }
                            if (fileDownloaded != null)
                                fileDownloaded(this, new FileDownloadEventArg { Filename = filename, result = Result.Ok });
                            
                        }
                        catch (Exception e)
                        {
                            // A write failure turns the task's result into Exception, wrapping the
                            // IO error, even though the download itself succeeded.
                            tr.ex = new ApplicationException(string.Format("Failed writing to file '{0}'", filename), e);
                            tr.result = FileDownloader.Result.Exception;
                            if (fileDownloaded != null)
                                fileDownloaded(this, new FileDownloadEventArg { Filename = filename, result = Result.DownloadFailed });

                        }
                    }
                }

                results.Add(tr);

                traceResult(tr);

                // Abort may have run since the first index check, so the index is checked again
                // under the same lock Abort takes before advancing.
                lock (results)
                {
                    if (stateIndex.index != currentTaskIndex)
                        return;
                    // Start only queues the next download, so this lock is not held during network
                    // work.
                    currentTaskIndex++;
                    if (currentTaskIndex == tasks.Count)
                    {
                        // done downloading all files
                        fileDownloader = null;
                    }
                    else
                    {
                        // one file is finished downloading continue to next file
                        Start();
                    }
                }
            }
        }

        /// <summary>
        /// When TraceWebRequests is on, writes up to three files per result into a lannoro folder
        /// under the temp path, each prefixed with a UTC timestamp down to milliseconds: the result
        /// as XML, the raw request body if any, and the response body if it was kept in memory.
        /// </summary>
        private void traceResult(DownloadResult result)
        {
            if (Config.TraceWebRequests)
            {
                DateTime now = DateTime.Now;
                string dirName = now.ToUniversalTime().ToString("yyyyMMdd-HHmmss-fff");
                string path = Path.Combine(Path.GetTempPath(), "lannoro");
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                using (FileStream f = new FileStream(Path.Combine(path, dirName + "_task.xml"), FileMode.Create))
                using (XmlWriter w = XmlWriter.Create(f, Lannoro.Util.DefaultXmlWriterSettings))
                    result.asXml(w);
                if (result.task.task.sendStream != null)
                    using (FileStream f = new FileStream(Path.Combine(path, dirName + "_request.xml.cy8"), FileMode.Create))
                        f.Write(result.task.task.sendStream.GetBuffer(), 0, (int)result.task.task.sendStream.Length);
                if (result.content != null && result.content.Length > 0)
                {
                    string ext;
                    // The response dump takes its extension from the task's target file name, or a
                    // fixed default when there is none.
                    if (String.IsNullOrEmpty(result.task.fileName))
                        ext = "xml.cy8";
                    else
                        ext = Path.GetExtension(result.task.fileName).TrimStart('.');
                    using (FileStream f = new FileStream(Path.Combine(path, dirName + "_resopnse." + ext), FileMode.Create))
                        f.Write(result.content, 0, result.content.Length);
                }
            }
        }
    }
}
