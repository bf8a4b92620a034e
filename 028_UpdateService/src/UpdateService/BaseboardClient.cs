using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Net;
using System.Text;


namespace UpdateService
{
/// <summary>
/// Singleton: the private constructor and static instance mean every caller shares one client, one
/// stream and one inputList.
/// </summary>
public sealed class BaseboardClient
{
    private static readonly BaseboardClient instance = new BaseboardClient();

    private BaseboardClient() {
        inputList = new List<byte>();
        // 15-byte ASCII prefix written in front of every WriteToStream frame.
        preHeader = Encoding.ASCII.GetBytes("SAPSPROTOCOL://");
    }

    public static BaseboardClient Instance
    {
        get
        {
            return instance;
        }
    }

    #region private variables
    
    private IAsyncResult m_AsyncResult;
    /// <summary>
    /// Bytes received but not yet parsed; both read methods append to it and clear it on parse
    /// errors. What follows the parsed frames stays for the next call.
    /// </summary>
    private List<byte> inputList;
    
    #endregion

    #region private support fields

    /// <summary>
    /// TCP Client to connect to bus.
    /// </summary>
    private TcpClient m_TcpClient;

    /// <summary>
    /// NetworkStream connected to bus.
    /// </summary>
    private NetworkStream m_NetworkStream;
    private byte[] preHeader;
    #endregion

    /// <summary>
    /// False until the connect callback has set a stream.
    /// </summary>
    public bool DataAvailable
    {
        get
        {
            if (m_NetworkStream == null)
                return false;

            return m_NetworkStream.DataAvailable;
        }
    }

    /// <summary>
    /// Different PCs have different speeds to connect and thus if the first attempt will be 
    /// successfully or not, this is handled here.
    /// </summary>
    /// <param name="address"></param>
    /// <param name="port"></param>
    /// <returns></returns>
    public bool MakeConnection(IPAddress address, int port)
    {
        // Up to 40 attempts; each ConnectBaseBoard call sleeps 1000 ms after starting a connect
        // (100 ms if one is still pending) and the loop adds 100 ms, so a failing connect takes up
        // to about 44 seconds; the loop also ends early once ServerObject.abortedOperations is
        // true.
        int i = 0;
        do
        {
            ConnectBaseBoard(address, port);
            Thread.Sleep(100);
            i++;
        } while (i < 40 && (isConnected == false && ServerObject.abortedOperations == false));

        if (isConnected == false)
        {
            // Dropping the client makes isConnected return false to later callers.
            m_TcpClient = null;
        }

        return isConnected;
    }

    #region asynchronous connection methods


    /// <summary>
    /// Static information if the connecting process is done or not.
    /// </summary>
    private static bool m_Connecting = false;

    /// <summary>
    /// Callback for asynchronous connection.
    /// </summary>
    /// <param name="asyncResult"></param>
    private void tcpConnectionCallBack(IAsyncResult asyncResult)
    {
        // AsyncState is the TcpClient passed to BeginConnect; if EndConnect throws, the error only
        // goes to the console and m_NetworkStream keeps its earlier value.
        if (asyncResult.AsyncState != null)
        {
            TcpClient tcpClient = (TcpClient)asyncResult.AsyncState;
            try
            {
                tcpClient.EndConnect(asyncResult);

                // Get network stream for reading and writing.
                m_NetworkStream = tcpClient.GetStream();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        // Cleared on success and on failure, so the next ConnectBaseBoard can start another
        // attempt.
        m_Connecting = false;
    }

    /// <summary>
    /// Starts a asynchronous TCP connection.
    /// </summary>
    /// <param name="ipadress"></param>
    /// <param name="port"></param>
    public void ConnectBaseBoard(IPAddress ipadress, int port)
    {
        // While a connect is pending, only wait 100 ms so MakeConnection's loop can re-check
        // isConnected.
        if (m_Connecting == true)
        {
            Thread.Sleep(100);
            return;
        }

        if (this.isConnected == false)
        {
            // A new TcpClient is created for each attempt and passed as the callback state.
            m_TcpClient = new TcpClient();
            inputList.Clear(); // bytes kept from an earlier connection belong to none of this one's frames
            m_Connecting = true;
            m_AsyncResult = m_TcpClient.BeginConnect(ipadress, port, new AsyncCallback(this.tcpConnectionCallBack), m_TcpClient);
            // The 1-second wait gives the connect time to finish before MakeConnection checks
            // isConnected.
            Thread.Sleep(1000);
        }
    }

    #endregion

    #region Read and Write methods

    /// <summary>
    /// If connection object is connected or not.
    /// </summary>
    public bool isConnected
    {
        get
        {
            if (m_TcpClient == null)
            {
                return false;
            }

            // TcpClient.Connected reflects the socket state as of the last I/O, so it can stay
            // true after the peer is gone until a read or write fails.
            return m_TcpClient.Connected;
        }
    }

    /// <summary>
    /// Disconnect existing connection if there are any.
    /// </summary>
    public void Disconnect()
    {
        if (m_TcpClient != null)
        {
            m_TcpClient.Close();
        }
    }

    public void WriteRawTCPToStream(byte[] output)
    {
        try
        {
            // Sends the bytes exactly as given, with no prefix or length framing.
            m_NetworkStream.Write(output, 0, output.Length);

        }
        catch (SocketException e)
        {
            // Disconnect() to save data updated about last update to baseboard.
            this.Disconnect();
            throw e;
        }
    }

    public String ReadRawTCPFromStream()
    {
        try
        {
            Byte[] readBuffer = new Byte[1024];

            int numbytes = 0;
            // A single read of at most 1024 bytes decoded as ASCII; a longer or split message
            // comes back in pieces across calls.
            numbytes = m_NetworkStream.Read(readBuffer, 0, 1024);
            return System.Text.Encoding.ASCII.GetString(readBuffer, 0, numbytes);
        }

        catch (SocketException e)
        {
            // Disconnect() to save data updated about last update to baseboard.
            this.Disconnect();
            throw e;
        }
    }


    /// <summary>
    /// Writes the out data to stream, with preheader.
    /// </summary>
    /// <param name="dataPacket"></param>
    public void WriteToStream(DataPacket dataPacket)
    {
        Byte[] serializedPacket = dataPacket.SerializePacket();
        // packetLength covers the payload plus both length fields; for example, a 10-byte payload
        // gives 14 (0x000E).
        uint packetLength = (ushort)(serializedPacket.Length + 4);
        if (packetLength > ushort.MaxValue)
        {
            throw new Exception("Serialized DataPacket is too long");
        }
        // Frame layout is 15 prefix bytes, 2 length bytes, the payload, then 2 length bytes; for
        // the 10-byte payload, outData is 29 bytes with 0x00 0x0E at offsets 15-16 and again at
        // 27-28.
        Byte[] outData = new Byte[packetLength + 15];


        preHeader.CopyTo(outData, 0);
        // The length is big-endian, with the high byte first.
        outData[preHeader.Length] = (Byte)((packetLength & 0xFF00) >> 8); //byte 1 of length
        outData[preHeader.Length + 1] = (Byte)(packetLength & 0xFF); //byte 2 of length

        serializedPacket.CopyTo(outData, preHeader.Length + 2);//copies serialized packet into packet to be sent

        outData[preHeader.Length + packetLength - 2] = (Byte)((packetLength & 0xFF00) >> 8); //second byte 1 of length
        outData[preHeader.Length + packetLength - 1] = (Byte)(packetLength & 0xFF); //second byte 2 of length                                                                                        



        m_NetworkStream.Write(outData, 0, outData.Length);

    }

    /// <summary>
    /// Parses outer frames of the form [len hi][len lo][sub-packets][len hi][len lo], where len
    /// counts the whole frame, and returns each sub-packet as its own DataPacket.
    /// </summary>
    public void ReadMultipleFromStream(int timeout, ref List<DataPacket> pPacketList)
    {
        ushort packetLength = 0;

        int numbytes = 0;
        Byte[] readBuffer = new Byte[4096]; // Byte array to read to.
        // The caller's list is emptied first, so it holds only packets from this call.
        pPacketList.Clear();
        // ReadTimeout is in milliseconds; NetworkStream.Read throws an IOException when it
        // expires.
        m_NetworkStream.ReadTimeout = timeout;
        numbytes = m_NetworkStream.Read(readBuffer, 0, readBuffer.Length);

        for (int i = 0; i < numbytes; i++) // Read data from stream to buffer.
        {
            inputList.Add(readBuffer[i]);
        }

        if (inputList.Count > 2)
        {
            // index walks inputList from one outer frame to the next; lastend is where the current
            // outer frame began, so packetLength + lastend - 2 is the offset of its trailing
            // length pair.
            int index; // Used to seach for more than one packet in inputList
            int lastend; // IF more than one packet is found this will contain
            //information about the last packet

            for (index = 0, lastend = 0; index < inputList.Count; )
            {       // Loops trough to see if there are more than
                // one packet read from the stream.

                if (index + 2 > inputList.Count) // not enough data left for a length field
                {
                    inputList.RemoveRange(0, index); // the start of the next frame waits for the rest
                    return;
                }

                // Reads start of packet
                packetLength = (ushort)(inputList[index] << 8);
                packetLength += inputList[index + 1];

                // Below 5 there is no room for two length fields and a payload byte, so the buffer
                // is discarded.
                if (5 > packetLength) // if packet isn't large enough
                {
                    inputList.Clear();
                    return;
                }

                // A frame that runs past the received bytes is kept for the next call, which reads the rest.
                if (index + packetLength > inputList.Count) // packet exceeds the received data
                {
                    inputList.RemoveRange(0, index);
                    return;
                }

                // Checks end of packet. 
                ushort endofpacketLength = (ushort)(inputList[index + packetLength - 2] << 8);
                endofpacketLength += inputList[index + packetLength - 1];


                // Step past the leading length pair to the first sub-packet.
                index += 2;


                if (packetLength <= inputList.Count && endofpacketLength == packetLength) //Checks for length of packet
                {
                    while (index < packetLength + lastend - 2)
                    {
                        if (index + 2 > inputList.Count)
                        {
                            inputList.Clear();
                            return;
                        }

                        // Each sub-packet starts with a big-endian length, and the whole
                        // sub-packet, length field included, is that value plus 7 bytes; for
                        // example, 0x0003 gives 10 bytes.
                        ushort tempLength = (ushort)(inputList[index] << 8);
                        tempLength += inputList[index + 1];
                        tempLength += 7;

                        if (index + tempLength > inputList.Count)
                        {
                            inputList.Clear();
                            return;
                        }

                        Byte[] data = new Byte[tempLength];
                        for (int i = 0; i < tempLength; i++)
                        {
                            // Copies the sub-packet including its length field and leaves index at
                            // the next one.
                            data[i] = inputList[index++];
                        }

                        pPacketList.Add(new DataPacket(data));

                    }
                    // Skip the trailing length pair so index starts the next outer frame; for one
                    // 10-byte sub-packet the outer length is 14, index goes 0, 2, 12, 14, and the
                    // loop ends when 14 reaches numbytes.
                    index += 2;

                    lastend = index; // sets new position


                }
                else
                {
                    // A length mismatch empties the buffer; the next pass, if any, then finds
                    // fewer than two bytes and returns.
                    inputList.Clear();
                }

            }
            // Every frame in the buffer has been read out by now.
            inputList.Clear();




        }

    }


    public void ReadFromStream(int timeout, ref DataPacket pDataPacket)
    {
        ushort packetLength = 0;


        Byte[] readBuffer = new Byte[1024]; // Byte array to read to.

        // The out parameter stays null unless a complete frame with matching lengths is found.
        pDataPacket = null;

        int numbytes = 0;
        pDataPacket = null;
        m_NetworkStream.ReadTimeout = timeout;
        // A whole frame left from the last read is taken without waiting for more data.
        if (inputList.Count < 2 || (inputList[0] << 8) + inputList[1] > inputList.Count)
            numbytes = m_NetworkStream.Read(readBuffer, 0, readBuffer.Length);

        for (int i = 0; i < numbytes; i++) // Read data from stream to buffer.
        {
            inputList.Add(readBuffer[i]);
        }

        // With fewer than three buffered bytes nothing is parsed, and the bytes stay in inputList
        // for the next call.
        if (inputList.Count > 2)
        {
            // Reads start of packet
            packetLength = (ushort)(inputList[0] << 8);
            packetLength += inputList[1];

            // Below 5 there is no room for two length fields and a payload byte, so the buffer is
            // dropped.
            if (5 > packetLength) // if packet isn't large enough
            {
                inputList.Clear();
                return;
            }



            // If the frame is not fully buffered yet, its bytes stay in inputList and the next
            // call appends to them.
            if (packetLength <= inputList.Count) //Checks for length of packet
            {
                // The payload is the frame minus its 2 leading and 2 trailing length bytes; for
                // example, 00 09, then 5 payload bytes, then 00 09 gives packetLength 9 and a
                // 5-byte payload copied from offset 2.
                Byte[] data = new Byte[packetLength - 4];
                int yolo;
                for (yolo = 0; yolo < packetLength - 4; yolo++)
                {
                    data[yolo] = inputList[2 + yolo];
                }

                // Checks end of packet. 
                ushort endofpacketLength = (ushort)(inputList[packetLength - 2] << 8);
                endofpacketLength += inputList[packetLength - 1];

                // The trailing length must equal the leading one, otherwise the buffer is dropped.
                if (endofpacketLength == packetLength) // Checks for second length
                {
                    inputList.RemoveRange(0, packetLength);
                    pDataPacket = new DataPacket(data);
                    // Class id 0x8D with a message id other than 1 to 4 becomes an exception,
                    // thrown after the frame has already been removed from inputList and assigned
                    // to pDataPacket.
                    if (pDataPacket.getClassId == 0x8D)
                        switch (pDataPacket.getMsgId)
                        {
                            case 0x01:
                            case 0x02:
                            case 0x03:
                            case 0x04:
                                break;
                            default:
                                throw new Exception("Some unspecified bus error occurred.");
                        }
                }
                else
                {
                    inputList.Clear();
                }

                // Any bytes after a complete frame stay for the next call.


            }




        }
    }
    #endregion
}
}
