// Stand-in for the manikin's baseboard (a device), for the update service (028) on this machine.
// It listens on loopback on three ports: the main port and the service (application) port speak
// the framed packet protocol ("SAPSPROTOCOL://" + length + packet + length; replies are length +
// packets + length), the boot port the raw firmware protocol ("UPDATE"+size -> "ACK", data ->
// "n;" progress and "DONE", "REBOOT"). It answers versions and battery status, the node boards'
// boot protocol, and the file transfer to its file system (written to FileSystemFolder after the
// CRC matches). It powers nothing off and flashes nothing.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Baseboard
{
    public class BaseboardStandIn
    {
        private const string PreHeader = "SAPSPROTOCOL://";

        // Versions: bootloader, major, minor, patch, build.
        private static readonly byte[] BaseboardVersion = { 1, 1, 2, 3, 0, 100 };
        private static readonly byte[] NodeVersion = { 1, 1, 0, 0, 0, 10 };
        private static readonly byte[] NodeBootVersion = { 1, 0, 0, 2 };
        private const string FileSystemVersion = "1.0.0.5";
        // Per battery: charge %, average minutes to empty (2 bytes), status (2 bytes).
        private static readonly byte[] Batteries = { 80, 0, 120, 0, 0xC0, 75, 0, 110, 0, 0xC0 };

        private readonly string m_Folder;
        private readonly List<TcpListener> m_Listeners = new List<TcpListener>();
        private volatile bool m_Stop;

        // File transfer in progress (class 23).
        private string m_FileName;
        private uint m_FileSize;
        private MemoryStream m_FileData = new MemoryStream();

        public int Reboots;
        public long LastFirmwareSize;
        public readonly List<string> Log = new List<string>();

        public BaseboardStandIn(string folder)
        {
            m_Folder = folder;
        }

        public static void Main(string[] args)
        {
            BaseboardStandIn board = new BaseboardStandIn(ConfigurationManager.AppSettings.Get("FileSystemFolder"));
            board.Start(Int32.Parse(ConfigurationManager.AppSettings.Get("MainPort")),
                        Int32.Parse(ConfigurationManager.AppSettings.Get("ServicePort")),
                        Int32.Parse(ConfigurationManager.AppSettings.Get("BootPort")));
            Console.WriteLine("Baseboard stand-in listening on 127.0.0.1. Press Enter to stop.");
            // Without a console (input closed) it runs until the process is ended.
            if (Console.ReadLine() == null)
                Thread.Sleep(Timeout.Infinite);
            board.Stop();
        }

        public void Start(int mainPort, int servicePort, int bootPort)
        {
            Listen(mainPort, HandlePackets);
            Listen(servicePort, HandlePackets);
            Listen(bootPort, HandleBoot);
        }

        public void Stop()
        {
            m_Stop = true;
            foreach (TcpListener l in m_Listeners)
                l.Stop();
        }

        private void Listen(int port, Action<NetworkStream> handler)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            m_Listeners.Add(listener);
            Thread t = new Thread(() =>
            {
                while (!m_Stop)
                {
                    TcpClient client;
                    try { client = listener.AcceptTcpClient(); }
                    catch (Exception) { return; }
                    Thread c = new Thread(() =>
                    {
                        try { using (client) handler(client.GetStream()); }
                        catch (Exception e) { Write("connection ended: " + e.Message); }
                    });
                    c.IsBackground = true;
                    c.Start();
                }
            });
            t.IsBackground = true;
            t.Start();
        }

        private void Write(string text)
        {
            lock (Log) Log.Add(text);
            Console.WriteLine(text);
        }

        private static bool ReadExactly(Stream s, byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = s.Read(buffer, read, count - read);
                if (n <= 0)
                    return false;
                read += n;
            }
            return true;
        }

        #region Framed packets

        private void HandlePackets(NetworkStream stream)
        {
            byte[] header = new byte[PreHeader.Length + 2];
            while (ReadExactly(stream, header, header.Length))
            {
                if (Encoding.ASCII.GetString(header, 0, PreHeader.Length) != PreHeader)
                    return;
                int length = (header[PreHeader.Length] << 8) + header[PreHeader.Length + 1];
                byte[] rest = new byte[length - 2];
                if (!ReadExactly(stream, rest, rest.Length))
                    return;
                byte classId = rest[5], msgId = rest[6];
                int dataLength = (rest[0] << 8) + rest[1];
                byte[] data = new byte[dataLength];
                Array.Copy(rest, 7, data, 0, dataLength);

                List<byte[]> replies = Answer(classId, msgId, data);
                if (replies == null)
                    return;
                if (replies.Count > 0)
                    SendFrame(stream, replies);
            }
        }

        /// <summary>
        /// The reply packets; null closes the connection (the board restarts).
        /// </summary>
        private List<byte[]> Answer(byte classId, byte msgId, byte[] data)
        {
            List<byte[]> replies = new List<byte[]>();
            Write("packet " + classId + "/" + msgId + " (" + data.Length + " bytes)");
            if (classId == 1 && msgId == 1)
            {
                replies.Add(Packet(1, 2, BaseboardVersion));
                replies.Add(Packet(18, 39, Batteries));
            }
            else if (classId == 1 && msgId >= 3 && msgId <= 9 && msgId % 2 == 1)
            {
                replies.Add(Packet(1, (byte)(msgId + 1), NodeVersion));
            }
            else if (classId == 7)
            {
                if (msgId == 5 || msgId == 45)
                {
                    Reboots += msgId == 45 ? 1 : 0;
                    return null;
                }
                if (msgId == 46)
                    replies.Add(Packet(7, 47, Encoding.ASCII.GetBytes(FileSystemVersion)));
                else if (msgId >= 1 && msgId <= 4)           // enter boot
                    replies.Add(Packet(7, (byte)(msgId + 10), new byte[] { 1 }));
                else if (msgId >= 16 && msgId <= 19)         // exit boot
                    replies.Add(Packet(7, (byte)(msgId - 5), new byte[] { 1 }));
                else if (msgId >= 26 && msgId <= 29)         // boot loader version
                    replies.Add(Packet(7, (byte)(msgId + 5), NodeBootVersion));
                else if (msgId >= 36 && msgId <= 39)         // start program (CRC)
                    replies.Add(Packet(7, (byte)(msgId - 25), new byte[] { 1 }));
                else if (msgId >= 41 && msgId <= 44)         // program row
                    replies.Add(Packet(7, (byte)(msgId - 30), new byte[] { (byte)(data.Length > 0 ? 1 : 0) }));
            }
            else if (classId == 23)
            {
                replies.Add(Packet(23, 4, new byte[] { (byte)(FileTransfer(msgId, data) ? 1 : 0) }));
            }
            return replies;
        }

        private bool FileTransfer(byte msgId, byte[] data)
        {
            switch (msgId)
            {
                case 1:
                    m_FileName = Encoding.ASCII.GetString(data);
                    m_FileData = new MemoryStream();
                    return m_FileName.Length > 0;
                case 5:
                    m_FileSize = (uint)((data[0] << 24) | (data[1] << 16) | (data[2] << 8) | data[3]);
                    return true;
                case 2:
                    m_FileData.Write(data, 0, data.Length);
                    return m_FileData.Length <= m_FileSize;
                case 3:
                    byte[] content = m_FileData.ToArray();
                    ushort crc = (ushort)((data[0] << 8) | data[1]);
                    if (m_FileName == null || content.Length != m_FileSize || Crc16(content) != crc)
                        return false;
                    string relative = m_FileName.Replace('\\', '/').TrimStart('/');
                    string target = Path.GetFullPath(Path.Combine(m_Folder, relative));
                    if (!target.StartsWith(Path.GetFullPath(m_Folder)))
                        return false;
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.WriteAllBytes(target, content);
                    Write("file " + relative + " (" + content.Length + " bytes) written");
                    m_FileName = null;
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The board's file check: CRC-16 starting at 0xFFFF (CCITT polynomial).
        /// </summary>
        public static ushort Crc16(byte[] data)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in data)
            {
                crc = (ushort)((crc >> 8) | (crc << 8));
                crc ^= b;
                crc ^= (ushort)((crc & 0xFF) >> 4);
                crc ^= (ushort)(crc << 12);
                crc ^= (ushort)((crc & 0xFF) << 5);
            }
            return crc;
        }

        private static byte[] Packet(byte classId, byte msgId, byte[] data)
        {
            byte[] p = new byte[7 + data.Length];
            p[0] = (byte)(data.Length >> 8);
            p[1] = (byte)(data.Length & 0xFF);
            p[5] = classId;
            p[6] = msgId;
            data.CopyTo(p, 7);
            return p;
        }

        private static void SendFrame(Stream stream, List<byte[]> packets)
        {
            MemoryStream body = new MemoryStream();
            foreach (byte[] p in packets)
                body.Write(p, 0, p.Length);
            int length = (int)body.Length + 4;
            MemoryStream frame = new MemoryStream();
            frame.WriteByte((byte)(length >> 8));
            frame.WriteByte((byte)(length & 0xFF));
            body.WriteTo(frame);
            frame.WriteByte((byte)(length >> 8));
            frame.WriteByte((byte)(length & 0xFF));
            frame.WriteTo(stream);
        }

        #endregion

        #region Boot port (raw)

        private void HandleBoot(NetworkStream stream)
        {
            byte[] command = new byte[6];
            while (ReadExactly(stream, command, 6))
            {
                string text = Encoding.ASCII.GetString(command);
                if (text == "REBOOT")
                {
                    Reboots++;
                    Write("boot: REBOOT");
                    return;
                }
                if (text != "UPDATE")
                    return;
                byte[] size = new byte[6];
                if (!ReadExactly(stream, size, 6))
                    return;
                long total = size[1] | (size[2] << 8) | (size[3] << 16) | ((long)size[4] << 24);
                Write("boot: UPDATE " + total + " bytes");
                Send(stream, "ACK");
                byte[] buffer = new byte[4096];
                long received = 0;
                while (received < total)
                {
                    int n = stream.Read(buffer, 0, (int)Math.Min(buffer.Length, total - received));
                    if (n <= 0)
                        return;
                    received += n;
                }
                LastFirmwareSize = received;
                Send(stream, received + ";DONE");
            }
        }

        private static void Send(Stream stream, string text)
        {
            byte[] b = Encoding.ASCII.GetBytes(text);
            stream.Write(b, 0, b.Length);
        }

        #endregion
    }
}
