/*
 * Loads manikin capability descriptions from embedded XML into a shared model and answers
 * questions about them: whether a response, sensor or event is supported on a manikin or platform,
 * what numeric range, enum choices and default value a response has, and whether a proposed value
 * is acceptable. The constructor reads the response capabilities, then the optional event
 * capabilities. InitializeResponseCapabilities builds dictionaries for groups, physical defaults,
 * responses, enum name lists and sensors, and every query reads from them. Range and choice
 * lookups pick settings from layers: entries chosen by another response's current value (supplied
 * through a callback), then manikin-group entries, then manikin-name entries, then general
 * settings. IsCompatible chains the feature, enum-map, data-type and range checks in that order.
 */
using System;
using System.Collections.Generic;
using static Zalrevel.ScenarioFileLib.Enumerations;
using static Zalrevel.ManikinCapabilitiesLib.Enumerations;
using Zalrevel.ManikinCapabilitiesLib;
using ManikinCapabilitiesHelperCsNet;
  
namespace Zalrevel.ManikinCapabilitiesHelper
{
    using ManikinCapabilities = Zalrevel.ManikinCapabilitiesLib.ManikinCapabilities;

    /// <summary>
    /// Process-wide capability model; get() hands out one lazily built instance, while the public
    /// constructors build independent ones that share no lookup state with it.
    /// </summary>
    public class ManikinCapabilitiesModel
    {
        /// <summary>
        /// Created by the first get() call and reused afterwards; constructing a model directly
        /// does not set or replace it.
        /// </summary>
        private static ManikinCapabilitiesModel instance;
        /// <summary>
        /// Set by InitializeResponseCapabilities; stays null if the embedded response XML could not
        /// be read or parsed, because the constructor catches that exception.
        /// </summary>
        private ManikinCapabilities capabilities;
        /// <summary>
        /// Null when no event capabilities were loaded, either because the resource is missing or
        /// because the model was built from a supplied ManikinCapabilities.
        /// </summary>
        private ManikinCapabilities eventCapabilities;
        
        /// <summary>
        /// Names compared with ResponseType.DataType through ToString, so a data type matches only
        /// the exact, case-sensitive text "Bool", "Integer" or "Double".
        /// </summary>
        public enum StandardDataTypes {Bool, Integer, Double};
        /// <summary>
        /// The first call runs the parameterless constructor, which reads both embedded XML
        /// resources.
        /// </summary>
        static public ManikinCapabilitiesModel get()
        {
            if (instance == null)
            {
                instance = new ManikinCapabilitiesModel();
            }
            return instance;
        }

        /// <summary>
        /// Builds the manifest name from the assembly's simple name plus the given path and returns
        /// the whole resource as text. If no resource has that name, GetManifestResourceStream
        /// returns null and the StreamReader constructor throws, which the constructor's catch
        /// blocks absorb.
        /// </summary>
        private static string LoadFromEmbeddedResource(string resourcePath)
        {
            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            string shortAsmName = asm.FullName;
            // FullName has the form "Name, Version=..., Culture=..., PublicKeyToken=...", so
            // cutting at the first comma leaves "Name", and the resource looked up becomes
            // "Name.ResponseCapabilities.xml".
            shortAsmName = shortAsmName.Substring(0, shortAsmName.IndexOf(","));
            System.IO.Stream stream = asm.GetManifestResourceStream(shortAsmName + "." + resourcePath);
            using (System.IO.StreamReader sr = new System.IO.StreamReader(stream))
            {
                return sr.ReadToEnd();
            }
        }

        public ManikinCapabilities Capabilities
        {
            get { return capabilities; }
        }
        public ManikinCapabilities EventCapabilities
        {
            get { return eventCapabilities; }
        }

        /// <summary>
        /// Event Id to event description; cleared and refilled by InitializeEventCapabilities, and
        /// left empty when no event capabilities were loaded.
        /// </summary>
        private Dictionary<String, EventType> eventLookup = new Dictionary<String, EventType>();
        /// <summary>
        /// Sensor Id to sensor description; cleared before each refill, and Add throws if two
        /// sensors share an Id.
        /// </summary>
        private Dictionary<String, SensorType> sensorLookup = new Dictionary<string, SensorType>();
        /// <summary>
        /// Only responses whose dotted Id, with the dots removed, parses as an AllResponsesEnum
        /// member are stored here, so all other responses are unknown to every query. This
        /// dictionary, like the group, weight and enum-list ones, is filled with Add and never
        /// cleared, so loading a second capability set that repeats a key into the same instance
        /// throws.
        /// </summary>
        private Dictionary<AllResponsesEnum, ResponseType> responseLookup = new Dictionary<AllResponsesEnum, ResponseType>();
        /// <summary>
        /// Name of each public enum nested in ScenarioFileLib.Enumerations, mapped to the list of
        /// its value names. GetChoices falls back to it when a response's DataType names such an
        /// enum.
        /// </summary>
        private Dictionary<string, List<String>> enumListLookup = new Dictionary<string, List<String>>();
        /// <summary>
        /// Group name to its member manikins, in the order the XML lists them.
        /// </summary>
        private Dictionary<string, List<ManikinNameEnum>> groupListLookup = new Dictionary<string, List<ManikinNameEnum>>();
        /// <summary>
        /// Reverse of groupListLookup: manikin to the names of every group that contains it. A
        /// manikin listed in no group has no entry.
        /// </summary>
        private Dictionary<ManikinNameEnum, List<string>> groupLookup = new Dictionary<ManikinNameEnum, List<string>>();
        /// <summary>
        /// Default body data per manikin taken from the optional weight table; missing manikins
        /// fall back to fixed defaults in the getters.
        /// </summary>
        private Dictionary<ManikinNameEnum, ManikinPhysicalData> manikinPhysData = new Dictionary<ManikinNameEnum, ManikinPhysicalData>();

        /// <summary>
        /// A failure to load response capabilities is only written to the console, leaving the
        /// model with empty lookups and a null Capabilities. A failure to load event capabilities
        /// is ignored completely.
        /// </summary>
        public ManikinCapabilitiesModel()
        {
            try
            {
                // The string holds the resource's full XML text, which FromXml then parses.
                String embeddedUrl = LoadFromEmbeddedResource("ResponseCapabilities.xml");
                ManikinCapabilities caps = new ManikinCapabilities();
                caps.FromXml(embeddedUrl);
                InitializeResponseCapabilities(caps);
            }
            catch (Exception e)
            {
                Console.WriteLine("Unable to read response capabilities from embedded resource: {0}", e.ToString());
            }
            try
            {
                String embeddedUrl = LoadFromEmbeddedResource("EventCapabilities.xml");
                ManikinCapabilities caps = new ManikinCapabilities();
                caps.FromXml(embeddedUrl);
                InitializeEventCapabilities(caps);
            }
            catch (Exception)
            {
                // NOP - EventCapabilities are optional
            }
        }

        /// <summary>
        /// Loads only the given response capabilities; eventCapabilities stays null and eventLookup
        /// empty, so IsEventSensorCompatible returns false for every id.
        /// </summary>
        public ManikinCapabilitiesModel(ManikinCapabilities capabilities)
        {
            InitializeResponseCapabilities(capabilities);
        }
        /// <summary>
        /// Fills the lookups in a fixed order: groups, physical data, responses, enum name lists,
        /// sensors. An exception part way through leaves the earlier lookups filled and the later
        /// ones empty.
        /// </summary>
        public void InitializeResponseCapabilities(ManikinCapabilities capabilities) {
            this.capabilities = capabilities;
            
            // A manikin that appears in several groups collects every group name in groupLookup. A
            // repeated group name makes groupListLookup.Add throw.
            foreach (ManikinGroupType g in capabilities.ManikinGroupCol)
            {
                List<ManikinNameEnum> l = new List<ManikinNameEnum>();
                foreach (ManikinNameEnum m in g.ManikinCol)
                {
                    l.Add(m);
                    if (!groupLookup.ContainsKey(m))
                    {
                        groupLookup.Add(m, new List<string>());
                    }
                    groupLookup[m].Add(g.Name);
                }
                groupListLookup.Add(g.Name, l);
            }
            // The weight table is optional; without it every manikin uses the fixed defaults in
            // GetDefaultWeight and GetDefaultPhysicalData.
            if (capabilities.ManikinWeights != null)
            {
                foreach (ManikinWeightType mw in capabilities.ManikinWeights.DefaultWeightCol)
                {
                    ManikinPhysicalData mpd = new ManikinPhysicalData();
                    mpd.weightKg = mw.Weight;
                    // Missing optional attributes get the same defaults used for unknown manikins:
                    // 40 years, 175 cm and male. The weight is always taken from the XML.
                    mpd.ageYear = (mw.IsValidAge_years) ? mw.Age_years : 40;
                    mpd.lengthCm = (mw.IsValidLength_cm) ? mw.Length_cm : 175;
                    mpd.isMale = (mw.IsValidIsNormallyMale) ? mw.IsNormallyMale : true;

                    // The manikin name text is converted to the enum before use as key; two rows
                    // for the same manikin make Add throw.
                    manikinPhysData.Add(ManikinNameEnumFromString(mw.ManikinName), mpd);
                }
            }
            AllResponsesEnum result;
            foreach (ResponseType response in capabilities.Responses.ResponseCol)
            {
                // Dots are stripped and the match ignores case, so an Id whose dot-free form
                // equals a member name maps to that member, while an Id that matches nothing is
                // skipped silently. GetIdString later returns the original dotted Id.
                if (Enum.TryParse(response.Id.Replace(".", ""), true, out result))
                {
                    responseLookup.Add(result, response);
                }
            }
            // Every public enum nested in ScenarioFileLib.Enumerations is expected to have a
            // public method named after it plus "Names". If one lacks it, GetMethod returns null
            // and reading ReturnType throws.
            Type x = typeof(ScenarioFileLib.Enumerations);
            foreach (Type nested in x.GetNestedTypes(System.Reflection.BindingFlags.Public))
            {
                if (nested.IsEnum)
                {
                    System.Reflection.MethodInfo mi = x.GetMethod(nested.Name + "Names");
                    // Both supported return shapes end up as List<string>; a method that returns
                    // any other type is skipped, so that enum gets no entry.
                    if (mi.ReturnType == typeof(List<string>))
                    {
                        List<string> value = (List<string>)mi.Invoke(null, null);
                        enumListLookup.Add(nested.Name, value);
                    }
                    else if (mi.ReturnType == typeof(System.Collections.Specialized.StringCollection))
                    {
                        System.Collections.Specialized.StringCollection value = (System.Collections.Specialized.StringCollection)mi.Invoke(null, null);
                        List<string> newValue = new List<string>();
                        foreach (string s in value)
                        {
                            newValue.Add(s);
                        }
                        enumListLookup.Add(nested.Name, newValue);
                    }

                }
            }
            // Only this lookup is cleared before refilling, so a second call rebuilds the sensors
            // but adds to all the other dictionaries.
            sensorLookup.Clear();
            foreach (SensorType sensor in capabilities.Sensors.SensorCol)
            {
                sensorLookup.Add(sensor.Id, sensor);
            }
        }

        /// <summary>
        /// Replaces the event set; eventLookup is cleared first, so repeated calls do not collide,
        /// but duplicate event Ids within one set make Add throw.
        /// </summary>
        public void InitializeEventCapabilities(ManikinCapabilities capabilities)
        {
            eventCapabilities = capabilities;

            eventLookup.Clear();
            foreach (EventType e in capabilities.Events.EventCol)
            {
                eventLookup.Add(e.Id, e);
            }
        }

        /// <summary>
        /// Derives a display unit from the suffix of each known response Id, ignoring case and
        /// taking the first suffix that matches; responses with none of these suffixes are left
        /// out. For example "X_mmHg" maps to "mmHg", and both "_bpm" and "_BreathsPerMinute" map to
        /// "bpm". Keys are the original dotted Ids.
        /// </summary>
        public Dictionary<string, string> GetResponseValueUnits()
        {
            Dictionary<string, string> units = new Dictionary<string, string>();
            foreach (ResponseType response in responseLookup.Values)
            {
                if (response.Id.EndsWith("_Percent", StringComparison.InvariantCultureIgnoreCase))
                {
                    units.Add(response.Id, "%");
                }
                else if (response.Id.EndsWith("_LiterPerMinute", StringComparison.InvariantCultureIgnoreCase))
                {
                    units.Add(response.Id, "l/min");
                }
                else if (response.Id.EndsWith("_mmHg", StringComparison.InvariantCultureIgnoreCase))
                {
                    units.Add(response.Id, "mmHg");
                }
                else if (response.Id.EndsWith("_Celcius", StringComparison.InvariantCultureIgnoreCase))
                {
                    units.Add(response.Id, "°C");
                }
                else if (response.Id.EndsWith("_bpm", StringComparison.InvariantCultureIgnoreCase))
                {
                    units.Add(response.Id, "bpm");
                }
                else if (response.Id.EndsWith("_mA", StringComparison.InvariantCultureIgnoreCase))
                {
                    units.Add(response.Id, "mA");
                }
                else if (response.Id.EndsWith("_BreathsPerMinute", StringComparison.InvariantCultureIgnoreCase))
                {
                    units.Add(response.Id, "bpm");
                }
                else if (response.Id.EndsWith("_Joule", StringComparison.InvariantCultureIgnoreCase))
                {
                    units.Add(response.Id, "J");
                }
            }
            return units;
        }

        // Small utility functions for the models
        protected ResponseType safeGetResponse(AllResponsesEnum id)
        {
            // Returns null for ids that were never loaded instead of throwing; HasFeature reads
            // that null as supported, while GetRange and GetChoices fall back to defaults.
            if (responseLookup.ContainsKey(id))
            {
                return responseLookup[id];
            }
            return null;
        }
        protected SensorType safeGetSensor(string id)
        {
            // Returns null for unknown sensor ids, which IsSensorCompatible reads as compatible.
            if (sensorLookup.ContainsKey(id))
            {
                return sensorLookup[id];
            }
            return null;
        }
        protected EventType safeGetEvent(string id)
        {
            // Returns null for unknown event ids, which IsEventSensorCompatible reads as not
            // compatible.
            if (eventLookup.ContainsKey(id))
            {
                return eventLookup[id];
            }
            return null;
        }

        public string GetIdString(AllResponsesEnum id)
        {
            // Unlike the safe getters, the indexer throws KeyNotFoundException for an id that was
            // not loaded.
            return responseLookup[id].Id;
        }
        public Boolean? GetReadOnly(AllResponsesEnum id)
        {
            // Yields null when the XML has no readonly attribute and throws for an id that was not
            // loaded.
            return responseLookup[id].IsValidReadOnly ? new Boolean?(responseLookup[id].readonly_) : null;
        }
        /// <summary>
        /// Collects the XML Ids of responses that carry the configuration-only flag set to true and
        /// are supported on the manikin, with platform entries ignored; order follows dictionary
        /// enumeration.
        /// </summary>
        public List<string> GetConfigurationResponses(ManikinNameEnum manikinName)
        {
            List<string> result = new List<string>();
            foreach (KeyValuePair<AllResponsesEnum, ResponseType> kvp in responseLookup)
            {
                if (kvp.Value.IsValidConfigurationOnly && kvp.Value.ConfigurationOnly && HasFeature(kvp.Key, manikinName))
                {
                    result.Add(kvp.Value.Id);
                }
            }
            return result;
        }
        /// <summary>
        /// True only when the manikin belongs to at least one group; a manikin listed only in the
        /// weight table counts as absent.
        /// </summary>
        public bool HasManikin(ManikinNameEnum manikinName)
        {
            return groupLookup.ContainsKey(manikinName);
        }
        /// <summary>
        /// Contains only responses whose Ids parsed into AllResponsesEnum, not every response in
        /// the XML.
        /// </summary>
        public List<ResponseType> GetAllFeatures() {
            List<ResponseType> resps = new List<ResponseType>();
            foreach (KeyValuePair<AllResponsesEnum, ResponseType> kvp in responseLookup)
            {
                resps.Add(kvp.Value);
            }
            return resps;
        }
        public bool HasFeature(AllResponsesEnum responseId, ManikinNameEnum manikinName)
        {
            // Passing PlatformNameEnum.None skips the platform entries of the deny list, so only
            // group and manikin names are checked.
            return HasFeature(responseId, PlatformNameEnum.None, manikinName);
        }
        public bool HasFeature(AllResponsesEnum responseId, PlatformNameEnum platform, ManikinNameEnum manikinName)
        {
            // NotSupportedOn acts as a deny list: a feature is supported unless the list names the
            // platform, any group the manikin belongs to, or the manikin itself. An unknown
            // response, or one with no or an empty list, counts as supported. Example: a manikin
            // in group "G" and a response listing "G" gives false.
            ResponseType response = safeGetResponse(responseId);
            if (response == null || response.NotSupportedOn == null || response.NotSupportedOn.ManikinCol.Count == 0)
            {
                return true;
            }

            // Check for platform specific manikins/features
            if (platform != PlatformNameEnum.None)
            {
                // Platform entries sit in the same list as manikin entries and are told apart only
                // by matching the platform enum's name.
                foreach (ManikinType manikin in response.NotSupportedOn.ManikinCol)
                {
                    if (manikin.Name == platform.ToString())
                    {
                        return false;
                    }
                }
            }            
            // First check for groups of manikins
            List<String> groups = GetGroups(manikinName);            
            if (groups != null && groups.Count > 0)
            {                
                foreach (string group in groups)
                {
                    foreach (ManikinType manikin in response.NotSupportedOn.ManikinCol)
                    {
                        if (manikin.Name == group)
                        {
                            return false;
                        }
                    }
                }
            }
            // Then for specific manikins
            foreach (ManikinType manikin in response.NotSupportedOn.ManikinCol)
            {
                if (manikin.Name == manikinName.ToString())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Unknown manikins, or any manikin when the XML had no weight table, get 75 kg, matching
        /// the fallback in GetDefaultPhysicalData.
        /// </summary>
        public double GetDefaultWeight(ManikinNameEnum manikinName)
        {
            if (manikinPhysData.ContainsKey(manikinName))
            {
                return manikinPhysData[manikinName].weightKg;
            }
            else
            {
                return 75;
            }
        }
        public ManikinPhysicalData GetDefaultPhysicalData(ManikinNameEnum manikinName)
        {
            if (manikinPhysData.ContainsKey(manikinName))
            {
                return manikinPhysData[manikinName];
            }
            else
            {
                // Fallback values match those used for missing attributes during loading, except
                // that the weight, always present in the XML, falls back to 75 kg here.
                ManikinPhysicalData mpd = new ManikinPhysicalData();
                mpd.weightKg = 75;
                mpd.ageYear = 40;
                mpd.lengthCm = 175;
                mpd.isMale = true;
                return mpd;
            }
        }
        
        /// <summary>
        /// Callback that returns the current value of another response; GetRange and GetChoices use
        /// it to pick dependent settings, and a null result counts as an empty string.
        /// </summary>
        public delegate string GetDependencyValueDelegate(AllResponsesEnum id);
        public ResponseRange GetRange(AllResponsesEnum responseId, PlatformNameEnum platform, ManikinNameEnum manikinName, GetDependencyValueDelegate getDependencyValue) {
            // Default range 0 to 100 with default 0 and 0 decimals; a new instance is built on
            // every call, so the in-place default update in the full overload never leaks between
            // callers.
            return GetRange(responseId, platform, manikinName, getDependencyValue, new ResponseRange(0, 100, 0, 0));
        }
        public ResponseRange GetRange(AllResponsesEnum responseId, PlatformNameEnum platform, ManikinNameEnum manikinName, GetDependencyValueDelegate getDependencyValue, ResponseRange defaultRange)
        {
            string defaultValue;
            // Same result as the full overload, with the raw default string discarded.
            return GetRange(responseId, platform, manikinName, getDependencyValue, defaultRange, out defaultValue);
        }
        /// <summary>
        /// Resolves a numeric range and default through layers: dependent settings chosen by the
        /// dependency value, then the response's general settings, and inside each layer
        /// manikin-group entries, then manikin-name entries that override them, then the plain
        /// settings. Once a NumericRange is found, later general layers are skipped. With no range
        /// at all the caller's defaultRange is returned, carrying any default found.
        /// </summary>
        public ResponseRange GetRange(AllResponsesEnum responseId, PlatformNameEnum platform, ManikinNameEnum manikinName, GetDependencyValueDelegate getDependencyValue, ResponseRange defaultRange, out string defaultValue)
        {
            NumericRangeType range = null;
            String strDefault = null;            
            defaultValue = null;
            ResponseType response = safeGetResponse(responseId);
            // Responses that are unknown or have no settings choice skip all the layers and return
            // defaultRange unchanged, with defaultValue null.
            if (response != null && response.ResponseType_Choice != null)
            {
                // Some settings depends on the value of another property in the same message
                if (response.ResponseType_Choice.DependentSettingsGroup != null)
                {
                    // Without a callback, only dependent entries whose DependentValue is the empty
                    // string can match.
                    string dependentValue = "";
                    if (getDependencyValue != null)
                    {
                        string dependsOnString = response.ResponseType_Choice.DependentSettingsGroup.DependsOn;
                        AllResponsesEnum dependsOn = AllResponsesEnumFromString(dependsOnString);
                        dependentValue = getDependencyValue(dependsOn);
                        if (dependentValue == null)
                        {
                            dependentValue = "";
                        }
                        else if (dependsOn == AllResponsesEnum.ZalrevelResponseEcgBasicRhythm && dependentValue == "ASYSTOLE")
                        {
                            // An ASYSTOLE basic rhythm forces a fixed 0 to 0 range for every
                            // response that depends on it, returned before any XML settings are
                            // read and with defaultValue left null.
                            return new ResponseRange(0, 0, 0, 0);
                        }
                    }
                    foreach (DependentSettingsType dependentSettings in response.ResponseType_Choice.DependentSettingsGroup.DependentSettingsCol)
                    {
                        if (dependentSettings.DependentValue == dependentValue)
                        {
                            // First search for Manikin group specific settings
                            foreach (ManikinSpecificSettingsType mss in dependentSettings.ManikinSpecificSettingsCol)
                            {
                                List<string> groups = GetGroups(manikinName);
                                if (groups != null)
                                {
                                    foreach (string group in groups)
                                    {
                                        if (mss.Manikin == group)
                                        {
                                            strDefault = mss.Settings.default_;
                                            if (mss.Settings.SettingsType_Choice != null && mss.Settings.SettingsType_Choice.NumericRange != null)
                                            {
                                                range = mss.Settings.SettingsType_Choice.NumericRange;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            // Then for Manikin name specific settings
                            foreach (ManikinSpecificSettingsType mss in dependentSettings.ManikinSpecificSettingsCol)
                            {
                                if (mss.Manikin == manikinName.ToString())
                                {
                                    strDefault = mss.Settings.default_;
                                    if (mss.Settings.SettingsType_Choice != null && mss.Settings.SettingsType_Choice.NumericRange != null)
                                    {
                                        range = mss.Settings.SettingsType_Choice.NumericRange;
                                    }
                                }
                            }
                            // A group or name range ends the search over dependent entries;
                            // without one, the entry's general settings below are tried next.
                            if (range != null)
                            {
                                break;
                            }


                            // This overwrites any default picked from a group or name entry. If
                            // the entry has no numeric range, the loop goes on and a later
                            // matching entry can replace the default again.
                            strDefault = dependentSettings.Settings.default_;
                            if (dependentSettings.Settings.SettingsType_Choice != null && dependentSettings.Settings.SettingsType_Choice.NumericRange != null)
                            {
                                range = dependentSettings.Settings.SettingsType_Choice.NumericRange;
                                break;
                            }
                        }
                    }
                }

                // The general settings are consulted only when the dependent layer produced no
                // range, so a dependent range always wins.
                if (range == null && response.ResponseType_Choice.ResponseType_Choice_Seq != null)
                {
                    // Override default settings for specific manikins if needed
                    foreach (ManikinSpecificSettingsType mss in response.ResponseType_Choice.ResponseType_Choice_Seq.ManikinSpecificSettingsCol) {
                        List<string> groups = GetGroups(manikinName);
                        if (groups != null)
                        {
                            foreach (string group in groups)
                            {
                                if (mss.Manikin == group)
                                {
                                    strDefault = mss.Settings.default_;
                                    if (mss.Settings.SettingsType_Choice != null && mss.Settings.SettingsType_Choice.NumericRange != null)
                                    {
                                        range = mss.Settings.SettingsType_Choice.NumericRange;
                                        break;
                                    }
                                }
                            }
                        }
                    }                    
                    foreach (ManikinSpecificSettingsType mss in response.ResponseType_Choice.ResponseType_Choice_Seq.ManikinSpecificSettingsCol)
                    {
                        if (mss.Manikin == manikinName.ToString())
                        {
                            strDefault = mss.Settings.default_;
                            if (mss.Settings.SettingsType_Choice != null && mss.Settings.SettingsType_Choice.NumericRange != null)
                            {
                                range = mss.Settings.SettingsType_Choice.NumericRange;
                            }
                        }
                    }
                    // A default from a group or name entry is kept; the general default only fills
                    // a gap.
                    if (strDefault == null)
                    {
                        strDefault = response.ResponseType_Choice.ResponseType_Choice_Seq.Settings.default_;
                    }
                    if (range == null && response.ResponseType_Choice.ResponseType_Choice_Seq.Settings.SettingsType_Choice != null
                        && response.ResponseType_Choice.ResponseType_Choice_Seq.Settings.SettingsType_Choice.NumericRange != null)
                    {
                        range = response.ResponseType_Choice.ResponseType_Choice_Seq.Settings.SettingsType_Choice.NumericRange;
                    }
                }
            }
            // The out value is the raw XML text, before any parsing.
            defaultValue = strDefault;
            if (range != null)
            {
                // A default that FromUnifiedFormat cannot convert becomes 0.0, because that method
                // swallows the exception.
                double defaultValueParsed = FromUnifiedFormat(strDefault);
                // Decimals fall back to 0 when the attribute is missing.
                return new ResponseRange(range.Min, range.Max, defaultValueParsed, response.IsValidDecimals ? response.Decimals : 0);
            }
            else
            {
                // The caller's defaultRange object is changed in place. A null defaultRange is
                // returned as null, and a null default leaves its existing Default untouched.
                if (defaultRange != null && strDefault != null)
                {                    
                    defaultRange.Default = FromUnifiedFormat(strDefault);
                }
                return defaultRange;
            }
        }

        /// <summary>
        /// Numeric strings compare by value after Double.Parse with the current culture, so
        /// differently written equal numbers match and unparsable text throws. Other strings
        /// compare exactly.
        /// </summary>
        private static bool Equals(string a, string b, bool isNumeric)
        {
            if (isNumeric)
            {
                return Double.Parse(a) == Double.Parse(b);
            }
            else
            {
                return a == b;
            }
        }

        public static bool IsNumericDataType(string dataType)
        {
            // Exact, case-sensitive match on "Double" or "Integer"; "Bool" and enum type names
            // count as non-numeric.
            return dataType == StandardDataTypes.Double.ToString() || dataType == StandardDataTypes.Integer.ToString();
        }
        /// <summary>
        /// Maps the old boolean pneumothorax responses to their Ver2 enum-valued ids and rewrites
        /// the value: exactly "true" becomes the TENSION string, and anything else, including
        /// "True" or null, becomes OFF. It returns true only when it rewrote something.
        /// </summary>
        public bool ReplaceDeprecatedResponses(ref AllResponsesEnum id, ref string value)
        {
            switch (id)
            {
                case AllResponsesEnum.ZalrevelResponseAirwayPneumothoraxRight:
                    id = AllResponsesEnum.ZalrevelResponseAirwayPneumothoraxRightVer2;
                    value = (value == "true" ? ScenarioFileLib.Enumerations.PneumothoraxEnumToString(PneumothoraxEnum.TENSION) : ScenarioFileLib.Enumerations.PneumothoraxEnumToString(PneumothoraxEnum.OFF));
                    return true;
                case AllResponsesEnum.ZalrevelResponseAirwayPneumothoraxLeft:
                    id = AllResponsesEnum.ZalrevelResponseAirwayPneumothoraxLeftVer2;
                    value = (value == "true" ? ScenarioFileLib.Enumerations.PneumothoraxEnumToString(PneumothoraxEnum.TENSION) : ScenarioFileLib.Enumerations.PneumothoraxEnumToString(PneumothoraxEnum.OFF));
                    return true;
                default:
                    return false;
            }
        }
        // Check if specific manikin group/name and possibly platform is incompatible
        public bool IsSensorCompatible(string sensorId, PlatformNameEnum platform, ManikinNameEnum manikinName)
        {
            // Same deny-list rules as HasFeature: platform name, then the manikin's groups, then
            // its own name. Unknown sensors and sensors with no list are compatible; an empty list
            // simply finds no match.
            SensorType sensor = safeGetSensor(sensorId);
            if (sensor != null && sensor.NotSupportedOn != null && sensor.NotSupportedOn.ManikinCol != null)
            {
                // Check for platform specific manikins/features
                if (platform != PlatformNameEnum.None)
                {
                    foreach (ManikinType manikin in sensor.NotSupportedOn.ManikinCol)
                    {
                        if (manikin.Name == platform.ToString())
                        {
                            return false;
                        }
                    }
                }
                // First check for groups of manikins
                List<String> groups = GetGroups(manikinName);
                if (groups != null && groups.Count > 0)
                {
                    foreach (string group in groups)
                    {
                        foreach (ManikinType manikin in sensor.NotSupportedOn.ManikinCol)
                        {
                            if (manikin.Name == group)
                            {
                                return false;
                            }
                        }
                    }
                }
                // Then for specific manikins
                foreach (ManikinType manikin in sensor.NotSupportedOn.ManikinCol)
                {
                    if (manikin.Name == manikinName.ToString())
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public bool IsEventSensorCompatible(string eventId, PlatformNameEnum platform, ManikinNameEnum manikinName)
        {
            EventType eventType = safeGetEvent(eventId);
            if (eventType == null)
            {
                // Unknown events are incompatible; this includes every id when no event
                // capabilities were loaded.
                return false;
            }
            // An event without a TriggeredAlsoBySensorId is also reported as incompatible;
            // otherwise the result is that sensor's compatibility.
            return ((eventType.IsValidTriggeredAlsoBySensorId && IsSensorCompatible(eventType.TriggeredAlsoBySensorId, platform, manikinName)));
        }
        
        // Check if specific manikin group/name is incompatible
        public CompatibilityStatusEnum IsCompatible(AllResponsesEnum responseId, PlatformNameEnum platform, ManikinNameEnum manikinName, SetTypeEnum setType, string newValue, GetDependencyValueDelegate getDependencyValue)
        {
            // Deprecated ids are translated first, so every later check applies to the replacement
            // response and value. The parameters are by value, so the caller's variables keep the
            // old id and value.
            ReplaceDeprecatedResponses(ref responseId, ref newValue);

            // Feature support is checked before the value, so an unsupported feature is reported
            // even for an empty value.
            if (!HasFeature(responseId, platform, manikinName))
            {
                return CompatibilityStatusEnum.FeatureNotSupported;
            }
            // An empty or whitespace value passes with no type or range check.
            if (string.IsNullOrWhiteSpace(newValue))
            {
                return CompatibilityStatusEnum.Compatible;
            }

            ResponseType response = safeGetResponse(responseId);
            if (response != null && response.DataType == StandardDataTypes.Bool.ToString())
            {
                bool b;
                // Boolean.TryParse ignores case and surrounding whitespace, so "True" and " false
                // " pass while "1" does not.
                if (Boolean.TryParse(newValue, out b))
                {
                    return CompatibilityStatusEnum.Compatible;
                }
                else
                {
                    return CompatibilityStatusEnum.ValueNotAllowed;
                }
            }
            string defaultValue;
            // This overload passes no dependency callback, so enum membership is judged with the
            // empty dependency value. A non-empty map limits values to its names; an empty one
            // means any value.
            IEnumMap enumMap = GetEnumMap(responseId, out defaultValue, platform, manikinName);
            if (enumMap != null && !enumMap.IsEmpty)
            {
                if (!enumMap.ValueExist(newValue))
                {
                    return CompatibilityStatusEnum.ValueNotAllowed;
                }
                return CompatibilityStatusEnum.Compatible;
            }
            double value;
            // Non-absolute sets only need an invariant-culture number and are never range-checked.
            // Example: a relative "+5" passes and "abc" returns ValueOutOfRange.
            if (setType != SetTypeEnum.SET_ABSOLUTE)
            {
                if (TryParseDouble(newValue, out value))
                {
                    return CompatibilityStatusEnum.Compatible;
                }
                else
                {
                    return CompatibilityStatusEnum.ValueOutOfRange;
                }
            }

            bool dontcare, dontcare2;
            // For an unknown response the data type is null, which is not numeric, so the value
            // passes as compatible.
            String dataType = GetDataType(responseId, manikinName, out dontcare, out dontcare2);
            if (IsNumericDataType(dataType))
            {                  
                // Uses the 0 to 100 fallback when the XML defines no numeric range, so such
                // responses are checked against 0 to 100. The ASYSTOLE case gives 0 to 0, allowing
                // only 0.
                ResponseRange range = GetRange(responseId, platform, manikinName, getDependencyValue);
                if (range != null)
                {
                    // NumberStyles.Number permits a sign and thousands separators but not
                    // exponents, so "1e3" is rejected as out of range.
                    if (!TryParseDouble(newValue, out value)) return CompatibilityStatusEnum.ValueOutOfRange;
                    if (value < range.Min || value > range.Max)
                    {
                        return CompatibilityStatusEnum.ValueOutOfRange;
                    }
                }
            }

            return CompatibilityStatusEnum.Compatible;
        }

        public string GetDataType(AllResponsesEnum responseId, ManikinNameEnum manikinName, out bool canBeSetRelative, out bool hasMapping)
        {
            // Unknown responses return null with both out flags false.
            ResponseType response = safeGetResponse(responseId);
            if (response == null)
            {
                canBeSetRelative = false;
                hasMapping = false;
                return null;
            }
            canBeSetRelative = response.IsValidCanBeSetRelative ? response.CanBeSetRelative : false;
            // A mapping exists when the XML defines an enum-to-number map or a static map is
            // registered under the enum member's name.
            hasMapping = response.EnumToNumericMap != null || StaticEnumMaps.HasMap(responseId.ToString());
            return response.DataType;
        }

        /// <summary>
        /// Returns the response this one's settings depend on, converted from the XML DependsOn
        /// text.
        /// </summary>
        public AllResponsesEnum GetDependency(AllResponsesEnum responseId)
        {
            ResponseType response = safeGetResponse(responseId);
            if (response != null && response.ResponseType_Choice != null && response.ResponseType_Choice.DependentSettingsGroup != null)
            {
                string dependsOnString = response.ResponseType_Choice.DependentSettingsGroup.DependsOn;
                return AllResponsesEnumFromString(dependsOnString);
            }
            // The value -1 is not a declared member and serves as the "no dependency" result;
            // callers must compare against it rather than test for null.
            return (AllResponsesEnum)(-1);
        }

        /// <summary>
        /// Never returns null: a manikin in no group gets a new empty list, so the callers' group
        /// loops run zero times.
        /// </summary>
        private List<string> GetGroups(ManikinNameEnum manikinName)
        {
            List<String> groups;
            if (groupLookup.TryGetValue(manikinName, out groups))
            {
                return groups;
            }
            return new List<string>();
        }

        /// <summary>
        /// With PC simulators disabled, the group is narrowed to manikins that are also members of
        /// the group named "SimPadSystem". That group must be defined, or the indexer throws. An
        /// unknown name or group yields null in both modes.
        /// </summary>
        public List<ManikinNameEnum> GetGroup(bool enablePCSimulators, string nameOrGroup)
        {
            List<ManikinNameEnum> result = null;
            List<ManikinNameEnum> group = GetGroup(nameOrGroup);
            if (enablePCSimulators)
            {
                return group;
            }
            else if (group != null)
            {
                result = new List<ManikinNameEnum>();
                foreach (ManikinNameEnum e in group)
                {
                    if (groupListLookup["SimPadSystem"].Contains(e))
                    {
                        result.Add(e);
                    }
                }
            }
            return result;
        }
        public List<ManikinNameEnum> GetGroup(string nameOrGroup)
        {
            if (groupListLookup.ContainsKey(nameOrGroup))
            {
                // Returns a copy, so callers can change the list without touching the lookup.
                return new List<ManikinNameEnum>(groupListLookup[nameOrGroup]);
            }
            return null;
        }
        public bool ManikinSameOrInGroup(ManikinNameEnum name, string nameOrGroup)
        {
            if (groupListLookup.ContainsKey(nameOrGroup))
            {
                return groupListLookup[nameOrGroup].Contains(name);
            }
            else
            {
                // A string that is not a group name is converted to a manikin name and compared
                // directly.
                return name == ManikinNameEnumFromString(nameOrGroup);
            }
        }

        public virtual IEnumMap GetEnumMap(AllResponsesEnum responseId, out string default_, ManikinNameEnum manikinName)
        {
            // Forwards with no dependency callback and, through the next overload, no platform.
            return GetEnumMap(responseId, out default_, manikinName, null);
        }
        public virtual IEnumMap GetEnumMap(AllResponsesEnum responseId, out string default_, ManikinNameEnum manikinName, GetDependencyValueDelegate getDependencyValue = null)
        {
            // Platform None means the feature check inside GetChoices ignores platform entries.
            return GetEnumMap(responseId, out default_, PlatformNameEnum.None, manikinName, getDependencyValue);
        }

        public virtual IEnumMap GetEnumMap(AllResponsesEnum responseId, out string default_, PlatformNameEnum platform, ManikinNameEnum manikinName)
        {
            // Platform-aware overload without a dependency callback; IsCompatible binds to this
            // one.
            return GetEnumMap(responseId, out default_, platform, manikinName, null);
        }
        /// <summary>
        /// Builds the value map from one of three sources, in this order: the XML EnumToNumericMap,
        /// a static map registered under the enum member's name, or a plain list of enum choices
        /// with no numbers. Unknown responses give null. When the static map is used, default_
        /// stays null.
        /// </summary>
        public virtual IEnumMap GetEnumMap(AllResponsesEnum responseId, out string default_, PlatformNameEnum platform, ManikinNameEnum manikinName, GetDependencyValueDelegate getDependencyValue = null)
        {
            default_ = null;
            ResponseType response = safeGetResponse(responseId);
            if (response == null)
            {
                return null;
            }

            IEnumMap result;
            if (response.EnumToNumericMap != null) // General mappings
            {
                EnumMap<double> numericEnumMap = new EnumMap<double>(true);
                string enumDefaultValueAsString;
                // hasMapping true makes GetChoices return null instead of the full enum list when
                // no explicit list applies, which below means every mapping is kept. With manikin
                // None it returns all mapping names.
                List<string> choices = GetChoices(responseId, true, out enumDefaultValueAsString, platform, manikinName, getDependencyValue);
                // A null default converts to 0, while a default that is not numeric text throws
                // FormatException.
                double enumDefaultValue = Convert.ToDouble(enumDefaultValueAsString, System.Globalization.CultureInfo.InvariantCulture);
                foreach (MapEnumToNumericType m in response.EnumToNumericMap.MappingCol)
                {
                    // Mappings not allowed for this manikin are dropped; a null choices list keeps
                    // every mapping.
                    if (choices != null && !choices.Contains(m.Name))
                    {
                        continue;
                    }
                    // The first kept mapping becomes the default, and a later one replaces it only
                    // when its number equals the XML default. Example: A=0, B=1, C=2 with default
                    // "1" gives B; with default "5" it stays A.
                    if (default_ == null || m.MapsTo == enumDefaultValue)
                    {
                        default_ = m.Name;
                    }
                    // Names made only of digits, minus signs, commas and dots, including the empty
                    // name, pass the name again as the second argument; all others pass null
                    // there.
                    if (System.Text.RegularExpressions.Regex.Match(m.Name, @"^[-,\.0-9]*$").Success) // i.e is this a number?
                    {
                        numericEnumMap.Add(m.Name, m.Name, m.MapsTo);
                    }
                    else
                    {
                        numericEnumMap.Add(m.Name, null, m.MapsTo);
                    }
                }
                result = numericEnumMap;
            }
            else if ((result = StaticEnumMaps.GetMap(responseId.ToString())) != null)
            {
                // Do nothing -- we have a static map!
            }
            else // No mappings -> use the pure enum
            {
                // Each allowed choice is added with NaN as its number. An empty choices list gives
                // an empty map, which IsCompatible treats as allowing any value.
                EnumMap<double> nonNumericEnumMap = new EnumMap<double>(false);
                List<string> choices = GetChoices(responseId, out default_, platform, manikinName, getDependencyValue);
                if (choices != null)
                {
                    foreach (string enumName in choices)
                    {
                        nonNumericEnumMap.Add(enumName, null, Double.NaN);
                    }
                }
                result = nonNumericEnumMap;
            }
            return result;
        }

        public List<string> GetChoices(AllResponsesEnum responseId, ManikinNameEnum manikinName, GetDependencyValueDelegate getDependencyValue = null)
        {
            string defaultValue;
            // Shortcut with no mapping, platform None and the default discarded.
            return GetChoices(responseId, false, out defaultValue, PlatformNameEnum.None, manikinName, getDependencyValue);
        }

        public List<string> GetChoices(AllResponsesEnum responseId, out string default_, PlatformNameEnum platform, ManikinNameEnum manikinName, GetDependencyValueDelegate getDependencyValue = null)
        {
            // Same as the full overload with hasMapping false.
            return GetChoices(responseId, false, out default_, platform, manikinName, getDependencyValue);
        }

        /// <summary>
        /// Parses each choice into enumType with Enum.Parse, which is case-sensitive and throws for
        /// names that are not members. A null choices list gives an empty result.
        /// </summary>
        public List<Enum> GetEnumChoices(Type enumType, AllResponsesEnum responseId, ManikinNameEnum manikinName, GetDependencyValueDelegate getDependencyValue = null)
        {
            List<string> choices = GetChoices(responseId, false, manikinName, getDependencyValue);
            List<Enum> returnValueChoices = new List<Enum>();

            if (choices != null)
            {
                foreach (String choice in choices)
                {
                    returnValueChoices.Add(Enum.Parse(enumType, choice) as Enum);
                }
            }
            return returnValueChoices;
        }


        public List<string> GetChoices(AllResponsesEnum responseId, bool hasMapping, ManikinNameEnum manikinName, GetDependencyValueDelegate getDependencyValue = null)
        {
            string defaultValue;
            // Platform-free shortcut that discards the default.
            return GetChoices(responseId, hasMapping, out defaultValue, PlatformNameEnum.None, manikinName, getDependencyValue);
        }

        public string GetDefaultValue(AllResponsesEnum responseId, ManikinNameEnum manikinName)
        {
            string defaultValue;
            // The default comes from the same layered search as the choices, with no platform and
            // no dependency callback, so dependent entries match only on the empty value.
            GetChoices(responseId, false, out defaultValue, PlatformNameEnum.None, manikinName);
            return defaultValue;
        }

        // Returns a list of valid enums or strings (if no enums exists)
        public List<string> GetChoices(AllResponsesEnum responseId, bool hasMapping, out string default_, PlatformNameEnum platform, ManikinNameEnum manikinName, GetDependencyValueDelegate getDependencyValue = null)
        {
            // Layered choice search: dependent entries chosen by the dependency value, then the
            // general settings, each with group entries overridden by manikin-name entries. The
            // general layer runs even when the dependent layer already found a list, so its group
            // or name entries replace the dependent result. With no explicit list it falls back to
            // the full enum named by DataType.
            List<String> result = null;
            default_ = null;
            // LSimulatorPC skips the feature check here and is also excluded from the general
            // settings layer below.
            if (manikinName != ManikinNameEnum.LSimulatorPC) {
                // Unsupported features return null with default_ null, which callers such as
                // GetEnumChoices treat as no choices.
                if (!HasFeature(responseId, manikinName)) return null;
            }

            ResponseType response = safeGetResponse(responseId);
            if (response == null)
            {
                return null;
            }
            // No manikin specified -> all enums from EnumToNumericMap
            if (manikinName == ManikinNameEnum.None && response.EnumToNumericMap != null && response.EnumToNumericMap.MappingCol != null)
            {
                // With no manikin, every mapping name is returned in XML order and default_ stays
                // null; dependent and general settings are not consulted.
                result = new List<string>();
                foreach (MapEnumToNumericType m in response.EnumToNumericMap.MappingCol)
                {
                    result.Add(m.Name);
                }
                return result;
            }

            // Some settings depends on the value of another property in the same message
            if (response != null && response.ResponseType_Choice != null && response.ResponseType_Choice.DependentSettingsGroup != null)
            {
                // Without a callback, only dependent entries keyed on the empty string match.
                string dependentValue = "";
                if (getDependencyValue != null)
                {
                    string dependsOnString = response.ResponseType_Choice.DependentSettingsGroup.DependsOn;
                    AllResponsesEnum dependsOn = AllResponsesEnumFromString(dependsOnString);
                    dependentValue = getDependencyValue(dependsOn);
                    if (dependentValue == null)
                    {
                        dependentValue = "";
                    }
                }
                // Unlike GetRange there is no break after a match, so every matching dependent
                // entry is processed and later ones can overwrite default_ and the list.
                foreach (DependentSettingsType dependentSettings in response.ResponseType_Choice.DependentSettingsGroup.DependentSettingsCol)
                {
                    if (dependentSettings.DependentValue == dependentValue)
                    {
                        // First search for Manikin group specific settings
                        foreach (ManikinSpecificSettingsType mss in dependentSettings.ManikinSpecificSettingsCol)
                        {
                            List<string> groups = GetGroups(manikinName);
                            if (groups != null)
                            {
                                foreach (string group in groups)
                                {
                                    if (mss.Manikin == group)
                                    {
                                        default_ = mss.Settings.default_;
                                        if (mss.Settings.SettingsType_Choice != null && mss.Settings.SettingsType_Choice.EnumRange != null)
                                        {
                                            result = new List<String>();
                                            foreach (string valid in mss.Settings.SettingsType_Choice.EnumRange.ValidEnumValueCol)
                                            {
                                                result.Add(valid);
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        // Then for Manikin name specific settings
                        foreach (ManikinSpecificSettingsType mss in dependentSettings.ManikinSpecificSettingsCol)
                        {
                            if (mss.Manikin == manikinName.ToString())
                            {
                                default_ = mss.Settings.default_;
                                if (mss.Settings.SettingsType_Choice != null && mss.Settings.SettingsType_Choice.EnumRange != null)
                                {
                                    result = new List<String>();
                                    foreach (string valid in mss.Settings.SettingsType_Choice.EnumRange.ValidEnumValueCol)
                                    {
                                        result.Add(valid);
                                    }
                                    break;
                                }
                            }
                        }
                        // Fallback to the default one
                        if (default_ == null)
                        {
                            default_ = dependentSettings.Settings.default_;
                        }
                        // The entry's general list only fills a gap left by the group and name
                        // entries.
                        if (result == null && dependentSettings.Settings.SettingsType_Choice != null && dependentSettings.Settings.SettingsType_Choice.EnumRange != null)
                        {
                            result = new List<String>();
                            foreach (string valid in dependentSettings.Settings.SettingsType_Choice.EnumRange.ValidEnumValueCol)
                            {
                                result.Add(valid);
                            }
                        }
                    }
                }
            }
            // This layer can still replace a list and default from the dependent layer, because
            // its group and name entries assign unconditionally.
            if (response != null && response.ResponseType_Choice != null 
                && response.ResponseType_Choice.ResponseType_Choice_Seq != null 
                && manikinName != ManikinNameEnum.LSimulatorPC)
            {
                // Override default settings for specific manikins if needed
                foreach (ManikinSpecificSettingsType mss in response.ResponseType_Choice.ResponseType_Choice_Seq.ManikinSpecificSettingsCol)
                {
                    List<string> groups = GetGroups(manikinName);
                    if (groups != null)
                    {
                        foreach (string group in groups)
                        {
                            if (mss.Manikin == group)
                            {
                                default_ = mss.Settings.default_;
                                if (mss.Settings.SettingsType_Choice != null && mss.Settings.SettingsType_Choice.EnumRange != null)
                                {
                                    result = new List<string>();
                                    foreach (string valid in mss.Settings.SettingsType_Choice.EnumRange.ValidEnumValueCol)
                                    {
                                        result.Add(valid);
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
                foreach (ManikinSpecificSettingsType mss in response.ResponseType_Choice.ResponseType_Choice_Seq.ManikinSpecificSettingsCol)
                {
                    // Name entries are checked after group entries, so a name-specific list beats
                    // a group list.
                    if (mss.Manikin == manikinName.ToString())
                    {
                        // We found a manikin specific setting
                        default_ = mss.Settings.default_;
                        if (mss.Settings.SettingsType_Choice != null && mss.Settings.SettingsType_Choice.EnumRange != null)
                        {
                            result = new List<String>();
                            foreach (string valid in mss.Settings.SettingsType_Choice.EnumRange.ValidEnumValueCol)
                            {
                                result.Add(valid);
                            }
                            break;
                        }
                    }
                }
                
                // The general default fills in only when no earlier layer set one.
                if (default_ == null)
                {
                    default_ = response.ResponseType_Choice.ResponseType_Choice_Seq.Settings.default_;
                }
                // The general list is used only when no layer produced one.
                if (result == null && response.ResponseType_Choice.ResponseType_Choice_Seq.Settings.SettingsType_Choice != null
                 && response.ResponseType_Choice.ResponseType_Choice_Seq.Settings.SettingsType_Choice.EnumRange != null)
                {
                    result = new List<String>();
                    foreach (string valid in response.ResponseType_Choice.ResponseType_Choice_Seq.Settings.SettingsType_Choice.EnumRange.ValidEnumValueCol)
                    {
                        result.Add(valid);
                    }
                }
            }
            if (result == null)
            {
                // With a mapping and no manikin the result stays null, which GetEnumMap reads as
                // keeping all mappings.
                if (hasMapping && manikinName == ManikinNameEnum.None) // If we have a mapping then we must have an explicit list of availible names
                {
                    /* NOP */
                }
                else
                {
                    // A DataType that is not a known enum, such as "Double", yields an empty list,
                    // which means any value is accepted.
                    if (!enumListLookup.ContainsKey(response.DataType))
                    {
                        return new List<String>(); // Return empty enum list - means all values are good
                    }

                    // This is the stored list itself, shared with the lookup and later calls, so
                    // callers must not modify it.
                    result = enumListLookup[response.DataType];
                }
            }
            return result;
        }
        public List<SensorType> GetAllSensors()
        {
            List<SensorType> result = new List<SensorType>();
            // Reads the loaded capabilities directly, so the list keeps XML order.
            foreach (SensorType sensor in capabilities.Sensors.SensorCol)
            {
                result.Add(sensor);
            }
            return result;
        }
        // Some doubles are encoded in the XML assume that localized decimal symbols
        public static double FromUnifiedFormat(string value) {
            // Any conversion failure yields 0.0, so a bad default looks the same as a real zero.
            try
            {
                return LiquidTechnologies.Runtime.Net40.Conversions.r8FromString(value);
            }
            catch(Exception)
            {
                return 0.0;
            }
        }
        /// <summary>
        /// Chooses the conversion by T. The boxed value must be exactly that type, or the unboxing
        /// cast throws InvalidCastException. Any other T returns null. Example:
        /// ToUnifiedFormat&lt;int&gt;(5) returns null, and ToUnifiedFormat&lt;double&gt; on a boxed
        /// int throws.
        /// </summary>
        public static string ToUnifiedFormat<T>(object value) {
            if (typeof(T) == typeof(double))
            {
                return ToUnifiedFormat((double)value);
            }
            else if (typeof(T) == typeof(bool))
            {
                return ToUnifiedFormat((bool)value);
            }
            else
            {
                return null;
            }
        }
        public static string ToUnifiedFormat(double value)
        {
            // Counterpart of FromUnifiedFormat for writing doubles in the same text form.
            return LiquidTechnologies.Runtime.Net40.Conversions.r8ToString(value);
        }
        public static string ToUnifiedFormat(bool value)
        {
            // Boolean counterpart using the same conversion library.
            return LiquidTechnologies.Runtime.Net40.Conversions.booleanToString(value);
        }
        public static bool TryParseDouble(string s, out double result)
        {
            // Invariant culture makes "1,000.5" parse as 1000.5 on any machine locale;
            // NumberStyles.Number permits a sign and thousands separators but not exponents.
            return Double.TryParse(s, System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out result);
        }
        public GetDependencyValueDelegate CreateFixedDependendentDelegate(String aValue)
        {
            // The returned callback ignores which response is asked for and returns aValue for
            // every dependency. Passed to GetRange or GetChoices, it selects the dependent entries
            // keyed on that value.
            return delegate(AllResponsesEnum id) {
                return aValue;
            };
        }

    }

}
