/*
 * Message contracts for a WCF file transfer service, in which every field travels as a message
 * header rather than in the body. UploadResult answers an upload offer. DownloadRequest and
 * DownloadResult let a client compare its copy with the server's. RemoteFileInfo describes a file
 * a client offers to upload. Headers marked MustUnderstand = true must be processed by the
 * receiver, while the two checksum headers of DownloadRequest may be ignored.
 */
using System;
using System.ServiceModel;
using System.Security.Cryptography;

namespace NetFileLib.Wcf
{
    [MessageContract]
    public class UploadResult
    {
        /// <summary>
        /// True only when the server has registered the offer and expects the content stream next.
        /// </summary>
        [MessageHeader(MustUnderstand = true)]
        public bool GoAhead;
        /// <summary>
        /// Set when another upload from the same client address is still pending; the offer should
        /// be repeated later.
        /// </summary>
        [MessageHeader(MustUnderstand = true)]
        public bool WaitAndTryAgain;
    }

    
    [MessageContract]
    public class DownloadRequest
    {
        [MessageHeader(MustUnderstand = true)]
        public string FileName;
        [MessageHeader(MustUnderstand = true)]
        public long Length;
        [MessageHeader(MustUnderstand = true)]
        public DateTime LastWriteTime;
        /// <summary>
        /// Defaults to None, which makes the server report the files as different even when the
        /// lengths match.
        /// </summary>
        [MessageHeader(MustUnderstand = false)]
        public ChecksumPrinciple checksumPrinciple = ChecksumPrinciple.None;
        [MessageHeader(MustUnderstand = false)]
        public byte[] checksum = null;
    }

    [MessageContract]
    public class RemoteFileInfo
    {
        [MessageHeader(MustUnderstand = true)]
        public string FileName;
        [MessageHeader(MustUnderstand = true)]
        public long Length;
        [MessageHeader(MustUnderstand = true)]
        public DateTime LastWriteTime;
        [MessageHeader(MustUnderstand = true)]
        public ChecksumPrinciple checksumPrinciple;
        [MessageHeader(MustUnderstand = true)]
        public byte[] checksum;
        /// <summary>
        /// Set by the server when it accepts the offer; the sender's value is overwritten.
        /// </summary>
        [MessageHeader(MustUnderstand = true)]
        public DateTime RequestTimeStamp;
    }


    [MessageContract]
    public class DownloadResult
    {
        /// <summary>
        /// Based on length, and on an MD5 comparison only for files under 10240000 bytes.
        /// </summary>
        [MessageHeader(MustUnderstand = true)]
        public bool ProbablySameAsRequestedFile;
        [MessageHeader(MustUnderstand = true)]
        public long mLength;
        [MessageHeader(MustUnderstand = true)]
        public DateTime LastWriteTime;
    }

}
