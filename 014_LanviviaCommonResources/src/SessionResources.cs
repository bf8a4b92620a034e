using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Media.Imaging;
using Ionic.Zip;
using Lannoro;
using System.Windows;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace LanviviaCommonResources
{
    /// <summary>
    /// This data relates to the resources played back during a
    /// simulation.
    /// </summary>
    public class SessionResources : INotifyPropertyChanged
    {
        private static SessionResources instance;

        public static SessionResources Get()
        {
            if (instance == null)
            {
                instance = new SessionResources();
            }
            return instance;
        }
        /// <summary>
        /// commentScales
        /// </summary>
        public Dictionary<string, string> CommentScales = new Dictionary<string, string>();

        /// <summary>
        /// The parts of the scenario that were translated
        /// </summary>
        private UnifiedTranslation.SessionTranslationData sessionTranslationData = new UnifiedTranslation.SessionTranslationData();

        /// <summary>
        /// images_
        /// </summary>
        private Dictionary<string, object> images_ = new Dictionary<string, object>();
        
        protected SessionResources()
        {
            // Determine what the app UI language is
            SetSessionLanguage(new System.Globalization.CultureInfo(Translator.SpecificLocale));
            
        }

        /// <summary>
        /// Retrieve scenario info
        /// </summary>
        /// <param name="zipfile">zip file</param>
        public static string GetScenarioInfo(String zipfile)
        {
            var s = GetScenarioFileAsString(zipfile, "ScenarioInfo.xml");

            return s == null ? null : s.Trim();
        }

        /// <summary>
        /// Retrieve scenario.xml
        /// </summary>
        /// <param name="zipfile">zip file</param>
        public static string GetScenarioFileAsString(String zipfile)
        {
            var s = GetScenarioFileAsString(zipfile, "Scenario.xml");

            return s == null ? null : s.Trim();
        }

        /// <summary>
        /// Retrieve ScenarioPatient.xml
        /// </summary>
        /// <param name="zipfile">zip file</param>
        public static string GetPatientFileAsString(String zipfile)
        {
            var s = GetScenarioFileAsString(zipfile, "ScenarioPatient.xml");

            return s == null ? null : s.Trim();
        }

        /// <summary>
        /// Retrieve the given scenario image as bytes from the zip file.
        /// </summary>
        /// <param name="zipFile">The zip file to pull from</param>
        /// <param name="imagePath">The path of the image in the file.</param>
        public static byte[] GetScenarioImage(string zipFile, string imagePath)
        {
            // Load the scenario entry
            return GetScenarioFileAsBytes(zipFile, imagePath);
        }

        public static string GetScenarioPatient(String zipfile)
        {
            return GetScenarioFileAsString(zipfile, "ScenarioPatient.xml");
        }

        public static string GetScenarioFileAsString(String zipfile, String filename)
        {
            object o = GetScenarioFileData(zipfile, filename, true);
            return o is string ? (string)o : null;
        }

        /// <summary>
        /// Method to read all bytes from input file stream into specified array input
        /// and the number of bytes read.
        /// It will resize input array handled to be larger if needed
        /// after caller knowning how many bytes from stream are read,
        /// caller can trim byte array to be of the same length if wished.
        /// </summary>
        /// <param name="fs"></param>
        /// <param name="iBufferMax"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        private static int ReadAllBytesFromStream(Lannoro.Crypt fs, long iBufferMax, ref byte[] input)
        {
            int iTotalBytesRead = 0;
            int iBytesRead;
            byte[] iByte = new byte[iBufferMax];

            do
            {
                iBytesRead = fs.Read(iByte, 0, (int)iBufferMax);
                if (iBytesRead > 0)
                {
                    Array.Copy(iByte, 0, input, iTotalBytesRead, iBytesRead);
                    iTotalBytesRead += iBytesRead;
                    Array.Resize(ref input, iTotalBytesRead + (int)iBufferMax); // Keep same size buffer
                }
            } while (iBytesRead > 0);

            return iTotalBytesRead;
        }

        public static byte[] GetScenarioFileAsBytes(String zipfile, String filename)
        {
            object o = GetScenarioFileData(zipfile, filename, false);
            return o is byte[] ? (byte[])o : null;
        }

        /// <summary>
        /// Retrieve the zip file content for the file requested
        /// </summary>
        /// <param name="zipFile">zip file name</param>
        /// <param name="fileName">name of file to be read</param>
        /// <param name="returnAsString">Whether to return it as a string, or bytes</param>
        private static object GetScenarioFileData(String zipFile, String fileName, bool returnAsString)
        {
            object file = null;

            using (var z = new ZipFile(zipFile))
            {
                // If simstore.xml exists, this is a protected file.
                if (z.EntryFileNames.Contains("simstore.xml.cy8"))
                {
                    z.Password = Lannoro.Util.GetZipPassword();
                }

                foreach (var entry in z.Entries)
                {
                    if (entry.FileName == fileName || entry.FileName == fileName + ".cy8")
                    {
                        // If it's an encrypted file, decrypt it in memory
                        if (entry.FileName.EndsWith(".cy8"))
                        {
                            using (var byteStream = new MemoryStream())
                            {
                                entry.Extract(byteStream);
                                byteStream.Position = 0;

                                if (returnAsString)
                                {
                                    file = new StringBuilder();
                                }
                                else if (!returnAsString)
                                {
                                    file = new MemoryStream();
                                }

                                using (var fin = new Crypt(byteStream, Crypt.Direction.Decrypt))
                                {
                                    // These bytes aren't part of the xml stream
                                    if (fileName.ToLower().StartsWith("scenario.xml")) // particularly for scenario.xml
                                    {
                                        // advance the bytes for scenario (hard-coded)
                                        byte[] unusedBytes = new byte[16];
                                        int totalBytes = 0;
                                        while (totalBytes < 16)
                                        {
                                            int bytesRead = fin.Read(unusedBytes, totalBytes, unusedBytes.Length - totalBytes);
                                            if (bytesRead <= 0)
                                                break;
                                            totalBytes += bytesRead;
                                        }
                                    }

                                    if (returnAsString)
                                    {
                                        byte[] buffer = new byte[256];
                                        int numr = ReadAllBytesFromStream(fin, 256, ref buffer);
                                        Encoding coding = Encoding.UTF8;

                                        (file as StringBuilder).Append(coding.GetString(buffer, 0, numr));
                                    }

                                    fin.FlushFinal();
                                    if (!returnAsString)
                                    {
                                        fin.CopyTo(file as MemoryStream);
                                    }
                                }

                                if (returnAsString)
                                {
                                    return (file as StringBuilder).ToString();
                                }
                                else
                                {
                                    return (file as MemoryStream).ToArray();
                                }
                            }
                        }
                        else // not encrypted
                        {
                            using (var byteStream = new MemoryStream())
                            {
                                entry.Extract(byteStream);

                                if (returnAsString)
                                {
                                    // remove byte-order marker if present
                                    byte[] arrBytes = byteStream.GetBuffer();
                                    if (arrBytes.Length > 3 && arrBytes[0] == 0xEF && arrBytes[1] == 0xBB && arrBytes[2] == 0xBF)
                                    {
                                        return Encoding.UTF8.GetString(arrBytes, 3, (int)byteStream.Length - 3);
                                    }
                                    else
                                    {
                                        return Encoding.UTF8.GetString(arrBytes, 0, (int)byteStream.Length);
                                    }
                                }
                                else
                                {
                                    return byteStream.ToArray();
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Gets an image that is in the current set of resources
        /// </summary>
        /// <param name="name">The name as it appears in the scenario's Icons folder</param>
        public BitmapImage GetImage(string name)
        {
            object image = null;
            images_.TryGetValue(name, out image);
            return image as BitmapImage;
        }

        public SessionResources Resources
        {
            get
            {
                return Get();
            }

            set
            {
                NotifyPropertyChanged("Resources");
            }
        }

        /// <summary>
        /// Load the resources from the zip file.  Right now, just loads the icons
        /// </summary>
        public void LoadScenarioResources(string zipFile)
        {
            images_.Clear();
            #region Load Icons
            using (ZipFile file = new ZipFile(zipFile))
            {
                // Load the images
                List<ZipEntry> entries = new List<ZipEntry>();
                entries.AddRange(file.Entries);

                foreach (ZipEntry entry in entries)
                {
                    if (entry.FileName.StartsWith("Icons\\") && !entry.IsDirectory)
                    {
                        MemoryStream stream = new MemoryStream();
                        entry.Extract(stream);
                        stream.Position = 0;

                        BitmapImage bi = new BitmapImage();
                        bi.BeginInit();
                        bi.StreamSource = stream;
                        bi.EndInit();
                        images_[Path.GetFileName(entry.FileName)] = bi;
                    }
                }
            }
            #endregion
            NotifyPropertyChanged("Resources");
        }
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// This will trigger a change to the view, which may show an updated translation, for instance
        /// </summary>
        public void ForceUpdate()
        {
            this.NotifyPropertyChanged("Resources");
        }

        /// <summary>
        /// Set the supplied language to be default definition for this session.
        /// No fall-backs allowed.
        /// </summary>
        /// <param name="language"></param>
        public void SetSessionLanguage(System.Globalization.CultureInfo language)
        {
            UnifiedTranslation.Translator.SetWantedCulture(this.sessionTranslationData, language);
        }

        /// <summary>
        /// Returns the language we were requested to use for this session.
        /// </summary>
        /// <returns></returns>
        public System.Globalization.CultureInfo GetSessionLanguage()
        {
            return sessionTranslationData.LookupLanguage;
        }

        /// <summary>
        /// Gets the language menu items.  The supplied menu items will be cleared.
        /// </summary>
        /// <param name="scenarioDefaultLanguage">The scenario default language if any, empty string if none.</param>                
        /// <param name="scenarioAlternativeLanguages">The scenario alternative languages, empty list if none, null if list is unknown.</param>        
        /// <param name="items">The menu items already in the order we want them in.  The items will be replaced.</param>
        /// <returns>The index of the item which shows we may want to display in current language.</returns>
        public int GetLanguageMenuItems(String scenarioDefaultLanguage, 
                                        IEnumerable<String> scenarioAlternativeLanguages,
                                        ref List<KeyValuePair<String, String>> items)
        {
            int index = -1;
            items.Clear();
            var   alts = new List<KeyValuePair<String, String>>();
            
            var def_lang = scenarioDefaultLanguage;
            alts.Add (new KeyValuePair<String, String> (def_lang, new CultureInfo (def_lang).NativeName)); // this is the master

            if (scenarioAlternativeLanguages != null) {
                foreach (var scenario_lang in scenarioAlternativeLanguages) {
                    var lang = new KeyValuePair<String, String> (scenario_lang, new System.Globalization.CultureInfo (scenario_lang).NativeName);
                    alts.Add (lang);
                }                
            }
            
            items = alts;

            // have to check the items themselves
            {
                index = -1;
                bool find_success = false;

                // MUST match language and country exactly - this is the primary case. (e.g. pt_BR comes up as portuguese)
                if (index == -1)
                {
                    for (int i = 0; i < items.Count; i++)
                    {
                        var kvp = items[i];

                        var itemCulture = new System.Globalization.CultureInfo(kvp.Key);
                        if (System.Globalization.CultureInfo.CurrentUICulture.Equals(itemCulture))
                        {
                            index = i;
                            find_success = true; // we don't care about the fallback stuff
                            break;
                        }
                    }
                }

                // If no language/country match, then match the language
                if (index == -1)
                {
                    for (int i = 0; i < items.Count; i++)
                    {
                        var kvp = items[i];

                        var itemCulture = new System.Globalization.CultureInfo(kvp.Key);
                        if (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.Equals(
                                                        itemCulture.TwoLetterISOLanguageName))
                        {
                            index = i;
                            find_success = true;
                            break;
                        }
                    }
                }

                // If no language match, then use the drug alias location.
                if (index == -1)
                {
                    for (int i = 0; i < items.Count; i++)
                    {
                        var kvp = items[i];

                        var itemCulture = new System.Globalization.CultureInfo(kvp.Key);
                        if (Translator.DrugAliasLocation.Equals(itemCulture))
                        {
                            index = i;
                            break;
                        }
                    }
                }

                // otherwise, if there's no suitable menu entry in the list for the current language, then
                // insert a local one at the top.
                if (! find_success )
                {
                    items.Insert(0, new KeyValuePair<string, string>(Translator.SpecificLocale, 
                                    new System.Globalization.CultureInfo(Translator.Locale).NativeName
                                    + " (" + Translator.gettextTranslate("LocaleNotSupported", false) + ")"));
                    if (index != -1)
                        index += 1;
                }

                // If still no match, then default to second item in the options, which
                // is the default scenario language.
                if (index == -1)
                {
                    index = 1;
                }
            }

            return index;
        }
        
        /// <summary>
        /// Translates a patient file
        /// </summary>
        /// <param name="fileIn">The patient file to read in from disk</param>
        /// <param name="fileOut">The translated file to save to disk</param>
        /// <returns>true if the patient file was translated, false otherwise</returns>
        public bool TranslatePatientFile(String fileIn, String fileOut)
        {
            if (!File.Exists(fileIn))
            {
                return false;
            }

            try
            {

                if (File.Exists(fileOut))
                {
                    File.Delete(fileOut);
                }

                String contents = File.ReadAllText(fileIn);

                contents = UnifiedTranslation.Translator.TranslateXml(contents, null, sessionTranslationData, new List<String>(new String[] { "LearnerBrief", "Name" }));

                TextWriter tw = File.CreateText(fileOut);
                tw.Write(contents);
                tw.Close();

            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool TranslateEvent(String orig, String alias, out String translated)
        {
            translated = UnifiedTranslation.Translator.TranslateEvent(orig, false, alias, sessionTranslationData);
            if (translated != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public bool TranslateFormattedDrug(String drugId, String routeId, String dose, String concentration, bool isStartedValid, bool hasStarted, int capTotalSeconds, String alias, out String translated)
        {
            translated = UnifiedTranslation.Translator.TranslateFormattedDrugWithValue(drugId, routeId, dose, concentration, isStartedValid, hasStarted, capTotalSeconds, false, alias, sessionTranslationData);
            if (translated != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public bool TranslateDrug(String orig, String alias, out String translated)
        {
            translated = UnifiedTranslation.Translator.TranslateDrug(orig, false, alias, sessionTranslationData);
            if (translated != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public bool TranslateDrugRoute(String route, String conc, String dividend, String divisor, out String translated)
        {
            translated = UnifiedTranslation.Translator.TranslateFormattedDrugRouteWithValue(route, conc, dividend, divisor, false, sessionTranslationData);
            if (translated != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public bool TranslateDrugRoute(String route, String dose, String dividend, out String translated)
        {
            translated = UnifiedTranslation.Translator.TranslateFormattedDrugRouteWithFixedDose(route, dose, dividend, false, sessionTranslationData);
            if (translated != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public bool TranslateDrugRoute(String route, out String translated)
        {
            translated = UnifiedTranslation.Translator.TranslateDrugRoute(route, sessionTranslationData);
            if (translated != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public bool TranslateEventValueUnit(String eventName, out String translated)
        {
            translated = UnifiedTranslation.Translator.TranslateEventValueUnit(eventName, sessionTranslationData);
            if (translated != null && translated != String.Empty)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Translate an event value
        /// </summary>
        /// <param name="eventName">The event id or event name</param>
        /// <param name="eventValue">The event's "Text" value to be translated.</param>
        /// <param name="translated">Will return translated string if true is returned</param>
        /// <returns>true if we have a translated value</returns>
        public bool TranslateEventValue(String eventName, String eventValue, out String translated)
        {
            translated = UnifiedTranslation.Translator.TranslateEventValue(eventName, eventValue, false, sessionTranslationData);
            if (translated != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public bool TranslateResponseValue(String responseName, String responseValue, bool shortTranslation, out String translated)
        {
            translated = UnifiedTranslation.Translator.TranslateResponseValue(responseName, responseValue, shortTranslation, sessionTranslationData);
            if (translated != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public bool TranslateResponseValueUnit(String responseId, out String translated)
        {
            translated = UnifiedTranslation.Translator.TranslateResponseValueUnit(responseId, sessionTranslationData);
            if (translated != null && translated != String.Empty)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Translates a response.
        /// </summary>
        /// <param name="paramId">The response id or name.</param>
        /// <param name="translated">Will return the translated form of the response if true is returned</param>
        /// <returns>true if the response id had a translation, false otherwise</returns>
        public bool TranslateResponse(String paramId, out String translated)
        {
            translated = UnifiedTranslation.Translator.TranslateResponse(paramId, false, sessionTranslationData);
            if (translated != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Translates a noun
        /// </summary>
        /// <param name="orig">the noun to translate</param>
        /// <param name="translated">Will return the hopefully translated noun</param>
        /// <returns>true if a translation was found, false otherwise</returns>
        public bool Translate(String orig, String alias, out String translated)
        {
            translated = UnifiedTranslation.Translator.Translate(orig, false, alias, sessionTranslationData);
            if (translated != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public bool TranslateSession(String key, out String translated)
        {
            translated = UnifiedTranslation.Translator.TranslateSession(key, false, sessionTranslationData);
            if (translated != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Set the global "session only" units for the scenario
        /// </summary>
        /// <param name="units">Key is response id to units (string) mapping</param>
        public void SetResponseValueUnits(Dictionary<String, String> units)
        {
            sessionTranslationData.SetResponseValueUnits(units);
        }
        /// <summary>
        /// Set the global "session only" units for the scenario
        /// </summary>
        /// <param name="units">Key is event id to units (string) mapping</param>
        public void SetEventValueUnits(Dictionary<String, String> units)
        {
            sessionTranslationData.SetEventValueUnits(units);
        }
        /// <summary>
        /// Adds a custom unit for an event value to the session.
        /// </summary>
        /// <param name="eventId">The event id</param>
        /// <param name="unit">Should be units like mmHg.</param>
        public void AddCustomEventValueUnit(String eventId, String unit)
        {
            sessionTranslationData.AddCustomEventValueUnit(eventId, unit);
        }
        /// <summary>
        /// Load the resources from a scenario dir: comment scales, icons and translations
        /// </summary>
        public void LoadScenarioResourcesFromDir(string scenarioDir)
        {
            // load comments
            string file = Path.Combine(scenarioDir, "commentScale.txt");
            CommentScales.Clear();
            if (File.Exists(file))
            {
                string comments = File.ReadAllText(file);
                string[] commentSplit = comments.Split(';');
                for (int i = 0; i < commentSplit.Length / 2; i++)
                {
                    CommentScales.Add(commentSplit[i * 2], commentSplit[i * 2 + 1]);
                }
            }

            // load icons on disk
            images_.Clear();
            string iconsFolder = Path.Combine(scenarioDir, "Icons");
            if (Directory.Exists(iconsFolder))
            {
                // Load the images
                foreach (string iconFile in Directory.GetFiles(iconsFolder))
                {
                    if (File.Exists(iconFile))
                    {
                        try
                        {
                            MemoryStream stream = null;
                            using (var fs = File.OpenRead(iconFile))
                            {
                                stream = new MemoryStream();
                                stream.SetLength(fs.Length);
                                fs.Read(stream.GetBuffer(), 0, (int)fs.Length);
                            }

                            BitmapImage bi = new BitmapImage();
                            bi.BeginInit();
                            bi.StreamSource = stream;
                            bi.EndInit();
                            images_[Path.GetFileName(iconFile)] = bi;
                        }
                        catch
                        {
                        }
                    }
                }
            }

            sessionTranslationData.Clear();
            string[] files = System.IO.Directory.GetFiles(scenarioDir, "*", SearchOption.AllDirectories); // scenario

            List<String> evtStdFiles = UnifiedTranslation.SessionTranslationData.FindEventStandardFiles(files);
            foreach (String evtStdFile in evtStdFiles)
            {
                if (File.Exists(evtStdFile))
                {
                    MemoryStream            fin;
                    using (var fs = File.OpenRead(evtStdFile))
                    {
                        fin = new MemoryStream();
                        fin.SetLength(fs.Length);
                        fs.Read(fin.GetBuffer(), 0, (int)fs.Length);
                    }

                    sessionTranslationData.AddEventStandardFromStream(evtStdFile, fin);

                    List<String> evtStdTranslationFiles = UnifiedTranslation.SessionTranslationData.FindEventStandardTranslations(files, evtStdFile);
                    foreach (String evtStdTranslationFile in evtStdTranslationFiles)
                    {
                        if (File.Exists(evtStdTranslationFile))
                        {
                            MemoryStream            input;
                            using (var fs = File.OpenRead(evtStdTranslationFile))
                            {
                                input = new MemoryStream();
                                input.SetLength(fs.Length);
                                fs.Read(input.GetBuffer(), 0, (int)fs.Length);
                            }

                            sessionTranslationData.AddEventStandardTranslationResource(evtStdTranslationFile, input);
                        }
                    }
                }
            }

            // get a lists of everything else (no need to deal with locales separately)
            List<String> transFiles = UnifiedTranslation.SessionTranslationData.FindTranslationFiles(files);
            foreach (String transFile in transFiles)
            {
                if (File.Exists(transFile))
                {
                    MemoryStream            input;
                    using (var fs = File.OpenRead(transFile))
                    {
                        input = new MemoryStream();
                        input.SetLength(fs.Length);
                        fs.Read(input.GetBuffer(), 0, (int)fs.Length);
                    }

                    sessionTranslationData.AddTranslationResource(transFile, input);
                }                
            }
            NotifyPropertyChanged("Resources");
        }
    }

}
