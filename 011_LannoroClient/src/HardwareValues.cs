using System;
using System.Collections.Generic;
using System.IO;

namespace Lannoro.Client
{
    /// <summary>
    /// The machine values the hardware id is made from, read from what Linux offers:
    /// procfs, the DMI files and PCI devices in sysfs, and the machine id. A value that can't be read is null.
    /// </summary>
    internal static class HardwareValues
    {
        private static string read(string path)
        {
            try
            {
                string s = File.ReadAllText(path).Trim();
                return s == "" ? null : s;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static string procValue(string file, string name)
        {
            foreach (string line in File.ReadAllLines(file))
            {
                int colon = line.IndexOf(':');
                if (colon > 0 && line.Substring(0, colon).Trim() == name)
                    return line.Substring(colon + 1).Trim();
            }
            return null;
        }

        public static string getCpuId()
        {
            return String.Join(" ", new string[] {
                procValue("/proc/cpuinfo", "vendor_id"), procValue("/proc/cpuinfo", "cpu family"),
                procValue("/proc/cpuinfo", "model"), procValue("/proc/cpuinfo", "model name") });
        }

        public static string getMemory()
        {
            // "MemTotal: 16318080 kB", in MB
            string total = procValue("/proc/meminfo", "MemTotal").Split(' ')[0];
            return (Int64.Parse(total) / 1024).ToString();
        }

        /// <summary>The addresses of the network cards (interfaces backed by a device).</summary>
        public static string[] getMacAddress()
        {
            List<string> macs = new List<string>();
            foreach (string dir in Directory.GetDirectories("/sys/class/net"))
            {
                if (Directory.Exists(Path.Combine(dir, "device")))
                    macs.Add(read(Path.Combine(dir, "address")));
            }
            return macs.ToArray();
        }

        /// <summary>The device and file system the root is mounted from.</summary>
        public static string getSystemDrive()
        {
            foreach (string line in File.ReadAllLines("/proc/self/mounts"))
            {
                string[] f = line.Split(' ');
                if (f.Length > 2 && f[1] == "/")
                    return f[0] + " " + f[2];
            }
            return null;
        }

        /// <summary>
        /// Devices of a device class: the PCI devices of base class pciClass (and one of the sub classes, when given),
        /// or the optical drives when there is no PCI class (the CD-ROM class).
        /// </summary>
        public static string[] getHardwareId(string classGuid, string pciClass, string[] pciSubClasses)
        {
            List<string> ids = new List<string>();
            if (pciClass == null)
            {
                foreach (string dir in Directory.GetDirectories("/sys/class/block", "sr*"))
                    ids.Add(read(Path.Combine(dir, "device/vendor")) + " " + read(Path.Combine(dir, "device/model")));
                return ids.ToArray();
            }
            if (!Directory.Exists("/sys/bus/pci/devices"))
                return ids.ToArray();
            foreach (string dir in Directory.GetDirectories("/sys/bus/pci/devices"))
            {
                string cls = read(Path.Combine(dir, "class")); // 0xCCSSPP
                if (cls == null || cls.Length < 6)
                    continue;
                string baseClass = cls.Substring(2, 2);
                string subClass = cls.Substring(4, 2);
                if (String.Compare(baseClass, pciClass, true) != 0)
                    continue;
                if (pciSubClasses.Length > 0 && Array.IndexOf(pciSubClasses, subClass) < 0)
                    continue;
                ids.Add("VEN_" + read(Path.Combine(dir, "vendor")) + "&DEV_" + read(Path.Combine(dir, "device")));
            }
            return ids.ToArray();
        }

        public static string[] getMotherboardIds()
        {
            return new string[] {
                read("/sys/class/dmi/id/board_vendor"), read("/sys/class/dmi/id/board_name"),
                read("/sys/class/dmi/id/board_version"), read("/sys/class/dmi/id/board_serial") };
        }

        public static string getUuid()
        {
            return read("/sys/class/dmi/id/product_uuid") ?? read("/etc/machine-id");
        }
    }
}
