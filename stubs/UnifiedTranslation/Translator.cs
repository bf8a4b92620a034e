// Stand-in for the maker's translation library (UnifiedTranslation), which is not part of this code base.
// The program's own translations are the .resx files in the folder "Translations" beside it (see
// SessionTranslationData for the file names), looked up in the current UI culture; a session adds the
// scenario's files in its own language. An id that has no text gives null (patient texts: the input).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

namespace UnifiedTranslation
{
    public static class Translator
    {
        private static SessionTranslationData program;
        private static DateTime programLoaded;

        private static SessionTranslationData Program
        {
            get
            {
                lock (typeof(Translator))
                {
                    string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Translations");
                    DateTime changed = Directory.Exists(folder) ? Directory.GetLastWriteTimeUtc(folder) : DateTime.MinValue;
                    if (program == null || changed != programLoaded)
                    {
                        program = new SessionTranslationData();
                        programLoaded = changed;
                        if (changed != DateTime.MinValue)
                        {
                            foreach (string file in SessionTranslationData.FindTranslationFiles(Directory.GetFiles(folder)))
                                program.AddTranslationResource(file, new MemoryStream(File.ReadAllBytes(file)));
                        }
                    }
                    return program;
                }
            }
        }

        private static string Lookup(string id, bool shortTranslation, SessionTranslationData data)
        {
            CultureInfo culture = data == null ? Thread.CurrentThread.CurrentUICulture : data.LookupLanguage;
            string text = null;
            if (shortTranslation)
                text = Lookup(id + ".Short", false, data);
            if (text == null && data != null)
                text = data.Lookup(id, culture);
            if (text == null)
                text = Program.Lookup(id, culture);
            return text;
        }

        private static string Join(params string[] parts)
        {
            return String.Join(" ", parts.Where(p => !String.IsNullOrEmpty(p)));
        }

        public static void SetWantedCulture(SessionTranslationData data, CultureInfo culture)
        {
            data.LookupLanguage = culture;
        }

        public static string Translate(string key)
        {
            return Lookup(key, false, null);
        }

        public static string Translate(string orig, bool shortTranslation, string alias, SessionTranslationData data)
        {
            return Lookup(orig, shortTranslation, data) ?? (String.IsNullOrEmpty(alias) ? null : alias);
        }

        /// <summary>Only the texts of the session.</summary>
        public static string TranslateSession(string key, bool shortTranslation, SessionTranslationData data)
        {
            string text = shortTranslation ? data.Lookup(key + ".Short", data.LookupLanguage) : null;
            return text ?? data.Lookup(key, data.LookupLanguage);
        }

        public static string TranslateEvent(string orig, bool shortTranslation, string alias, SessionTranslationData data)
        {
            return Translate(orig, shortTranslation, alias, data);
        }

        public static string TranslateEventValue(string eventName, string eventValue, bool shortTranslation, SessionTranslationData data)
        {
            return Lookup(eventName + "." + eventValue, shortTranslation, data) ?? Lookup(eventValue, shortTranslation, data);
        }

        public static string TranslateEventValueUnit(string eventName, SessionTranslationData data)
        {
            string unit;
            if (data.eventValueUnits.TryGetValue(eventName, out unit))
                return unit;
            return Lookup(eventName + ".Unit", false, data);
        }

        public static string TranslateDrug(string drug)
        {
            return Lookup(drug, false, null);
        }

        public static string TranslateDrug(string orig, bool shortTranslation, string alias, SessionTranslationData data)
        {
            return Translate(orig, shortTranslation, alias, data);
        }

        public static string TranslateDrugName(string drugName)
        {
            return Lookup(drugName, false, null) ?? drugName;
        }

        public static string TranslateDrugRoute(string route, SessionTranslationData data)
        {
            return Lookup(route, false, data);
        }

        /// <summary>"drug dose (concentration) route", and the time given once started.</summary>
        public static string TranslateFormattedDrugWithValue(string drugId, string routeId, string dose, string concentration,
            bool isStartedValid, bool hasStarted, int capTotalSeconds, bool shortTranslation, string alias, SessionTranslationData data)
        {
            string drug = Translate(drugId, shortTranslation, alias, data) ?? drugId;
            string route = TranslateDrugRoute(routeId, data) ?? routeId;
            string text = Join(drug, dose, String.IsNullOrEmpty(concentration) ? null : "(" + concentration + ")", route);
            if (isStartedValid && hasStarted && capTotalSeconds > 0)
                text += " " + TimeSpan.FromSeconds(capTotalSeconds).ToString(@"m\:ss");
            return text;
        }

        /// <summary>"route concentration dividend/divisor".</summary>
        public static string TranslateFormattedDrugRouteWithValue(string route, string concentration, string dividend, string divisor,
            bool shortTranslation, SessionTranslationData data)
        {
            return Join(Lookup(route, shortTranslation, data) ?? route, concentration, dividend + "/" + divisor);
        }

        /// <summary>"route dose dividend".</summary>
        public static string TranslateFormattedDrugRouteWithFixedDose(string route, string dose, string dividend,
            bool shortTranslation, SessionTranslationData data)
        {
            return Join(Lookup(route, shortTranslation, data) ?? route, dose, dividend);
        }

        public static string TranslateResponse(string responseId, bool shortTranslation, SessionTranslationData data)
        {
            return Lookup(responseId, shortTranslation, data);
        }

        public static string TranslateResponseValue(string responseId, string value)
        {
            return Lookup(responseId + "." + value, false, null);
        }

        public static string TranslateResponseValue(string responseName, string value, bool shortTranslation, SessionTranslationData data)
        {
            return Lookup(responseName + "." + value, shortTranslation, data);
        }

        public static string TranslateResponseValueUnit(string responseId, SessionTranslationData data)
        {
            string unit;
            if (data.responseValueUnits.TryGetValue(responseId, out unit))
                return unit;
            return Lookup(responseId + ".Unit", false, data);
        }

        public static string TranslateResponseMappingEnum(string responseId, string mappingEnum)
        {
            return Lookup(responseId + "." + mappingEnum, false, null);
        }

        public static string TranslatePatientName(string name)
        {
            return Lookup(name, false, null) ?? name;
        }

        public static string TranslatePatientNameById(string id)
        {
            return Lookup(id + ".Name", false, null) ?? id;
        }

        public static string TranslatePatientShortDescription(string description)
        {
            return Lookup(description, false, null) ?? description;
        }

        public static string TranslatePatientGroup(string group)
        {
            return Lookup(group, false, null) ?? group;
        }

        public static string TranslatePatientIntroduction(string id)
        {
            return Lookup(id + ".Introduction", false, null) ?? id;
        }

        public static string TranslatePatientGeneralLearningObjectives(string id)
        {
            return Lookup(id + ".GeneralLearningObjectives", false, null) ?? id;
        }

        public static string TranslatePatientSpecificLearningObjectives(string id)
        {
            return Lookup(id + ".SpecificLearningObjectives", false, null) ?? id;
        }

        /// <summary>The text of each element named in elementNames is replaced by its translation, where there is one.</summary>
        public static string TranslateXml(string xml, CultureInfo culture, SessionTranslationData data, List<string> elementNames)
        {
            XDocument doc = XDocument.Parse(xml, LoadOptions.PreserveWhitespace);
            foreach (XElement e in doc.Descendants().Where(e => elementNames.Contains(e.Name.LocalName) && !e.HasElements).ToList())
            {
                string text = culture == null ? Lookup(e.Value, false, data) : (data.Lookup(e.Value, culture) ?? Program.Lookup(e.Value, culture));
                if (text != null)
                    e.Value = text;
            }
            return doc.Declaration == null ? doc.ToString(SaveOptions.DisableFormatting) : doc.Declaration + doc.ToString(SaveOptions.DisableFormatting);
        }
    }
}
