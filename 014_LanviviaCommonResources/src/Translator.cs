/*
 * Resolves UI strings, drug and patient text and images through several embedded resource
 * managers, falling back to the UnifiedTranslation service and then to the key itself.
 * registerLanguage sets the thread's UI culture and SelectedCulture. Locale, SpecificLocale and
 * every lookup without an explicit culture depend on these. Before it runs, SelectedCulture is the
 * default "en". The drug alias culture is kept separately in DrugAliasLocation. Windows-specific
 * helpers compare the system language with the chosen one and can send the user to regional
 * settings.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using UnifiedTranslation;

namespace LanviviaCommonResources
{
	public class Translator
	{


		#region Wow! Someone who is hard-coding the locale codes

		/// <summary>
		/// Translates against the calling thread's current UI culture, which registerLanguage sets.
		/// </summary>
		public static string gettextTranslate(string key, bool ignoreUnified=false)
		{
			return gettextTranslateSpecific(key, Thread.CurrentThread.CurrentUICulture, ignoreUnified);
		}

		/// <summary>
		/// Normalizes the key, then tries the GUI, misc, legacy drug and server resources in that
		/// order, keeping the first non-null hit. The legacy drug lookup tries the prefixes
		/// DrugName_, DrugCategory_ and AdminType_, then the bare key. UnifiedTranslation is
		/// consulted only when nothing was found or the hit equals the key, and only if
		/// ignoreUnified is false. An empty or null result falls back to the key, so unknown keys
		/// come back unchanged; only a null key returns null.
		/// </summary>
		public static string gettextTranslateSpecific(string key, CultureInfo culture, bool ignoreUnified=false)
		{
			const string ToBeTranslatedAlternative = "NOTE: These settings are only valid for physiological patient cases.";
			const string ToBeTranslatedAlternativeNotEng = "NOTE: This settings are only valid for physiological patient cases.";

			#region Catch various keys with typecasing, order, incorrect values etc.

			if (key == null)
				return null;

			// Keys naming the association together with a 2005 or 2010 guidelines year are
			// replaced by fixed resource keys. Other years leave the key untouched.
			if (key.Contains("American Heart Association"))
            {
				if (key.Contains("Guidelines 2005"))
					key = "AmericanHeartAssociation2005Guidlines";
				else if (key.Contains("Guidelines 2010"))
					key = "AmericanHeartAssociation2010Guidlines";
            }

			// A key ending with the note is split. For example, "Rate NOTE: These settings..."
			// translates "Rate " and the note separately and joins them with CRLF. The strict
			// length check stops the note alone from recursing forever.
			if (key.Length > ToBeTranslatedAlternative.Length && key.EndsWith(ToBeTranslatedAlternative))
				return gettextTranslateSpecific(key.Substring(0, key.Length-ToBeTranslatedAlternative.Length), culture, ignoreUnified) + "\r\n" +
					gettextTranslateSpecific(ToBeTranslatedAlternative, culture, ignoreUnified);

			// The same split, for the other wording of the note.
			if (key.Length > ToBeTranslatedAlternativeNotEng.Length && key.EndsWith(ToBeTranslatedAlternativeNotEng))
				return gettextTranslateSpecific(key.Substring(0, key.Length - ToBeTranslatedAlternativeNotEng.Length), culture, ignoreUnified) + "\r\n" +
					gettextTranslateSpecific(ToBeTranslatedAlternativeNotEng, culture, ignoreUnified);

			// MONITORFEATURES
			if (key.StartsWith("¤"))
				key = "Model_" + key.Substring(1);

			// Keys of three or more characters that start with a symbol whose first three UTF-8
			// bytes match the checked sequence get the same Model_ prefix as the ¤ marker above.
			if (key.Length>2 && System.Char.IsSymbol(key[0]))
			{
				var ts = Encoding.UTF8.GetBytes(key);
				if (ts[0] == 239 && ts[1] == 191 && ts[2] == 189) // fpr ε
					key = "Model_" + key.Substring(1);
			}

			// Case-insensitive lookup is switched on for these three managers on every call,
			// before they are queried.
			serverResource.IgnoreCase = true;
			miscRes.IgnoreCase = true;
			legacyDrug.IgnoreCase = true;

			#endregion

			// Try to read value as gui translation
			string value = guiResource.GetString(key, culture);

			if (value == null)
				value = miscRes.GetString(key, culture);

			// Try to read as drug translation
			if (value == null)
				value = legacyDrug.GetString("DrugName_" + key, culture);

			if (value == null)
				value = legacyDrug.GetString("DrugCategory_" + key, culture);

			if (value == null)
				value = legacyDrug.GetString("AdminType_" + key, culture);

			if (value == null)
				value = legacyDrug.GetString(key, culture);


			// This will be server string translation
			if (value == null)
				value = serverResource.GetString(key, culture);


			// Get translation from services framework
			if ((value == null || value == key) && !ignoreUnified)
				value = UnifiedTranslation.Translator.Translate(key);
			else if (culture.TwoLetterISOLanguageName == "zu" && !string.IsNullOrEmpty(value))
				value = "!" + value;

			// The "!" prefix above is added only for culture zu, and only when a resource value
			// was kept rather than passed to UnifiedTranslation. Empty results from any source
			// fall back to the key here.
			if (value == null || value == "")
				value = key;
			
			return value;
		}

        protected static void storeMissingTranslation(string key)
        {
        }

		#endregion

		#region "Public" methods

		public static string responseValueTranslate(string responseId, string value)
		{
			return UnifiedTranslation.Translator.TranslateResponseValue(responseId, value);
		}
	
		public static string responseMappingEnumTranslate(string responseId, string mappingEnum)
		{
			return UnifiedTranslation.Translator.TranslateResponseMappingEnum(responseId, mappingEnum);
		}

		public static string patientNameTranslate(string name)
		{
			return UnifiedTranslation.Translator.TranslatePatientName(name);
		}

		public static string patientNameByIdTranslate(string id)
		{
			return UnifiedTranslation.Translator.TranslatePatientNameById(id);
		}

		/// <summary>
		/// A localized server entry for the current UI culture is returned unchanged. Only
		/// descriptions missing from that resource go to UnifiedTranslation.
		/// </summary>
		public static string patientShortDescriptionTranslate(string description)
		{
			string value = serverResource.GetString(description);
			if (value != null)
				return value;	// don't touch localized entries
			return UnifiedTranslation.Translator.TranslatePatientShortDescription(description);
		}

		/// <summary>
		/// Follows the same rule as patientShortDescriptionTranslate, for group names.
		/// </summary>
		public static string patientGroupTranslate(string group)
		{
			string value = serverResource.GetString(group);
			if (value != null)
				return value;	// don't touch localized entries
			return UnifiedTranslation.Translator.TranslatePatientGroup(group);
		}

		public static string patientIntroductionTranslate(string id)
		{
			return UnifiedTranslation.Translator.TranslatePatientIntroduction(id);
		}

		public static string patientGeneralLearningObjectivesTranslate(string id)
		{
			return UnifiedTranslation.Translator.TranslatePatientGeneralLearningObjectives(id);
		}

		public static string patientSpecificLearningObjectivesTranslate(string id)
		{
			return UnifiedTranslation.Translator.TranslatePatientSpecificLearningObjectives(id);
		}

		/// <summary>
		/// Unlike gettextTranslate, this returns null when no AdminType_ entry exists; there is no
		/// fallback to the route name.
		/// </summary>
		public static string drugAdminTypeTranslate(string drugRoute)
		{
			return legacyDrug.GetString("AdminType_" + drugRoute);
		}

		public static string drugCategoryTranslate(string drugCategory)
		{
			return legacyDrug.GetString("DrugCategory_"+drugCategory);
		}

		/// <summary>
		/// Looks the key up directly as an image name, then through routeToImage. For example,
		/// "ENDOTRACHEAL" resolves to "RouteOralButton". Returns null when neither lookup finds an
		/// image.
		/// </summary>
		public static Image drugImageTranslate(string key)
		{
			string value = key;
			Image image = (Image) drugImageResource.GetObject(value);
			if (image == null && routeToImage.ContainsKey(key))
				image = (Image) drugImageResource.GetObject(routeToImage[key]);
			if (image == null)
				storeMissingTranslation(key);
			return image;
		}

		/// <summary>
		/// Uses the same two-step lookup via guiToImage. For example, "Venturi 28% mask" maps to
		/// "MaskVenturi.Image".
		/// </summary>
		public static Image guiImageTranslate(string key)
		{
			string value = key;
			Image image = (Image) guiImages.GetObject(value);
			if (image == null && guiToImage.ContainsKey(key))
			{
				value = guiToImage[key];
				image = (Image) guiImages.GetObject(value);
			}
			if (image == null)
				storeMissingTranslation(key);
			return image;
		}

		/// <summary>
		/// Names with the Zalrevel.Drug prefix go straight to UnifiedTranslation; anything else
		/// runs through the full gettextTranslate chain.
		/// </summary>
		public static string drugNameTranslate(string drugName)
		{
			if (drugName.StartsWith("Zalrevel.Drug"))
				return UnifiedTranslation.Translator.TranslateDrugName(drugName);
			else
				return gettextTranslate(drugName);

		}

		public static string drugStringTranslate(string drugString)
		{
			return UnifiedTranslation.Translator.TranslateDrug(drugString);
		}


        /// <summary>
        /// These managers are created once with the class. gettextTranslateSpecific turns on
        /// IgnoreCase for the server, misc and legacy drug managers.
        /// </summary>
        static ResourceManager serverResource = ServerStringTranslations.ResourceManager;
        static ResourceManager miscRes = MiscResources.ResourceManager;
        static ResourceManager drugImageResource = DrugImageResources.ResourceManager;
        static ResourceManager guiResource = GUITranslations.ResourceManager;
        static ResourceManager guiImages = GUIImages.ResourceManager;
        static ResourceManager legacyDrug = LegacyDrugResources.ResourceManager;

		/// <summary>
		/// A missing name is returned as itself. In both cases, each backslash followed by n
		/// becomes Environment.NewLine, and each backslash followed by t becomes a tab.
		/// </summary>
		public static string serverStringTranslate(string name)
		{
			string value = serverResource.GetString(name);
			if (value == null)
			{
				storeMissingTranslation(name);
				value = name;
			}
			return value.Replace("\\n", Environment.NewLine).Replace("\\t", "\t");
		}

		/// <summary>
		/// Round-trips the string through ASCII encoding, which substitutes '?' for characters
		/// outside ASCII. For example, "café" comes back as "caf?" and fails the comparison, while
		/// a plain ASCII string returns true.
		/// </summary>
		public static bool isAscii(string testString)
		{
			Encoding ascii = Encoding.ASCII;
			byte[] encodedBytes = ascii.GetBytes(testString);
			char[] asciiChars = new char[ascii.GetCharCount(encodedBytes, 0, encodedBytes.Length)];

			ascii.GetChars(encodedBytes, 0, encodedBytes.Length, asciiChars, 0);
			string asciiString = new string(asciiChars);

			return asciiString == testString;
		}

		/// <summary>
		/// Takes the text after the first argument starting with lang=, in any letter case. For
		/// example, "LANG=zh" gives "zh", which registerLanguage turns into "zh-CN". Without such
		/// an argument the registry setting is used, and null means "en". An empty registry string
		/// passes through, so registerLanguage reuses the last registered language.
		/// </summary>
		public static string setCultureInfoFromStartArgs(string[] args, string registryLanguageSetting = "en")
		{
			string lang = "";

			foreach (string arg in args)
			{
				if (arg.ToLower().StartsWith("lang="))
				{
					lang = arg.Substring(5);
					LanguageSetThroughCommandLine = true;
					break;
				}
			}
			if (lang == "")
			{
				lang = registryLanguageSetting;
				if (registryLanguageSetting == null)
					lang = "en";		// not specified, use default
			}
			return registerLanguage(lang);
		}

		/// <summary>
		/// Empty or null input reuses the last registered name. The name is lowercased and two
		/// aliases are normalized: "us" and "en-us" become "en-us", and "zh" and "zh-cn" become
		/// "zh-CN", so "ZH" ends as "zh-CN". If building the culture throws, the thread's current
		/// UI culture is kept, but the requested name is still stored and returned.
		/// </summary>
		public static string registerLanguage(string languageToUse)
		{
			try
			{
				if (languageToUse == null || languageToUse == "")
					languageToUse = lastRegisteredLanguage;

				languageToUse = languageToUse.ToLower();
				switch (languageToUse)
				{
					case "us":
					case "en-us":
						languageToUse = "en-us";
						break;
					case "zh":
					case "zh-cn":
						languageToUse = "zh-CN";
						break;
				}

				lastRegisteredLanguage = languageToUse;
				Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(languageToUse);
			}
			catch (Exception)
			{
				Thread.CurrentThread.CurrentUICulture = CultureInfo.CurrentUICulture;
			}

			// The drug alias culture follows only the first registration. Later language changes
			// leave it alone unless SetDrugCulture is called.
			if (DrugAliasLocation == null)
				DrugAliasLocation = Thread.CurrentThread.CurrentUICulture;

			Console.WriteLine("Locale: " + Locale);
			// Locale and SpecificLocale read SelectedCulture, so this keeps them in step with the
			// thread culture.
			Translator.SelectedCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
			return languageToUse;
		}

		/// <summary>
		/// Matching on appSetting ignores case. "current" uses the registry language, or
		/// SpecificLocale when that is null or empty. "install" uses the OS installed UI culture.
		/// Any other string is taken as a culture name and throws if invalid. A null appSetting
		/// falls back to SpecificLocale.
		/// </summary>
		public static void SetDrugCulture(string appSetting, string registrySetting)
		{
			if (appSetting != null)
			{
				switch (appSetting.ToLower())
				{
					case "current":
						string lang = registrySetting;

						if (lang == "" || lang == null)
							lang = SpecificLocale;

						DrugAliasLocation = new System.Globalization.CultureInfo(lang);
						break;
					case "install":
						DrugAliasLocation = System.Globalization.CultureInfo.InstalledUICulture;
						break;
					default:
						DrugAliasLocation = new System.Globalization.CultureInfo(appSetting);
						break;
				}
			}
			else
			{
				string lang = SpecificLocale;
				DrugAliasLocation = new System.Globalization.CultureInfo(lang);
			}
		}

		#endregion

		#region Locale
		static string lastRegisteredLanguage = "";
		
		/// <summary>
		/// The two-letter lowercase language of SelectedCulture, such as "zh" for zh-CN. It is used
		/// to build localized legal link names.
		/// </summary>
		public static string Locale
		{
			get
			{
				return SelectedCulture.TwoLetterISOLanguageName.ToLower();
			}
		}

		/// <summary>
		/// The full culture name, such as "zh-CN".
		/// </summary>
		public static string SpecificLocale
		{
			get
			{
				return SelectedCulture.Name;
			}
		}
			
		public static CultureInfo DrugAliasLocation { get; set; }	// This is used to find drug alias.

		#region System locale
		[DllImport("kernel32.dll")]
		private static extern ushort GetSystemDefaultLangID();

		/// <summary>
		/// Maps the system default language ID to zh, ja or ko; any other ID gives en.
		/// </summary>
		public static string GetSystemLocale()
		{
			ushort langid = GetSystemDefaultLangID();
			String locale = "en"; // english by default

			switch (langid)
			{
				case 1028:	//0x0404
				case 2052:	//0x0804
					locale = "zh";
					break;
				case 1041:	//0x0411
					locale = "ja";
					break;
				case 1042:	//0x0412
					locale = "ko";
					break;
				default:
					locale = "en";
					break;
			}
			return locale;            
		}

		/// <summary>
		/// Does what you'd expect. Shows a message box with "Regional and Language Settings" as an option.
		/// </summary>
		public static bool QueryAboutChangingSystemLocale(string gcLocale, Form parentForm = null)
		{
			ushort langid = GetSystemDefaultLangID();
			String systemLocale = "en"; // english by default

			switch (langid)
			{
				case 1028:	//0x0404
				case 2052:	//0x0804
					systemLocale = "zh";
					break;
				case 1041:	//0x0411
					systemLocale = "ja";
					break;
				case 1042:	//0x0412
					systemLocale = "ko";
					break;
				default:
					systemLocale = "en";
					break;
			}

			// Registers gcLocale first, so Locale reflects it in the comparison below.
			registerLanguage(gcLocale);
			// The prompt appears only when the chosen language differs from the system's and is
			// ja, ko or zh. For example, system en with gcLocale ja prompts, while system zh with
			// gcLocale zh, or any en choice, does not.
			if (!(systemLocale == Locale))
			{
				if (Locale == "ja" || 
					Locale == "ko" || 
					Locale.StartsWith("zh"))
				{

                    if (Locale != "zu")
                    {
                        MessageBoxWithCheckbox mbc = new MessageBoxWithCheckbox(parentForm, "QueryAboutChangingSystemLocale");
                        mbc.set(gettextTranslate("QueryAboutChangingSystemLocaleTitle"),
                            gettextTranslate("QueryAboutChangingSystemLocaleText"),
                            gettextTranslate("QuitAndChangeLocale"),
                            gettextTranslate("UseEnglishInstead"),
                            gettextTranslate("RememberSettingTest"),
                            SystemIcons.Exclamation);

                        // OK opens Windows regional settings via control.exe and ends the process
                        // with exit code 1. Any other result falls through to return false,
                        // leaving the chosen language registered.
                        if (mbc.showMeModal() == DialogResult.OK )
                        {
                            string rundllpath = Environment.SystemDirectory + @"\control.exe";
                            Process.Start(rundllpath, "intl.cpl,,3");

                            Environment.Exit(1);
                            return true;
                        }
                    }
				}
			}
			return false;
		}

        public static void ClearQueryAboutChangingSystemLocaleMessageSaved()
        {
            MessageBoxWithCheckbox.clearAllRegKeys();
        }
		#endregion
		#region Translation data
        /// <summary>
        /// Maps drug route codes to image resource names for drugImageTranslate. Several routes
        /// share one image; for example, all three bolus variants use RouteIVBolusButton.
        /// </summary>
        protected static Dictionary<string, string> routeToImage = new Dictionary<string, string>() {
            { "ORAL", "RouteOralButton"},
            { "GASTRIC_TUBE", "RouteGastricButton"},
            { "BOLUS", "RouteIVBolusButton"},
            { "MEDICINE_INFUSION", "RouteIVDripButton"},
            { "RECTAL", "RouteRectalButton"},
            { "INTRAMUSCULAR", "RouteIMuscularButton"},
            { "ENDOTRACHEAL", "RouteOralButton"},
            { "AUTO_INJECTION", "RouteAutoInjectorButton"},
            { "NEBULIZED", "RouteNebulizedButton"},
            { "BOLUS_ALTERNATE_CONCENTRATION", "RouteIVBolusButton"},
            { "SUBCUTAN", "RouteSubcutaneousButton"},
            { "FLUID", "RouteDrinkButton"},
			{ "SPRAY", "RouteSprayButton" },
            { "DERMAL", "RouteDermalPaste"},
            { "BOLUS_LARGE", "RouteIVBolusButton"}
        };

        /// <summary>
        /// Maps GUI device names and events to image resource names for guiImageTranslate. All five
        /// Venturi mask percentages share MaskVenturi.Image.
        /// </summary>
        protected static Dictionary<string, string> guiToImage = new Dictionary<string,string>(){
            { "Endotracheal", "TubeEndotracheal.Image"},
            { "Combitube", "TubeCombitube.Image"},
            { "LMA", "TubeLMA.Image"},
            { "LMA Fastrach", "TubeLMAFastrach.Image"},
            { "Zalrevel.Event.Cricothyrotomy", "TubeCrico.Image"},
            { "Simple mask", "MaskNormal.Image"},
            { "Venturi 24% mask", "MaskVenturi.Image"},
            { "Venturi 28% mask", "MaskVenturi.Image"},
            { "Venturi 36% mask", "MaskVenturi.Image"},
            { "Venturi 40% mask", "MaskVenturi.Image"},
            { "Venturi 60% mask", "MaskVenturi.Image"},
            { "Partial rebreather mask", "MaskPartialRebreathing.Image"},
            { "Non-rebreathing mask", "MaskReservoir.Image"},
            { "Nebulizer mask", "MaskNebulizer.Image"},
            { "CPAP mask", "MaskCPAP.Image"},
            { "BiPAP", "MaskBiPAP.Image"},
            { "Nasal cannula", "MaskNasal.Image"},
            { "Mouth to mouth", "MaskMouthToMouth.Image"},
            { "Pocket mask", "MaskPocketmask.Image"},
            { "Bag valve mask", "MaskBag.Image"},
            { "Zalrevel.Event.Extubate", "TubeNoTube.Image"},
            { "Zalrevel.Event.Remove oxygen device", "MaskNoMask.Image"}
        };
		#endregion


		/// <summary>
		/// Set by setCultureInfoFromStartArgs when it finds a lang= argument.
		/// </summary>
		public static bool LanguageSetThroughCommandLine = false;
		public static bool IsBridgeEnabled = false;

		/// <summary>
		/// Defaults to "en", so Locale and SpecificLocale return values before registerLanguage
		/// runs.
		/// </summary>
		public static CultureInfo SelectedCulture = new CultureInfo("en");	// You should normally not set this directly, use registerLanguage() instead
		#endregion

        #region Dirty bridge stuff.

        public static void LanviviaCommonResourcesBridge_disableBridge()
        {
            IsBridgeEnabled = false;
        }

        public static void LanviviaCommonResourcesBridge_enableBridge()
        {
            IsBridgeEnabled = true;
        }

        #endregion


        protected static List<string> missingTranslations = null;

		/// <summary>
		/// Delegates to the SessionResources instance and returns whatever that call reports.
		/// </summary>
		public static bool translatePatientFile(string fileIn, string fileOut)
		{
			return SessionResources.Get().TranslatePatientFile(fileIn, fileOut);
		}
	}
}
