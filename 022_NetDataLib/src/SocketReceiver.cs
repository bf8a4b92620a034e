/*
 * Frames packets for socket traffic and rebuilds them from received bytes. A frame is an SOH byte,
 * four Int32 version parts, an Int32 payload length, the payload, and a 5-byte footer whose last
 * byte is EOT. BuildPacketFrameFromData writes frames for sending. On the receive side,
 * SetupReceiveDataCallback starts an async receive into a fixed buffer with the transport's OnRead
 * as the callback. GetReceivedData completes that receive, parses headers, checks the version and
 * EOT, returns one payload per call, and compacts any partial data to the front of the buffer.
 * After any error, every buffered byte is dropped.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NetDataLib;
using System.Net;
using System.Net.Sockets;
using NetCommonLib;
using System.Configuration;

namespace NetDataLib
{
    public class SocketReceiver
    {
        /// <summary>
        /// Buffer sizes come from the config when set (int.Parse throws on bad text); the same
        /// value sizes both the local buffer and the socket's receive buffer.
        /// </summary>
        public SocketReceiver(System.Net.Sockets.Socket aSocket, ITransportation aTransport, bool aBeginReceive)
        {
            mSocket = aSocket;
            string recvBufferSizeStr = System.Configuration.ConfigurationManager.AppSettings["SocketReceiverBufferSizeReceive"];
            if(recvBufferSizeStr != null && recvBufferSizeStr != "")
            {
                mReceiveBufferCapacity = int.Parse(recvBufferSizeStr);
            }
            mReceiveBuffer = new byte[mReceiveBufferCapacity];
            mSocket.ReceiveBufferSize = mReceiveBufferCapacity;

            string sendBufferSizeStr = System.Configuration.ConfigurationManager.AppSettings["SocketReceiverBufferSizeSend"];
            if (sendBufferSizeStr != null && sendBufferSizeStr != "")
            {
                mSendBufferCapacity = int.Parse(sendBufferSizeStr);
            }

            mSocket.SendBufferSize = mSendBufferCapacity;
            mTransport = aTransport;

            if (aBeginReceive)
            {
                SetupReceiveDataCallback(0);
            }
        }

        public long GetErrorCounter()
        {
            return mErrorCounter;
        }

        public long GetReceiveCounter()
        {
            return mReceiveCounter;
        }

        /// <summary>
        /// The async receive is completed only when no buffered packet is left (start is 0) and the
        /// transport is ready. While start is nonzero, a call only consumes bytes already in the
        /// buffer. Returns one payload array or null, and sets arReceiveBufferEnd to the end of the
        /// buffered data.
        /// </summary>
        public byte[] GetReceivedData(IAsyncResult aAsyncResult, out int arReceiveBufferEnd)
        {
            int receiveBufferLength = 0;
            byte[] receivedBuffer = null;

            try
            {
                // Only start a new receive if the last receive buffer has been processed.
                if ((mReceiveBufferStart == 0) && (mTransport.IsReadyToReceive() == true))
                {
                    receiveBufferLength = mSocket.EndReceiveFrom(aAsyncResult, ref remoteEndPoint);
                }

                // Stays 0 when EndReceiveFrom was skipped, so the call works only on data already
                // buffered.
                mReceiveBufferEnd += receiveBufferLength;

                // Really lame implementation of ring-buffer, just don't allow to wrap, and instead fail if we don't keep up with receiving data
                if (mReceiveBufferEnd > mReceiveBufferCapacity)
                {
                    throw new Exception("Network receive buffer overflow!");
                }

                // Parse the header if we don't know the size.
                if (((mReceivePacketSize == 0) && ((mReceiveBufferEnd - mReceiveBufferStart) >= mHeaderSize)))
                {
                    if (mSOH != mReceiveBuffer[mReceiveBufferStart])
                    {
                        throw new Exception("Network packet does not start with SOH (0x01)!");
                    }

                    // Builds major, minor, build and revision from the Int32 values at offsets 1,
                    // 5, 9 and 13, read in machine byte order through BitConverter, to match
                    // BuildPacketFrameFromData.
                    System.Version recvVersion = new Version(BitConverter.ToInt32(mReceiveBuffer, mReceiveBufferStart + 1),
                                                        BitConverter.ToInt32(mReceiveBuffer, mReceiveBufferStart + 5),
                                                        BitConverter.ToInt32(mReceiveBuffer, mReceiveBufferStart + 9),
                                                        BitConverter.ToInt32(mReceiveBuffer, mReceiveBufferStart + 13));
                    // The flag is static, so after one mismatch no receiver in the process checks
                    // the version again.
                    if (!mIgnoreVersionMismatch)
                    {
                        if (HostNameInfo.GetAssemblyVersion().CompareTo(recvVersion) != 0)
                        {
                            throw new VersionMismatchException("NetDataLib assembly version mismatch! The NetDataLib.dll version used on server is not the same as the one used by this application.");
                        }
                    }
                    // Packet size is the payload length plus the footer; a 100-byte payload gives
                    // 105. Start then moves past the 21-byte header.
                    mReceivePacketSize = BitConverter.ToInt32(mReceiveBuffer, mReceiveBufferStart + 17) + mFooterSize;
                    mReceiveBufferStart += mHeaderSize;
                    if (mReceivePacketSize > mReceiveBufferCapacity)
                    {
                        throw new Exception("Network receive buffer overflow!");
                    }
                }

                if (mReceiveBufferStart > mReceiveBufferEnd)
                {
                    // Should never happen!
                    throw new Exception("Receive buffer start > end!");
                }


                // Allocate a new buffer to store the actual data.
                if (((mReceivePacketSize != 0) && ((mReceiveBufferStart + mReceivePacketSize) <= mReceiveBufferEnd)))
                {
                    // EOT must be the last footer byte, which is the last byte of the packet.
                    if (mEOT != mReceiveBuffer[mReceiveBufferStart + mReceivePacketSize - 1])
                    {
                        throw new Exception("Network packet does not end with EOT (0x04)!");
                    }

                    // The array has the length of the whole packet, 105 for a 100-byte payload,
                    // but only the payload is copied, so its last 5 bytes stay zero.
                    receivedBuffer = new byte[mReceivePacketSize];
                    Array.Copy(mReceiveBuffer, mReceiveBufferStart, receivedBuffer, 0, mReceivePacketSize - mFooterSize);

                    mReceiveBufferStart += mReceivePacketSize;
                    mReceivePacketSize = 0;

                    mReceiveCounter++;

                    // Update so that next packet is read from correct offset and, if entire receive buffer has been processed, mark as having no remaining data.
                    if (mReceiveBufferStart < mReceiveBufferEnd)
                    {
                        arReceiveBufferEnd = mReceiveBufferEnd;
                        return receivedBuffer;
                    }
                    else
                    {
                        mReceiveBufferStart = mReceiveBufferEnd = 0;
                    }
                }
                // There is data left, but not enough for a complete packet, so move to beginning of buffer so that we can load more data.
                else if (mReceiveBufferStart > 0)
                {
                    // Moves the partial packet to index 0; for example, bytes 126–149 become bytes
                    // 0–23, with end set to 24 and start set to 0.
                    Array.Copy(mReceiveBuffer, mReceiveBufferStart, mReceiveBuffer, 0, mReceiveBufferEnd - mReceiveBufferStart);
                    mReceiveBufferEnd -= mReceiveBufferStart;
                    mReceiveBufferStart = 0;
                }
            }
            catch (VersionMismatchException lEV)
            {
                mErrorCounter++;
                ClientWarningManager.get().reportTrace("NetDataLib DLL version mismatch! " + lEV.ToString());
                // Drops all buffered data and any half-parsed header; the caller gets null.
                mReceivePacketSize = mReceiveBufferStart = mReceiveBufferEnd = 0;
                mIgnoreVersionMismatch = true;
            }
            catch (Exception lE)
            {
                mErrorCounter++;
                ClientWarningManager.get().reportTrace("Failed retrieving data from socket! " + lE.ToString());
                mReceivePacketSize = mReceiveBufferStart = mReceiveBufferEnd = 0;
            }

            arReceiveBufferEnd = mReceiveBufferEnd;
            return receivedBuffer;
        }

        public Socket GetSocket()
        {
            return mSocket;
        }

        /// <summary>
        /// The offset should be the end of the data already buffered, so new bytes are appended
        /// after any partial packet. The receiver itself is passed as the async state, and OnRead
        /// is the callback.
        /// </summary>
        public void SetupReceiveDataCallback(int aReceiveBufferOffset)
        {
            try
            {
                AsyncCallback lAsyncCallback = mTransport.OnRead;
                remoteEndPoint = new IPEndPoint(IPAddress.Any, 0);
                mSocket.BeginReceiveFrom(mReceiveBuffer, aReceiveBufferOffset, mReceiveBuffer.Length - aReceiveBufferOffset, SocketFlags.None, ref remoteEndPoint, lAsyncCallback, this);
            }
            catch (Exception lE)
            {
                ClientWarningManager.get().reportTrace("Receive callback setup failed! " + lE.ToString());
            }
        }

        /// <summary>
        /// A null or empty payload gives a 26-byte frame with length 0. The first 4 footer bytes
        /// stay zero, and EOT goes in the last byte.
        /// </summary>
        public static byte[] BuildPacketFrameFromData(byte[] aData)
        {
            int length = (aData != null ? aData.Length : 0);
            byte[] data = new byte[mHeaderSize + length + mFooterSize];

            data[0] = mSOH;
            BitConverter.GetBytes(HostNameInfo.GetAssemblyVersion().Major).CopyTo(data, 1);
            BitConverter.GetBytes(HostNameInfo.GetAssemblyVersion().Minor).CopyTo(data, 5);
            BitConverter.GetBytes(HostNameInfo.GetAssemblyVersion().Build).CopyTo(data, 9);
            BitConverter.GetBytes(HostNameInfo.GetAssemblyVersion().Revision).CopyTo(data, 13);
            BitConverter.GetBytes(length).CopyTo(data, 17);

            if (length > 0)
            {
                aData.CopyTo(data, mHeaderSize);
            }

            data[data.Length - 1] = mEOT;

            return data;
        }

        private ITransportation mTransport;
        private Socket mSocket;

        private const byte mSOH = 0x01; // Start of header
        private const byte mEOT = 0x04; // End of transmission
        /// <summary>
        /// 21 bytes: SOH, four version parts, payload length.
        /// </summary>
        private const int mHeaderSize = 1 + 4 + 4 + 4 + 4 + 4; // SOH, version, size
        private const int mFooterSize = 5; // ends with EOT

        static private bool mIgnoreVersionMismatch = false;

        private long mErrorCounter;
        private long mReceiveCounter;

        /// <summary>
        /// Start, end and packet size together hold the parse state between calls to
        /// GetReceivedData.
        /// </summary>
        private int mReceiveBufferStart; // index in receive buffer were current (last used) netdata packet starts.
        private int mReceiveBufferEnd; // index in receive buffer were data end from last receive from socket
        private int mReceivePacketSize; // extrapolated from parsed header of netdata packet

        private byte[] mReceiveBuffer;
        private int mReceiveBufferCapacity = 8192; // bytes
        private int mSendBufferCapacity = 8192; // bytes

        public EndPoint remoteEndPoint = new IPEndPoint(IPAddress.Any, 0);
    }
}
