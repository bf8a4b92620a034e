/*
 * Process-wide helpers: a lazily created ActionThreadManager, typed reads of appSettings, the
 * first WCF client endpoint address from the configuration file, and a version string.
 * ConnectionServiceClient and NetworkTools read their timeouts, ports and service address through
 * these.
 */
using System;
using System.Configuration;
using System.Collections.Specialized;
using System.ServiceModel.Configuration;
using System.Reflection;

namespace RalvoNor
{
    public static class Tools
    {
        private static ActionThreadManager actionThreadManager;
        public static ActionThreadManager ActionThreadManager
        {
            get
            {
                // Created on first use.
                if (actionThreadManager == null)
                {
                    actionThreadManager = new ActionThreadManager();
                }
                return actionThreadManager;
            }
        }

        /// <summary>
        /// Captured once, when the type is first used.
        /// </summary>
        public static NameValueCollection AppSettings = ConfigurationManager.AppSettings;

        public static string GetMessages(Exception ex)
        {
            if (ex == null)
            {
                return "GetMessages called with null exception";
            }
            // The outermost message comes first, then each inner exception's message on its own
            // line.
            string s = ex.Message;
            ex = ex.InnerException;
            while (ex != null)
            {
                s += Environment.NewLine + ex.Message;
                ex = ex.InnerException;
            }
            return s;
        }

        public static T GetAppSettingOrDefault<T>(string settingName, T defaultValue)
        {
            object obj = AppSettings[settingName];
            if (obj != null)
            {
                // Convert.ChangeType turns the setting text into T, so "5000" with an int default
                // gives 5000; text that does not convert throws.
                return (T)Convert.ChangeType(obj, typeof(T));
            }
            return defaultValue;
        }

        public static T GetAppSetting<T>(string settingName)
        {
            object obj = AppSettings[settingName];
  
            if (obj != null)
            {
                return (T)Convert.ChangeType(obj, typeof(T));
            }
            // A missing setting yields default(T), such as 0 for int or null for string.
            return default(T);
        }

        public static Uri GetLocalhostServiceUri()
        {
            string section = "system.serviceModel/client";
            ClientSection clientSection = ConfigurationManager.GetSection(section) as ClientSection;
            // Reads the unnamed default collection of client endpoints; only the first endpoint's
            // address is used.
            ChannelEndpointElementCollection endpoints = clientSection.ElementInformation.Properties[string.Empty].Value as ChannelEndpointElementCollection;
            if (endpoints.Count == 0)
            {
                throw new ApplicationException("No section with name " + section + " was found in the application configuration file");
            }
            return endpoints[0].Address;
        }

        public static string ProgramVersion()
        {
            OperatingSystem osInfo = Environment.OSVersion;
            Version ver = osInfo.Version;
            string platformCode = (osInfo.Platform == PlatformID.Win32NT ? "W" : osInfo.Platform.ToString());
            string os = platformCode + ver.Major + "." + ver.Minor;
            return Assembly.GetExecutingAssembly().GetName().Version + "-" + os;
        }
    }
}
