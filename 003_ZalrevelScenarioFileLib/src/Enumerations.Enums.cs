/*
 * Declares the fixed value sets of the scenario-file library as nested enums, and converts three
 * of them (SexEnum, AntennaEnum, CtgPatternEnum) to and from text. Each ToString converter maps a
 * member to a string spelled exactly like the member name. Each FromString converter passes the
 * input through WhitespaceUtils.Collapse and then does an exact, case-sensitive match, raising
 * LtInvalidValueException for anything else. The *Names methods walk Enum.GetValues and send each
 * value through the matching ToString converter, so they only return strings that converter
 * produces. Every method is static, shares no state and builds a new collection per call.
 */
using System;
using LiquidTechnologies.Runtime.Net40;

namespace Zalrevel.ScenarioFileLib
{
	public partial class Enumerations
	{
		/// <summary>
		/// YEAR is 0 and MINUTE is 5; as with every enum here, default(AgeUnitEnum) is the first
		/// member, YEAR.
		/// </summary>
		public enum AgeUnitEnum
		{
			YEAR,
			MONTH,
			WEEK,
			DAY,
			HOUR,
			MINUTE,
		}

		/// <summary>
		/// Holds 247 members numbered 0 through 246 in listed order, and AllResponsesEnumNames
		/// yields one string per member in that order. Many names end in a suffix such as _Percent
		/// or _mmHg, or come with TrendMin and TrendMax siblings; those suffixes are part of the
		/// name only, and the enum stores no unit or range.
		/// </summary>
		public enum AllResponsesEnum
		{
			ZalrevelResponseAGTinAGT_Percent,
			ZalrevelResponseAGTetAGT_Percent,
			ZalrevelResponseAGTinAGTetAGTTrendMin_Percent,
			ZalrevelResponseAGTinAGTetAGTTrendMax_Percent,
			/// <summary>
			/// Worked number: this is the fifth member, so its value is 4; adding one member
			/// anywhere above it would make it 5.
			/// </summary>
			ZalrevelResponseAirwayAirFlowBlocked,
			ZalrevelResponseAirwayLungResistanceRight_Percent,
			ZalrevelResponseAirwayLungResistanceLeft_Percent,
			ZalrevelResponseAirwayLungCompliance_Percent,
			ZalrevelResponseAirwayLungComplianceRight_Percent,
			ZalrevelResponseAirwayLungComplianceLeft_Percent,
			ZalrevelResponseAirwayStomachDistension,
			/// <summary>
			/// The Ver2 members are distinct values, not aliases: StomachDistension is 10 and
			/// StomachDistentionVer2 is 11, so code that checks one does not match the other.
			/// </summary>
			ZalrevelResponseAirwayStomachDistentionVer2,
			ZalrevelResponseAirwayTongueFallback,
			ZalrevelResponseAirwayTongueEdema_Percent,
			ZalrevelResponseAirwayPneumothoraxRight,
			ZalrevelResponseAirwayPneumothoraxLeft,
			ZalrevelResponseAirwayPneumothoraxRightVer2,
			ZalrevelResponseAirwayPneumothoraxLeftVer2,
			ZalrevelResponseAirwayLaryngospasm,
			ZalrevelResponseAirwayPharyngealObstruction,
			ZalrevelResponseAirwayDecreasedCervicalMotion,
			ZalrevelResponseAirwayTrismus,
			ZalrevelResponseAirwayFBAO,
			ZalrevelResponseAuscultationHeartPresetName,
			ZalrevelResponseAuscultationHeartWhole,
			ZalrevelResponseAuscultationHeartWholeVolume_Percent,
			ZalrevelResponseAuscultationHeartAortic,
			ZalrevelResponseAuscultationHeartAorticVolume_Percent,
			ZalrevelResponseAuscultationHeartPulmonary,
			ZalrevelResponseAuscultationHeartPulmonaryVolume_Percent,
			ZalrevelResponseAuscultationHeartTricuspid,
			ZalrevelResponseAuscultationHeartTricuspidVolume_Percent,
			ZalrevelResponseAuscultationHeartMitral,
			ZalrevelResponseAuscultationHeartMitralVolume_Percent,
			ZalrevelResponseAuscultationLungLeftPresetName,
			ZalrevelResponseAuscultationLungLeftWhole,
			ZalrevelResponseAuscultationLungLeftWholeVolume_Percent,
			ZalrevelResponseAuscultationLungLeftAnteriorUpper,
			ZalrevelResponseAuscultationLungLeftAnteriorUpperVolume_Percent,
			ZalrevelResponseAuscultationLungLeftAnteriorLower,
			ZalrevelResponseAuscultationLungLeftAnteriorLowerVolume_Percent,
			ZalrevelResponseAuscultationLungLeftPosteriorUpper,
			ZalrevelResponseAuscultationLungLeftPosteriorUpperVolume_Percent,
			ZalrevelResponseAuscultationLungLeftPosteriorLower,
			ZalrevelResponseAuscultationLungLeftPosteriorLowerVolume_Percent,
			ZalrevelResponseAuscultationLungRightPresetName,
			ZalrevelResponseAuscultationLungRightWhole,
			ZalrevelResponseAuscultationLungRightWholeVolume_Percent,
			ZalrevelResponseAuscultationLungRightAnteriorUpper,
			ZalrevelResponseAuscultationLungRightAnteriorUpperVolume_Percent,
			ZalrevelResponseAuscultationLungRightAnteriorMiddle,
			ZalrevelResponseAuscultationLungRightAnteriorMiddleVolume_Percent,
			ZalrevelResponseAuscultationLungRightAnteriorLower,
			ZalrevelResponseAuscultationLungRightAnteriorLowerVolume_Percent,
			ZalrevelResponseAuscultationLungRightPosteriorUpper,
			ZalrevelResponseAuscultationLungRightPosteriorUpperVolume_Percent,
			ZalrevelResponseAuscultationLungRightPosteriorLower,
			ZalrevelResponseAuscultationLungRightPosteriorLowerVolume_Percent,
			ZalrevelResponseAuscultationBowelPresetName,
			ZalrevelResponseAuscultationBowelWhole,
			ZalrevelResponseAuscultationBowelWholeVolume_Percent,
			ZalrevelResponseBleedingUpperPortEnabled,
			ZalrevelResponseBleedingUpperPortRate_Percent,
			ZalrevelResponseBleedingUpperPortIsVenous,
			ZalrevelResponseBleedingUpperPortBleedingType,
			ZalrevelResponseBleedingLowerPortEnabled,
			ZalrevelResponseBleedingLowerPortRate_Percent,
			ZalrevelResponseBleedingLowerPortIsVenous,
			ZalrevelResponseBleedingLowerPortBleedingType,
			ZalrevelResponseBloodPressureSystolic_mmHg,
			ZalrevelResponseBloodPressureSystolicTrendMin_mmHg,
			ZalrevelResponseBloodPressureSystolicTrendMax_mmHg,
			ZalrevelResponseBloodPressureDiastolic_mmHg,
			ZalrevelResponseBloodPressureDiastolicTrendMin_mmHg,
			ZalrevelResponseBloodPressureDiastolicTrendMax_mmHg,
			ZalrevelResponseBloodPressureKorotkoffVolume,
			ZalrevelResponseBloodPressureAuscultationGap,
			ZalrevelResponseBloodPressureFlatLine,
			ZalrevelResponseCardiacOutputValue_LiterPerMinute,
			ZalrevelResponseCardiacOutputValueTrendMin_LiterPerMinute,
			ZalrevelResponseCardiacOutputValueTrendMax_LiterPerMinute,
			ZalrevelResponseConvulsionsType,
			ZalrevelResponseMuscleToneType,
			ZalrevelResponseSeizureIntensity_Percent,
			ZalrevelResponseTorsoMotion_Percent,
			ZalrevelResponseCVPValue_mmHg,
			ZalrevelResponseCVPValueTrendMin_mmHg,
			ZalrevelResponseCVPValueTrendMax_mmHg,
			ZalrevelResponseCVPFlatLine,
			ZalrevelResponseEcgBasicRhythm,
			ZalrevelResponseEcgExtrasystole,
			ZalrevelResponseEcgExtrasystoleFrequency,
			ZalrevelResponseEcgHeartRate_bpm,
			ZalrevelResponseEcgHeartRateTrendMin_bpm,
			ZalrevelResponseEcgHeartRateTrendMax_bpm,
			ZalrevelResponseEcgSeverity,
			ZalrevelResponseEcgPEA,
			ZalrevelResponseEcgMuscularArtefacts,
			ZalrevelResponseEcgElectricalArtefacts,
			ZalrevelResponseEcgPacingRate_bpm,
			ZalrevelResponseEcgPulse_bpm,
			ZalrevelResponseetCO2Value_mmHg,
			ZalrevelResponseetCO2ValueTrendMin_mmHg,
			ZalrevelResponseetCO2ValueTrendMax_mmHg,
			ZalrevelResponseetCO2FlatLine,
			ZalrevelResponseetCO2ExpirationSlope_Percent,
			ZalrevelResponseetCO2InspirationSlope_Percent,
			ZalrevelResponseinCO2Value_mmHg,
			ZalrevelResponseEyesPupilSizeRight,
			ZalrevelResponseEyesPupilSizeLeft,
			ZalrevelResponseEyesEyelidStatus,
			ZalrevelResponseEyesBlinkRate,
			ZalrevelResponseEyesLightSensitivity,
			ZalrevelResponseFontanelleIsFull,
			ZalrevelResponseICP_mmHg,
			ZalrevelResponseICPTrendMin_mmHg,
			ZalrevelResponseICPTrendMax_mmHg,
			ZalrevelResponseN2OinN2O_Percent,
			ZalrevelResponseN2OetN2O_Percent,
			ZalrevelResponseN2OinN2OetN2OTrendMin_Percent,
			ZalrevelResponseN2OinN2OetN2OTrendMax_Percent,
			ZalrevelResponseO2inO2_Percent,
			ZalrevelResponseO2etO2_Percent,
			ZalrevelResponseO2inO2etO2TrendMin_Percent,
			ZalrevelResponseO2inO2etO2TrendMax_Percent,
			ZalrevelResponsePacingEnabled,
			ZalrevelResponsePacingThreshold_mA,
			ZalrevelResponsePAPSystolic_mmHg,
			ZalrevelResponsePAPSystolicTrendMin_mmHg,
			ZalrevelResponsePAPSystolicTrendMax_mmHg,
			ZalrevelResponsePAPDiastolic_mmHg,
			ZalrevelResponsePAPDiastolicTrendMin_mmHg,
			ZalrevelResponsePAPDiastolicTrendMax_mmHg,
			ZalrevelResponsePAPWedge_mmHg,
			ZalrevelResponsePAPWedgeTrendMin_mmHg,
			ZalrevelResponsePAPWedgeTrendMax_mmHg,
			ZalrevelResponsePAPFlatLine,
			ZalrevelResponsePerfusionStop,
			ZalrevelResponsepH,
			ZalrevelResponsepHTrendMin,
			ZalrevelResponsepHTrendMax,
			ZalrevelResponsePTC,
			ZalrevelResponsePTCTrendMin,
			ZalrevelResponsePTCTrendMax,
			ZalrevelResponsePulsesSilence,
			ZalrevelResponsePulsesEnablePulseRules,
			ZalrevelResponsePulsesCentral,
			ZalrevelResponsePulsesCentralLimited,
			ZalrevelResponsePulsesRightLeg,
			ZalrevelResponsePulsesRightLegLimited,
			ZalrevelResponsePulsesLeftLeg,
			ZalrevelResponsePulsesLeftLegLimited,
			ZalrevelResponsePulsesRightFoot,
			ZalrevelResponsePulsesRightFootLimited,
			ZalrevelResponsePulsesLeftFoot,
			ZalrevelResponsePulsesLeftFootLimited,
			ZalrevelResponsePulsesRightArm,
			ZalrevelResponsePulsesRightArmLimited,
			ZalrevelResponsePulsesLeftArm,
			ZalrevelResponsePulsesLeftArmLimited,
			ZalrevelResponsePulsesRightHand,
			ZalrevelResponsePulsesRightHandLimited,
			ZalrevelResponsePulsesLeftHand,
			ZalrevelResponsePulsesLeftHandLimited,
			ZalrevelResponsePulsesFemoral,
			ZalrevelResponsePulsesFemoralLimited,
			ZalrevelResponsePulsesNeck,
			ZalrevelResponsePulsesNeckLimited,
			ZalrevelResponseRespirationawRR_BreathsPerMinute,
			ZalrevelResponseRespirationRR_BreathsPerMinute,
			ZalrevelResponseRespirationRRTrendMin_BreathsPerMinute,
			ZalrevelResponseRespirationRRTrendMax_BreathsPerMinute,
			ZalrevelResponseRespirationCO2Exhalation,
			ZalrevelResponseRespirationChestRise,
			ZalrevelResponseRespirationBreathingPattern,
			ZalrevelResponseScenarioPause,
			ZalrevelResponseScenarioStop,
			ZalrevelResponseSecretionsSweat,
			ZalrevelResponseSecretionsEars,
			ZalrevelResponseSecretionsEyes,
			ZalrevelResponseSecretionsNose,
			ZalrevelResponseSecretionsMouth,
			ZalrevelResponseSecretionsUrine,
			ZalrevelResponseSecretionsFroth,
			ZalrevelResponseShockThreshold_Joule,
			ZalrevelResponseSpO2Value_Percent,
			ZalrevelResponseSpO2ValueTrendMin_Percent,
			ZalrevelResponseSpO2ValueTrendMax_Percent,
			ZalrevelResponseSpO2CyanosisThreshold_Percent,
			ZalrevelResponseTempTBlood_Celcius,
			ZalrevelResponseTempTBloodTrendMin_Celcius,
			ZalrevelResponseTempTBloodTrendMax_Celcius,
			ZalrevelResponseTempTPeri_Celcius,
			ZalrevelResponseTempTPeriTrendMin_Celcius,
			ZalrevelResponseTempTPeriTrendMax_Celcius,
			ZalrevelResponseTOFCount,
			ZalrevelResponseTOFCountTrendMin,
			ZalrevelResponseTOFCountTrendMax,
			ZalrevelResponseTOFPercent,
			ZalrevelResponseTOFPercentTrendMin,
			ZalrevelResponseTOFPercentTrendMax,
			ZalrevelResponsePregnantContractionPhase,
			ZalrevelResponsePregnantIsDelivering,
			ZalrevelResponsePregnantPauseDelivering,
			ZalrevelResponsePregnantShoulderDystociaResolved,
			ZalrevelResponsePregnantDeliverInXContractions,
			ZalrevelResponsePregnantContinuousPushing,
			ZalrevelResponsePregnantForceFinalPush,
			ZalrevelResponsePregnantBoggyUterus,
			ZalrevelResponsePregnantUterusPressure_Percent,
			ZalrevelResponseCTGFHRPattern,
			ZalrevelResponseCTGUAPattern,
			ZalrevelResponseCTGBVPattern,
			ZalrevelResponseCTGCombinedPattern,
			ZalrevelResponseCTGFHRBaseline,
			ZalrevelResponseCTGFHRBaselineTrendMin,
			ZalrevelResponseCTGFHRBaselineTrendMax,
			ZalrevelResponseCTGFHROffset,
			ZalrevelResponseCTGFHRAcceleration,
			ZalrevelResponseCTGFHREarlyDeceleration,
			ZalrevelResponseCTGFHRLateDeceleration,
			ZalrevelResponseCTGFHRVariableDeceleration,
			ZalrevelResponseCTGFHRSynchedDeceleration,
			ZalrevelResponseCTGFHRSinusoid,
			ZalrevelResponseCTGFHRRate,
			ZalrevelResponseCTGBVLTVGain,
			ZalrevelResponseCTGBVLTVGainTrendMin,
			ZalrevelResponseCTGBVLTVGainTrendMax,
			ZalrevelResponseCTGBVLTVFreq,
			ZalrevelResponseCTGBVLTVFreqTrendMin,
			ZalrevelResponseCTGBVLTVFreqTrendMax,
			ZalrevelResponseCTGBVSTVGain,
			ZalrevelResponseCTGBVSTVGainTrendMin,
			ZalrevelResponseCTGBVSTVGainTrendMax,
			ZalrevelResponseCTGUAPressure,
			ZalrevelResponseCTGUABaseline,
			ZalrevelResponseCTGUAOffset,
			ZalrevelResponseCTGUAInterval,
			ZalrevelResponseCTGUAIntervalTrendMin,
			ZalrevelResponseCTGUAIntervalTrendMax,
			ZalrevelResponseCTGUADuration,
			ZalrevelResponseCTGUADurationTrendMin,
			ZalrevelResponseCTGUADurationTrendMax,
			ZalrevelResponseCTGUAContractionHeight,
			ZalrevelResponseConfigBirthingPosition,
			ZalrevelResponseConfigUpperPortBleeding,
			/// <summary>
			/// Last member, value 246; a member appended after this line leaves every existing
			/// number unchanged.
			/// </summary>
			ZalrevelResponseConfigLowerPortBleeding,
		}

		/// <summary>
		/// ARM is 0 and HEAD is 1; both are handled by AntennaEnumToString and
		/// AntennaEnumFromString further down.
		/// </summary>
		public enum AntennaEnum
		{
			ARM,
			HEAD,
		}

		/// <summary>
		/// SINUS is 0 and therefore the default for an unassigned field of this type.
		/// </summary>
		public enum BasicRhythmEnum
		{
			SINUS,
			SINUS_ISCHAEMIA,
			SINUS_POST_ISCHAEMIA,
			SINUS_AMI_INFERIOR,
			SINUS_AMI_ANTERIOR,
			SINUS_AMI_ANTERIOR_LATE,
			SINUS_LBBB,
			SINUS_RBBB,
			SINUS_HYPERTROPHIA,
			HYPER_KALEMIA,
			SINUS_WPW,
			SINUS_RIGHT_HYPERTROPHIA,
			SINUS_RIGHT_HYPERTROPHIA_STRESSED,
			SINUS_PROLONGED_QT,
			AV_BLOCK1,
			AV_BLOCK2I,
			AV_BLOCK2II,
			AV_BLOCK3,
			VENTRICULAR_STANDSTILL,
			SVT,
			WANDERING_PACEMAKER,
			A_FLUTTER,
			A_FIB,
			JUNCTIONAL_RHYTHM,
			ASYSTOLE_IDIOVENTRICULAR,
			VT,
			TORSADE_DE_POINT,
			VF,
			ASYSTOLE,
			PACER_VVI,
			PACER_DDD,
			PACER_VVI_MALE_FUNCTION,
		}

		/// <summary>
		/// UNSET is 0, so a field of this type that was never assigned reads as UNSET rather than
		/// as a real position; NO_POSITION is a separate explicit value, 1.
		/// </summary>
		public enum BirthingPositionEnum
		{
			UNSET,
			NO_POSITION,
			OCCIPUT_ANTERIOR,
			OCCIPUT_POSTERIOR,
			BREECH,
			SHOULDER_DYSTOCIA,
		}

		/// <summary>
		/// As with BirthingPositionEnum, UNSET is 0 and the default, while NO_BLEEDING is the
		/// explicit value 1.
		/// </summary>
		public enum BleedingConfigurationEnum
		{
			UNSET,
			NO_BLEEDING,
			BLEEDING,
		}

		public enum BleedingTypeEnum
		{
			VENOUS,
			ARTERIAL,
		}

		public enum BoggyUterusEnum
		{
			ATONIC,
			HOLD,
			TONIC,
		}

		public enum BowelSoundEnum
		{
			NORMAL,
			NORMAL_BOWEL_20_YEARS_OLD,
			NORMAL_BOWEL_60_YEARS_OLD,
			BORBORYGMUS,
			CROHNS_DISEASE,
			DIARRHEA,
			HYPERACTIVE,
			HYPERACTIVE_BOWEL_16_YEARS_OLD,
			HYPOACTIVE,
			HYPOACTIVE_BOWEL_CODEINE,
			HYPOACTIVE_BOWEL_POSTOP,
			HYPOACTIVE_BOWEL_PREOP,
			IRRITABLE_BOWEL_SYNDROME,
			ULCERATIVE_COLITIS,
			HYPOACTIVE_50_Sec,
			FETAL_NORMAL_140_BPM,
			FETAL_TACHY_200_BPM,
			FETAL_BRADY_100_BPM,
			FETAL_HEART,
			NO_SOUND,
		}

		public enum BreathingPatternEnum
		{
			NORMAL,
			RETRACTION,
			SEESAW,
		}

		public enum ChestRiseEnum
		{
			OFF,
			SHALLOW,
			NORMAL,
			DEEP,
			IRREGULAR,
		}

		public enum CompositeTypeEnum
		{
			CHECKBOX,
			CHECKBOX_NONE_ALLOWED,
			RADIOBUTTON,
			PREDEFINED,
		}

		/// <summary>
		/// Values run EQUAL 0, NOT_EQUAL 1, LESS 2, LESS_EQUAL 3, GREATER 4, GREATER_EQUAL 5.
		/// </summary>
		public enum ConditionOperatorEnum
		{
			EQUAL,
			NOT_EQUAL,
			LESS,
			LESS_EQUAL,
			GREATER,
			GREATER_EQUAL,
		}

		public enum ContractionPhaseEnum
		{
			RELAXED,
			CONTRACTING,
			CONTRACTED,
			RELAXING,
		}

		public enum ConvulsionTypeEnum
		{
			OFF,
			CLONIC,
			TONIC_CLONIC,
			ON,
		}

		public enum CorrectnessEnum
		{
			NOT_APPLICABLE,
			CORRECT,
			WRONG,
		}

		public enum CtgPatternEnum
		{
			FHR,
			BV,
			UA,
			COMBINED,
		}

		public enum DoseAdjustEnum
		{
			ADJUST_DIVIDEND,
			ADJUST_DIVISOR,
			ADJUST_DIVIDEND_PER_PATIENT_WEIGHT,
			ADJUST_DIVISOR_PER_PATIENT_WEIGHT,
		}

		public enum ExtraSystoleEnum
		{
			NONE,
			UNIFOCAL_PVC,
			COUPLED_PVC,
			PVC_R_ON_T,
			PAC_PJC,
		}

		public enum EyeBlinkRateEnum
		{
			OFF,
			INFREQUENTLY,
			NORMAL,
			FREQUENTLY,
			ONE_LEFT,
			ONE_RIGHT,
			ONE_BOTH,
		}

		public enum EyeLightSensitivityEnum
		{
			NONE,
			NORMAL,
			SLOW,
			RIGHT_DIRECT_ONLY_LEFT_NONE,
			RIGHT_NONE_LEFT_DIRECT_ONLY,
		}

		public enum EyePupilSizeEnum
		{
			SMALL,
			NORMAL,
			LARGE,
		}

		public enum EyelidStatusEnum
		{
			CLOSED,
			HALF_OPEN,
			WIDE_OPEN,
			RIGHT_OPEN_LEFT_CLOSED,
			RIGHT_CLOSED_LEFT_OPEN,
		}

		public enum FeedbackEnum
		{
			LOG_ONLY,
			POPUP_ONLY,
			LOG_AND_POPUP,
		}

		/// <summary>
		/// NO_SOUND is 16 here, but 19 in BowelSoundEnum and 10 in LungSoundEnum, so the shared
		/// name does not mean a shared number across the sound enums.
		/// </summary>
		public enum HeartSoundEnum
		{
			NORMAL,
			AORTIC_STENOSIS,
			AUSTIN_FLINT_MURMUR,
			FRICTION_RUB,
			MITRAL_VALVE_PROLAPSE,
			SYSTOLIC_MURMUR,
			DIASTOLIC_MURMUR,
			OS70,
			STILLS_MURMUR,
			VENTRICULAR_SEPTAL_DEFECT,
			ATRIAL_SEPTAL_DEFECT,
			PULMONARY_STENOSIS,
			HOLOSYSTOLIC_MURMUR,
			EARLY_SYSTOLIC_MURMUR,
			GALLOP,
			CONTINOUS_MURMUR,
			NO_SOUND,
		}

		public enum HeightUnitEnum
		{
			CM,
			INCH,
		}

		public enum LungSoundEnum
		{
			NORMAL,
			COARSE_CRACKLES,
			MEDIUM_CRACKLES,
			FINE_CRACKLES,
			PLEURAL_RUB,
			PNEUMONIA,
			GURGLING_RHONCHI,
			RHONCHI,
			STRIDOR,
			WHEEZES,
			NO_SOUND,
		}

		public enum MediaTypeEnum
		{
			LAB,
			RADIOLOGY,
			OTHER,
		}

		public enum MuscleToneTypeEnum
		{
			LIMP,
			TONE,
			MOTION,
			SEIZURE,
		}

		/// <summary>
		/// ON is 0, so default(OnOffEnum) is ON. In ChestRiseEnum, ConvulsionTypeEnum,
		/// PneumothoraxEnum and UrineFlowEnum, OFF is listed first and is the default instead.
		/// </summary>
		public enum OnOffEnum
		{
			ON,
			OFF,
		}

		public enum PneumothoraxEnum
		{
			OFF,
			SIMPLE,
			TENSION,
		}

		public enum PulseEnum
		{
			STRONG,
			NORMAL,
			WEAK,
			ABSENT,
		}

		public enum ScenarioControlEnum
		{
			PAUSE,
			FAST_FORWARD,
			END,
		}

		public enum SetTypeEnum
		{
			SET_ABSOLUTE,
			SET_ADD,
			SET_SUB,
			SET_MUL,
			SET_DIV,
		}

		/// <summary>
		/// MALE is 0, FEMALE 1 and OTHER 2. Both converters below handle all three, so SexEnumNames
		/// never reaches the throw in SexEnumToString.
		/// </summary>
		public enum SexEnum
		{
			MALE,
			FEMALE,
			OTHER,
		}

		public enum ShowHideEnum
		{
			NONE,
			SHOW,
			HIDE,
		}

		public enum StomachDistentionEnum
		{
			DISABLED,
			ENABLED,
			INFLATED,
		}

		/// <summary>
		/// NONE is 0, so an unassigned timeout kind reads as NONE.
		/// </summary>
		public enum TimeoutEnum
		{
			NONE,
			RELATIVE_SCENARIO,
			RELATIVE_HANDLER,
			RELATIVE_EXECUTION_ELEMENT,
			RELATIVE_VIEW,
			RELATIVE_TIMER,
		}

		/// <summary>
		/// Reuses two names from ConditionOperatorEnum with different numbers: LESS_EQUAL is 0 here
		/// and 3 there, and GREATER_EQUAL is 1 here and 5 there. Casting between the two through
		/// int turns LESS_EQUAL (0) into EQUAL.
		/// </summary>
		public enum TimeoutOperatorEnum
		{
			LESS_EQUAL,
			GREATER_EQUAL,
		}

		/// <summary>
		/// START is 0 and the default; UNCHANGED is 2.
		/// </summary>
		public enum TimerStatusEnum
		{
			START,
			STOP,
			UNCHANGED,
		}

		public enum TransitionEnum
		{
			NONE,
			MAIN_PATH,
			SIDE_TRACK,
		}

		public enum TrendCurveEnum
		{
			LINEAR,
			SINUS,
			EXPONENTIAL,
			INVERSE_EXPONENTIAL,
		}

		/// <summary>
		/// WHEN_TRUE is 0 and the default for an unassigned field of this type.
		/// </summary>
		public enum TrueWhenEnum
		{
			WHEN_TRUE,
			WHEN_TRUE_BEFORE_TIME,
			WHEN_NOT_TRUE_BEFORE_TIME,
			WHEN_TRUE_AFTER_TIME,
			WHEN_NEVER_TRUE,
		}

		public enum UrineFlowEnum
		{
			OFF,
			NORMAL,
			POLYURIA,
			MICTURITION,
		}



		/// <summary>
		/// Returns a new StringCollection on every call, so a caller may edit it without affecting
		/// later calls. Enum.GetValues returns values sorted by their numbers, which for these
		/// implicitly numbered members is declaration order, so entry i is the text for value i.
		/// </summary>
		public static System.Collections.Specialized.StringCollection AllResponsesEnumNames()
		{
			System.Collections.Specialized.StringCollection names = new System.Collections.Specialized.StringCollection();
			Type myEnum = typeof(AllResponsesEnum);
			// Each value goes through AllResponsesEnumToString, so the list holds that converter's
			// spellings rather than Enum.ToString names. A value the converter rejects makes this
			// whole method throw instead of being skipped.
			foreach (AllResponsesEnum myItem in Enum.GetValues(myEnum)) names.Add(AllResponsesEnumToString(myItem));
			return names;
		}


		/// <summary>
		/// The returned text matches the member name; for example SexEnum.FEMALE gives "FEMALE".
		/// For each member, SexEnumFromString(SexEnumToString(x)) returns x.
		/// </summary>
		public static string SexEnumToString(SexEnum enumValue)
		{
			switch (enumValue)
			{
				case SexEnum.MALE:
					return "MALE";
				case SexEnum.FEMALE:
					return "FEMALE";
				case SexEnum.OTHER:
					return "OTHER";
			}
			// Reached only for values outside the three members, such as (SexEnum)7 cast from an
			// integer. The message then reads "[7]", because an undefined enum value formats as
			// its number.
			throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.SexEnum [" + enumValue + "]");
		}


		/// <summary>
		/// Matching is exact and case-sensitive: "FEMALE" parses, while "female" or "Female" throws
		/// LtInvalidValueException.
		/// </summary>
		public static SexEnum SexEnumFromString(string enumValue)
		{
			// Only the collapsed string is compared against the cases; the original argument is
			// kept unchanged for the error message.
			string trimedString = WhitespaceUtils.Collapse (enumValue);
			// A C# switch on strings compares ordinally, so only the three exact spellings below
			// reach a return.
			switch (trimedString)
			{
				case "MALE":
					return SexEnum.MALE;
				case "FEMALE":
					return SexEnum.FEMALE;
				case "OTHER":
					return SexEnum.OTHER;
			}
			// The message quotes the argument as received, not its collapsed form, so any
			// whitespace the caller passed appears inside the brackets.
			throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.SexEnum [" + enumValue + "]");
		}

		/// <summary>
		/// Yields "MALE", "FEMALE" and "OTHER", in that order, in a fresh collection.
		/// </summary>
		public static System.Collections.Specialized.StringCollection SexEnumNames()
		{
			System.Collections.Specialized.StringCollection names = new System.Collections.Specialized.StringCollection();
			Type myEnum = typeof(SexEnum);
			// All three values are handled by SexEnumToString, so this loop cannot throw.
			foreach (SexEnum myItem in Enum.GetValues(myEnum)) names.Add(SexEnumToString(myItem));
			return names;
		}


		/// <summary>
		/// ARM gives "ARM" and HEAD gives "HEAD"; text from this method always parses back through
		/// AntennaEnumFromString.
		/// </summary>
		public static string AntennaEnumToString(AntennaEnum enumValue)
		{
			switch (enumValue)
			{
				case AntennaEnum.ARM:
					return "ARM";
				case AntennaEnum.HEAD:
					return "HEAD";
			}
			// Fires only for an integer cast outside 0 to 1, such as (AntennaEnum)2, which shows
			// as "[2]".
			throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.AntennaEnum [" + enumValue + "]");
		}


		/// <summary>
		/// Follows the same collapse-then-exact-match rule as SexEnumFromString, so "Arm" or "head"
		/// throws.
		/// </summary>
		public static AntennaEnum AntennaEnumFromString(string enumValue)
		{
			// The comparison uses the collapsed text, while the throw below reports the raw
			// argument.
			string trimedString = WhitespaceUtils.Collapse (enumValue);
			switch (trimedString)
			{
				case "ARM":
					return AntennaEnum.ARM;
				case "HEAD":
					return AntennaEnum.HEAD;
			}
			// Error text names AntennaEnum and quotes the raw input, for example "[Arm]".
			throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.AntennaEnum [" + enumValue + "]");
		}

		/// <summary>
		/// Returns two entries, "ARM" then "HEAD", in value order.
		/// </summary>
		public static System.Collections.Specialized.StringCollection AntennaEnumNames()
		{
			System.Collections.Specialized.StringCollection names = new System.Collections.Specialized.StringCollection();
			Type myEnum = typeof(AntennaEnum);
			foreach (AntennaEnum myItem in Enum.GetValues(myEnum)) names.Add(AntennaEnumToString(myItem));
			return names;
		}


		/// <summary>
		/// The four cases cover every member (FHR 0, BV 1, UA 2, COMBINED 3); a member added to
		/// CtgPatternEnum without a matching case here would land on the throw.
		/// </summary>
		public static string CtgPatternEnumToString(CtgPatternEnum enumValue)
		{
			switch (enumValue)
			{
				case CtgPatternEnum.FHR:
					return "FHR";
				case CtgPatternEnum.BV:
					return "BV";
				case CtgPatternEnum.UA:
					return "UA";
				case CtgPatternEnum.COMBINED:
					return "COMBINED";
			}
			// Example: (CtgPatternEnum)4 reaches this line and the message ends in "[4]".
			throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.CtgPatternEnum [" + enumValue + "]");
		}


		/// <summary>
		/// Accepts exactly the four strings that CtgPatternEnumToString produces, so text written
		/// by that method parses back to the same member.
		/// </summary>
		public static CtgPatternEnum CtgPatternEnumFromString(string enumValue)
		{
			string trimedString = WhitespaceUtils.Collapse (enumValue);
			switch (trimedString)
			{
				case "FHR":
					return CtgPatternEnum.FHR;
				case "BV":
					return CtgPatternEnum.BV;
				case "UA":
					return CtgPatternEnum.UA;
				case "COMBINED":
					return CtgPatternEnum.COMBINED;
			}
			// Any other text, including lowercase "fhr" or an empty string after collapsing, ends
			// here.
			throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.CtgPatternEnum [" + enumValue + "]");
		}

		/// <summary>
		/// Returns "FHR", "BV", "UA" and "COMBINED" in numeric order, in a new collection on each
		/// call.
		/// </summary>
		public static System.Collections.Specialized.StringCollection CtgPatternEnumNames()
		{
			System.Collections.Specialized.StringCollection names = new System.Collections.Specialized.StringCollection();
			Type myEnum = typeof(CtgPatternEnum);
			// Each value is formatted by CtgPatternEnumToString, so this list and the strings
			// accepted by CtgPatternEnumFromString stay identical.
			foreach (CtgPatternEnum myItem in Enum.GetValues(myEnum)) names.Add(CtgPatternEnumToString(myItem));
			return names;
		}


	}
}
