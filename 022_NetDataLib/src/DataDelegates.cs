using System.Net;
using NetCommonLib;

namespace NetDataLib
{
	/// <summary>
	/// DataPacketDelegate
	/// </summary>
	public delegate long DataPacketDelegate(DataPacket aPacket);

	/// <summary>
	/// RetrieveContentsDataDelegate
	/// </summary>
	public delegate long RetrieveContentsDataDelegate(ref ContentsData aContentsData);

	/// <summary>
	/// ProcessExceptionDelegate
	/// </summary>
	public delegate long ProcessExceptionDelegate(ExceptionData aException);

	/// <summary>
	/// ByteArrayDelegate
	/// </summary>
	public delegate void ByteArrayDelegate(byte[] aData);

	/// <summary>
	/// ByteArrayDelegate
	/// </summary>
	public delegate void ByteArrayIndexDelegate(byte[] aData, int aIndex);

	/// <summary>
	/// ByteArrayDelegate with remote link
	/// </summary>
	public delegate void ByteArrayFromDelegate(byte[] aData, EndPoint aLocalEndPoint, EndPoint aRemoteEndPoint);

	/// <summary>
	/// IncorrectPacketNo
	/// </summary>
	public delegate void IncorrectPacketNo(string jobName);
}
