/*
 * Lists the network cards recorded under the local machine's registry key for Windows NT network
 * cards. For each card subkey it returns the Title, Description and ServiceName values as one
 * AdapterInformation object. Only the registry is read; no adapter is queried directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.NetworkInformation;
using Microsoft.Win32;

namespace RalnoVan.IoctlNdis
{
    public class AdapterReader
    {
        private readonly string REGSTR_PATH_NETCARDS = @"Software\Microsoft\Windows NT\CurrentVersion\NetworkCards";

        public AdapterReader(){}

        /// <summary>
        /// Returns an empty list when the key is absent or has no subkeys. Each subkey that opens
        /// yields one entry, and subkeys that fail to open are skipped. A value missing from a
        /// subkey is stored as null, since GetValue returns null and the string cast keeps it.
        /// </summary>
        public List<AdapterInformation> GetAdapters()
        {
            List<AdapterInformation> adapters = new List<AdapterInformation>();

            // Look at the registry to resolve titles.
            RegistryKey localMachine = Registry.LocalMachine;
            RegistryKey cardsSubKey = localMachine.OpenSubKey(REGSTR_PATH_NETCARDS);
            // Number of cards

            if (cardsSubKey != null && cardsSubKey.SubKeyCount > 0)
            {
                String[] cardsSubKeyNames = cardsSubKey.GetSubKeyNames();

                foreach (String cardSubKeyName in cardsSubKeyNames)
                {
                    RegistryKey serviceInSubKeyName = cardsSubKey.OpenSubKey(cardSubKeyName);

                    if (serviceInSubKeyName != null)
                    {
                        AdapterInformation adapter = new AdapterInformation();
                        adapter.Title = (string)serviceInSubKeyName.GetValue("Title");
                        adapter.Description = (string)serviceInSubKeyName.GetValue("Description");
                        adapter.ServiceName = (string)serviceInSubKeyName.GetValue("ServiceName");
                        adapters.Add(adapter);
                        serviceInSubKeyName.Close();
                    }
                }
            }
            if (cardsSubKey != null)
                cardsSubKey.Close();
            return adapters;
        }
    }
}
