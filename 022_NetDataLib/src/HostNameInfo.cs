// Some string utils which are needed anyway by the DataLib assembly

using System;
using System.Net;
using System.Xml.Serialization;
using System.Configuration;
using System.Reflection;
using System.Text.RegularExpressions;

namespace NetDataLib
{
    public static class HostNameInfo
    {
        private static string mLocalNameDns = null;
        private static string mLocalNameGiven = null;

        private static Version mLocalAssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
        public static Version GetAssemblyVersion()
        {
            return mLocalAssemblyVersion;
        }

        public static int GetAppSettingOrDefaultInt(string settingName, int defaultValue)
        {
            int value;
            bool isOk = Int32.TryParse(ConfigurationManager.AppSettings[settingName], out value);
            if (isOk)
            {
                return value;
            }
            return defaultValue;
        }

        public static long GetAppSettingOrDefaultLong(string settingName, long defaultValue)
        {
            long value;
            bool isOk = Int64.TryParse(ConfigurationManager.AppSettings[settingName], out value);
            if (isOk)
            {
                return value;
            }
            return defaultValue;
        }

        public static string GetAppSettingOrDefaultString(string settingName, string defaultValue)
        {
            string value = ConfigurationManager.AppSettings[settingName];
            if (value != null && 0 < value.Length)
            {
                return value;
            }
            return defaultValue;
        }

        public static string GetLocalNameDns()
        {
            if (mLocalNameDns == null)
            {
                mLocalNameDns = Dns.GetHostName().ToLower();
            }
            return mLocalNameDns;
        }

        public static string GetLocalNameGiven()
        {
            if (mLocalNameGiven == null)
            {
                mLocalNameGiven = GetAppSettingOrDefaultString("localAddress", "localhost");
                mLocalNameGiven = ReplaceLocalHostSynonymsWith(mLocalNameGiven, GetLocalNameDns(), true);
            }
            return mLocalNameGiven;
        }

        /*
         * Calculate a port number from the given URI and the local host name. A hashing algorithm is used which makes
         * it very likely that all applications people run on different machines get different port numbers.
         * This function replaces occurrences of ":autoport" in aUri with the new port number.
         */
        public static string AutoGeneratePortNumber(string aUri)
        {
            if (aUri == null || aUri.Length == 0)
            {
                return aUri;
            }

            // 15000 is the first port number. Add hash value modulo 10000 => the whole port number space is 15000-24999.
            // If you translate those to earlier port numbers and there's another application using it there will be extremely few receivers
            // and they will certainly collide with the other application. Don't do it...
            int newPort = 15000 + System.Math.Abs((aUri + Dns.GetHostName().ToLower()).GetHashCode() % 10000);

            return Regex.Replace(aUri, ":autoport", ":" + Convert.ToString(newPort), RegexOptions.IgnoreCase);
        }

        /*
         * Replace all occurrences of the local computer's name and also all occurrences of "localhost" with the replacement string given as parameter.
         */
        public static string ReplaceLocalHostSynonymsWith(string aUri, string aReplacementString, bool aReplaceNullStrings)
        {
            if (aUri == null || aUri.Length == 0)
            {
                if (aReplaceNullStrings)
                {
                    return aReplacementString;
                }
                return aUri;
            }

            aUri = aUri.ToLower().Replace(Dns.GetHostName().ToLower(), aReplacementString);
            aUri = aUri.ToLower().Replace("localhost", aReplacementString);
            aUri = aUri.Replace("127.0.0.1", aReplacementString);
            aUri = aUri.Replace(IPAddress.Any.ToString(), aReplacementString);
            return aUri;
        }
    }
}
