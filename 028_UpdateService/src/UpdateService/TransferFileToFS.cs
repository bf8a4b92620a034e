/*
 * Sends a file to the baseboard's service port and reads a version string from it, all over the
 * shared BaseboardClient.Instance connection. The address and port come from the BaseBoardIP and
 * BaseBoardServicePort app settings, and every public call first runs MakeConnection, returning
 * false or null when it fails. File commands are class 23 with ids 1 (name), 5 (size), 2 (data)
 * and 3 (checksum); each reply is read through ReadResponse and accepted only with msg id 4 and
 * first data byte 1. Any error disconnects, is stored in m_LastError, is printed, and turns into a
 * false or null result.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Net;
using System.Net.Sockets;

namespace UpdateService {
	/// <summary>
	/// Summary description for TransferFileToFS.
	/// </summary>
	public class TransferFileToFS : MarshalByRefObject {
		/// <summary>
		/// Bytes per data packet in Transfer; longer input is sent as several packets.
		/// </summary>
		private const int SPLIT_ON_SIZE = 65520;
		readonly IPAddress m_IPAdress;
		readonly int m_ServicePort;
		private string m_LastError;
		public String getLastError { get { return m_LastError; } }
		public void Disconnect() {
			BaseboardClient.Instance.Disconnect();
		}

		public TransferFileToFS() {
			// A missing or malformed setting makes the constructor throw.
			m_IPAdress = IPAddress.Parse(ConfigurationManager.AppSettings.Get("BaseBoardIP"));
			m_ServicePort = Int32.Parse(ConfigurationManager.AppSettings.Get("BaseBoardServicePort"));
		}


		public String Get_FS_VER() {
			if (!BaseboardClient.Instance.MakeConnection(m_IPAdress, m_ServicePort))
				return null;

			DataPacket pDataPacket = new DataPacket(1, 0, 7, 46, System.Text.Encoding.ASCII.GetBytes(""));
			try {
				BaseboardClient.Instance.WriteToStream(pDataPacket);

				for (int i = 0; i < 5; i++) {
					BaseboardClient.Instance.ReadFromStream(10000, ref pDataPacket); // Wait _10_ seconds for an answer
					if (pDataPacket != null && pDataPacket.getClassId == 7)
						break;
				}
				// If no packet was read, getClassId throws inside the try and the catch returns
				// null; only class 7 with id 47 yields the ASCII payload.
				if (pDataPacket.getClassId == 7 && pDataPacket.getMsgId == 47) {
					return System.Text.Encoding.ASCII.GetString(pDataPacket.getData, 0, pDataPacket.getData.Length);
				}
			} catch (System.Exception e) {
				BaseboardClient.Instance.Disconnect();
				m_LastError = e.Message;
				System.Console.WriteLine(e.Message);
				return null;
			}
			return null;
		}

		/// <summary>
		/// Reads up to five packets and stops at the first of class 23; read errors are written
		/// to the console and passed on to the caller.
		/// </summary>
		private void ReadResponse(ref DataPacket pDataPacket) {
			// At 30 seconds per read this waits up to 150 seconds. After five reads the packet may
			// still be null or of another class, so callers check it again.
			for (int i = 0; i < 5; i++) {
				try {
					BaseboardClient.Instance.ReadFromStream(30000, ref pDataPacket); // Wait 30 seconds for an answer
				} catch (System.Exception e) {
					System.Console.WriteLine(e.Message);
					throw;
				}
				if (pDataPacket != null && pDataPacket.getClassId == 23)
					break;
			}
		}

		public bool setFileName(String fileName) {
			if (!BaseboardClient.Instance.MakeConnection(m_IPAdress, m_ServicePort))
				return false;

			DataPacket pDataPacket = new DataPacket(1, 0, 23, 1, System.Text.Encoding.ASCII.GetBytes(fileName));
			try {
				BaseboardClient.Instance.WriteToStream(pDataPacket);

				ReadResponse(ref pDataPacket);

				// A null reply or an empty payload throws here and ends in the catch as a failure.
				if (pDataPacket.getMsgId != 4 || System.Text.Encoding.ASCII.GetString(pDataPacket.getData)[0] != 1)
					return false;
			} catch (System.Exception e) {
				BaseboardClient.Instance.Disconnect();
				m_LastError = e.Message;
				System.Console.WriteLine(e.Message);
				return false;
			}
			return true;
		}

		public bool setSize(uint size) {
			if (!BaseboardClient.Instance.MakeConnection(m_IPAdress, m_ServicePort))
				return false;

			// Size is sent big-endian in four bytes: 70000 (0x00011170) becomes {0x00, 0x01, 0x11,
			// 0x70}.
			DataPacket pDataPacket = new DataPacket(1, 0, 23, 5, new[] { (byte)(size >> 24), (byte)(size >> 16), (byte)(size >> 8), (byte)(size & 0xFF) }); //Length
			try {
				BaseboardClient.Instance.WriteToStream(pDataPacket);

				ReadResponse(ref pDataPacket);

				if (pDataPacket.getMsgId != 4 || System.Text.Encoding.ASCII.GetString(pDataPacket.getData)[0] != 1)
					return false;
			} catch (System.Exception e) {
				BaseboardClient.Instance.Disconnect();
				m_LastError = e.Message;
				System.Console.WriteLine(e.Message);
				return false;
			}
			return true;
		}

		public bool Transfer(byte[] data) {
			if (!BaseboardClient.Instance.MakeConnection(m_IPAdress, m_ServicePort))
				return false;
			//data data packet
			//can only accept 65(521 data + 4 headar + 2 crc = 65,527) so split the packet in several ok if it is larger

			ArrayList list = new ArrayList();
			// the splitting
			do {
				byte[] buff;
				// Takes the first 65520 bytes and keeps the rest for the next pass: 140000 bytes
				// go out as 65520, 65520 and 8960.
				if (data.Length > SPLIT_ON_SIZE) {
					buff = new byte[SPLIT_ON_SIZE];

					for (int i = 0; i < SPLIT_ON_SIZE; i++)
						buff[i] = data[i];

					byte[] tmp = new byte[data.Length - SPLIT_ON_SIZE];

					for (long i = SPLIT_ON_SIZE; i < data.Length; i++)
						tmp[i - SPLIT_ON_SIZE] = data[i];

					data = (byte[])tmp.Clone();
				} else {
					buff = (byte[])data.Clone();
					data = new byte[0];
				}

				// Empty input still sends one data packet with no payload, since the loop body
				// runs before the length test.
				DataPacket pDataPacket = new DataPacket(1, 0, 23, 2, buff);
				try {
					BaseboardClient.Instance.WriteToStream(pDataPacket); 

					ReadResponse(ref pDataPacket);

					// The first rejected chunk returns false, and the remaining data is not sent.
					if (pDataPacket == null || pDataPacket.getMsgId != 4 || System.Text.Encoding.ASCII.GetString(pDataPacket.getData)[0] != 1)
						return false;
				} catch (System.Exception e) {
					BaseboardClient.Instance.Disconnect();
					m_LastError = e.Message;
					System.Console.WriteLine(e.Message);
					return false;
				}
			} while (data.Length > 0);

			return true;
		}

		public bool SendCRC(ushort checksum) {
			if (!BaseboardClient.Instance.MakeConnection(m_IPAdress, m_ServicePort))
				return false;

			// The checksum is sent big-endian in two bytes, as in NodeDevice.StartProgram.
			DataPacket pDataPacket = new DataPacket(1, 0, 23, 3, new[] { (byte)(checksum >> 8), (byte)(checksum & 0xFF) });
			try {
				BaseboardClient.Instance.WriteToStream(pDataPacket);

				ReadResponse(ref pDataPacket);

				if (pDataPacket == null || pDataPacket.getMsgId != 4 || System.Text.Encoding.ASCII.GetString(pDataPacket.getData)[0] != 1)
					return false;
			} catch (System.Exception e) {
				BaseboardClient.Instance.Disconnect();
				m_LastError = e.Message;
				System.Console.WriteLine(e.Message);
				return false;
			}
			return true;
		}
	}
}
