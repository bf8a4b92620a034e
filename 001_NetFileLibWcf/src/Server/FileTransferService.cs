/*
 * Serves file uploads and downloads within one local folder, with a single instance taking
 * concurrent calls. An upload takes two calls from the same client address. UploadFile decides
 * whether the file is wanted and registers the offer in requestMap. SetUploadStream then takes
 * that entry and writes the streamed content. Downloads use DownloadFile to tell whether the
 * client's copy probably matches, and GetDownloadStream to fetch the bytes. Every client-supplied
 * name goes through ResolveLocalFile, which rejects paths that leave the folder. MD5 hashes from
 * ComputeHash are compared with EqualCheckSums.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Collections.Generic;

namespace NetFileLib.Wcf.Server
{
    /// <summary>
    /// A single instance with ConcurrencyMode.Multiple means calls from different clients run at
    /// the same time on this object, which is why requestMap is only touched under a lock.
    /// </summary>
    [ServiceBehavior(
IncludeExceptionDetailInFaults = true,
UseSynchronizationContext = false,
InstanceContextMode = InstanceContextMode.Single,
ConcurrencyMode = ConcurrencyMode.Multiple)]
    public sealed class FileTransferService : IFileTransferService
    {
        /// <summary>
        /// Root folder for every resolved name; null or empty means the process's current
        /// directory.
        /// </summary>
        public string localPath = null;
        public IFileUploadHandler fileUploadHandler = null;

        /// <summary>
        /// Pending uploads keyed by client IP address, so each address can have at most one offer
        /// waiting for its stream.
        /// </summary>
        private Dictionary<String, Wcf.RemoteFileInfo> requestMap = new Dictionary<String, Wcf.RemoteFileInfo>();

        public FileTransferService(string aLocalPath, IFileUploadHandler aUploadHandler)
        {
            localPath = aLocalPath;
            fileUploadHandler = aUploadHandler;
        }

        ~FileTransferService()
        {
        }

        /// <summary>
        /// Returns GoAhead only when the file should be sent. A result with both flags false means
        /// the file is filtered out or already present. WaitAndTryAgain means another offer from
        /// this address is still pending.
        /// </summary>
        public Wcf.UploadResult UploadFile(Wcf.RemoteFileInfo remoteFileInfo)
        {
            object prop;
            Wcf.UploadResult result = new Wcf.UploadResult();
            result.GoAhead = false;
            result.WaitAndTryAgain = false;

            // The client address is the map key, so a call without a remote endpoint property
            // cannot be served at all.
            if (!OperationContext.Current.IncomingMessageProperties.TryGetValue(RemoteEndpointMessageProperty.Name, out prop) || prop.GetType() != typeof(RemoteEndpointMessageProperty))
            {
                throw new NotSupportedException("Client address unspecified");
            }
            string mainKey = ((RemoteEndpointMessageProperty)prop).Address;
            Wcf.RemoteFileInfo oldRemoteFileInfo = null;
            lock (requestMap)
            {
                if (requestMap.TryGetValue(mainKey, out oldRemoteFileInfo))
                {
                    // A pending offer blocks new ones for 10 seconds. An entry 4 seconds old gives
                    // WaitAndTryAgain; one 12 seconds old is treated as abandoned, dropped, and
                    // processing continues.
                    if ((System.DateTime.Now - oldRemoteFileInfo.RequestTimeStamp).TotalSeconds < 10)
                    {
                        result.WaitAndTryAgain = true;
                        return result;
                    }
                    else
                    {
                        requestMap.Remove(mainKey);
                    }
                }
            }
            Wcf.RemoteFileInfo newRemoteFileInfo = remoteFileInfo;
            // Resolving before filtering makes a name outside the folder throw
            // UnauthorizedAccessException, whatever the handler would decide.
            string file = ResolveLocalFile(newRemoteFileInfo.FileName);

            if (fileUploadHandler != null)
            {
                // The handler gets the name as the client sent it, not the resolved path.
                if (!fileUploadHandler.filterUploadedFiles(localPath, newRemoteFileInfo.FileName))
                {
                    return result;//user (or some guardian) does not want this file
                }
            }

            if (File.Exists(file))
            {
                if (newRemoteFileInfo.LastWriteTime == File.GetLastWriteTime(file))
                {
                    FileInfo fi = new FileInfo(file);
                    if (newRemoteFileInfo.Length == fi.Length)//If it has the same filesize and the same write time, we believe it is the same, does not support updating the date without changing the file, for that a checksum is needed.
                    {
                        // When MD5 is requested but the hashes differ or the file cannot be read,
                        // control falls through to deleting the file and accepting the new copy.
                        if (newRemoteFileInfo.checksumPrinciple == ChecksumPrinciple.MD5 && newRemoteFileInfo.checksum != null) // compare also with the checksum
                        {
                            try
                            {
                                byte[] checkSum = null;
                                using (Stream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read, 65536)) // No one allow writing while doing this
                                {
                                    checkSum = ComputeHash(stream);
                                }
                                if (EqualCheckSums(checkSum, newRemoteFileInfo.checksum))
                                {
                                    return result; // Hurray we have the same file
                                }
                            }
                            catch (Exception)
                            {//just continue with normal procedure
                            }
                        }
                        else
                        {
                            return result;//the caller does not wants me to compare with checksum, i believe the same filename, size and timestamp are the same file anyway. Make it faster dude :)
                        }
                    }
                }
                // The old copy is removed because SetUploadStream creates the file with
                // FileMode.CreateNew, which fails if it still exists.
                File.Delete(file);
            }

            // This timestamp starts the 10-second window checked above.
            newRemoteFileInfo.RequestTimeStamp = System.DateTime.Now;
            // Another call from the same address may have registered meanwhile; that caller is
            // served first and this one is told to wait.
            lock (requestMap)
            {
                if (requestMap.ContainsKey(mainKey))
                {
                    result.WaitAndTryAgain = true;
                    return result;
                }
                requestMap.Add(mainKey, newRemoteFileInfo);
            }
            // The caller must now call SetUploadStream from the same address to deliver the
            // content.
            result.GoAhead = true;//We want this file, please send it to us
            return result;
        }

        /// <summary>
        /// Consumes the entry UploadFile registered for this address, so a second stream without a
        /// new offer throws NotSupportedException. The entry is removed before any writing, so a
        /// failed transfer needs a new UploadFile call.
        /// </summary>
        public Wcf.StreamResult SetUploadStream(Stream remoteStream)
        {
            Wcf.RemoteFileInfo request = null;

            object prop;
            FileStream wfsLocal = null;

            if (!OperationContext.Current.IncomingMessageProperties.TryGetValue(RemoteEndpointMessageProperty.Name, out prop) || prop.GetType() != typeof(RemoteEndpointMessageProperty))
            {
                throw new NotSupportedException("Client address unspecified");
            }
            string mainKey = ((RemoteEndpointMessageProperty)prop).Address;

            lock (requestMap)
            {
                if (!requestMap.TryGetValue(mainKey, out request))
                {
                    throw new NotSupportedException("FileTransferService.SetUploadStream error, request was null");
                }
                requestMap.Remove(mainKey);
            }

            string file = ResolveLocalFile(request.FileName);
            string dir = Path.GetDirectoryName(file);
            if (!Directory.Exists(dir))
            {
                // The resolved name may include subfolders, which are created on demand.
                Directory.CreateDirectory(dir);
            }
            try
            {
                bool checkSumMatch = false;
                // Verification happens only for MD5 with a non-empty checksum; in every other case
                // a complete read is accepted as OK.
                bool useCheckSum = request.checksumPrinciple == ChecksumPrinciple.MD5 && request.checksum != null && request.checksum.Length > 0;
                wfsLocal = new FileStream(file, FileMode.CreateNew, FileAccess.Write);

                int bytesRead;
                int bufferSize = 2048;
                byte[] buffer = new byte[bufferSize];

                while ((bytesRead = remoteStream.Read(buffer, 0, bufferSize)) != 0)
                {
                    wfsLocal.Write(buffer, 0, bytesRead);
                    // Each 2048-byte chunk is flushed as it is written.
                    wfsLocal.Flush();
                }

                wfsLocal.Dispose();
                remoteStream.Dispose();

                // All three times are set to the sender's LastWriteTime, so a later UploadFile of
                // the same file matches on timestamp and length and can be skipped.
                File.SetCreationTime(file, request.LastWriteTime);
                File.SetLastWriteTime(file, request.LastWriteTime);
                File.SetLastAccessTime(file, request.LastWriteTime);

                if (useCheckSum)
                {
                    try
                    {
                        using (Stream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read, 65536)) // No one allow writing while doing this
                        {
                            byte[] checkSum = ComputeHash(stream);
                            checkSumMatch = EqualCheckSums(checkSum, request.checksum);
                        }
                    }
                    catch (IOException)
                    {
                        //can't open file for some reason, Delete it for consistency and return retransmit
                        if (File.Exists(file))
                        {
                            // The partly checked file is removed so that the retransmission can
                            // create it again.
                            File.Delete(file);
                        }
                        return Wcf.StreamResult.RETRANSMIT;
                    }
                }
                else
                {
                    checkSumMatch = true;
                }
                if (!checkSumMatch)
                {
                    // The received file stays on disk; a new offer of the same file then fails the
                    // hash comparison in UploadFile, which deletes it before accepting the new
                    // copy.
                    return Wcf.StreamResult.RETRANSMIT;
                }
                request = null; // not needed anymore, hope this regulates the amount of garbage for storage
                return Wcf.StreamResult.OK;
            }
            catch (Exception)
            {
                // The streams are closed before the exception is rethrown; a partly written file
                // is left in place.
                if (wfsLocal != null)
                {
                    wfsLocal.Dispose();
                }
                remoteStream.Dispose();
                throw;//just pass the exception to our caller
            }
        }

        /// <summary>
        /// Reports whether the client's copy is probably the server's file. The length must match
        /// and the principle must not be None. With MD5, the hashes are also compared, for files
        /// under 10240000 bytes only. Any other principle keeps the length-only answer, and
        /// LastWriteTime is returned but never compared.
        /// </summary>
        public Wcf.DownloadResult DownloadFile(Wcf.DownloadRequest request)
        {
            string file = ResolveLocalFile(request.FileName);
            FileInfo fileInfo = new FileInfo(file);
            if (!fileInfo.Exists)
                throw new FileNotFoundException("File not found", request.FileName);


            Wcf.DownloadResult result = new Wcf.DownloadResult();

            long length = fileInfo.Length;
            DateTime lastWriteTime = File.GetLastWriteTime(file);

            bool probablySameAsRequestedFile = request.Length == length;
            if (request.checksumPrinciple == ChecksumPrinciple.None)
            {
                probablySameAsRequestedFile = false;
            }

            // Example: a request for 5000 bytes with MD5 and a null checksum matches on length,
            // but EqualCheckSums rejects the null, so the result is false.
            if (probablySameAsRequestedFile && request.checksumPrinciple == ChecksumPrinciple.MD5 && length < 10240000)
            {//We might want to compare the md5sum here to get a proper answer, or we could compare it on the server, better for the network :)
                try
                {
                    using (Stream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read, 65536)) // No one allow writing while doing this
                    {
                        byte[] checkSum = ComputeHash(stream);
                        probablySameAsRequestedFile = EqualCheckSums(checkSum, request.checksum);
                    }
                }
                catch (Exception)
                {
                    // A read or hash failure is reported to the client as FileNotFoundException
                    // rather than as the original exception.
                    throw new FileNotFoundException("File not readable", request.FileName);
                }
            }

            result.mLength = length;
            result.LastWriteTime = lastWriteTime;
            result.ProbablySameAsRequestedFile = probablySameAsRequestedFile;
            return result;
        }

        /// <summary>
        /// The open FileStream is handed to the caller, which then owns closing it.
        /// </summary>
        public Stream GetDownloadStream(String filename)
        {
            string file = ResolveLocalFile(filename);
            FileInfo fileInfo = new FileInfo(file);
            if (!fileInfo.Exists)
                throw new FileNotFoundException("File not found", filename);

            return new FileStream(file, FileMode.Open, FileAccess.Read);
        }

        /// <summary>
        /// Reports every failure, including a missing source or a rooted path, as false rather than
        /// throwing.
        /// </summary>
        public bool RenameFile(String name, String newName)
        {
            try
            {
                if (Path.IsPathRooted(name) || Path.IsPathRooted(newName))
                {
                    throw new NotSupportedException("Only relative paths are allowed");
                }
                string oldFileName = ResolveLocalFile(name);
                if (!File.Exists(oldFileName))
                {
                    throw new NotSupportedException("File does not exist");
                }
                string newFileName = ResolveLocalFile(newName);
                // The target is deleted only when it is a different file. A case-only rename such
                // as "a.txt" to "A.txt" resolves to the same path ignoring case, so the source is
                // not deleted before the move.
                if (File.Exists(newFileName) && !string.Equals(oldFileName, newFileName, StringComparison.OrdinalIgnoreCase))
                {
                    File.Delete(newFileName);
                }
                File.Move(oldFileName, newFileName);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Example: with localPath "C:\data", the name "sub\x.txt" gives "C:\data\sub\x.txt", while
        /// "..\x.txt" gives "C:\x.txt", which lacks the prefix "C:\data\" and throws. A rooted name
        /// replaces the root in Path.Combine and must still pass the prefix check.
        /// </summary>
        private string ResolveLocalFile(string name)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(localPath) ? "." : localPath);
            string full = Path.GetFullPath(Path.Combine(root, name));
            // The separator is appended so that a sibling folder such as "C:\database" does not
            // pass as lying under "C:\data".
            string prefix = root.EndsWith(Path.DirectorySeparatorChar.ToString()) ? root : root + Path.DirectorySeparatorChar;
            if (!full.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException("Path is outside the local folder");
            }
            return full;
        }

        /// <summary>
        /// Returns false when either array is null or the lengths differ. Two empty arrays count as
        /// equal.
        /// </summary>
        public static bool EqualCheckSums(byte[] sum1, byte[] sum2)
        {
            bool result = false;
            if (sum1 != null && sum2 != null && sum1.Length == sum2.Length)
            {
                result = true;
                for (int i = 0; i < sum1.Length; i++)
                {
                    if (sum1[i] != sum2[i])
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the stream to its end from its current position and returns the 16-byte MD5
        /// digest.
        /// </summary>
        protected byte[] ComputeHash(Stream stream)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(stream);
                md5.Clear();
                return hash;
            }
        }
    }
}
