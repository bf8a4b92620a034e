/*
 * Maps each member of AllResponsesEnum to the dotted text key for that simulated response, using
 * one switch inside a static method of the partial Enumerations class. Every key is the member
 * name with dots put back between its segments. For example, ZalrevelResponseEcgHeartRate_bpm
 * becomes "Zalrevel.Response.Ecg.HeartRate_bpm". Segment boundaries exist only in these literals,
 * not in any rule applied at run time. The method keeps no state, so calls never affect one
 * another. A value with no matching case leaves the switch and raises LtInvalidValueException, the
 * exception type of the Liquid Technologies runtime imported here.
 */
using System;
using System.Xml.XPath;
using System.Xml.Schema;
using LiquidTechnologies.Runtime.Net40;

namespace Zalrevel.ScenarioFileLib
{
	public partial class Enumerations
	{
		/// <summary>
		/// Gets the result by matching enumValue against a fixed list of cases. Nothing is computed
		/// from the member's name or numeric value, so an enum member yields a key only once a case
		/// for it exists below. Every returned key starts with "Zalrevel.Response." and then gives
		/// the rest of the member name as one or more dotted segments. The parameter is an enum,
		/// which is a value type, so a null argument cannot reach this code.
		/// </summary>
		public static string AllResponsesEnumToString(Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum enumValue)
		{
			// There is no default branch and no fall-through, because every case returns at once.
			// Control therefore leaves this switch only when enumValue matches none of the listed
			// members, and then it reaches the throw at the end of the method.
			switch(enumValue)
			{
				// The AGT group has separate inAGT and etAGT values but only one shared trend
				// pair. That pair's leaf joins both names before TrendMin or TrendMax, so
				// ZalrevelResponseAGTinAGTetAGTTrendMin_Percent maps to
				// "Zalrevel.Response.AGT.inAGTetAGTTrendMin_Percent". The same four-case layout
				// repeats for the N2O and O2 groups further down.
				case Enumerations.AllResponsesEnum.ZalrevelResponseAGTinAGT_Percent :
					return "Zalrevel.Response.AGT.inAGT_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAGTetAGT_Percent :
					return "Zalrevel.Response.AGT.etAGT_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAGTinAGTetAGTTrendMin_Percent :
					return "Zalrevel.Response.AGT.inAGTetAGTTrendMin_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAGTinAGTetAGTTrendMax_Percent :
					return "Zalrevel.Response.AGT.inAGTetAGTTrendMax_Percent";
				// Airway keys have a single group segment after Response, so the member name
				// splits as Zalrevel, Response, Airway and then the leaf. A unit suffix after an
				// underscore, such as _Percent, stays inside the leaf in both the member name and
				// the key.
				case Enumerations.AllResponsesEnum.ZalrevelResponseAirwayAirFlowBlocked :
					return "Zalrevel.Response.Airway.AirFlowBlocked";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAirwayLungResistanceRight_Percent :
					return "Zalrevel.Response.Airway.LungResistanceRight_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAirwayLungResistanceLeft_Percent :
					return "Zalrevel.Response.Airway.LungResistanceLeft_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAirwayLungCompliance_Percent :
					return "Zalrevel.Response.Airway.LungCompliance_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAirwayLungComplianceRight_Percent :
					return "Zalrevel.Response.Airway.LungComplianceRight_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAirwayLungComplianceLeft_Percent :
					return "Zalrevel.Response.Airway.LungComplianceLeft_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAirwayStomachDistension :
					return "Zalrevel.Response.Airway.StomachDistension";
				// Ver2 members are separate values with their own keys, not aliases of the earlier
				// ones. This leaf reads StomachDistentionVer2, not StomachDistension with Ver2
				// added, so the Ver2 key cannot be built from the older key. Each literal has to
				// be kept exactly as written.
				case Enumerations.AllResponsesEnum.ZalrevelResponseAirwayStomachDistentionVer2 :
					return "Zalrevel.Response.Airway.StomachDistentionVer2";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAirwayTongueFallback :
					return "Zalrevel.Response.Airway.TongueFallback";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAirwayTongueEdema_Percent :
					return "Zalrevel.Response.Airway.TongueEdema_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAirwayPneumothoraxRight :
					return "Zalrevel.Response.Airway.PneumothoraxRight";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAirwayPneumothoraxLeft :
					return "Zalrevel.Response.Airway.PneumothoraxLeft";
				// For the two pneumothorax sides, the Ver2 key is the earlier leaf with Ver2
				// appended. For example, PneumothoraxRight pairs with PneumothoraxRightVer2, and
				// both stay under the same Airway segment.
				case Enumerations.AllResponsesEnum.ZalrevelResponseAirwayPneumothoraxRightVer2 :
					return "Zalrevel.Response.Airway.PneumothoraxRightVer2";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAirwayPneumothoraxLeftVer2 :
					return "Zalrevel.Response.Airway.PneumothoraxLeftVer2";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAirwayLaryngospasm :
					return "Zalrevel.Response.Airway.Laryngospasm";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAirwayPharyngealObstruction :
					return "Zalrevel.Response.Airway.PharyngealObstruction";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAirwayDecreasedCervicalMotion :
					return "Zalrevel.Response.Airway.DecreasedCervicalMotion";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAirwayTrismus :
					return "Zalrevel.Response.Airway.Trismus";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAirwayFBAO :
					return "Zalrevel.Response.Airway.FBAO";
				// Auscultation keys have two segments before the leaf: an area (Heart, LungLeft,
				// LungRight or Bowel) and then the item. So
				// ZalrevelResponseAuscultationHeartPresetName maps to
				// "Zalrevel.Response.Auscultation.Heart.PresetName". The member name alone does
				// not show where the area ends.
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationHeartPresetName :
					return "Zalrevel.Response.Auscultation.Heart.PresetName";
				// Each auscultation site comes as a pair: a base member, and a Volume_Percent
				// member whose leaf appends Volume_Percent to the same site name. For example,
				// Aortic pairs with AorticVolume_Percent. Heart has five such pairs (Whole plus
				// four valves) and one PresetName, giving eleven cases.
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationHeartWhole :
					return "Zalrevel.Response.Auscultation.Heart.Whole";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationHeartWholeVolume_Percent :
					return "Zalrevel.Response.Auscultation.Heart.WholeVolume_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationHeartAortic :
					return "Zalrevel.Response.Auscultation.Heart.Aortic";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationHeartAorticVolume_Percent :
					return "Zalrevel.Response.Auscultation.Heart.AorticVolume_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationHeartPulmonary :
					return "Zalrevel.Response.Auscultation.Heart.Pulmonary";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationHeartPulmonaryVolume_Percent :
					return "Zalrevel.Response.Auscultation.Heart.PulmonaryVolume_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationHeartTricuspid :
					return "Zalrevel.Response.Auscultation.Heart.Tricuspid";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationHeartTricuspidVolume_Percent :
					return "Zalrevel.Response.Auscultation.Heart.TricuspidVolume_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationHeartMitral :
					return "Zalrevel.Response.Auscultation.Heart.Mitral";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationHeartMitralVolume_Percent :
					return "Zalrevel.Response.Auscultation.Heart.MitralVolume_Percent";
				// The left lung has PresetName plus five site pairs: Whole and four sites
				// (AnteriorUpper, AnteriorLower, PosteriorUpper, PosteriorLower). That gives 1 + 5
				// × 2 = 11 cases, all under the LungLeft area segment.
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungLeftPresetName :
					return "Zalrevel.Response.Auscultation.LungLeft.PresetName";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungLeftWhole :
					return "Zalrevel.Response.Auscultation.LungLeft.Whole";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungLeftWholeVolume_Percent :
					return "Zalrevel.Response.Auscultation.LungLeft.WholeVolume_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungLeftAnteriorUpper :
					return "Zalrevel.Response.Auscultation.LungLeft.AnteriorUpper";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungLeftAnteriorUpperVolume_Percent :
					return "Zalrevel.Response.Auscultation.LungLeft.AnteriorUpperVolume_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungLeftAnteriorLower :
					return "Zalrevel.Response.Auscultation.LungLeft.AnteriorLower";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungLeftAnteriorLowerVolume_Percent :
					return "Zalrevel.Response.Auscultation.LungLeft.AnteriorLowerVolume_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungLeftPosteriorUpper :
					return "Zalrevel.Response.Auscultation.LungLeft.PosteriorUpper";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungLeftPosteriorUpperVolume_Percent :
					return "Zalrevel.Response.Auscultation.LungLeft.PosteriorUpperVolume_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungLeftPosteriorLower :
					return "Zalrevel.Response.Auscultation.LungLeft.PosteriorLower";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungLeftPosteriorLowerVolume_Percent :
					return "Zalrevel.Response.Auscultation.LungLeft.PosteriorLowerVolume_Percent";
				// The right lung follows the same layout as the left but adds an AnteriorMiddle
				// site. That makes 1 + 6 × 2 = 13 cases under the LungRight area segment.
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightPresetName :
					return "Zalrevel.Response.Auscultation.LungRight.PresetName";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightWhole :
					return "Zalrevel.Response.Auscultation.LungRight.Whole";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightWholeVolume_Percent :
					return "Zalrevel.Response.Auscultation.LungRight.WholeVolume_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightAnteriorUpper :
					return "Zalrevel.Response.Auscultation.LungRight.AnteriorUpper";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightAnteriorUpperVolume_Percent :
					return "Zalrevel.Response.Auscultation.LungRight.AnteriorUpperVolume_Percent";
				// AnteriorMiddle appears only under LungRight. This method has no
				// LungLeft.AnteriorMiddle key.
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightAnteriorMiddle :
					return "Zalrevel.Response.Auscultation.LungRight.AnteriorMiddle";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightAnteriorMiddleVolume_Percent :
					return "Zalrevel.Response.Auscultation.LungRight.AnteriorMiddleVolume_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightAnteriorLower :
					return "Zalrevel.Response.Auscultation.LungRight.AnteriorLower";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightAnteriorLowerVolume_Percent :
					return "Zalrevel.Response.Auscultation.LungRight.AnteriorLowerVolume_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightPosteriorUpper :
					return "Zalrevel.Response.Auscultation.LungRight.PosteriorUpper";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightPosteriorUpperVolume_Percent :
					return "Zalrevel.Response.Auscultation.LungRight.PosteriorUpperVolume_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightPosteriorLower :
					return "Zalrevel.Response.Auscultation.LungRight.PosteriorLower";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightPosteriorLowerVolume_Percent :
					return "Zalrevel.Response.Auscultation.LungRight.PosteriorLowerVolume_Percent";
				// The bowel area has just three cases (PresetName, Whole and WholeVolume_Percent)
				// and no per-site entries like the lungs.
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationBowelPresetName :
					return "Zalrevel.Response.Auscultation.Bowel.PresetName";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationBowelWhole :
					return "Zalrevel.Response.Auscultation.Bowel.Whole";
				case Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationBowelWholeVolume_Percent :
					return "Zalrevel.Response.Auscultation.Bowel.WholeVolume_Percent";
				// Bleeding uses the same four leaves for each of two ports: Enabled, Rate_Percent,
				// IsVenous and BleedingType. The port name is joined to the leaf in one segment
				// (UpperPortEnabled) rather than being its own dotted segment.
				case Enumerations.AllResponsesEnum.ZalrevelResponseBleedingUpperPortEnabled :
					return "Zalrevel.Response.Bleeding.UpperPortEnabled";
				case Enumerations.AllResponsesEnum.ZalrevelResponseBleedingUpperPortRate_Percent :
					return "Zalrevel.Response.Bleeding.UpperPortRate_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseBleedingUpperPortIsVenous :
					return "Zalrevel.Response.Bleeding.UpperPortIsVenous";
				case Enumerations.AllResponsesEnum.ZalrevelResponseBleedingUpperPortBleedingType :
					return "Zalrevel.Response.Bleeding.UpperPortBleedingType";
				case Enumerations.AllResponsesEnum.ZalrevelResponseBleedingLowerPortEnabled :
					return "Zalrevel.Response.Bleeding.LowerPortEnabled";
				case Enumerations.AllResponsesEnum.ZalrevelResponseBleedingLowerPortRate_Percent :
					return "Zalrevel.Response.Bleeding.LowerPortRate_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseBleedingLowerPortIsVenous :
					return "Zalrevel.Response.Bleeding.LowerPortIsVenous";
				case Enumerations.AllResponsesEnum.ZalrevelResponseBleedingLowerPortBleedingType :
					return "Zalrevel.Response.Bleeding.LowerPortBleedingType";
				// Trend bounds place TrendMin or TrendMax between the base name and the unit
				// suffix, so Systolic_mmHg has the bounds SystolicTrendMin_mmHg and
				// SystolicTrendMax_mmHg. The same placement is used below for cardiac output, CVP,
				// heart rate, etCO2, ICP, PAP, SpO2, respiration rate and temperature.
				case Enumerations.AllResponsesEnum.ZalrevelResponseBloodPressureSystolic_mmHg :
					return "Zalrevel.Response.BloodPressure.Systolic_mmHg";
				case Enumerations.AllResponsesEnum.ZalrevelResponseBloodPressureSystolicTrendMin_mmHg :
					return "Zalrevel.Response.BloodPressure.SystolicTrendMin_mmHg";
				case Enumerations.AllResponsesEnum.ZalrevelResponseBloodPressureSystolicTrendMax_mmHg :
					return "Zalrevel.Response.BloodPressure.SystolicTrendMax_mmHg";
				case Enumerations.AllResponsesEnum.ZalrevelResponseBloodPressureDiastolic_mmHg :
					return "Zalrevel.Response.BloodPressure.Diastolic_mmHg";
				case Enumerations.AllResponsesEnum.ZalrevelResponseBloodPressureDiastolicTrendMin_mmHg :
					return "Zalrevel.Response.BloodPressure.DiastolicTrendMin_mmHg";
				case Enumerations.AllResponsesEnum.ZalrevelResponseBloodPressureDiastolicTrendMax_mmHg :
					return "Zalrevel.Response.BloodPressure.DiastolicTrendMax_mmHg";
				// KorotkoffVolume, AuscultationGap and FlatLine contain no underscore, so they
				// carry no unit suffix and have no trend pair. They map straight to leaves under
				// BloodPressure.
				case Enumerations.AllResponsesEnum.ZalrevelResponseBloodPressureKorotkoffVolume :
					return "Zalrevel.Response.BloodPressure.KorotkoffVolume";
				case Enumerations.AllResponsesEnum.ZalrevelResponseBloodPressureAuscultationGap :
					return "Zalrevel.Response.BloodPressure.AuscultationGap";
				case Enumerations.AllResponsesEnum.ZalrevelResponseBloodPressureFlatLine :
					return "Zalrevel.Response.BloodPressure.FlatLine";
				// The cardiac output leaf is Value_LiterPerMinute under a CardiacOutput segment,
				// so the group name appears once in the key rather than being repeated in the
				// leaf.
				case Enumerations.AllResponsesEnum.ZalrevelResponseCardiacOutputValue_LiterPerMinute :
					return "Zalrevel.Response.CardiacOutput.Value_LiterPerMinute";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCardiacOutputValueTrendMin_LiterPerMinute :
					return "Zalrevel.Response.CardiacOutput.ValueTrendMin_LiterPerMinute";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCardiacOutputValueTrendMax_LiterPerMinute :
					return "Zalrevel.Response.CardiacOutput.ValueTrendMax_LiterPerMinute";
				case Enumerations.AllResponsesEnum.ZalrevelResponseConvulsionsType :
					return "Zalrevel.Response.Convulsions.Type";
				case Enumerations.AllResponsesEnum.ZalrevelResponseMuscleToneType :
					return "Zalrevel.Response.MuscleTone.Type";
				// SeizureIntensity_Percent and TorsoMotion_Percent have no group segment: the leaf
				// follows Response directly, giving "Zalrevel.Response.SeizureIntensity_Percent".
				// By contrast, Convulsions and MuscleTone just above each add a group segment and
				// a Type leaf.
				case Enumerations.AllResponsesEnum.ZalrevelResponseSeizureIntensity_Percent :
					return "Zalrevel.Response.SeizureIntensity_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseTorsoMotion_Percent :
					return "Zalrevel.Response.TorsoMotion_Percent";
				// CVP uses the usual layout of a value, its TrendMin and TrendMax bounds, and a
				// FlatLine leaf, which makes four cases.
				case Enumerations.AllResponsesEnum.ZalrevelResponseCVPValue_mmHg :
					return "Zalrevel.Response.CVP.Value_mmHg";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCVPValueTrendMin_mmHg :
					return "Zalrevel.Response.CVP.ValueTrendMin_mmHg";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCVPValueTrendMax_mmHg :
					return "Zalrevel.Response.CVP.ValueTrendMax_mmHg";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCVPFlatLine :
					return "Zalrevel.Response.CVP.FlatLine";
				// The Ecg group mixes rhythm settings with rates. Only HeartRate_bpm has TrendMin
				// and TrendMax members; PacingRate_bpm and Pulse_bpm have none.
				case Enumerations.AllResponsesEnum.ZalrevelResponseEcgBasicRhythm :
					return "Zalrevel.Response.Ecg.BasicRhythm";
				case Enumerations.AllResponsesEnum.ZalrevelResponseEcgExtrasystole :
					return "Zalrevel.Response.Ecg.Extrasystole";
				case Enumerations.AllResponsesEnum.ZalrevelResponseEcgExtrasystoleFrequency :
					return "Zalrevel.Response.Ecg.ExtrasystoleFrequency";
				case Enumerations.AllResponsesEnum.ZalrevelResponseEcgHeartRate_bpm :
					return "Zalrevel.Response.Ecg.HeartRate_bpm";
				case Enumerations.AllResponsesEnum.ZalrevelResponseEcgHeartRateTrendMin_bpm :
					return "Zalrevel.Response.Ecg.HeartRateTrendMin_bpm";
				case Enumerations.AllResponsesEnum.ZalrevelResponseEcgHeartRateTrendMax_bpm :
					return "Zalrevel.Response.Ecg.HeartRateTrendMax_bpm";
				case Enumerations.AllResponsesEnum.ZalrevelResponseEcgSeverity :
					return "Zalrevel.Response.Ecg.Severity";
				case Enumerations.AllResponsesEnum.ZalrevelResponseEcgPEA :
					return "Zalrevel.Response.Ecg.PEA";
				case Enumerations.AllResponsesEnum.ZalrevelResponseEcgMuscularArtefacts :
					return "Zalrevel.Response.Ecg.MuscularArtefacts";
				case Enumerations.AllResponsesEnum.ZalrevelResponseEcgElectricalArtefacts :
					return "Zalrevel.Response.Ecg.ElectricalArtefacts";
				case Enumerations.AllResponsesEnum.ZalrevelResponseEcgPacingRate_bpm :
					return "Zalrevel.Response.Ecg.PacingRate_bpm";
				case Enumerations.AllResponsesEnum.ZalrevelResponseEcgPulse_bpm :
					return "Zalrevel.Response.Ecg.Pulse_bpm";
				// Groups that start with a lower-case letter (etCO2, inCO2) keep that case in both
				// forms. So ZalrevelResponseetCO2Value_mmHg gives
				// "Zalrevel.Response.etCO2.Value_mmHg", and no capital letter marks the boundary
				// between Response and et.
				case Enumerations.AllResponsesEnum.ZalrevelResponseetCO2Value_mmHg :
					return "Zalrevel.Response.etCO2.Value_mmHg";
				case Enumerations.AllResponsesEnum.ZalrevelResponseetCO2ValueTrendMin_mmHg :
					return "Zalrevel.Response.etCO2.ValueTrendMin_mmHg";
				case Enumerations.AllResponsesEnum.ZalrevelResponseetCO2ValueTrendMax_mmHg :
					return "Zalrevel.Response.etCO2.ValueTrendMax_mmHg";
				case Enumerations.AllResponsesEnum.ZalrevelResponseetCO2FlatLine :
					return "Zalrevel.Response.etCO2.FlatLine";
				case Enumerations.AllResponsesEnum.ZalrevelResponseetCO2ExpirationSlope_Percent :
					return "Zalrevel.Response.etCO2.ExpirationSlope_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseetCO2InspirationSlope_Percent :
					return "Zalrevel.Response.etCO2.InspirationSlope_Percent";
				// The inCO2 group has only one case, Value_mmHg, with no trend pair or FlatLine
				// leaf, unlike etCO2 above.
				case Enumerations.AllResponsesEnum.ZalrevelResponseinCO2Value_mmHg :
					return "Zalrevel.Response.inCO2.Value_mmHg";
				// The eye side is written at the end of the leaf (PupilSizeRight, PupilSizeLeft)
				// rather than as its own segment, unlike LungLeft and LungRight in the
				// auscultation keys.
				case Enumerations.AllResponsesEnum.ZalrevelResponseEyesPupilSizeRight :
					return "Zalrevel.Response.Eyes.PupilSizeRight";
				case Enumerations.AllResponsesEnum.ZalrevelResponseEyesPupilSizeLeft :
					return "Zalrevel.Response.Eyes.PupilSizeLeft";
				case Enumerations.AllResponsesEnum.ZalrevelResponseEyesEyelidStatus :
					return "Zalrevel.Response.Eyes.EyelidStatus";
				case Enumerations.AllResponsesEnum.ZalrevelResponseEyesBlinkRate :
					return "Zalrevel.Response.Eyes.BlinkRate";
				case Enumerations.AllResponsesEnum.ZalrevelResponseEyesLightSensitivity :
					return "Zalrevel.Response.Eyes.LightSensitivity";
				case Enumerations.AllResponsesEnum.ZalrevelResponseFontanelleIsFull :
					return "Zalrevel.Response.Fontanelle.IsFull";
				// ICP has no group segment. Its trend members insert the bound before the unit
				// suffix, so ICP_mmHg has the bounds "Zalrevel.Response.ICPTrendMin_mmHg" and
				// "Zalrevel.Response.ICPTrendMax_mmHg".
				case Enumerations.AllResponsesEnum.ZalrevelResponseICP_mmHg :
					return "Zalrevel.Response.ICP_mmHg";
				case Enumerations.AllResponsesEnum.ZalrevelResponseICPTrendMin_mmHg :
					return "Zalrevel.Response.ICPTrendMin_mmHg";
				case Enumerations.AllResponsesEnum.ZalrevelResponseICPTrendMax_mmHg :
					return "Zalrevel.Response.ICPTrendMax_mmHg";
				// N2O repeats the AGT layout: in and et values, plus one combined trend pair whose
				// leaf joins both names, such as inN2OetN2OTrendMax_Percent.
				case Enumerations.AllResponsesEnum.ZalrevelResponseN2OinN2O_Percent :
					return "Zalrevel.Response.N2O.inN2O_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseN2OetN2O_Percent :
					return "Zalrevel.Response.N2O.etN2O_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseN2OinN2OetN2OTrendMin_Percent :
					return "Zalrevel.Response.N2O.inN2OetN2OTrendMin_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseN2OinN2OetN2OTrendMax_Percent :
					return "Zalrevel.Response.N2O.inN2OetN2OTrendMax_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseO2inO2_Percent :
					return "Zalrevel.Response.O2.inO2_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseO2etO2_Percent :
					return "Zalrevel.Response.O2.etO2_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseO2inO2etO2TrendMin_Percent :
					return "Zalrevel.Response.O2.inO2etO2TrendMin_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseO2inO2etO2TrendMax_Percent :
					return "Zalrevel.Response.O2.inO2etO2TrendMax_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePacingEnabled :
					return "Zalrevel.Response.Pacing.Enabled";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePacingThreshold_mA :
					return "Zalrevel.Response.Pacing.Threshold_mA";
				// PAP has three values (Systolic, Diastolic and Wedge), each with its own TrendMin
				// and TrendMax pair, plus FlatLine. That gives 3 × 3 + 1 = 10 cases.
				case Enumerations.AllResponsesEnum.ZalrevelResponsePAPSystolic_mmHg :
					return "Zalrevel.Response.PAP.Systolic_mmHg";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePAPSystolicTrendMin_mmHg :
					return "Zalrevel.Response.PAP.SystolicTrendMin_mmHg";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePAPSystolicTrendMax_mmHg :
					return "Zalrevel.Response.PAP.SystolicTrendMax_mmHg";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePAPDiastolic_mmHg :
					return "Zalrevel.Response.PAP.Diastolic_mmHg";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePAPDiastolicTrendMin_mmHg :
					return "Zalrevel.Response.PAP.DiastolicTrendMin_mmHg";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePAPDiastolicTrendMax_mmHg :
					return "Zalrevel.Response.PAP.DiastolicTrendMax_mmHg";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePAPWedge_mmHg :
					return "Zalrevel.Response.PAP.Wedge_mmHg";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePAPWedgeTrendMin_mmHg :
					return "Zalrevel.Response.PAP.WedgeTrendMin_mmHg";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePAPWedgeTrendMax_mmHg :
					return "Zalrevel.Response.PAP.WedgeTrendMax_mmHg";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePAPFlatLine :
					return "Zalrevel.Response.PAP.FlatLine";
				// PerfusionStop, pH and PTC sit directly under Response. The pH leaf starts
				// lower-case, so ZalrevelResponsepH maps to "Zalrevel.Response.pH". The pH and PTC
				// trend bounds have no unit suffix, so TrendMin or TrendMax is appended at the end
				// of the leaf.
				case Enumerations.AllResponsesEnum.ZalrevelResponsePerfusionStop :
					return "Zalrevel.Response.PerfusionStop";
				case Enumerations.AllResponsesEnum.ZalrevelResponsepH :
					return "Zalrevel.Response.pH";
				case Enumerations.AllResponsesEnum.ZalrevelResponsepHTrendMin :
					return "Zalrevel.Response.pHTrendMin";
				case Enumerations.AllResponsesEnum.ZalrevelResponsepHTrendMax :
					return "Zalrevel.Response.pHTrendMax";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePTC :
					return "Zalrevel.Response.PTC";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePTCTrendMin :
					return "Zalrevel.Response.PTCTrendMin";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePTCTrendMax :
					return "Zalrevel.Response.PTCTrendMax";
				// Silence and EnablePulseRules are plain leaves. Every site after them comes as a
				// pair in which the Limited member adds its own ".Limited" segment. So
				// ZalrevelResponsePulsesCentralLimited maps to
				// "Zalrevel.Response.Pulses.Central.Limited", which has one more dot than the
				// member name suggests.
				case Enumerations.AllResponsesEnum.ZalrevelResponsePulsesSilence :
					return "Zalrevel.Response.Pulses.Silence";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePulsesEnablePulseRules :
					return "Zalrevel.Response.Pulses.EnablePulseRules";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePulsesCentral :
					return "Zalrevel.Response.Pulses.Central";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePulsesCentralLimited :
					return "Zalrevel.Response.Pulses.Central.Limited";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePulsesRightLeg :
					return "Zalrevel.Response.Pulses.RightLeg";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePulsesRightLegLimited :
					return "Zalrevel.Response.Pulses.RightLeg.Limited";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePulsesLeftLeg :
					return "Zalrevel.Response.Pulses.LeftLeg";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePulsesLeftLegLimited :
					return "Zalrevel.Response.Pulses.LeftLeg.Limited";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePulsesRightFoot :
					return "Zalrevel.Response.Pulses.RightFoot";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePulsesRightFootLimited :
					return "Zalrevel.Response.Pulses.RightFoot.Limited";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePulsesLeftFoot :
					return "Zalrevel.Response.Pulses.LeftFoot";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePulsesLeftFootLimited :
					return "Zalrevel.Response.Pulses.LeftFoot.Limited";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePulsesRightArm :
					return "Zalrevel.Response.Pulses.RightArm";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePulsesRightArmLimited :
					return "Zalrevel.Response.Pulses.RightArm.Limited";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePulsesLeftArm :
					return "Zalrevel.Response.Pulses.LeftArm";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePulsesLeftArmLimited :
					return "Zalrevel.Response.Pulses.LeftArm.Limited";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePulsesRightHand :
					return "Zalrevel.Response.Pulses.RightHand";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePulsesRightHandLimited :
					return "Zalrevel.Response.Pulses.RightHand.Limited";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePulsesLeftHand :
					return "Zalrevel.Response.Pulses.LeftHand";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePulsesLeftHandLimited :
					return "Zalrevel.Response.Pulses.LeftHand.Limited";
				// Femoral and Neck complete eleven pulse sites. With the Limited variants and the
				// two plain leaves, the Pulses group totals 11 × 2 + 2 = 24 cases.
				case Enumerations.AllResponsesEnum.ZalrevelResponsePulsesFemoral :
					return "Zalrevel.Response.Pulses.Femoral";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePulsesFemoralLimited :
					return "Zalrevel.Response.Pulses.Femoral.Limited";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePulsesNeck :
					return "Zalrevel.Response.Pulses.Neck";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePulsesNeckLimited :
					return "Zalrevel.Response.Pulses.Neck.Limited";
				// awRR_BreathsPerMinute starts lower-case and has no trend pair.
				// RR_BreathsPerMinute does have one, with TrendMin or TrendMax inserted before
				// _BreathsPerMinute.
				case Enumerations.AllResponsesEnum.ZalrevelResponseRespirationawRR_BreathsPerMinute :
					return "Zalrevel.Response.Respiration.awRR_BreathsPerMinute";
				case Enumerations.AllResponsesEnum.ZalrevelResponseRespirationRR_BreathsPerMinute :
					return "Zalrevel.Response.Respiration.RR_BreathsPerMinute";
				case Enumerations.AllResponsesEnum.ZalrevelResponseRespirationRRTrendMin_BreathsPerMinute :
					return "Zalrevel.Response.Respiration.RRTrendMin_BreathsPerMinute";
				case Enumerations.AllResponsesEnum.ZalrevelResponseRespirationRRTrendMax_BreathsPerMinute :
					return "Zalrevel.Response.Respiration.RRTrendMax_BreathsPerMinute";
				case Enumerations.AllResponsesEnum.ZalrevelResponseRespirationCO2Exhalation :
					return "Zalrevel.Response.Respiration.CO2Exhalation";
				case Enumerations.AllResponsesEnum.ZalrevelResponseRespirationChestRise :
					return "Zalrevel.Response.Respiration.ChestRise";
				case Enumerations.AllResponsesEnum.ZalrevelResponseRespirationBreathingPattern :
					return "Zalrevel.Response.Respiration.BreathingPattern";
				case Enumerations.AllResponsesEnum.ZalrevelResponseScenarioPause :
					return "Zalrevel.Response.Scenario.Pause";
				case Enumerations.AllResponsesEnum.ZalrevelResponseScenarioStop :
					return "Zalrevel.Response.Scenario.Stop";
				// The seven secretion leaves (Sweat, Ears, Eyes, Nose, Mouth, Urine, Froth) are
				// plain names under one Secretions segment, with no unit suffix or trend bounds.
				case Enumerations.AllResponsesEnum.ZalrevelResponseSecretionsSweat :
					return "Zalrevel.Response.Secretions.Sweat";
				case Enumerations.AllResponsesEnum.ZalrevelResponseSecretionsEars :
					return "Zalrevel.Response.Secretions.Ears";
				case Enumerations.AllResponsesEnum.ZalrevelResponseSecretionsEyes :
					return "Zalrevel.Response.Secretions.Eyes";
				case Enumerations.AllResponsesEnum.ZalrevelResponseSecretionsNose :
					return "Zalrevel.Response.Secretions.Nose";
				case Enumerations.AllResponsesEnum.ZalrevelResponseSecretionsMouth :
					return "Zalrevel.Response.Secretions.Mouth";
				case Enumerations.AllResponsesEnum.ZalrevelResponseSecretionsUrine :
					return "Zalrevel.Response.Secretions.Urine";
				case Enumerations.AllResponsesEnum.ZalrevelResponseSecretionsFroth :
					return "Zalrevel.Response.Secretions.Froth";
				case Enumerations.AllResponsesEnum.ZalrevelResponseShockThreshold_Joule :
					return "Zalrevel.Response.Shock.Threshold_Joule";
				case Enumerations.AllResponsesEnum.ZalrevelResponseSpO2Value_Percent :
					return "Zalrevel.Response.SpO2.Value_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseSpO2ValueTrendMin_Percent :
					return "Zalrevel.Response.SpO2.ValueTrendMin_Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseSpO2ValueTrendMax_Percent :
					return "Zalrevel.Response.SpO2.ValueTrendMax_Percent";
				// CyanosisThreshold_Percent is the only SpO2 member without a trend pair.
				// Value_Percent has both bounds.
				case Enumerations.AllResponsesEnum.ZalrevelResponseSpO2CyanosisThreshold_Percent :
					return "Zalrevel.Response.SpO2.CyanosisThreshold_Percent";
				// Temperature has two values, TBlood and TPeri, each with a trend pair, which
				// makes six cases. The _Celcius suffix is copied exactly as it appears in the
				// member names.
				case Enumerations.AllResponsesEnum.ZalrevelResponseTempTBlood_Celcius :
					return "Zalrevel.Response.Temp.TBlood_Celcius";
				case Enumerations.AllResponsesEnum.ZalrevelResponseTempTBloodTrendMin_Celcius :
					return "Zalrevel.Response.Temp.TBloodTrendMin_Celcius";
				case Enumerations.AllResponsesEnum.ZalrevelResponseTempTBloodTrendMax_Celcius :
					return "Zalrevel.Response.Temp.TBloodTrendMax_Celcius";
				case Enumerations.AllResponsesEnum.ZalrevelResponseTempTPeri_Celcius :
					return "Zalrevel.Response.Temp.TPeri_Celcius";
				case Enumerations.AllResponsesEnum.ZalrevelResponseTempTPeriTrendMin_Celcius :
					return "Zalrevel.Response.Temp.TPeriTrendMin_Celcius";
				case Enumerations.AllResponsesEnum.ZalrevelResponseTempTPeriTrendMax_Celcius :
					return "Zalrevel.Response.Temp.TPeriTrendMax_Celcius";
				// TOF Count and Percent carry no unit suffix, so the trend bound is appended at
				// the end of the leaf: Count pairs with CountTrendMin and CountTrendMax.
				case Enumerations.AllResponsesEnum.ZalrevelResponseTOFCount :
					return "Zalrevel.Response.TOF.Count";
				case Enumerations.AllResponsesEnum.ZalrevelResponseTOFCountTrendMin :
					return "Zalrevel.Response.TOF.CountTrendMin";
				case Enumerations.AllResponsesEnum.ZalrevelResponseTOFCountTrendMax :
					return "Zalrevel.Response.TOF.CountTrendMax";
				case Enumerations.AllResponsesEnum.ZalrevelResponseTOFPercent :
					return "Zalrevel.Response.TOF.Percent";
				case Enumerations.AllResponsesEnum.ZalrevelResponseTOFPercentTrendMin :
					return "Zalrevel.Response.TOF.PercentTrendMin";
				case Enumerations.AllResponsesEnum.ZalrevelResponseTOFPercentTrendMax :
					return "Zalrevel.Response.TOF.PercentTrendMax";
				// The nine Pregnant leaves are plain names under one segment.
				// UterusPressure_Percent is the only one with a unit suffix, and none of them has
				// trend bounds.
				case Enumerations.AllResponsesEnum.ZalrevelResponsePregnantContractionPhase :
					return "Zalrevel.Response.Pregnant.ContractionPhase";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePregnantIsDelivering :
					return "Zalrevel.Response.Pregnant.IsDelivering";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePregnantPauseDelivering :
					return "Zalrevel.Response.Pregnant.PauseDelivering";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePregnantShoulderDystociaResolved :
					return "Zalrevel.Response.Pregnant.ShoulderDystociaResolved";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePregnantDeliverInXContractions :
					return "Zalrevel.Response.Pregnant.DeliverInXContractions";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePregnantContinuousPushing :
					return "Zalrevel.Response.Pregnant.ContinuousPushing";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePregnantForceFinalPush :
					return "Zalrevel.Response.Pregnant.ForceFinalPush";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePregnantBoggyUterus :
					return "Zalrevel.Response.Pregnant.BoggyUterus";
				case Enumerations.AllResponsesEnum.ZalrevelResponsePregnantUterusPressure_Percent :
					return "Zalrevel.Response.Pregnant.UterusPressure_Percent";
				// CTG keys add a channel segment (FHR, UA, BV or Combined) before the leaf, so
				// ZalrevelResponseCTGFHRPattern gives "Zalrevel.Response.CTG.FHR.Pattern". The
				// four Pattern members differ only in that channel segment.
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGFHRPattern :
					return "Zalrevel.Response.CTG.FHR.Pattern";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGUAPattern :
					return "Zalrevel.Response.CTG.UA.Pattern";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGBVPattern :
					return "Zalrevel.Response.CTG.BV.Pattern";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGCombinedPattern :
					return "Zalrevel.Response.CTG.Combined.Pattern";
				// Under FHR only Baseline has trend bounds. Offset, the acceleration and
				// deceleration leaves, Sinusoid and Rate are single cases.
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGFHRBaseline :
					return "Zalrevel.Response.CTG.FHR.Baseline";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGFHRBaselineTrendMin :
					return "Zalrevel.Response.CTG.FHR.BaselineTrendMin";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGFHRBaselineTrendMax :
					return "Zalrevel.Response.CTG.FHR.BaselineTrendMax";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGFHROffset :
					return "Zalrevel.Response.CTG.FHR.Offset";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGFHRAcceleration :
					return "Zalrevel.Response.CTG.FHR.Acceleration";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGFHREarlyDeceleration :
					return "Zalrevel.Response.CTG.FHR.EarlyDeceleration";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGFHRLateDeceleration :
					return "Zalrevel.Response.CTG.FHR.LateDeceleration";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGFHRVariableDeceleration :
					return "Zalrevel.Response.CTG.FHR.VariableDeceleration";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGFHRSynchedDeceleration :
					return "Zalrevel.Response.CTG.FHR.SynchedDeceleration";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGFHRSinusoid :
					return "Zalrevel.Response.CTG.FHR.Sinusoid";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGFHRRate :
					return "Zalrevel.Response.CTG.FHR.Rate";
				// Under BV, LTVGain and LTVFreq each have a trend pair, and STVGain has one too.
				// There is no STVFreq member, so the BV channel totals nine cases.
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGBVLTVGain :
					return "Zalrevel.Response.CTG.BV.LTVGain";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGBVLTVGainTrendMin :
					return "Zalrevel.Response.CTG.BV.LTVGainTrendMin";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGBVLTVGainTrendMax :
					return "Zalrevel.Response.CTG.BV.LTVGainTrendMax";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGBVLTVFreq :
					return "Zalrevel.Response.CTG.BV.LTVFreq";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGBVLTVFreqTrendMin :
					return "Zalrevel.Response.CTG.BV.LTVFreqTrendMin";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGBVLTVFreqTrendMax :
					return "Zalrevel.Response.CTG.BV.LTVFreqTrendMax";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGBVSTVGain :
					return "Zalrevel.Response.CTG.BV.STVGain";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGBVSTVGainTrendMin :
					return "Zalrevel.Response.CTG.BV.STVGainTrendMin";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGBVSTVGainTrendMax :
					return "Zalrevel.Response.CTG.BV.STVGainTrendMax";
				// Under UA, Pressure, Baseline, Offset and ContractionHeight are single cases,
				// while Interval and Duration each carry a TrendMin and TrendMax pair. That gives
				// eight cases in all.
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGUAPressure :
					return "Zalrevel.Response.CTG.UA.Pressure";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGUABaseline :
					return "Zalrevel.Response.CTG.UA.Baseline";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGUAOffset :
					return "Zalrevel.Response.CTG.UA.Offset";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGUAInterval :
					return "Zalrevel.Response.CTG.UA.Interval";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGUAIntervalTrendMin :
					return "Zalrevel.Response.CTG.UA.IntervalTrendMin";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGUAIntervalTrendMax :
					return "Zalrevel.Response.CTG.UA.IntervalTrendMax";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGUADuration :
					return "Zalrevel.Response.CTG.UA.Duration";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGUADurationTrendMin :
					return "Zalrevel.Response.CTG.UA.DurationTrendMin";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGUADurationTrendMax :
					return "Zalrevel.Response.CTG.UA.DurationTrendMax";
				case Enumerations.AllResponsesEnum.ZalrevelResponseCTGUAContractionHeight :
					return "Zalrevel.Response.CTG.UA.ContractionHeight";
				// Config.UpperPortBleeding and Config.LowerPortBleeding are separate members with
				// their own keys under a Config segment. The method does not relate them to the
				// Bleeding.UpperPort and Bleeding.LowerPort keys above.
				case Enumerations.AllResponsesEnum.ZalrevelResponseConfigBirthingPosition :
					return "Zalrevel.Response.Config.BirthingPosition";
				case Enumerations.AllResponsesEnum.ZalrevelResponseConfigUpperPortBleeding :
					return "Zalrevel.Response.Config.UpperPortBleeding";
				case Enumerations.AllResponsesEnum.ZalrevelResponseConfigLowerPortBleeding :
					return "Zalrevel.Response.Config.LowerPortBleeding";
			}
			// Reached only when no case matched. One example is (AllResponsesEnum)9999 when no
			// member has that number: enumValue.ToString() then returns the digits, so the message
			// ends "[9999]". A named member that has no case above lands here too and is reported
			// by its member name.
			throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum [" + enumValue.ToString() +"]");
		}
	}
}
