using System;
using System.Reflection;
using AVS2;
using Xunit;

namespace FrontEnd.Tests.AVS2Client
{
    public class LibraryImportTests
    {
        private class MathLibrary : LibraryImport
        {
            public delegate double tFn_cos(double x);

            [LibraryImport("cos")]
            public tFn_cos Cos;

            public MathLibrary()
            {
                Initialize(this, "libm.so.6", BindingFlags.Instance | BindingFlags.Public);
            }
        }

        // Runs in a domain without shadow copies, so avs2_lib.dll sits beside the Kernel32 stand-in as in a program's folder.
        public class Probe : MarshalByRefObject
        {
            public double Cos(double x)
            {
                return new MathLibrary().Cos(x);
            }
        }

        [Fact]
        public void BindsExportsOfNativeLibrary()
        {
            AppDomain domain = AppDomain.CreateDomain("LibraryImport", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                var probe = (Probe)domain.CreateInstanceAndUnwrap(typeof(Probe).Assembly.FullName, typeof(Probe).FullName);
                Assert.Equal(1.0, probe.Cos(0.0));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }
    }
}
