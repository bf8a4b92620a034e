/*
 * Drives firmware updates and version queries for one board module over the shared
 * BaseboardClient.Instance connection, so every NodeDevice and any other user of that instance
 * share one link. Each public operation reconnects to the stored address and port and throws if
 * that fails. It then picks a request message id from m_ActiveModule, writes one DataPacket and
 * reads replies with 10-second timeouts until one of the expected class arrives. Board commands
 * use class 7, and a reply is accepted only with the module's reply id (DrugEvent 12, Headboard
 * 11, LegBoard 13, ValveControl 14) and a first data byte of 1. The update commands are
 * InitializeUpdate, TransferData and EndUpdate(crc), the last sending StartProgram's checksum
 * before ExitBoot.
 */
using System;
using System.Text;
using System.Net;
using System.Threading;

namespace UpdateService {
	class NodeDevice : ActiveDevice {
		/// <summary>
		/// Selects every request and reply id below; Baseboard is handled only by GetVer, and the
		/// other methods return false or null or throw for it.
		/// </summary>
		private readonly ActiveModule m_ActiveModule;

		/// <summary>
		/// Kept so each operation can reconnect to the same endpoint before talking to the board.
		/// </summary>
		private readonly IPAddress m_IP;
		private readonly Int32 m_Port;

		public NodeDevice(ActiveModule activeModule,IPAddress ipadress, int port) {
			m_ActiveModule = activeModule;

			m_IP = ipadress;
			m_Port  = port;
			// The connection result is not checked here, because each operation reconnects and
			// checks isConnected itself.
			BaseboardClient.Instance.ConnectBaseBoard(ipadress, port);
		}
		#region ActiveDevice Members


		/// <summary>
		/// Sends the module's empty class-7 request (ids 2, 1, 3, 4) and waits for the reply. It
		/// returns true only for the module's reply id with first data byte 1, and in that case it
		/// pauses 3 seconds first.
		/// </summary>
		public bool InitializeUpdate() {

			BaseboardClient.Instance.ConnectBaseBoard(m_IP, m_Port);
			if (!BaseboardClient.Instance.isConnected)
				throw new Exception("No connection to baseboard");

			DataPacket pDataPacket;

			switch (m_ActiveModule) {
			case ActiveModule.DrugEvent:

				pDataPacket = new DataPacket(1, 0, 7, 2, Encoding.ASCII.GetBytes(""));
				break;
			case ActiveModule.Headboard:

				pDataPacket = new DataPacket(1, 0, 7, 1, Encoding.ASCII.GetBytes(""));
				break;
			case ActiveModule.LegBoard:
				pDataPacket = new DataPacket(1, 0, 7, 3, Encoding.ASCII.GetBytes(""));

				break;
			case ActiveModule.ValveControl:
				pDataPacket = new DataPacket(1, 0, 7, 4, Encoding.ASCII.GetBytes(""));
				break;
			default:
				return false;
			}

			BaseboardClient.Instance.WriteToStream(pDataPacket);
			int i = 0;
			do {
				try {
					// A read failure sends ExitBoot and disconnects, swallowing both of their
					// errors, then prints the read error and keeps looping.
					BaseboardClient.Instance.ReadFromStream(10000, ref pDataPacket);
				} catch (Exception e) {
					try {
						ExitBoot();
						BaseboardClient.Instance.Disconnect();
					} catch (Exception) { // if the node is startin application. it will close the connection and then we'll recive exceptions... just catch them!
					}
					Console.WriteLine(e.Message);
				}
				// The counter is checked after each read, and i reaches 5 on the sixth read, so
				// that read ends the method with false whatever it returned.
				if (5 == i++)
					return false;
			} while (pDataPacket == null || pDataPacket.getClassId != 7);

			switch (m_ActiveModule) {
			case ActiveModule.DrugEvent:
				if (pDataPacket.getMsgId != 12)
					return false;
				break;
			case ActiveModule.Headboard:
				if (pDataPacket.getMsgId != 11)
					return false;
				break;
			case ActiveModule.LegBoard:
				if (pDataPacket.getMsgId != 13)
					return false;
				break;
			case ActiveModule.ValveControl:
				if (pDataPacket.getMsgId != 14)
					return false;
				break;
			default:
				return false;
			}

			// ASCII decoding maps a data byte of 1 to char 1, so this tests the first raw byte; an
			// empty payload gives false.
			String strData = Encoding.ASCII.GetString(pDataPacket.getData);
			if (strData.Length > 0 && strData[0] == 1) {
				Thread.Sleep(3000);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sends one block as the payload of the module's class-7 data request (ids 42, 41, 43, 44)
		/// and returns true only for a matching reply with first data byte 1. Unlike
		/// InitializeUpdate, a read error disconnects and is rethrown, and an unknown module
		/// throws.
		/// </summary>
		public bool TransferData(byte[] Data) {
			BaseboardClient.Instance.ConnectBaseBoard(m_IP, m_Port);
			if (!BaseboardClient.Instance.isConnected)
				throw new Exception("No connection to Main board.");

			DataPacket pDataPacket;
			switch (m_ActiveModule) {
			case ActiveModule.DrugEvent:
				pDataPacket = new DataPacket(1, 0, 7, 42, Data);
				break;
			case ActiveModule.Headboard:
				pDataPacket = new DataPacket(1, 0, 7, 41, Data);
				break;
			case ActiveModule.LegBoard:
				pDataPacket = new DataPacket(1, 0, 7, 43, Data);
				break;
			case ActiveModule.ValveControl:
				pDataPacket = new DataPacket(1, 0, 7, 44, Data);
				break;
			default:
				throw new Exception("Unknown module");
			}

			BaseboardClient.Instance.WriteToStream(pDataPacket);
			// Up to five reads; the loop leaves on the first class-7 packet, otherwise pDataPacket
			// holds what the fifth read left.
			int i = 0;
			do {
				try {
					BaseboardClient.Instance.ReadFromStream(10000, ref pDataPacket);
				} catch (Exception e) {
					BaseboardClient.Instance.Disconnect();
					throw e;
				}
				if (pDataPacket != null && pDataPacket.getClassId == 7)
					break;
			} while (++i < 5);
			// When every read returned null the result is false.
			if (pDataPacket != null && pDataPacket.getClassId == 7) { // got a valid responds
				switch (m_ActiveModule) {
				case ActiveModule.DrugEvent:
					if (pDataPacket.getMsgId != 12)
						return false;
					break;
				case ActiveModule.Headboard:
					if (pDataPacket.getMsgId != 11)
						return false;
					break;
				case ActiveModule.LegBoard:
					if (pDataPacket.getMsgId != 13)
						return false;
					break;
				case ActiveModule.ValveControl:
					if (pDataPacket.getMsgId != 14)
						return false;
					break;
				default:
					return false;
				}
				String strData = Encoding.ASCII.GetString(pDataPacket.getData);
				if (0 < strData.Length && strData[0] == 1) {
					return true;
				}
			}
			return false;
		}

		public string GetProgressStatus() {

			return null;
		}

		/// <summary>
		/// Board updates end only through the checksum overload; this one always returns false.
		/// </summary>
		public bool EndUpdate() {
			return false;
		}

		/// <summary>
		/// Runs ExitBoot only when StartProgram's reply is accepted, and returns ExitBoot's result.
		/// </summary>
		public bool EndUpdate(ushort Crc) {
			BaseboardClient.Instance.ConnectBaseBoard(m_IP, m_Port);
			if (!BaseboardClient.Instance.isConnected)
				throw new Exception("Baseboard is not connected");

			if (!StartProgram(Crc))
				return false;

			return ExitBoot();
		}

		/// <summary>
		/// Sends the module's empty exit request (ids 17, 16, 19, 18) and reads one reply without
		/// checking its data byte. Read errors disconnect and are rethrown to the caller.
		/// </summary>
		private bool ExitBoot() {
			DataPacket pDataPacket;
			switch (m_ActiveModule) {
			case ActiveModule.DrugEvent:
				pDataPacket = new DataPacket(1, 0, 7, 17, Encoding.ASCII.GetBytes(""));
				BaseboardClient.Instance.WriteToStream(pDataPacket);
				try {
					BaseboardClient.Instance.ReadFromStream(10000, ref pDataPacket);
				} catch (Exception e) {
					BaseboardClient.Instance.Disconnect();
					throw e;
				}
				// && binds tighter than ||, so this means: no packet at all, or a class-7 reply
				// with id 12.
				if (pDataPacket == null || pDataPacket.getClassId == 7 && pDataPacket.getMsgId == 12)
					return true;
				break;
			case ActiveModule.Headboard:
				pDataPacket = new DataPacket(1, 0, 7, 16, Encoding.ASCII.GetBytes(""));
				BaseboardClient.Instance.WriteToStream(pDataPacket);
				try {
					BaseboardClient.Instance.ReadFromStream(10000, ref pDataPacket);
				} catch (Exception e) {
					BaseboardClient.Instance.Disconnect();
					throw e;
				}
				if (pDataPacket == null || pDataPacket.getClassId == 7 && pDataPacket.getMsgId == 11)
					return true;
				break;
			case ActiveModule.ValveControl:
				pDataPacket = new DataPacket(1, 0, 7, 19, Encoding.ASCII.GetBytes(""));
				BaseboardClient.Instance.WriteToStream(pDataPacket);
				try {
					BaseboardClient.Instance.ReadFromStream(10000, ref pDataPacket);
				} catch (Exception e) {
					BaseboardClient.Instance.Disconnect();
					throw e;
				}
				if (pDataPacket == null || pDataPacket.getClassId == 7 && pDataPacket.getMsgId == 14)
					return true;
				break;
			case ActiveModule.LegBoard:
				pDataPacket = new DataPacket(1, 0, 7, 18, Encoding.ASCII.GetBytes(""));
				BaseboardClient.Instance.WriteToStream(pDataPacket);
				try {
					BaseboardClient.Instance.ReadFromStream(10000, ref pDataPacket);
				} catch (Exception e) {
					BaseboardClient.Instance.Disconnect();
					throw e;
				}
				if (pDataPacket == null || pDataPacket.getClassId == 7 && pDataPacket.getMsgId == 13)
					return true;
				break;
			default:
				return false;
			}
			return false;
		}

		/// <summary>
		/// Sends the 16-bit checksum big-endian under the module's id (37, 36, 38, 39): Crc 0x1234
		/// gives data {0x12, 0x34}. The reply is handled as in TransferData.
		/// </summary>
		private bool StartProgram(ushort Crc) {
			byte[] data = new byte[2];
			data[0] = (byte)(Crc >> 8);
			data[1] = (byte)(Crc & 0xFF);

			DataPacket pDataPacket;
			switch (m_ActiveModule) {
			case ActiveModule.DrugEvent:
				pDataPacket = new DataPacket(1, 0, 7, 37, data);
				BaseboardClient.Instance.WriteToStream(pDataPacket);
				break;
			case ActiveModule.Headboard:
				pDataPacket = new DataPacket(1, 0, 7, 36, data);
				BaseboardClient.Instance.WriteToStream(pDataPacket);
				break;
			case ActiveModule.LegBoard:
				pDataPacket = new DataPacket(1, 0, 7, 38, data);
				BaseboardClient.Instance.WriteToStream(pDataPacket);
				break;
			case ActiveModule.ValveControl:
				pDataPacket = new DataPacket(1, 0, 7, 39, data);
				BaseboardClient.Instance.WriteToStream(pDataPacket);
				break;
			default:
				throw new Exception("Unknown module");
			}

			//ACK
			int i = 0;
			do {
				try {
					BaseboardClient.Instance.ReadFromStream(10000, ref pDataPacket);
				} catch (Exception e) {
					BaseboardClient.Instance.Disconnect();
					throw e;
				}
				if (pDataPacket != null && pDataPacket.getClassId == 7)
					break;
			} while (++i < 5);
			if (pDataPacket != null && pDataPacket.getClassId == 7)  // got a valid responds
			{
				switch (m_ActiveModule) {
				case ActiveModule.DrugEvent:
					if (pDataPacket.getMsgId != 12)
						return false;
					break;
				case ActiveModule.Headboard:
					if (pDataPacket.getMsgId != 11)
						return false;
					break;
				case ActiveModule.LegBoard:
					if (pDataPacket.getMsgId != 13)
						return false;
					break;
				case ActiveModule.ValveControl:
					if (pDataPacket.getMsgId != 14)
						return false;
					break;
				default:
					return false;
				}
				String strData = Encoding.ASCII.GetString(pDataPacket.getData);
				if (0 < strData.Length && strData[0] == 1)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the version from the application
		/// </summary>
		/// <returns></returns>
		public string GetVer() {
			// Unlike the other methods, Baseboard is queried too, using class-1 requests (ids 1,
			// 3, 5, 9, 7); the reply must be class 1.
			BaseboardClient.Instance.ConnectBaseBoard(m_IP, m_Port);
            if (!BaseboardClient.Instance.isConnected)
                throw new Exception("Baseboard is not connected");

			DataPacket pDataPacket = null;
			switch (m_ActiveModule) {
			case ActiveModule.Baseboard:
				pDataPacket = new DataPacket(1, 0, 1, 1, Encoding.ASCII.GetBytes(""));
				BaseboardClient.Instance.WriteToStream(pDataPacket);
				break;
			case ActiveModule.DrugEvent:
				pDataPacket = new DataPacket(1, 0, 1, 3, Encoding.ASCII.GetBytes(""));
				BaseboardClient.Instance.WriteToStream(pDataPacket);
				break;
			case ActiveModule.Headboard:
				pDataPacket = new DataPacket(1, 0, 1, 5, Encoding.ASCII.GetBytes(""));
				BaseboardClient.Instance.WriteToStream(pDataPacket);
				break;
			case ActiveModule.LegBoard:
				pDataPacket = new DataPacket(1, 0, 1, 9, Encoding.ASCII.GetBytes(""));
				BaseboardClient.Instance.WriteToStream(pDataPacket);
				break;
			case ActiveModule.ValveControl:
				pDataPacket = new DataPacket(1, 0, 1, 7, Encoding.ASCII.GetBytes(""));
				BaseboardClient.Instance.WriteToStream(pDataPacket);
				break;
			default:
				return null;
			}

			//ACK
			for (int i = 0; i < 5; i++) {
				try {
					BaseboardClient.Instance.ReadFromStream(10000, ref pDataPacket);
				} catch (Exception) {
					// Clearing the packet sends a read error into the no-reply fallback below.
					pDataPacket = null;
					BaseboardClient.Instance.Disconnect();
					break;
				}
				if (pDataPacket != null && pDataPacket.getClassId == 1)
					break;
			}
			if (pDataPacket != null && pDataPacket.getClassId == 1) {
				// Reply data needs at least six bytes: byte 0, then bytes 1-3 as a dotted version,
				// then bytes 4-5 as a big-endian build. For msg id 31 and data {2,1,0,3,0x01,0x02}
				// this gives "Headboard;2;1.0.3 (Build 258)".
				byte[] verData = pDataPacket.getData;
				UInt16 build = 0;
				build += (UInt16)(verData[4] << 8);
				build += (UInt16)verData[5];

				return NodeDevice.MsgId2Text(pDataPacket.getMsgId) + ";" + verData[0].ToString() + ";"
				       + verData[1].ToString() + "." + verData[2].ToString() + "." + verData[3].ToString()
				       + " (Build " + build.ToString() + ")";
			} else if (pDataPacket == null) {
				// With no reply, the module is tried in boot mode. If InitializeUpdate succeeds
				// and a boot-loader version is read, the result is null; otherwise it is the
				// module name with N/A twice. Exceptions from either call leave this method.
				string bootLoaderVer = null;
				if (InitializeUpdate())
					bootLoaderVer = GetBootLoaderVer();
				if (bootLoaderVer != null)
					return null;
				return Module2Text(m_ActiveModule) + ";" + "N/A" + ";" + "N/A";
			}
			// Five reads that returned some packet but none of class 1 end here.
			return null;
		}


		/// <summary>
		/// Names the module from the msg id of a class-1 reply; unknown ids give an empty name.
		/// </summary>
		private static String MsgId2Text(byte msgId) {
			switch (msgId) {
			case 32:
				return "IV-board";
			case 31:
				return "Headboard";
			case 33:
				return "Legboard";
			case 34:
				return "Valveboard";
			}
			return "";
		}

		/// <summary>
		/// Same names keyed by module, for the fallback where no reply carries an id.
		/// </summary>
		private static String Module2Text(ActiveModule module) {
			switch (module) {
			case ActiveModule.DrugEvent:
				return "IV-board";
			case ActiveModule.Headboard:
				return "Headboard";
			case ActiveModule.LegBoard:
				return "Legboard";
			case ActiveModule.ValveControl:
				return "Valveboard";
			}
			return "";
		}

		/// <summary>
		/// Queries the boot loader (class 7, ids 27, 26, 28, 29) and formats the first four reply
		/// bytes as a dotted version after a label picked from the reply's msg id. Read errors are
		/// neither caught nor followed by a disconnect here.
		/// </summary>
		public string GetBootLoaderVer() {

			BaseboardClient.Instance.ConnectBaseBoard(m_IP, m_Port);
			if (!BaseboardClient.Instance.isConnected)
				throw new Exception("No connection to Main board.");

			DataPacket pDataPacket;

			switch (m_ActiveModule) {
			case ActiveModule.DrugEvent:
				pDataPacket = new DataPacket(1, 0, 7, 27, Encoding.ASCII.GetBytes(""));
				break;
			case ActiveModule.Headboard:
				pDataPacket = new DataPacket(1, 0, 7, 26, Encoding.ASCII.GetBytes(""));
				break;
			case ActiveModule.LegBoard:
				pDataPacket = new DataPacket(1, 0, 7, 28, Encoding.ASCII.GetBytes(""));
				break;
			case ActiveModule.ValveControl:
				pDataPacket = new DataPacket(1, 0, 7, 29, Encoding.ASCII.GetBytes(""));
				break;
			default:
				return null;
			}

			BaseboardClient.Instance.WriteToStream(pDataPacket);
			for (int i = 0; i < 5; i++) {
				BaseboardClient.Instance.ReadFromStream(10000, ref pDataPacket);
				if (pDataPacket != null && pDataPacket.getClassId == 7)
					break;
			}
			if (pDataPacket != null && pDataPacket.getClassId == 7) {
				byte[] verData = pDataPacket.getData;
				StringBuilder versionSB = new StringBuilder();
				switch (pDataPacket.getMsgId) {
				case 32:
					versionSB.Append("IV-board Boot Loader;");
					break;
				case 31:
					versionSB.Append("Head board Boot Loader;");
					break;
				case 34:
					versionSB.Append("Valve board Boot Loader;");
					break;
				case 33:
					versionSB.Append("Leg board Boot Loader;");
					break;
				}
				versionSB.Append(verData[0].ToString());
				versionSB.Append('.');
				versionSB.Append(verData[1].ToString());
				versionSB.Append(".");
				versionSB.Append(verData[2].ToString());
				versionSB.Append(".");
				versionSB.Append(verData[3].ToString());
				return versionSB.ToString();
			}
			return null;
		}

		/// <summary>
		/// Closes the shared connection for every user of BaseboardClient.Instance.
		/// </summary>
		public void Disconnect() {
			BaseboardClient.Instance.Disconnect();
		}

		#endregion
	}
}
