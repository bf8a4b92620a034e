using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using Proto;


  
namespace GalbeZo
{
    public class CommErrorParameterEventArgs : EventArgs
    {
        public string header;
        public string message;

        /// <summary>
        /// <c>CommErrorParameterEventArgs</c> Constructor for setting the header and message.
        /// </summary>
        /// <param name="header">String containing the header of the communication problem.</param>
        /// <param name="message">String containing the message of the communication problem.</param>
        public CommErrorParameterEventArgs(string header, string message)
        {
            this.header = header;
            this.message = message;
        }
    }

    public class NewBridgeParameterEventArgs : EventArgs
    {
        public string name;
        public string value;
	
        public NewBridgeParameterEventArgs(string name, string value)
        {
            this.name = name;
            this.value = value;
        }
    }

    public abstract class NetworkBase : IDisposable
    {
        public class ClientData
        {
            public int clientId;
            public TcpClient tcpClient;
            public NetworkBase networkHandler;
            public ClientData(int a_id, TcpClient a_client, NetworkBase a_networkHandler)
            {
                clientId = a_id;
                tcpClient = a_client;
                networkHandler = a_networkHandler;
            }
        }

        public class NewParameterChange
        {
            public int clientId;
            public Parameter changedParameter;

            public NewParameterChange(int a_id, Parameter a_parameter)
            {
                clientId = a_id;
                changedParameter = a_parameter;
            }
        }

        // Define a delegate type for the event
        public delegate void CommErrorExceptionHandler(object sender, CommErrorParameterEventArgs e);
        public event CommErrorExceptionHandler CommErrorException;
        public delegate void NewParameterReceivedHandler(object sender, EventArgs e);



        protected const int headerSize = 3;
        protected const int tailSize = 2;

        protected ServerNetworkMessages serverNetworkMessages;

        [StructLayout(LayoutKind.Explicit)]
        private unsafe struct TcpKeepAlive
        {
            [FieldOffset(0)]
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public fixed byte Bytes[12];
            [FieldOffset(0)]
            public uint On_Off;
            [FieldOffset(4)]
            public uint KeepaLiveTime;
            [FieldOffset(8)]
            public uint KeepaLiveInterval;
        }

        /// <summary>
        /// Reads data from the NetworkStream. The data is received in blocks of
        /// up to one full message, which is written into a message buffer from the position
        /// currentPos is pointing at. The currentPos is incremented by the amount of bytes
        /// that is read. The data is parsed as Parameters, which are separated from each other
        /// by a length-byte. The parameter list contains all bytes within the MessageBuffer from
        /// position 0 to nextParamPos. In the end, any left over bytes must be moved to the
        /// beginning of the messageBuffer (for example if data for a new parameter is batched with the end of
        /// the previous parameter). The are send through the same handler function as when a
        /// new parameter is changed from the keys.
        /// </summary>
        /// <param name="client"></param>
        protected void HandleReceiveComm(object client)
        {
            ClientData clientData = (ClientData)client;
            TcpClient newClient = clientData.tcpClient;
            NetworkStream clientStream = newClient.GetStream();
            byte[] receivTestBuffer = new byte[headerSize + 0xFFFF + tailSize];
            int readBytes = 0; 	// number of bytes read from the stream.

            bool readNewMessage = true;
            int currentPos = 0;	// Indicate current position in MessageBuffer
            int msgType = 0;	// indicating messagetype (parameter or script)
            int msgLength = 0;  // indicating length of message

            do
            {
                readBytes = 0;
                try
                {
                    readBytes = clientStream.Read(receivTestBuffer, currentPos, receivTestBuffer.Length - currentPos);
                }
                catch (Exception exception)
                {
                    CommErrorParameterEventArgs args =
                        new CommErrorParameterEventArgs("Error reading from Network", exception.Message);

                    CommErrorExceptionHandler handler = CommErrorException;
                    if (handler != null) handler(this, args);
                    break;
                }
                if (0 == readBytes)
                    break;

                bool byteReadContinue;
                do
                {
                    byteReadContinue = false;
                    if (readNewMessage)
                    {
                        if (readBytes + currentPos >= headerSize)
                        {
                            msgType = receivTestBuffer[0];
                            msgLength = receivTestBuffer[2] + (receivTestBuffer[1] << 8);
                            readNewMessage = false;
                        }
                        else
                        {
                            currentPos += readBytes;
                        }
                    }

                    if (!readNewMessage)
                    {
                        if (readBytes + currentPos - headerSize >= msgLength + tailSize)
                        {
                            int lengthVerify = receivTestBuffer[headerSize + msgLength] * 256 + receivTestBuffer[headerSize + msgLength + 1];
                            if (msgLength == lengthVerify)
                            {
                                Parameter parameter = new Parameter();
                                byte[] parameterBin = new byte[msgLength];
                                Array.Copy(receivTestBuffer, headerSize, parameterBin, 0, msgLength);

                                parameter.parseFromByteArray(parameterBin);

                                handleClientInformationChange(clientData.clientId, parameter);

                                ParameterReceived(parameter, (NetworkMessageType_t)msgType, clientData.clientId);
                            }
                            else
                            {
                                throw new Exception("Message length did not verify. Expected:" + msgLength.ToString() + " but got:" + lengthVerify);
                            }

                            int i;
                            for (i = 0; i < currentPos + readBytes - (headerSize + msgLength + tailSize); i++) // assume some left overs
                            {
                                receivTestBuffer[i] = receivTestBuffer[headerSize + msgLength + tailSize + i];
                            }
                            currentPos = i;
                            byteReadContinue = true;
                            readBytes = 0;
                            readNewMessage = true;
                        }
                        else
	                    {
                            currentPos += readBytes;
                        }
                    }
                } while (byteReadContinue);

            } while (true);
        }

        protected virtual void handleClientInformationChange(int clientId, Parameter parameter)
        {
        }

        protected abstract void ParameterReceived(Parameter parameter, NetworkMessageType_t messageType, int clientID);

        public abstract void DistributeParameter(Parameter parameter, NetworkMessageType_t messageType, int clientId = -1);

        public abstract void onAcceptClient(int clientId);

        public abstract void onDenyclient(int clientId);

        public abstract void onClientSwapId(int oldId, int newId);

        protected void SendParameter(TcpClient client, Parameter parameter, NetworkMessageType_t messageType)
        {
            if (client.Connected)
            {
                NetworkStream serverStream = client.GetStream();
                SerializeWriteToStream(serverStream, parameter, messageType);
                serverStream.Flush();
            }
        }

        protected void SerializeWriteToStream(NetworkStream clientStream, Parameter parameter, NetworkMessageType_t messageType)
        {
            byte[] sendBytes = new byte[0];
            parameter.serializeToByteArray(ref sendBytes);
            byte[] parambuffer = new byte[headerSize + tailSize + sendBytes.Length];
            parambuffer[0] = (byte)messageType;
            parambuffer[1] = (byte)(sendBytes.Length >> 8);
            parambuffer[2] = (byte)(sendBytes.Length);

            parambuffer[parambuffer.Length - 2] = parambuffer[1];			// also in the back to keep the stream in sync	
            parambuffer[parambuffer.Length - 1] = parambuffer[2];			// even if headers get corrupt.
            for (int v = 0; v < sendBytes.Length; v++)
            {
                parambuffer[v + headerSize] = sendBytes[v];
            }
            try
            {
                clientStream.Write(parambuffer, 0, parambuffer.Length);

            }
            catch (Exception exception)
            {
                CommErrorParameterEventArgs args =
                    new CommErrorParameterEventArgs("Error writing to Link Box", exception.Message);

                CommErrorExceptionHandler handler = CommErrorException;
                if (handler != null) handler(this, args);
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected abstract void Dispose(bool disposing);

        // To detect redundant calls
        protected bool _disposed = false;

        public unsafe int SetKeepAliveValues(Socket Socket, Boolean On_Off, UInt32 KeepaLiveTime, UInt32 KeepaLiveInterval)
        {
            int Result = -1;
            TcpKeepAlive Value;

            Value = new TcpKeepAlive();

            Value.On_Off = Convert.ToUInt32(On_Off);
            Value.KeepaLiveTime = KeepaLiveTime;
            Value.KeepaLiveInterval = KeepaLiveInterval;

            byte[] InValue = new byte[12];

            for (int i = 0; i < 12; i++)
                InValue[i] = Value.Bytes[i];

            Result = Socket.IOControl(IOControlCode.KeepAliveValues, InValue, null);

            return Result;
        }
    }
}
