/*
 * Declares the WCF contract the client calls in pairs: UploadFile then SetUploadStream,
 * DownloadFile then GetDownloadStream, plus RenameFile. SessionMode.NotAllowed keeps each
 * operation independent, so WCF ties no paired calls together in a session.
 */
using System.ServiceModel;
using System.IO;
using System.ServiceModel.Channels;

namespace NetFileLib.Wcf
{
    public enum ChecksumPrinciple{ None, MD5, CRC32 }

    [ServiceContract(SessionMode = SessionMode.NotAllowed)]
    public interface IFileTransferService
    {
        [OperationContract()]
        NetFileLib.Wcf.UploadResult UploadFile(RemoteFileInfo remoteFileInfo);

        [OperationContract()]
        NetFileLib.Wcf.StreamResult SetUploadStream(Stream remoteStream);

        [OperationContract()]
        NetFileLib.Wcf.DownloadResult DownloadFile(DownloadRequest request);

        [OperationContract()]
        System.IO.Stream GetDownloadStream( string filename );

        [OperationContract()]
        bool RenameFile( string name, string newName );
    }
}
