// Stand-in for the maker's file-location service (UnifiedTools), which is not part of this code base.
// The user content lives under one base folder: the <Path> of the <FileLocation>Base</FileLocation>
// entry in <SimSWBase>FileLocations.xml ({SpecialFolder} at its start is resolved), else
// <UserProfile>/Zalrevel Simulation. Each location is a folder named after it, with one sub folder per
// category (the manikin type; for vocal sounds the locale, age group and gender). Default content
// shipped in <SimSWBase>Defaults/<location>/<category> is copied into the user folders.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace UnifiedTools
{
    public enum FileLocationEnum
    {
        UserConfiguration,
        RawData,
        Handler,
        Trend,
        ContractionData,
        Scenario,
        Profile,
        Monitor,
        VocalSound,
        Radiology,
        Media,
        Lab,
        WindowLayout,
        PatientArrival
    }

    /// <summary>A default file that differs from the user's copy of it.</summary>
    public class FileConflict
    {
        public string source;
        public string target;
    }

    public class FileLocationManager
    {
        public const string ResourceIAKey = @"SOFTWARE\Zalrevel Medical\SimSW";
        public const string ResourceSimDesignerKey = @"SOFTWARE\Zalrevel Medical\SimDesigner";

        private readonly string simSWBase;
        private readonly string basePath;
        private readonly string currentLocale;
        private string manikinType;
        private string ageGroup = "Adult";
        private string gender;

        public CultureInfo ForcedLocale { get; set; }

        public FileLocationManager(bool PrimaryLoad, string SimSWBase, string CurrentLocale)
        {
            simSWBase = SimSWBase;
            currentLocale = CurrentLocale;
            basePath = ReadBasePath(Path.Combine(SimSWBase, "FileLocations.xml"));
            if (PrimaryLoad)
            {
                Directory.CreateDirectory(basePath);
            }
        }

        private static string ReadBasePath(string configFile)
        {
            string path = null;
            if (File.Exists(configFile))
            {
                XElement entry = XDocument.Load(configFile).Descendants("FileLocation").FirstOrDefault(e => e.Value == "Base");
                path = (string)entry?.Parent?.Element("Path");
            }
            if (string.IsNullOrEmpty(path))
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Zalrevel Simulation");
            }
            Environment.SpecialFolder folder;
            int end = path.IndexOf('}');
            if (path.StartsWith("{") && end > 0 && Enum.TryParse(path.Substring(1, end - 1), out folder))
            {
                path = Environment.GetFolderPath(folder) + Path.DirectorySeparatorChar + path.Substring(end + 1).TrimStart('\\', '/');
            }
            return Path.GetFullPath(path);
        }

        private string Locale
        {
            get { return ForcedLocale != null ? ForcedLocale.TwoLetterISOLanguageName : currentLocale; }
        }

        /// <summary>The location's folder; vocal sounds are kept per locale unless localized is false.</summary>
        public string GetPathWithoutCategory(FileLocationEnum location, bool create = true, bool localized = true)
        {
            string path = Path.Combine(basePath, location.ToString());
            if (localized && location == FileLocationEnum.VocalSound && !string.IsNullOrEmpty(Locale))
            {
                path = Path.Combine(path, Locale);
            }
            if (create)
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        /// <summary>The location's folder for the current manikin (vocal sounds: its age group and gender).</summary>
        public string GetPath(FileLocationEnum location)
        {
            if (location == FileLocationEnum.VocalSound)
            {
                return GetManikinTypePath(location, gender == null ? ageGroup : Path.Combine(ageGroup, gender));
            }
            return manikinType == null ? GetPathWithoutCategory(location) : GetManikinTypePath(location, manikinType);
        }

        public string GetManikinTypePath(FileLocationEnum location, string manikinType)
        {
            string path = Path.Combine(GetPathWithoutCategory(location), manikinType);
            Directory.CreateDirectory(path);
            return path;
        }

        public void ManikinTypeChanged(string manikinType, List<string> infantManikins, List<string> childManikins)
        {
            this.manikinType = manikinType;
            ageGroup = infantManikins.Contains(manikinType) ? "Infant" : childManikins.Contains(manikinType) ? "Child" : "Adult";
        }

        public void ManikinGenderChanged(string genderTypeName)
        {
            gender = string.IsNullOrEmpty(genderTypeName) ? null : genderTypeName;
        }

        /// <summary>
        /// Creates the folder of every manikin and user category in each location and copies the default
        /// content into them. Default files that differ from the user's copy are not copied but returned.
        /// </summary>
        public List<FileConflict> CreateDirectories(List<string> manikins, List<string> userFolders)
        {
            List<FileConflict> conflicts = new List<FileConflict>();
            foreach (FileLocationEnum location in Enum.GetValues(typeof(FileLocationEnum)))
            {
                foreach (string category in manikins.Concat(userFolders))
                {
                    string target = GetManikinTypePath(location, category);
                    string defaults = Path.Combine(simSWBase, "Defaults", location.ToString(), category);
                    if (!Directory.Exists(defaults))
                    {
                        continue;
                    }
                    foreach (string source in Directory.GetFiles(defaults, "*", SearchOption.AllDirectories))
                    {
                        string targetFile = Path.Combine(target, source.Substring(defaults.Length + 1));
                        if (!File.Exists(targetFile))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(targetFile));
                            File.Copy(source, targetFile);
                        }
                        else if (!File.ReadAllBytes(source).SequenceEqual(File.ReadAllBytes(targetFile)))
                        {
                            conflicts.Add(new FileConflict { source = source, target = targetFile });
                        }
                    }
                }
            }
            return conflicts;
        }

        /// <summary>Overwrites the user's copies with the default files.</summary>
        public void CopyConflicts(List<FileConflict> conflicts)
        {
            foreach (FileConflict conflict in conflicts)
            {
                File.Copy(conflict.source, conflict.target, true);
            }
        }
    }
}
