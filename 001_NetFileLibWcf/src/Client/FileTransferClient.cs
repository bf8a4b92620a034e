/*
 * Uploads and downloads files through a WCF IFileTransferService proxy, with retries, MD5
 * checksums and throttled progress callbacks. ConnectToServer must run first: it builds the
 * channel factory and proxy that every transfer and RenameFile use, and DisconnectAll tears them
 * down. Each worker runs its whole transfer under one lock, so transfers on one instance go one at
 * a time. The async variants only run a worker through a delegate and report the outcome via
 * FileTransferCompleteDelegate. Sizes of uploaded files are remembered by short name so a later
 * download of a missing local file can send an expected length, and progress flows through a queue
 * drained by a short-lived reporter thread.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.IO;
using NetFileLib.Wcf;
using NetFileLib.Wcf.Server;
using System.Security.Cryptography;
using NetDataLib;
using System.Threading;
using System.Net;

namespace NetFileLib.Wcf.Client
{
    public class FileTransferClient
    {
        public enum TransferDirection{ UPLOAD, DOWNLOAD };
        /// <summary>
        /// Called only from DoProgressReporting, so it runs on the reporter thread and never on the
        /// thread doing the transfer.
        /// </summary>
        public delegate void TransferProgressChangedDelegate( FileTransferClient.TransferDirection direction, string file, long bytes, long length );
        private TransferProgressChangedDelegate transferProgressChangedDelegate;
        /// <summary>
        /// Setting this is what turns progress on: AddProgressMessage does nothing while it is
        /// null.
        /// </summary>
        public void SetTransferProgressCallback( TransferProgressChangedDelegate callback )
        {
            transferProgressChangedDelegate = callback;
        }
        /// <summary>
        /// success is true after a finished transfer and false after each failed attempt; data is
        /// the caller's object passed back unchanged.
        /// </summary>
        public delegate void FileTransferCompleteDelegate(string file, object data, bool success);

        private static readonly object sInstanceLock = new object();
        /// <summary>
        /// Lazy shared instance. The null check is locked, so threads calling this at once share
        /// one instance.
        /// </summary>
        public static FileTransferClient sGet() {
            lock (sInstanceLock)
            {
                if (sThis == null) { sThis = new FileTransferClient(); }
            }
            return sThis;
        }

        public FileTransferClient()
        {
            uploadedFiles = new List<UploadedFile>();
            mProgressQueue = new Queue<ProgressMessage>();
        }

        ~FileTransferClient()
        {
            uploadedFiles.Clear();
            DisconnectAll();
        }

        public int ConnectToServer(string aServerRpcAddress, TimeSpan operationTimeout)
        {
            try
            {
                System.Uri lServerRpcAddress = new System.Uri(aServerRpcAddress);
                // Uri.Host is lowercase, so it is compared with the lowercased machine name; on a
                // match that name in the address is replaced by localhost.
                if (lServerRpcAddress.Host.Equals(Dns.GetHostName().ToLower()))
                {
                    lServerRpcAddress = new System.Uri(aServerRpcAddress.Replace(Dns.GetHostName().ToLower(), "localhost"));
                }
                EndpointAddress lEndpointAddress = new EndpointAddress(lServerRpcAddress);
                mFileTransferChannelFactory = new ChannelFactory<IFileTransferService>("FileTransferService_" + lServerRpcAddress.Scheme.ToUpper(), lEndpointAddress);
                mFileTransferServiceProxy = mFileTransferChannelFactory.CreateChannel(lEndpointAddress);
                ((IContextChannel)mFileTransferServiceProxy).OperationTimeout = operationTimeout;
            }
            catch (Exception exc)
            {
                ClientWarningManager.get().reportException(exc, "Exception when trying to ConnectToServer in FileTransferClient" );
            }
            return 0;
        }

        /// <summary>
        /// Closes the proxy, then the factory, each with a 3-second graceful Close when Opened and
        /// Abort otherwise or when Close throws. Both fields end null, so a second call, such as
        /// the one from the finalizer, skips the work.
        /// </summary>
        public void DisconnectAll()
        {
            //Dispose of mFileTransferServiceProxy
            if (mFileTransferServiceProxy != null)
            {
                IChannel lProxyAsIChannel = mFileTransferServiceProxy as IChannel;
                try
                {
                    if (lProxyAsIChannel.State == CommunicationState.Opened)
                        lProxyAsIChannel.Close(TimeSpan.FromMilliseconds(3000));
                    else 
                        lProxyAsIChannel.Abort();
                }
                catch( Exception exc )
                {
                    ClientWarningManager.get().reportException( exc, "Exception when trying to close FileTransferServiceProxy" );
                    lProxyAsIChannel.Abort();
                }
            }
            mFileTransferServiceProxy = null; // Important to set to null so we know it's disposed of

            //Dispose of mFileTransferChannelFactory
            if (mFileTransferChannelFactory != null)
            {
                try
                {
                    if (mFileTransferChannelFactory.State == CommunicationState.Opened)
                        mFileTransferChannelFactory.Close(TimeSpan.FromMilliseconds(3000));
                    else
                        mFileTransferChannelFactory.Abort();
                }
                catch (Exception exc)
                {
                    ClientWarningManager.get().reportException( exc, "Exception when trying to close FileTransferService DuplexChannelFactory.");
                    mFileTransferChannelFactory.Abort();
                }
            }
            mFileTransferChannelFactory = null; // Important to set to null so we know it's disposed of
        }

        public delegate bool UploadFileWorkerDelegate(string localFileName, string remoteFileName, FileTransferCompleteDelegate transferComplete, object data);
        /// <summary>
        /// Runs the upload on the calling thread and returns its result, with no completion
        /// callback.
        /// </summary>
        public bool UploadFileAndWait(string localFileName, string remoteFileName)
        {
            return UploadFileWorker(localFileName, remoteFileName, null, null);
        }
        /// <summary>
        /// Runs UploadFileWorker through BeginInvoke and returns at once; its bool result is
        /// dropped, so the outcome reaches the caller only through transferComplete.
        /// </summary>
        public void UploadFile(string localFileName, string remoteFileName, FileTransferCompleteDelegate transferComplete, object data)
        {
            UploadFileWorkerDelegate upload_delegate = new UploadFileWorkerDelegate(UploadFileWorker);
            upload_delegate.BeginInvoke(localFileName, remoteFileName, transferComplete, data, null, null);
        }

        static FileTransferClient sThis = null;
        /// <summary>
        /// Outer attempts per transfer; any exception inside an attempt is reported and the
        /// transfer starts again from the beginning.
        /// </summary>
        static int fileTransferTries = 3;
        /// <summary>
        /// 64 KB, used as the FileStream buffer size and as the download read block.
        /// </summary>
        const int TRANSFER_BLOCK_SIZE = 65536;
        /// <summary>
        /// Limit on WaitAndTryAgain replies: with 100 ms sleeps, about 200 waits or roughly 20
        /// seconds before giving up.
        /// </summary>
        const int _MAX_LOOPS = 200;
        /// <summary>
        /// Up to three attempts of: hash the local file with MD5, announce it with UploadFile, then
        /// push the data with SetUploadStream. Returns false at once if the local file is missing
        /// and true on the first attempt that finishes. Each failed attempt fires transferComplete
        /// with false, so an async caller can see false before a later true.
        /// </summary>
        public bool UploadFileWorker(string localFileName, string remoteFileName, FileTransferCompleteDelegate transferComplete, object data)
        {
            for (int tries = 0; tries < fileTransferTries; tries++)
            {
                try
                {
                    // Serializes this with downloads and other uploads on the same instance, which
                    // all share one proxy.
                    lock (mSyncObj)
                    {
                        if (!File.Exists(localFileName)) { return false; }

                        FileInfo lFile = new FileInfo(localFileName);
                        RemoteFileInfo lRemFileInfo = new RemoteFileInfo();

                        // Opening the request
                        lRemFileInfo.FileName = remoteFileName;
                        lRemFileInfo.Length = lFile.Length;
                        lRemFileInfo.LastWriteTime = File.GetLastWriteTime(localFileName);
                        // Checksum
                        lRemFileInfo.checksumPrinciple = ChecksumPrinciple.MD5;
                        UploadedFile uf = new UploadedFile();
                        // Short lowercased name after the last backslash, e.g. "Data\Run1.DAT"
                        // gives "run1.dat"; with no backslash LastIndexOf is -1 and the whole name
                        // is kept.
                        uf.FileName = lRemFileInfo.FileName.Substring(lRemFileInfo.FileName.LastIndexOf("\\") + 1).ToLower();
                        uf.Length = lRemFileInfo.Length;
                        // Struct equality compares name and length field by field, so an identical
                        // entry is added once, but a new length for the same name adds a second
                        // entry and downloads take the first match.
                        if (!uploadedFiles.Contains(uf)) { uploadedFiles.Add(uf); }
                        using (FileStream lOriginalStream = new FileStream(localFileName, FileMode.Open, FileAccess.Read, FileShare.Read, TRANSFER_BLOCK_SIZE))
                        {
                            if (lRemFileInfo.checksumPrinciple == ChecksumPrinciple.MD5)
                            {
                                MD5 lMd5Sum = MD5.Create();
                                // ComputeHash reads to the end of the stream, so the seek back to
                                // 0 is needed before the same stream is uploaded.
                                lRemFileInfo.checksum = lMd5Sum.ComputeHash(lOriginalStream);
                                lMd5Sum.Clear();
                                lOriginalStream.Seek(0, SeekOrigin.Begin);
                            }
                            // Wraps the file stream so its reads raise ProgressChanged, which
                            // UploadProgressChanged turns into progress messages.
                            Stream lLocalStream = new StreamWithProgress(lOriginalStream);
                            ((StreamWithProgress)lLocalStream).ProgressChanged += UploadProgressChanged;

                            // Upload
                            int loop = 0;
                            // One counter limits both paths: more than 3 retransmits throws
                            // IOException and more than _MAX_LOOPS waits throws TimeoutException;
                            // either lands in the catch and uses up one attempt.
                            while (true)
                            {
                                UploadResult result = mFileTransferServiceProxy.UploadFile(lRemFileInfo);
                                // If the server grants neither GoAhead nor WaitAndTryAgain, the
                                // loop ends without sending data and the method still returns
                                // true.
                                if (result.GoAhead)
                                {
                                    // On RETRANSMIT the underlying file stream is rewound so the
                                    // wrapper sends the whole file again; since loop is checked
                                    // before it grows, a run of RETRANSMIT replies allows five
                                    // sends, the fifth throwing.
                                    StreamResult streamResult = mFileTransferServiceProxy.SetUploadStream(lLocalStream);
                                    if (streamResult == StreamResult.OK)
                                        break;
                                    else if (loop > 3 || streamResult == StreamResult.FAIL)
                                        throw new IOException("Failed to transfer with correct checksum");
                                    loop++;
                                    lOriginalStream.Seek(0, SeekOrigin.Begin);
                                }
                                else
                                    if (result.WaitAndTryAgain)
                                    {
                                        if (loop > _MAX_LOOPS)
                                            throw new TimeoutException("Server not responding");
                                        loop++;
                                        Thread.Sleep(100);
                                    }
                                    else
                                        break;
                            }
                        } // End Using:  Data source for transaction
                    }
                    // The callback runs asynchronously after the lock has been released.
                    if (transferComplete != null)
                        transferComplete.BeginInvoke(remoteFileName, data, true, null, null);
                    return true;
                } // End Try: Do the whole thing
                catch (Exception exc)
                {
                    ClientWarningManager.get().reportException( exc, "Exception when trying to UploadFile in FileTransferClient: " + exc.ToString());
                    // A zero byte count only resets the progress throttle timer; no message is
                    // queued.
                    AddProgressMessage(TransferDirection.UPLOAD, remoteFileName, 0L, 0L);
                    if (transferComplete != null)
                        transferComplete.BeginInvoke(remoteFileName, data, false, null, null);
                } // End Catch
            } // End transfer tries
            return false;
        }

        /// <summary>
        /// Handler for the upload wrapper's ProgressChanged; passes bytes read and total length
        /// into the same throttled queue that downloads use.
        /// </summary>
        public void UploadProgressChanged(object sender, StreamWithProgress.ProgressChangedEventArgs args)
        {
            StreamWithProgress lsender = (StreamWithProgress)sender;
            AddProgressMessage(TransferDirection.UPLOAD, lsender.file.Name, args.BytesRead, args.Length);
        }

        public delegate bool DownloadFileWorkerDelegate(string localFileName, string remoteFileName, FileTransferClient.FileTransferCompleteDelegate transferComplete, object data);
        public bool DownloadFileAndWait(string remoteFileName, string localFileName)
        {
            return DownloadFileWorker(remoteFileName, localFileName, null, null);
        }
        /// <summary>
        /// Same pattern as UploadFile: the worker's bool is discarded and only transferComplete
        /// reports the outcome.
        /// </summary>
        public void DownloadFile(string remoteFileName, string localFileName, FileTransferCompleteDelegate transferComplete, object data)
        {
            DownloadFileWorkerDelegate download_delegate = new DownloadFileWorkerDelegate(DownloadFileWorker);
            download_delegate.BeginInvoke(remoteFileName, localFileName, transferComplete, data, null, null);
        }

        /// <summary>
        /// Up to three attempts of: describe the local copy in a DownloadRequest, let the server
        /// judge through DownloadFile whether it already matches, and only if not read
        /// GetDownloadStream into a fresh local file. When the server reports the copy as probably
        /// the same, no data is fetched and true is returned.
        /// </summary>
        public bool DownloadFileWorker(string remoteFileName, string localFileName, FileTransferCompleteDelegate transferComplete, object data)
        {
            for (int tries = 0; tries < fileTransferTries; tries++)
            {
                try
                {
                    lock (mSyncObj)
                    {
                        // Make sure that target directory exist 
                        string lDirName = Path.GetDirectoryName(localFileName);
                        // GetDirectoryName is empty for a bare file name, which means the current
                        // directory and needs no creation.
                        if (!string.IsNullOrEmpty(lDirName) && !Directory.Exists(lDirName))
                            Directory.CreateDirectory(lDirName);

                        // Opening the request
                        DownloadRequest lDownloadRequest = new DownloadRequest();
                        lDownloadRequest.FileName = remoteFileName;
                        // An existing local file is described by length, write time and MD5 so the
                        // server can compare it with its own copy.
                        if (File.Exists(localFileName))
                        {
                            FileInfo lLocalFile = new FileInfo(localFileName);
                            lDownloadRequest.Length = lLocalFile.Length;
                            lDownloadRequest.LastWriteTime = lLocalFile.LastWriteTime;
                            lDownloadRequest.checksumPrinciple = ChecksumPrinciple.MD5;
                            using (FileStream lLocalStream = new FileStream(localFileName, FileMode.Open, FileAccess.Read, FileShare.Read, TRANSFER_BLOCK_SIZE))
                            {
                                MD5 lMd5Sum = MD5.Create();
                                lDownloadRequest.checksum = lMd5Sum.ComputeHash(lLocalStream);
                                lMd5Sum.Clear();
                            }
                        }
                        else
                        {
                            lDownloadRequest.checksumPrinciple = ChecksumPrinciple.None;
                            lDownloadRequest.checksum = null;
                            // With no local file the only size hint is a length remembered from an
                            // earlier upload under the same short name; if none matches, Length
                            // keeps its default.
                            string shortName = lDownloadRequest.FileName.Substring(lDownloadRequest.FileName.LastIndexOf("\\") + 1).ToLower();
                            foreach (UploadedFile uploadedFile in uploadedFiles)
                            {
                                if (uploadedFile.FileName == shortName)
                                {
                                    lDownloadRequest.Length = uploadedFile.Length;
                                    break;
                                }
                            }
                            lDownloadRequest.LastWriteTime = DateTime.Now;
                        }

                        // Asking ...
                        DownloadResult lDownloadResult = mFileTransferServiceProxy.DownloadFile(lDownloadRequest);

                        // Analysing ...
                        bool equal = lDownloadResult.ProbablySameAsRequestedFile;
                        // A mismatched local file must go, both because it is stale and because
                        // FileMode.CreateNew below throws if the path already exists.
                        if (File.Exists(localFileName) && !equal)
                            File.Delete(localFileName);
                        // From here Length holds the server's size, used as the progress total.
                        lDownloadRequest.Length = lDownloadResult.mLength;

                        // Acting ...
                        bool checksumCorrect = true;
                        if (!equal)       // only transfer if we need to
                        {
                            int retryCount = 3;
                            bool transferOk = false;
                            checksumCorrect = false;
                            while (!checksumCorrect && retryCount > 0)
                            {
                                using (FileStream lLocalStream = new FileStream(localFileName, FileMode.CreateNew, FileAccess.Write))
                                {
                                    long lLocalByteCounter = 0L;
                                    int lBufferSize = TRANSFER_BLOCK_SIZE;
                                    byte[] lByteBuffer = new byte[lBufferSize];

                                    Stream lResultStream = mFileTransferServiceProxy.GetDownloadStream(lDownloadRequest.FileName);

                                    using (lResultStream)
                                    {
                                        while (true)
                                        {
                                            // Reads up to 64 KB per call; only a return of 0 ends
                                            // the stream, and shorter reads are normal for network
                                            // streams.
                                            int lTransferredBytesPerLoop = lResultStream.Read(lByteBuffer, 0, lBufferSize);
                                            if (lTransferredBytesPerLoop == 0)
                                                break;

                                            lLocalStream.Write(lByteBuffer, 0, lTransferredBytesPerLoop);
                                            lLocalStream.Flush();

                                            lLocalByteCounter += (long)lTransferredBytesPerLoop;
                                            // Download progress carries the local path, while
                                            // failure messages carry the remote name.
                                            AddProgressMessage(TransferDirection.DOWNLOAD, localFileName, lLocalByteCounter, lDownloadRequest.Length);
                                        } // End While: through the resource file
                                    } // End Using: Resource stream
                                }
                                if (transferOk)
                                {
                                    retryCount--;

                                    try
                                    {
                                        using (FileStream infile = new FileStream(localFileName, FileMode.Open, FileAccess.Read, FileShare.Read, TRANSFER_BLOCK_SIZE))
                                        {
                                            MD5 lMd5Sum = MD5.Create();
                                            byte[] lhash = lMd5Sum.ComputeHash(infile);
                                            lMd5Sum.Clear();
                                            checksumCorrect = FileTransferService.EqualCheckSums(lhash, lDownloadRequest.checksum);
                                        }
                                    }
                                    catch (IOException)
                                    {
                                        if (File.Exists(localFileName))
                                            File.Delete(localFileName);
                                        checksumCorrect = false;
                                    }
                                }
                                else
                                    checksumCorrect = true;
                            }
                            // Gives the local file the server's write time, and that time is what
                            // the next request for this file sends as LastWriteTime.
                            if (checksumCorrect)
                                File.SetLastWriteTime(localFileName, lDownloadResult.LastWriteTime);
                        } // End If: Transfer neccesary

                        // Confirm!
                        if (checksumCorrect && transferComplete != null)
                            transferComplete.BeginInvoke(remoteFileName, data, true, null, null);

                        return checksumCorrect;
                    }  // End Lock
                } // End Try
                catch (Exception exc_initial)
                {
                    // Joins the outer message with every inner message, one per line: an outer "A"
                    // wrapping "B" gives "A", a newline, then "B".
                    Exception exc = exc_initial.InnerException; String error_message = exc_initial.Message;
                    for (; exc != null; exc = exc.InnerException)
                        error_message += System.Environment.NewLine + exc.Message;

                    ClientWarningManager.get().reportException( exc_initial, "Exception when trying to DownloadFile in FileTransferClient." + Environment.NewLine + "Local file name: " + localFileName + Environment.NewLine + " Remote file name: " + remoteFileName + Environment.NewLine + "Exception: " + error_message );
                    try
                    {
                        // Removes the local path after any failure, including a file that existed
                        // before the call.
                        if (File.Exists(localFileName))
                            File.Delete(localFileName);
                    }
                    catch( Exception exc2 )
                    {
                        ClientWarningManager.get().reportException( exc2, "Exception when trying to delete file after fail in FileTransferClient." );
                    }
                    AddProgressMessage(TransferDirection.DOWNLOAD, remoteFileName, 0L, 0L);
                }
                // Reached only after a caught failure, since success returns inside the try, so it
                // fires once per failed attempt.
                if (transferComplete != null)
                    transferComplete.BeginInvoke(remoteFileName, data, false, null, null);
            } // End transfer tries
            return false;
        }

        /// <summary>
        /// Passes straight to the proxy, so ConnectToServer must have run first; exceptions are not
        /// caught here.
        /// </summary>
        public bool RenameFile( string name, string newName )
        {
            return mFileTransferServiceProxy.RenameFile( name, newName );
        }

        /// <summary>
        /// Value type, so List.Contains compares entries on both fields rather than by reference.
        /// </summary>
        private struct UploadedFile
        {
            string filename;
            long size;
            public string FileName
            {
                set { filename = value; }
                get { return filename; }
            }
            public long Length
            {
                set { size = value; }
                get { return size; }
            }
        };

        /// <summary>
        /// Filled by uploads and read by downloads, both under mSyncObj; cleared only by the
        /// finalizer.
        /// </summary>
        List<UploadedFile> uploadedFiles;
        Thread mProgressReporter;
        /// <summary>
        /// True while a reporter thread is running; changed under mProgressSyncObj for the hand-off
        /// and volatile for the loop check in DoProgressReporting.
        /// </summary>
        volatile bool mProgressReporterIsRunning;
        /// <summary>
        /// Reference time for the 500 ms throttle; set by each queued message and by each zero-byte
        /// reset.
        /// </summary>
        DateTime mLastProgressReport;
        Queue<ProgressMessage> mProgressQueue;
        object mProgressSyncObj = new object();

        class ProgressMessage
        {
            public TransferDirection direction;
            public string fileName;
            public long bytes;
            public long length;
        };

        /// <summary>
        /// Drains the queue one message at a time, calling the progress delegate outside the lock,
        /// and exits once the queue is empty. Clearing the flag under the same lock used for
        /// enqueuing means a message added meanwhile is either picked up here or starts a new
        /// thread.
        /// </summary>
        void DoProgressReporting()
        {
            while (mProgressReporterIsRunning)
            {
                ProgressMessage msg = null;
                lock (mProgressSyncObj)
                {
                    if (mProgressQueue.Count > 0)
                    {
                        msg = mProgressQueue.Dequeue();
                    }
                }
                if (msg != null)
                {
                    if (transferProgressChangedDelegate != null)
                    {
                        transferProgressChangedDelegate(msg.direction, msg.fileName, msg.bytes, msg.length);
                    }
                }
                lock (mProgressSyncObj)
                {
                    mProgressReporterIsRunning = mProgressQueue.Count > 0;
                }
            }
        }

        /// <summary>
        /// Queues at most one message per 500 ms, except that a message whose bytes reach length
        /// always goes through. For example, if a 1 MB file arrives in sixteen 64 KB reads within
        /// 300 ms of the last report, only 1048576 of 1048576 is queued.
        /// </summary>
        void AddProgressMessage(TransferDirection direction, string fileName, long bytes, long length)
        {
            if (transferProgressChangedDelegate != null)
            {
                if (bytes == 0L)
                {
                    mLastProgressReport = DateTime.Now;
                    return;
                }
                if ((DateTime.Now - mLastProgressReport).TotalMilliseconds > 500 || bytes >= length)
                {
                    mLastProgressReport = DateTime.Now;

                    ProgressMessage msg = new ProgressMessage();
                    msg.direction = direction;
                    msg.fileName = fileName;
                    msg.bytes = bytes;
                    msg.length = length;
                    lock (mProgressSyncObj)
                    {
                        mProgressQueue.Enqueue(msg);
                        if (!mProgressReporterIsRunning)
                        {
                            mProgressReporterIsRunning = true;
                            // A new thread is started each time the previous reporter has emptied
                            // the queue and ended.
                            mProgressReporter = new Thread(DoProgressReporting);
                            mProgressReporter.Name = "FileTransferClient_ProgressReporter";
                            mProgressReporter.Start();
                        }
                    }
                }
            }
        }

        ChannelFactory<IFileTransferService> mFileTransferChannelFactory;
        IFileTransferService mFileTransferServiceProxy;

        /// <summary>
        /// Held for the whole of each upload or download worker.
        /// </summary>
        object mSyncObj = new object();
    } // End Class
}
