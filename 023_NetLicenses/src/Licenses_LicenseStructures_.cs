/*
 * Defines the result codes and package ids exchanged with the native license library, and the
 * record that describes one stored key as returned by the key listing.
 */
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace NetLicenses
{
	/// <summary>
	/// Values are not contiguous, and each listed member has its own text in returnCodeToString().
	/// </summary>
	public enum ReturnCode : int
	{
		Rejected = 22,
		Unreachable = 21,
		SignatureBad = 15,
		UnknownMacro = 14,
		Program = 7,
		Host = 5,
		Expiration = 4,
		KeyInUse = 1,
		Ok = 0,
		Server = 8
	}
	/// <summary>
	/// Several values carry two names: 320 is named twice, and every id from 250 to 299 that has a
	/// descriptive name also has a numbered scenario name. Code writes ids as ints, as
	/// getFormattedLicenseString() does, because ToString() on an aliased value may return either
	/// name.
	/// </summary>
	public enum Package : int
	{
		/// <summary>
		/// Lies outside every id range used below.
		/// </summary>
		Unknown = -1,

		ZalrevelPatientMonitor					= 300,
		ResusciAnneWirelessSkillReporter		= 320,
		ResusciAnneWirelessSkillReporter_320	= 320,
		ACLSVol1PatientCases					= 290,
        SimManEssentialBleeding					= 265, 

		SimManEssential							= 263, 
		TraumaPatientCases						= 260,
        EmergencyPatientCases					= 257, 
        NLNVol2PatientCases						= 256,
        NLNVol1PatientCases						= 255, 
        AllInOnescenarioAndPatientCaseProducts	= 254,
        EmergencyPreparednessScenarios			= 253,
        NLNVol1Scenarios						= 252,
        ACLSVol1Scenarios						= 251,
        NLNVol2Scenarios						= 250,

		SimMan3Scenario_299 = 299,
		SimMan3Scenario_298 = 298,
        SimMan3Scenario_297 = 297,
        SimMan3Scenario_296 = 296,
        SimMan3Scenario_295 = 295,
        SimMan3Scenario_294 = 294,
        SimMan3Scenario_293 = 293,
        SimMan3Scenario_292 = 292,
        SimMan3Scenario_291 = 291,
        SimMan3Scenario_290 = 290,

        SimMan3Scenario_289 = 289,
        SimMan3Scenario_288 = 288,
        SimMan3Scenario_287 = 287,
        SimMan3Scenario_286 = 286,
        SimMan3Scenario_285 = 285,
        SimMan3Scenario_284 = 284,
        SimMan3Scenario_283 = 283,
        SimMan3Scenario_282 = 282,
        SimMan3Scenario_281 = 281,
        SimMan3Scenario_280 = 280,

        SimMan3Scenario_279 = 279,
        SimMan3Scenario_278 = 278,
        SimMan3Scenario_277 = 277,
        SimMan3Scenario_276 = 276,
        SimMan3Scenario_275 = 275,
        SimMan3Scenario_274 = 274,
        SimMan3Scenario_273 = 273,
        SimMan3Scenario_272 = 272,
        SimMan3Scenario_271 = 271,
        SimMan3Scenario_270 = 270,

        SimMan3Scenario_269 = 269,
        SimMan3Scenario_268 = 268,
        SimMan3Scenario_267 = 267,
        SimMan3Scenario_266 = 266,
        SimMan3Scenario_265 = 265,
        SimMan3Scenario_264 = 264,
        SimMan3Scenario_263 = 263,
        SimMan3Scenario_262 = 262,
        SimMan3Scenario_261 = 261,
        SimMan3Scenario_260 = 260,

        SimMan3Scenario_259 = 259,
        SimMan3Scenario_258 = 258,
        SimMan3Scenario_257 = 257,
        SimMan3Scenario_256 = 256,
        SimMan3Scenario_255 = 255,
        SimMan3Scenario_254 = 254,
        SimMan3Scenario_253 = 253,
        SimMan3Scenario_252 = 252,
        SimMan3Scenario_251 = 251,
        SimMan3Scenario_250 = 250,

		/// <summary>
		/// 951 is the id that addHiddenPackagesIfNeeded() checks when deciding which hidden
		/// scenarios to add.
		/// </summary>
		Support = 950,
		SimManStandard = 951,
		Devel = 18
	}

	/// <summary>
	/// Sequential layout keeps the fields in declared order for marshalling, so reordering them
	/// changes the layout.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct LicenseInfo
	{
		public Package		packageId;
		public string key;
		public bool				activated;
		public int				year;
		public int				month;
		public int				day;
		/// <summary>
		/// acquirablePackages() keeps a key only when this is zero or more and validMachine and
		/// activated are true and deleted is false.
		/// </summary>
		public int				daysRemaining;
		public bool				validMachine;
		public bool				deleted;
		public ushort			machineId;
	}
}
