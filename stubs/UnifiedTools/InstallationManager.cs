// Stand-in for the maker's installation library (UnifiedTools), which is not part of this code base.
// The installations and their patch state are kept in the registry under
// HKEY_LOCAL_MACHINE\SOFTWARE\Zalrevel Medical\<product> (Mono's file registry on Linux):
// "Patches" holds one value per installed patch, "BlockedPatches" one value per blocked patch,
// listing the patches that block it.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using UnifiedTools_CS;

namespace UnifiedTools
{
    public class InstallationManager
    {
        public enum InstallationEnum
        {
            XpSim_2007,
            SimDesigner,
            PatientMonitor
        }

        private const string RegistryRoot = @"SOFTWARE\Zalrevel Medical\";

        public static InstallationManager Instance { get; } = new InstallationManager();

        public IEnumerable<string> UnifiedProducts
        {
            get { return Enum.GetNames(typeof(InstallationEnum)); }
        }

        public Installation GetInstallation(InstallationEnum installation)
        {
            return new Installation(RegistryRoot + installation);
        }

        public bool IsPatchBlocked(InstallationEnum installation, PatchProductInfo.PatchEnum patch)
        {
            return GetBlockers(installation, patch).Length > 0;
        }

        public void SetPatchBlocked(InstallationEnum installation, PatchProductInfo.PatchEnum patch,
            List<PatchProductInfo.PatchEnum> patches, bool blocked)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(RegistryRoot + installation + @"\BlockedPatches"))
            {
                foreach (PatchProductInfo.PatchEnum blockedPatch in patches)
                {
                    List<string> blockers = GetBlockers(installation, blockedPatch).ToList();
                    blockers.Remove(patch.ToString());
                    if (blocked)
                    {
                        blockers.Add(patch.ToString());
                    }
                    if (blockers.Count > 0)
                    {
                        key.SetValue(blockedPatch.ToString(), blockers.ToArray(), RegistryValueKind.MultiString);
                    }
                    else
                    {
                        key.DeleteValue(blockedPatch.ToString(), false);
                    }
                }
            }
        }

        public void SetPatchAdded(InstallationEnum installation, PatchProductInfo.PatchEnum patch)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(RegistryRoot + installation + @"\Patches"))
            {
                key.SetValue(patch.ToString(), 1, RegistryValueKind.DWord);
            }
        }

        public void SetPatchRemoved(InstallationEnum installation, PatchProductInfo.PatchEnum patch)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(RegistryRoot + installation + @"\Patches"))
            {
                key.DeleteValue(patch.ToString(), false);
            }
        }

        private string[] GetBlockers(InstallationEnum installation, PatchProductInfo.PatchEnum patch)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RegistryRoot + installation + @"\BlockedPatches"))
            {
                return key?.GetValue(patch.ToString()) as string[] ?? new string[0];
            }
        }
    }

    /// <summary>One installed product: its registry key and the values in it.</summary>
    public class Installation
    {
        private readonly string registryKey;

        public Installation(string registryKey)
        {
            this.registryKey = registryKey;
        }

        public string InstallPath
        {
            get { return GetProductRegistryEntry("", "InstallPath"); }
        }

        public string GetProductRegistryEntry(string subPath, string name)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(registryKey + (subPath == "" ? "" : @"\" + subPath)))
            {
                return key?.GetValue(name) as string;
            }
        }
    }
}
