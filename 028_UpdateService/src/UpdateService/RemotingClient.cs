using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

namespace UpdateService
{
    /// <summary>
    /// Client side of the update service, for update clients: connects to the ServerObject of the
    /// manikin at the given address (tcp://ip:RemotingTCPChannelPort/UpdateService) and forwards
    /// every call. The constructor makes one call, so it throws when the service does not answer.
    /// </summary>
    public class RemotingClient
    {
        private static TcpChannel m_Channel;
        private readonly ServerObject m_ServerObject;

        public RemotingClient(IPAddress serverIP)
        {
            if (ChannelServices.GetChannel("tcp") == null)
            {
                IDictionary props = new Hashtable();
                props["name"] = "tcp";
                props["port"] = 0;
                props["timeout"] = (int)TimeSpan.FromSeconds(120).TotalMilliseconds;
                m_Channel = new TcpChannel(props, null, null);
                ChannelServices.RegisterChannel(m_Channel, false);
            }
            m_ServerObject = (ServerObject)Activator.GetObject(typeof(ServerObject),
                "tcp://" + serverIP + ":" + ConfigurationManager.AppSettings.Get("RemotingTCPChannelPort") + "/UpdateService");
            m_ServerObject.getMyVersion();
        }

        public void unregisterChannel()
        {
            if (m_Channel != null)
            {
                ChannelServices.UnregisterChannel(m_Channel);
                m_Channel = null;
            }
        }

        public string getLastError { get { return m_ServerObject.getLastError; } }
        public void Disconnect() { m_ServerObject.Disconnect(); }
        public void abortAllOperations() { m_ServerObject.abortAllOperations(); }

        public bool SelectModule(string moduleName) { return m_ServerObject.SelectModule(moduleName); }
        public string GetVer() { return m_ServerObject.GetVer(); }
        public string GetBootLoaderVer() { return m_ServerObject.GetBootLoaderVer(); }
        public bool InitializeUpdate() { return m_ServerObject.InitializeUpdate(); }
        public bool TransferData(byte[] data) { return m_ServerObject.TransferData(data); }
        public bool EndUpdate() { return m_ServerObject.EndUpdate(); }
        public bool EndUpdate(ushort crc) { return m_ServerObject.EndUpdate(crc); }
        public string GetProgressStatus() { return m_ServerObject.GetProgressStatus(); }
        public void SetBaseboardFileSize(long size) { m_ServerObject.SetBaseboardFileSize(size); }
        public void rebootBaseBoard() { m_ServerObject.rebootBaseBoard(); }

        public string startSOMInstall() { return m_ServerObject.startSOMInstall(); }
        public string startDotNetInstall() { return m_ServerObject.startDotNetInstall(); }
        public bool isDotNet4Installed() { return m_ServerObject.isDotNet4Installed(); }
        public string GetSOMImageVersion() { return m_ServerObject.GetSOMImageVersion(); }

        public bool isEWFActive { get { return m_ServerObject.isEWFActive; } }
        public void enableEWF() { m_ServerObject.enableEWF(); }
        public void disableEWF() { m_ServerObject.disableEWF(); }
        public void commitanddisableEWF() { m_ServerObject.commitanddisableEWF(); }
        public void EWFCommit() { m_ServerObject.EWFCommit(); }
        public void setRebootCommitFlag() { m_ServerObject.setRebootCommitFlag(); }
        public bool rebootSOM() { return m_ServerObject.rebootSOM(); }
        public bool CommitAndReboot() { return m_ServerObject.CommitAndReboot(); }

        public string GetNetworkConfiguration() { return m_ServerObject.GetNetworkConfiguration(); }
        public void SetNetworkConfiguration(string profile) { m_ServerObject.SetNetworkConfiguration(profile); }
        public List<string> GetNetworkConfigurationPresets() { return m_ServerObject.GetNetworkConfigurationPresets(); }
        public string GetNetworkConfigurationPreset(string preset, List<string> modifiedPresetList) { return m_ServerObject.GetNetworkConfigurationPreset(preset, modifiedPresetList); }
        public void SetNetworkConfigurationPreset(string preset, string profile, List<string> modifiedPresetList) { m_ServerObject.SetNetworkConfigurationPreset(preset, profile, modifiedPresetList); }
        public uint[] GetLegalChannels(uint currentChannel) { return m_ServerObject.GetLegalChannels(currentChannel); }

        public bool RunScript(string script, int timeout, out string result, out string error) { return m_ServerObject.RunScript(script, timeout, out result, out error); }
        public void RunOldInstallation(bool runOld) { m_ServerObject.RunOldInstallation(runOld); }
        public bool IsRunningOldInstallation() { return m_ServerObject.IsRunningOldInstallation(); }
        public string GetOldInstallationVersion() { return m_ServerObject.GetOldInstallationVersion(); }
        public string GetSimSWInstallationVersion() { return m_ServerObject.GetSimSWInstallationVersion(); }
        public bool UninstallLegacyVersion() { return m_ServerObject.UninstallLegacyVersion(); }
    }
}
