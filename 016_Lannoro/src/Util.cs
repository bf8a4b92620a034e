using System;
using System.Configuration;
using System.Text;
using System.Xml;

namespace Lannoro
{
    public static class Util
    {
        public const string ZipPasswordSetting = "LannoroZipPassword";

        /// <summary>The password of the store's scenario bundles: not held by the code, it is the setting "LannoroZipPassword".</summary>
        public static string GetZipPassword()
        {
            string password = ConfigurationManager.AppSettings[ZipPasswordSetting];
            if (String.IsNullOrEmpty(password))
                throw new ConfigurationErrorsException("The setting '" + ZipPasswordSetting + "' is missing.");
            return password;
        }

        public static XmlWriterSettings DefaultXmlWriterSettings
        {
            get
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = new UTF8Encoding(false);
                settings.Indent = true;
                settings.CloseOutput = false;
                return settings;
            }
        }
    }
}
