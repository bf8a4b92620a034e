/*
 * Declares the remote UpdateService contract as a MarshalByRefObject. ManikinModel reaches it
 * through a TCP remoting proxy, so its calls run on the remote object rather than on the bodies
 * here, which return fixed defaults.
 */
using System;
using Microsoft.Win32;

namespace UpdateService
{
    public class ServerObject : MarshalByRefObject
    {
        public string getMyVersion() { return null; }
        public bool SetChannel(uint channel, uint fallbackChannel, double fallbackTimeout) { return false; }
        public uint GetChannel() { return 0; }
        public bool CycleChannels(uint[] channels, double timeout) { return false; }
        public bool ConfirmChannelChange(uint channel) { return false; }
        public bool CancelChannelOperations() { return false; }
        public uint[] GetLegalChannels(uint currentChannel) { return null; }
        public bool QualityTestSend(byte[] data) { return false; }
        public byte[] QualityTestReceive() { return null; }
    }
}
