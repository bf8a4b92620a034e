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

        [Fact]
        public void BindsExportsOfNativeLibrary()
        {
            Assert.Equal(1.0, new MathLibrary().Cos(0.0));
        }
    }
}
