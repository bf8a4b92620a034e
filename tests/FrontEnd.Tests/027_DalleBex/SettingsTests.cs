using DalleBex;
using Microsoft.Win32;
using Xunit;

namespace FrontEnd.Tests.DalleBex
{
    /// <summary>
    /// The hosted network's access point settings kept in the registry (Mono's file registry),
    /// with the WPA key stored encrypted.
    /// </summary>
    public class SettingsTests
    {
        private const string Key = @"SOFTWARE\Zalrevel Medical\Zalrevel Wifi AP";

        [Fact]
        public void Settings_SavedAndLoaded_WithTheKeyEncrypted()
        {
            Registry.LocalMachine.DeleteSubKeyTree(Key, false);
            try
            {
                Settings settings = new Settings();
                Assert.Equal("SimMan3GExternal", settings.SSID);
                settings.SSID = " Manikin AP ";
                settings.Channel = "11";
                settings.WPAPSK = "pass phrase 123";
                settings.Save();

                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Key))
                {
                    string stored = (string)key.GetValue("WPAPSK");
                    Assert.NotEqual("pass phrase 123", stored);
                    Assert.NotEqual("", stored);
                }

                Settings loaded = new Settings();
                Assert.Equal("Manikin AP", loaded.SSID);
                Assert.Equal("11", loaded.Channel);
                Assert.Equal("pass phrase 123", loaded.WPAPSK);

                loaded.WPAPSK = "";
                loaded.Save();
                Assert.Equal("", new Settings().WPAPSK);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(Key, false);
            }
        }
    }
}
