// Stand-in for the maker's translation library (UnifiedTranslation), which is not part of this code base.
// Translations are string tables in .resx files; the culture is in the file name ("Texts.de.resx"),
// a file without one holds the default texts. An event standard is "<name>EventStandard.resx", its
// translations "<name>EventStandard.<culture>.resx"; every other .resx is a translation file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;

namespace UnifiedTranslation
{
    public class SessionTranslationData
    {
        const string EventStandardSuffix = "EventStandard";

        // culture name ("" for the default texts) -> id -> text
        private Dictionary<string, Dictionary<string, string>> tables = new Dictionary<string, Dictionary<string, string>>();
        internal Dictionary<string, string> responseValueUnits = new Dictionary<string, string>();
        internal Dictionary<string, string> eventValueUnits = new Dictionary<string, string>();

        public CultureInfo LookupLanguage { get; set; }

        public SessionTranslationData()
        {
            LookupLanguage = CultureInfo.CurrentUICulture;
        }

        public void Clear()
        {
            tables.Clear();
            responseValueUnits.Clear();
            eventValueUnits.Clear();
        }

        public void SetResponseValueUnits(Dictionary<string, string> units)
        {
            responseValueUnits = new Dictionary<string, string>(units);
        }

        public void SetEventValueUnits(Dictionary<string, string> units)
        {
            eventValueUnits = new Dictionary<string, string>(units);
        }

        public void AddCustomEventValueUnit(string eventId, string unit)
        {
            eventValueUnits[eventId] = unit;
        }

        public void AddEventStandardFromStream(string name, MemoryStream stream)
        {
            AddTranslationResource(name, stream);
        }

        public void AddEventStandardTranslationResource(string name, MemoryStream stream)
        {
            AddTranslationResource(name, stream);
        }

        public void AddTranslationResource(string name, MemoryStream stream)
        {
            string culture = CultureOf(name) ?? "";
            Dictionary<string, string> table;
            if (!tables.TryGetValue(culture, out table))
                tables[culture] = table = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            stream.Position = 0;
            using (ResXResourceReader reader = new ResXResourceReader(stream))
            {
                foreach (DictionaryEntry e in reader)
                {
                    if (e.Value is string)
                        table[(string)e.Key] = (string)e.Value;
                }
            }
        }

        /// <summary>The text of an id in the culture, else in its parent cultures, else the default text; null if none.</summary>
        internal string Lookup(string id, CultureInfo culture)
        {
            if (id == null)
                return null;
            for (CultureInfo c = culture ?? CultureInfo.InvariantCulture; ; c = c.Parent)
            {
                Dictionary<string, string> table;
                string text;
                if (tables.TryGetValue(c.Name, out table) && table.TryGetValue(id, out text))
                    return text;
                if (c.Name == "")
                    return null;
            }
        }

        // "Texts.de.resx" -> "de"; null when the name holds no culture.
        private static string CultureOf(string file)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            int dot = name.LastIndexOf('.');
            if (dot < 0)
                return null;
            try
            {
                return CultureInfo.GetCultureInfo(name.Substring(dot + 1)).Name;
            }
            catch (CultureNotFoundException)
            {
                return null;
            }
        }

        private static bool IsResx(string file)
        {
            return file.EndsWith(".resx", StringComparison.OrdinalIgnoreCase);
        }

        private static string BaseName(string file)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            return CultureOf(file) == null ? name : name.Substring(0, name.LastIndexOf('.'));
        }

        public static List<string> FindEventStandardFiles(string[] files)
        {
            return files.Where(f => IsResx(f) && CultureOf(f) == null && BaseName(f).EndsWith(EventStandardSuffix)).ToList();
        }

        public static List<string> FindEventStandardTranslations(string[] files, string eventStandardFile)
        {
            string name = BaseName(eventStandardFile);
            return files.Where(f => IsResx(f) && CultureOf(f) != null && BaseName(f) == name).ToList();
        }

        public static List<string> FindTranslationFiles(string[] files)
        {
            return files.Where(f => IsResx(f) && !BaseName(f).EndsWith(EventStandardSuffix)).ToList();
        }
    }
}
