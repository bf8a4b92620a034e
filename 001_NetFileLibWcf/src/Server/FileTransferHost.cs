/*
 * Keeps a single process-wide ServiceHost for FileTransferService and lets callers start, restart
 * and stop it. Both start overloads first stop any running host, then build a fresh service
 * instance with the given folder and upload filter, and open a host around it. Failures in either
 * overload are passed to ClientWarningManager instead of being thrown. The first overload returns
 * the listener address with "localhost" replaced by the machine name, or an empty string on
 * failure.
 */
using System;
using System.Net;
using System.ServiceModel;
using NetDataLib;

namespace NetFileLib.Wcf.Server
{
    public sealed class FileTransferHost
    {
        /// <summary>
        /// Guards only the lazy creation of sThis in sGet.
        /// </summary>
        private static readonly object sInstanceLock = new object();
        /// <summary>
        /// Lazy creation under a lock, so threads calling it for the first time at once share one
        /// instance.
        /// </summary>
        public static FileTransferHost sGet()
        {
            lock (sInstanceLock)
            {
                if (sThis == null)
                {
                    sThis = new FileTransferHost();
                }
            }
            return sThis;
        }

        private FileTransferHost()
        {
        }
        public string StartFileService(string localPath, IFileUploadHandler filter)
        {
            try
            {
                // Any running host is closed first, so calling start twice replaces the host
                // instead of opening a second one.
                StopFileService();
                FileTransferService fileTransferService = new FileTransferService(localPath, filter);
                // The host wraps an existing object, so every call is served by this one instance,
                // which matches the service's InstanceContextMode.Single.
                mServiceHost = new ServiceHost(fileTransferService);
                mServiceHost.Open();
                // No base address is passed here, so the address is read back from the first
                // channel dispatcher after Open; any further dispatchers are not reported.
                string baseAddress = mServiceHost.ChannelDispatchers[0].Listener.Uri.ToString();
                string hostName = Dns.GetHostName();
                return baseAddress.Replace("localhost", hostName.ToLower());
            }
            catch (Exception e)
            {
                // The empty string tells the caller that no address is available.
                ClientWarningManager.get().reportException(e, "Exception when trying to start StartFileService");
                return "";
            }
        }

        public void StartFileService(Uri baseAddress, string localPath, IFileUploadHandler filter)
        {
            try
            {
                // Unlike the other overload, this one returns nothing, so failures reach the
                // caller only through ClientWarningManager.
                StopFileService();
                FileTransferService fileTransferService = new FileTransferService(localPath, filter);
                mServiceHost = new ServiceHost(fileTransferService, baseAddress);
                mServiceHost.Open();
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "Exception when trying to start StartFileService");
            }
        }
        public void StopFileService()
        {
            if (mServiceHost != null)
            {
                try
                {
                    // A graceful Close can throw, for example on a faulted host; Abort then tears
                    // it down without waiting.
                    mServiceHost.Close();
                }
                catch (Exception)
                {
                    mServiceHost.Abort();
                }
                finally
                {
                    // The field is cleared in every case, so a later start never reuses a closed
                    // or aborted host.
                    mServiceHost = null;
                }
            }
        }

        static FileTransferHost sThis = null;

        /// <summary>
        /// Null while no service is running.
        /// </summary>
        ServiceHost mServiceHost = null;
    }
}
