using System;
using System.Net;

namespace NetDataLib
{
	
	#region Interfaces
	/// <summary>
	/// ITransportation
	/// </summary>
	public interface ITransportation
	{
		#region MAIN METHODS
		/// <summary>
		/// AddServiceData
		/// </summary>
		int AddServiceData(ServiceData aServicedata);

		/// <summary>
		/// IsConnected
		/// </summary>
		bool IsConnected();

		/// <summary>
		/// IsReadyToReceive
		/// </summary>
		bool IsReadyToReceive();

		/// <summary>
		/// IsReadyToSend
		/// </summary>
		bool IsReadyToSend();

		/// <summary>
		/// IsUsingAllNICs
		/// </summary>
		bool IsUsingAllNICs();

		///<summary>
		///STATUS:2 ->socket connected
		///STATUS:3 ->socket ready to receive
		///STATUS:4 ->socket ready to send
		///</summary>
		LinkData GetLinkData();

		/// <summary>
		/// GetMaxPacketSize
		/// </summary>
		int GetMaxPacketSize();

		/// <summary>
		/// GetProtocolType
		/// </summary>
		System.Net.Sockets.ProtocolType GetProtocolType();

		/// <summary>
		/// GetUriList
		/// </summary>
		string[] GetUriList();

		/// <summary>
		/// SetMaxPacketSize
		/// </summary>
		void SetMaxPacketSize(int aMaxPacketSize);

		/// <summary>
		/// SetUriList
		/// </summary>
		void SetUriList(string[] aUri);
		#endregion

		#region Connection 
		/// <summary>
		/// Connect
		/// </summary>
		int Connect(Uri aUri, System.Net.IPAddress aLocalEndpoint);

		/// <summary>
		/// Connect
		/// </summary>
		int Connect(Uri aUri);

		/// <summary>
		/// CloseConnection
		/// </summary>
		int CloseConnection();

		/// <summary>
		/// OnAccept
		/// </summary>
		void OnAccept(System.IAsyncResult aAsyncResult);

		/// <summary>
		/// OnClose
		/// </summary>
		void OnClose(System.IAsyncResult aAsyncResult);

		/// <summary>
		/// OnConnect
		/// </summary>
		void OnConnect(System.IAsyncResult aAsyncResult);

		/// <summary>
		/// OnRead
		/// </summary>
		void OnRead(System.IAsyncResult aAsyncResult);

		/// <summary>
		/// OnWrite
		/// </summary>
		void OnWrite(System.IAsyncResult aAsyncResult);

		/// <summary>
		/// SendDataPacket
		/// </summary>
		long SendDataPacket(DataPacket aDataPacket);

		/// <summary>
		/// Send Message for broadcast. For continuous packet, packet should be splitted.
		/// </summary>
		long SendMessage(byte[] aBuffer);

		/// <summary>
		/// Sendmessage to
		/// </summary>
		long SendMessageTo(byte[] aBuffer, System.Uri aUri);
		#endregion

		#region Data Processing
		/// <summary>
		/// Reverses Encrypt on a received buffer.
		/// </summary>
		byte[] Decrypt(byte[] aBuffer);

		/// <summary>
		/// Transforms an outgoing buffer before it is sent. Decrypt must undo it on the receiving
		/// end.
		/// </summary>
		byte[] Encrypt(byte[] aBuffer);
		#endregion
	}
	#endregion

}
