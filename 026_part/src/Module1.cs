/*
 * Bridges native networking-server calls to managed singletons. Starting brings up the parameter
 * manager and server facade, opens a WCF host for the manikin service, starts the file service on
 * an upload folder and then gives the host to the facade. Stopping closes the notify windows of
 * the manikin service and the parameter manager. Jobs, manikin type and the virtual flag go
 * through the facade, access-point mode comes from registry settings, and Wi-Fi strength is read
 * through WMI.
 */
using System;
using System.Management;
using System.ServiceModel;
using NetDataLib;
using NetFileLib.Wcf.Server;
using NetParamLib;
using NetRpcLib.Wcf.Server;
using ObsaVex;

internal partial class Module1
{
    internal static bool IsAccessPointInOPMode()
    {
        try
        {
            // Once a read has thrown, this flag stays set and every later call returns false
            // without touching the registry.
            if (dcg)
            {
                return false;
            }
            RalinkAPSettingsSubSet settings = new RalinkAPSettingsSubSet();
            settings.ReadSettingsFromRegistry();
            return settings.IsOPMode();
        }
        catch (Exception)
        {
            dcg = true;
            return false;
        }
    }

    internal static unsafe int StartNetworkingServer(NetworkingServerManager* manager)
    {
        ParameterManager.sGet();
        ServerFacade facade = ServerFacade.sGet();
        mrz(mrq(), true);
        LanviviaManikinService manikinService = LanviviaManikinService.sGet();
        // The host wraps the existing singleton instance and gets no base addresses here.
        ServiceHost host = new ServiceHost((object)manikinService, new Uri[0]);
        host.Open();
        string uploadFolder = new string(nwa((std.cr*)((nint)nxf() + 812)));
        UploadHandler uploadHandler = new UploadHandler();
        FileTransferHost.sGet().StartFileService(uploadFolder, (IFileUploadHandler)uploadHandler);
        // The facade receives the host only after it is open and the file service has started.
        facade.SetServiceHost(host);
        facade.ConfigureLinksOnNetworkChanges(true);
        // Always reports success.
        return 1;
    }

    internal static unsafe int StopNetworkingServer(NetworkingServerManager* manager)
    {
        LanviviaManikinService.sGet().StopNotifyWindow();
        return ParameterManager.sGet().StopNotifyWindow();
    }

    internal static unsafe int SendJob(NetworkingServerManager* manager, sbyte* aJobName)
    {
        // The job is looked up by name; an unknown name yields -1 and nothing is sent.
        DataTransmitJob job = ServerFacade.sGet().GetSendJob(new string(aJobName));
        if (job == null)
        {
            return -1;
        }
        job.Send(true);
        return 0;
    }

    internal static unsafe void SetSimMan3GManikinType(NetworkingServerManager* manager, int manikinType)
    {
        ServerFacade.sGet().setSimMan3GManikinType(manikinType);
    }

    internal static unsafe void SetIsVirtualManikin(NetworkingServerManager* manager, bool isVirtualManikin)
    {
        ServerFacade.sGet().setIsVirtualManikin(isVirtualManikin);
    }

    internal static int GetManagedWIFIStrength()
    {
        int strength = -1;
        try
        {
            ObjectQuery query = new ObjectQuery("SELECT * FROM MSNdis_80211_ReceivedSignalStrength Where active = true");
            using ManagementObjectSearcher searcher = new ManagementObjectSearcher(new ManagementScope("root\\wmi"), query);
            using ManagementObjectCollection results = searcher.Get();
            foreach (ManagementObject adapter in results)
            {
                if ((bool)adapter["Active"])
                {
                    string value = adapter["Ndis80211ReceivedSignalStrength"].ToString();
                    if (value != "")
                    {
                        int dbm = int.Parse(value);
                        // Maps dBm linearly with integer truncation: -90 gives 20, -60 gives 60,
                        // -30 gives 100; readings outside -105 to -30 fall outside 0 to 100.
                        int percent = (dbm + 30) * 80 / 60 + 100;
                        // The weakest active adapter wins.
                        if (strength == -1 || percent < strength)
                        {
                            strength = percent;
                        }
                    }
                }
            }
        }
        catch (Exception)
        {
        }
        // Stays -1 if no adapter reported a value or the query threw.
        return strength;
    }

    internal static unsafe uint StaticUpdateWLanStrength(void* nsm)
    {
        return gux((NetworkingServerManager*)nsm);
    }
}
