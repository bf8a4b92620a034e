using System;
using System.ServiceModel;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute { }
}

namespace FrontEnd.Tests.NetRpcLibTests
{
    /// <summary>
    /// Mono's WCF finds a contract named in the configuration by reading the types of every loaded
    /// assembly, and an assembly of this test run that references WPF (not in Mono) makes that
    /// throw. The contracts are looked up here once, before such an assembly is loaded.
    /// </summary>
    static class WcfConfigWarmUp
    {
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void LookUpContracts()
        {
            // In every application domain of the tests (also those made for a program's config),
            // the assemblies of the configured contracts load before any other of the run, so the
            // look-up meets them first.
            GC.KeepAlive(new[] { typeof(NetFileLib.Wcf.IFileTransferService), typeof(NetRpcLib.Wcf.ILanviviaManikinService), typeof(global::RalvoNor.IConnectionService) });
            // Too late when such an assembly is already loaded: then the tests that connect fail,
            // and the module must still load.
            try
            {
                LookUp();
            }
            catch (Exception)
            {
            }
        }

        static void LookUp()
        {
            new ChannelFactory<NetFileLib.Wcf.IFileTransferService>("FileTransferService_HTTP", new EndpointAddress("http://127.0.0.1/")).Abort();
            new DuplexChannelFactory<NetRpcLib.Wcf.ILanviviaManikinService>(new InstanceContext(new NetRpcLib.Wcf.Client.LanviviaManikinProxy()),
                "LanviviaManikinService_NET.TCP", new EndpointAddress("net.tcp://127.0.0.1/")).Abort();
        }
    }
}
