/*
 * Maps a response name read from a scenario file, given as text, to its AllResponsesEnum member,
 * and rejects any name it does not list. The one method first collapses the input's whitespace
 * with the Liquid runtime's WhitespaceUtils, then compares the result with a fixed set of case
 * labels. Each label returns exactly one member; anything else falls through to an
 * LtInvalidValueException that quotes the input exactly as it was passed in. The method is static
 * and keeps no state of its own, so its result depends only on the argument. Each member name is
 * its label with the dots removed, and a new response needs both a label and a member that follow
 * that rule.
 */
namespace Zalrevel.ScenarioFileLib {
using System;
using System.Xml.Serialization;

using global::LiquidTechnologies.Runtime.Net40;

public partial class Enumerations {
/// <summary>
/// Returns the member whose label equals the collapsed input, and throws for every other string, so
/// a caller never gets a default value for an unknown name. The comparison is a C# string switch,
/// which is ordinal and case-sensitive: "Zalrevel.Response.Ecg.PEA" matches, but
/// "zalrevel.response.ecg.pea" reaches the default branch and throws. The labels need not be in any
/// order, because each is matched on its own. Two identical labels would not compile. Adding a
/// response means adding an enum member and one case line here.
/// </summary>
public static AllResponsesEnum AllResponsesEnumFromString(string enumValue){
// The whitespace is collapsed before matching, so the labels are compared against the collapsed
// text and not the raw argument. An input whose only difference from a label is whitespace that
// the collapse removes still matches. The error message in the default branch uses the original
// enumValue, not this collapsed form.
switch (global::LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue))
{
// The member name is built by deleting every dot from the label and keeping underscores and case
// as they are. For example, "Zalrevel.Response.AGT.inAGT_Percent" loses its three dots and becomes
// ZalrevelResponseAGTinAGT_Percent. Any new pair should follow the same rule so that a reader can
// derive one name from the other.
case "Zalrevel.Response.AGT.inAGT_Percent": return AllResponsesEnum.ZalrevelResponseAGTinAGT_Percent;
case "Zalrevel.Response.AGT.etAGT_Percent": return AllResponsesEnum.ZalrevelResponseAGTetAGT_Percent;
// TrendMin and TrendMax are separate names, each with its own member. Only the name is mapped
// here. Nothing in this method relates the two values or checks that a minimum is below a maximum.
case "Zalrevel.Response.AGT.inAGTetAGTTrendMin_Percent": return AllResponsesEnum.ZalrevelResponseAGTinAGTetAGTTrendMin_Percent;
case "Zalrevel.Response.AGT.inAGTetAGTTrendMax_Percent": return AllResponsesEnum.ZalrevelResponseAGTinAGTetAGTTrendMax_Percent;
// The Airway labels follow, one level below Response. Those ending in _Percent keep that suffix in
// the member name, so the unit text stays visible after the mapping.
case "Zalrevel.Response.Airway.AirFlowBlocked": return AllResponsesEnum.ZalrevelResponseAirwayAirFlowBlocked;
case "Zalrevel.Response.Airway.LungResistanceRight_Percent": return AllResponsesEnum.ZalrevelResponseAirwayLungResistanceRight_Percent;
case "Zalrevel.Response.Airway.LungResistanceLeft_Percent": return AllResponsesEnum.ZalrevelResponseAirwayLungResistanceLeft_Percent;
case "Zalrevel.Response.Airway.LungCompliance_Percent": return AllResponsesEnum.ZalrevelResponseAirwayLungCompliance_Percent;
case "Zalrevel.Response.Airway.LungComplianceRight_Percent": return AllResponsesEnum.ZalrevelResponseAirwayLungComplianceRight_Percent;
case "Zalrevel.Response.Airway.LungComplianceLeft_Percent": return AllResponsesEnum.ZalrevelResponseAirwayLungComplianceLeft_Percent;
// The two stomach labels are spelled differently, "Distension" here and "Distention" in the Ver2
// label. Because the match is exact, each spelling is accepted only in the form written here, and
// each maps to its own member.
case "Zalrevel.Response.Airway.StomachDistension": return AllResponsesEnum.ZalrevelResponseAirwayStomachDistension;
case "Zalrevel.Response.Airway.StomachDistentionVer2": return AllResponsesEnum.ZalrevelResponseAirwayStomachDistentionVer2;
case "Zalrevel.Response.Airway.TongueFallback": return AllResponsesEnum.ZalrevelResponseAirwayTongueFallback;
case "Zalrevel.Response.Airway.TongueEdema_Percent": return AllResponsesEnum.ZalrevelResponseAirwayTongueEdema_Percent;
// The plain and Ver2 pneumothorax labels map to four distinct members. No Ver2 name falls back to
// its plain member or the other way round, so code that uses these values must handle both forms.
case "Zalrevel.Response.Airway.PneumothoraxRight": return AllResponsesEnum.ZalrevelResponseAirwayPneumothoraxRight;
case "Zalrevel.Response.Airway.PneumothoraxLeft": return AllResponsesEnum.ZalrevelResponseAirwayPneumothoraxLeft;
case "Zalrevel.Response.Airway.PneumothoraxRightVer2": return AllResponsesEnum.ZalrevelResponseAirwayPneumothoraxRightVer2;
case "Zalrevel.Response.Airway.PneumothoraxLeftVer2": return AllResponsesEnum.ZalrevelResponseAirwayPneumothoraxLeftVer2;
case "Zalrevel.Response.Airway.Laryngospasm": return AllResponsesEnum.ZalrevelResponseAirwayLaryngospasm;
case "Zalrevel.Response.Airway.PharyngealObstruction": return AllResponsesEnum.ZalrevelResponseAirwayPharyngealObstruction;
case "Zalrevel.Response.Airway.DecreasedCervicalMotion": return AllResponsesEnum.ZalrevelResponseAirwayDecreasedCervicalMotion;
case "Zalrevel.Response.Airway.Trismus": return AllResponsesEnum.ZalrevelResponseAirwayTrismus;
// FBAO is the last Airway label. It is matched exactly as written, in capitals.
case "Zalrevel.Response.Airway.FBAO": return AllResponsesEnum.ZalrevelResponseAirwayFBAO;
// Each heart location comes as a pair: a base name and a VolumeVolume_Percent name, each mapped to
// its own member. PresetName and Whole head the group, and the same pattern repeats for LungLeft,
// LungRight and Bowel below.
case "Zalrevel.Response.Auscultation.Heart.PresetName": return AllResponsesEnum.ZalrevelResponseAuscultationHeartPresetName;
case "Zalrevel.Response.Auscultation.Heart.Whole": return AllResponsesEnum.ZalrevelResponseAuscultationHeartWhole;
case "Zalrevel.Response.Auscultation.Heart.WholeVolume_Percent": return AllResponsesEnum.ZalrevelResponseAuscultationHeartWholeVolume_Percent;
case "Zalrevel.Response.Auscultation.Heart.Aortic": return AllResponsesEnum.ZalrevelResponseAuscultationHeartAortic;
case "Zalrevel.Response.Auscultation.Heart.AorticVolume_Percent": return AllResponsesEnum.ZalrevelResponseAuscultationHeartAorticVolume_Percent;
case "Zalrevel.Response.Auscultation.Heart.Pulmonary": return AllResponsesEnum.ZalrevelResponseAuscultationHeartPulmonary;
case "Zalrevel.Response.Auscultation.Heart.PulmonaryVolume_Percent": return AllResponsesEnum.ZalrevelResponseAuscultationHeartPulmonaryVolume_Percent;
case "Zalrevel.Response.Auscultation.Heart.Tricuspid": return AllResponsesEnum.ZalrevelResponseAuscultationHeartTricuspid;
case "Zalrevel.Response.Auscultation.Heart.TricuspidVolume_Percent": return AllResponsesEnum.ZalrevelResponseAuscultationHeartTricuspidVolume_Percent;
case "Zalrevel.Response.Auscultation.Heart.Mitral": return AllResponsesEnum.ZalrevelResponseAuscultationHeartMitral;
case "Zalrevel.Response.Auscultation.Heart.MitralVolume_Percent": return AllResponsesEnum.ZalrevelResponseAuscultationHeartMitralVolume_Percent;
// LungLeft lists four locations: AnteriorUpper, AnteriorLower, PosteriorUpper and PosteriorLower.
// It has no AnteriorMiddle label, so "Zalrevel.Response.Auscultation.LungLeft.AnteriorMiddle"
// reaches the default branch and throws.
case "Zalrevel.Response.Auscultation.LungLeft.PresetName": return AllResponsesEnum.ZalrevelResponseAuscultationLungLeftPresetName;
case "Zalrevel.Response.Auscultation.LungLeft.Whole": return AllResponsesEnum.ZalrevelResponseAuscultationLungLeftWhole;
case "Zalrevel.Response.Auscultation.LungLeft.WholeVolume_Percent": return AllResponsesEnum.ZalrevelResponseAuscultationLungLeftWholeVolume_Percent;
case "Zalrevel.Response.Auscultation.LungLeft.AnteriorUpper": return AllResponsesEnum.ZalrevelResponseAuscultationLungLeftAnteriorUpper;
case "Zalrevel.Response.Auscultation.LungLeft.AnteriorUpperVolume_Percent": return AllResponsesEnum.ZalrevelResponseAuscultationLungLeftAnteriorUpperVolume_Percent;
case "Zalrevel.Response.Auscultation.LungLeft.AnteriorLower": return AllResponsesEnum.ZalrevelResponseAuscultationLungLeftAnteriorLower;
case "Zalrevel.Response.Auscultation.LungLeft.AnteriorLowerVolume_Percent": return AllResponsesEnum.ZalrevelResponseAuscultationLungLeftAnteriorLowerVolume_Percent;
case "Zalrevel.Response.Auscultation.LungLeft.PosteriorUpper": return AllResponsesEnum.ZalrevelResponseAuscultationLungLeftPosteriorUpper;
case "Zalrevel.Response.Auscultation.LungLeft.PosteriorUpperVolume_Percent": return AllResponsesEnum.ZalrevelResponseAuscultationLungLeftPosteriorUpperVolume_Percent;
case "Zalrevel.Response.Auscultation.LungLeft.PosteriorLower": return AllResponsesEnum.ZalrevelResponseAuscultationLungLeftPosteriorLower;
case "Zalrevel.Response.Auscultation.LungLeft.PosteriorLowerVolume_Percent": return AllResponsesEnum.ZalrevelResponseAuscultationLungLeftPosteriorLowerVolume_Percent;
// LungRight has the same locations as LungLeft plus AnteriorMiddle, which gives it five location
// pairs instead of four. The side is part of the label, so left and right names never share a
// member.
case "Zalrevel.Response.Auscultation.LungRight.PresetName": return AllResponsesEnum.ZalrevelResponseAuscultationLungRightPresetName;
case "Zalrevel.Response.Auscultation.LungRight.Whole": return AllResponsesEnum.ZalrevelResponseAuscultationLungRightWhole;
case "Zalrevel.Response.Auscultation.LungRight.WholeVolume_Percent": return AllResponsesEnum.ZalrevelResponseAuscultationLungRightWholeVolume_Percent;
case "Zalrevel.Response.Auscultation.LungRight.AnteriorUpper": return AllResponsesEnum.ZalrevelResponseAuscultationLungRightAnteriorUpper;
case "Zalrevel.Response.Auscultation.LungRight.AnteriorUpperVolume_Percent": return AllResponsesEnum.ZalrevelResponseAuscultationLungRightAnteriorUpperVolume_Percent;
// AnteriorMiddle exists only under LungRight. Its member is
// ZalrevelResponseAuscultationLungRightAnteriorMiddle, and its volume name maps to the matching
// VolumeVolume_Percent member.
case "Zalrevel.Response.Auscultation.LungRight.AnteriorMiddle": return AllResponsesEnum.ZalrevelResponseAuscultationLungRightAnteriorMiddle;
case "Zalrevel.Response.Auscultation.LungRight.AnteriorMiddleVolume_Percent": return AllResponsesEnum.ZalrevelResponseAuscultationLungRightAnteriorMiddleVolume_Percent;
case "Zalrevel.Response.Auscultation.LungRight.AnteriorLower": return AllResponsesEnum.ZalrevelResponseAuscultationLungRightAnteriorLower;
case "Zalrevel.Response.Auscultation.LungRight.AnteriorLowerVolume_Percent": return AllResponsesEnum.ZalrevelResponseAuscultationLungRightAnteriorLowerVolume_Percent;
case "Zalrevel.Response.Auscultation.LungRight.PosteriorUpper": return AllResponsesEnum.ZalrevelResponseAuscultationLungRightPosteriorUpper;
case "Zalrevel.Response.Auscultation.LungRight.PosteriorUpperVolume_Percent": return AllResponsesEnum.ZalrevelResponseAuscultationLungRightPosteriorUpperVolume_Percent;
case "Zalrevel.Response.Auscultation.LungRight.PosteriorLower": return AllResponsesEnum.ZalrevelResponseAuscultationLungRightPosteriorLower;
case "Zalrevel.Response.Auscultation.LungRight.PosteriorLowerVolume_Percent": return AllResponsesEnum.ZalrevelResponseAuscultationLungRightPosteriorLowerVolume_Percent;
// Bowel has only PresetName, Whole and WholeVolume_Percent, with no location pairs. Any other
// Bowel name throws.
case "Zalrevel.Response.Auscultation.Bowel.PresetName": return AllResponsesEnum.ZalrevelResponseAuscultationBowelPresetName;
case "Zalrevel.Response.Auscultation.Bowel.Whole": return AllResponsesEnum.ZalrevelResponseAuscultationBowelWhole;
case "Zalrevel.Response.Auscultation.Bowel.WholeVolume_Percent": return AllResponsesEnum.ZalrevelResponseAuscultationBowelWholeVolume_Percent;
// The Bleeding labels form two parallel sets of four, one for UpperPort and one for LowerPort,
// with the port name built into each label. Config.UpperPortBleeding and Config.LowerPortBleeding
// further down are different labels and map to different members.
case "Zalrevel.Response.Bleeding.UpperPortEnabled": return AllResponsesEnum.ZalrevelResponseBleedingUpperPortEnabled;
case "Zalrevel.Response.Bleeding.UpperPortRate_Percent": return AllResponsesEnum.ZalrevelResponseBleedingUpperPortRate_Percent;
case "Zalrevel.Response.Bleeding.UpperPortIsVenous": return AllResponsesEnum.ZalrevelResponseBleedingUpperPortIsVenous;
case "Zalrevel.Response.Bleeding.UpperPortBleedingType": return AllResponsesEnum.ZalrevelResponseBleedingUpperPortBleedingType;
case "Zalrevel.Response.Bleeding.LowerPortEnabled": return AllResponsesEnum.ZalrevelResponseBleedingLowerPortEnabled;
case "Zalrevel.Response.Bleeding.LowerPortRate_Percent": return AllResponsesEnum.ZalrevelResponseBleedingLowerPortRate_Percent;
case "Zalrevel.Response.Bleeding.LowerPortIsVenous": return AllResponsesEnum.ZalrevelResponseBleedingLowerPortIsVenous;
case "Zalrevel.Response.Bleeding.LowerPortBleedingType": return AllResponsesEnum.ZalrevelResponseBleedingLowerPortBleedingType;
// The BloodPressure labels give systolic and diastolic values, each with TrendMin and TrendMax.
// The _mmHg suffix stays in the member name, for example
// ZalrevelResponseBloodPressureSystolic_mmHg.
case "Zalrevel.Response.BloodPressure.Systolic_mmHg": return AllResponsesEnum.ZalrevelResponseBloodPressureSystolic_mmHg;
case "Zalrevel.Response.BloodPressure.SystolicTrendMin_mmHg": return AllResponsesEnum.ZalrevelResponseBloodPressureSystolicTrendMin_mmHg;
case "Zalrevel.Response.BloodPressure.SystolicTrendMax_mmHg": return AllResponsesEnum.ZalrevelResponseBloodPressureSystolicTrendMax_mmHg;
case "Zalrevel.Response.BloodPressure.Diastolic_mmHg": return AllResponsesEnum.ZalrevelResponseBloodPressureDiastolic_mmHg;
case "Zalrevel.Response.BloodPressure.DiastolicTrendMin_mmHg": return AllResponsesEnum.ZalrevelResponseBloodPressureDiastolicTrendMin_mmHg;
case "Zalrevel.Response.BloodPressure.DiastolicTrendMax_mmHg": return AllResponsesEnum.ZalrevelResponseBloodPressureDiastolicTrendMax_mmHg;
// KorotkoffVolume, AuscultationGap and FlatLine carry no unit suffix, so their members end in the
// bare word.
case "Zalrevel.Response.BloodPressure.KorotkoffVolume": return AllResponsesEnum.ZalrevelResponseBloodPressureKorotkoffVolume;
case "Zalrevel.Response.BloodPressure.AuscultationGap": return AllResponsesEnum.ZalrevelResponseBloodPressureAuscultationGap;
case "Zalrevel.Response.BloodPressure.FlatLine": return AllResponsesEnum.ZalrevelResponseBloodPressureFlatLine;
// CardiacOutput follows the Value, ValueTrendMin and ValueTrendMax pattern, and each member keeps
// the _LiterPerMinute suffix.
case "Zalrevel.Response.CardiacOutput.Value_LiterPerMinute": return AllResponsesEnum.ZalrevelResponseCardiacOutputValue_LiterPerMinute;
case "Zalrevel.Response.CardiacOutput.ValueTrendMin_LiterPerMinute": return AllResponsesEnum.ZalrevelResponseCardiacOutputValueTrendMin_LiterPerMinute;
case "Zalrevel.Response.CardiacOutput.ValueTrendMax_LiterPerMinute": return AllResponsesEnum.ZalrevelResponseCardiacOutputValueTrendMax_LiterPerMinute;
// Convulsions.Type and MuscleTone.Type have the same last segment, but the group name keeps their
// members apart.
case "Zalrevel.Response.Convulsions.Type": return AllResponsesEnum.ZalrevelResponseConvulsionsType;
case "Zalrevel.Response.MuscleTone.Type": return AllResponsesEnum.ZalrevelResponseMuscleToneType;
// SeizureIntensity_Percent and TorsoMotion_Percent sit directly under Response, with no group
// segment. Removing the dots gives ZalrevelResponseSeizureIntensity_Percent.
case "Zalrevel.Response.SeizureIntensity_Percent": return AllResponsesEnum.ZalrevelResponseSeizureIntensity_Percent;
case "Zalrevel.Response.TorsoMotion_Percent": return AllResponsesEnum.ZalrevelResponseTorsoMotion_Percent;
// The CVP labels repeat the Value, TrendMin, TrendMax and FlatLine pattern used for the other
// pressure channels.
case "Zalrevel.Response.CVP.Value_mmHg": return AllResponsesEnum.ZalrevelResponseCVPValue_mmHg;
case "Zalrevel.Response.CVP.ValueTrendMin_mmHg": return AllResponsesEnum.ZalrevelResponseCVPValueTrendMin_mmHg;
case "Zalrevel.Response.CVP.ValueTrendMax_mmHg": return AllResponsesEnum.ZalrevelResponseCVPValueTrendMax_mmHg;
case "Zalrevel.Response.CVP.FlatLine": return AllResponsesEnum.ZalrevelResponseCVPFlatLine;
// The Ecg labels cover the rhythm, extrasystoles, heart rate with its trend limits, severity, PEA,
// artefacts, pacing rate and pulse. The rate names keep the _bpm suffix.
case "Zalrevel.Response.Ecg.BasicRhythm": return AllResponsesEnum.ZalrevelResponseEcgBasicRhythm;
case "Zalrevel.Response.Ecg.Extrasystole": return AllResponsesEnum.ZalrevelResponseEcgExtrasystole;
case "Zalrevel.Response.Ecg.ExtrasystoleFrequency": return AllResponsesEnum.ZalrevelResponseEcgExtrasystoleFrequency;
case "Zalrevel.Response.Ecg.HeartRate_bpm": return AllResponsesEnum.ZalrevelResponseEcgHeartRate_bpm;
case "Zalrevel.Response.Ecg.HeartRateTrendMin_bpm": return AllResponsesEnum.ZalrevelResponseEcgHeartRateTrendMin_bpm;
case "Zalrevel.Response.Ecg.HeartRateTrendMax_bpm": return AllResponsesEnum.ZalrevelResponseEcgHeartRateTrendMax_bpm;
case "Zalrevel.Response.Ecg.Severity": return AllResponsesEnum.ZalrevelResponseEcgSeverity;
case "Zalrevel.Response.Ecg.PEA": return AllResponsesEnum.ZalrevelResponseEcgPEA;
case "Zalrevel.Response.Ecg.MuscularArtefacts": return AllResponsesEnum.ZalrevelResponseEcgMuscularArtefacts;
case "Zalrevel.Response.Ecg.ElectricalArtefacts": return AllResponsesEnum.ZalrevelResponseEcgElectricalArtefacts;
case "Zalrevel.Response.Ecg.PacingRate_bpm": return AllResponsesEnum.ZalrevelResponseEcgPacingRate_bpm;
case "Zalrevel.Response.Ecg.Pulse_bpm": return AllResponsesEnum.ZalrevelResponseEcgPulse_bpm;
// The group segment starts with a lowercase letter, and the member keeps it, which gives
// ZalrevelResponseetCO2Value_mmHg with "Response" and "etCO2" run together. A label with "EtCO2"
// does not match.
case "Zalrevel.Response.etCO2.Value_mmHg": return AllResponsesEnum.ZalrevelResponseetCO2Value_mmHg;
case "Zalrevel.Response.etCO2.ValueTrendMin_mmHg": return AllResponsesEnum.ZalrevelResponseetCO2ValueTrendMin_mmHg;
case "Zalrevel.Response.etCO2.ValueTrendMax_mmHg": return AllResponsesEnum.ZalrevelResponseetCO2ValueTrendMax_mmHg;
case "Zalrevel.Response.etCO2.FlatLine": return AllResponsesEnum.ZalrevelResponseetCO2FlatLine;
case "Zalrevel.Response.etCO2.ExpirationSlope_Percent": return AllResponsesEnum.ZalrevelResponseetCO2ExpirationSlope_Percent;
case "Zalrevel.Response.etCO2.InspirationSlope_Percent": return AllResponsesEnum.ZalrevelResponseetCO2InspirationSlope_Percent;
// inCO2 has only Value_mmHg, with no trend limits or flat line. Any other inCO2 name throws.
case "Zalrevel.Response.inCO2.Value_mmHg": return AllResponsesEnum.ZalrevelResponseinCO2Value_mmHg;
// The Eyes labels give pupil size for each side, eyelid status, blink rate and light sensitivity.
// Each is a separate member.
case "Zalrevel.Response.Eyes.PupilSizeRight": return AllResponsesEnum.ZalrevelResponseEyesPupilSizeRight;
case "Zalrevel.Response.Eyes.PupilSizeLeft": return AllResponsesEnum.ZalrevelResponseEyesPupilSizeLeft;
case "Zalrevel.Response.Eyes.EyelidStatus": return AllResponsesEnum.ZalrevelResponseEyesEyelidStatus;
case "Zalrevel.Response.Eyes.BlinkRate": return AllResponsesEnum.ZalrevelResponseEyesBlinkRate;
case "Zalrevel.Response.Eyes.LightSensitivity": return AllResponsesEnum.ZalrevelResponseEyesLightSensitivity;
// Fontanelle.IsFull is the only Fontanelle name. It maps to ZalrevelResponseFontanelleIsFull.
case "Zalrevel.Response.Fontanelle.IsFull": return AllResponsesEnum.ZalrevelResponseFontanelleIsFull;
// The ICP labels have no group segment. The unit comes after the TrendMin and TrendMax words, as
// in "ICPTrendMin_mmHg", and must be written in that order to match.
case "Zalrevel.Response.ICP_mmHg": return AllResponsesEnum.ZalrevelResponseICP_mmHg;
case "Zalrevel.Response.ICPTrendMin_mmHg": return AllResponsesEnum.ZalrevelResponseICPTrendMin_mmHg;
case "Zalrevel.Response.ICPTrendMax_mmHg": return AllResponsesEnum.ZalrevelResponseICPTrendMax_mmHg;
// The N2O labels follow the same layout as AGT: an inspired value, an expired value, and one
// TrendMin and TrendMax pair named after both.
case "Zalrevel.Response.N2O.inN2O_Percent": return AllResponsesEnum.ZalrevelResponseN2OinN2O_Percent;
case "Zalrevel.Response.N2O.etN2O_Percent": return AllResponsesEnum.ZalrevelResponseN2OetN2O_Percent;
case "Zalrevel.Response.N2O.inN2OetN2OTrendMin_Percent": return AllResponsesEnum.ZalrevelResponseN2OinN2OetN2OTrendMin_Percent;
case "Zalrevel.Response.N2O.inN2OetN2OTrendMax_Percent": return AllResponsesEnum.ZalrevelResponseN2OinN2OetN2OTrendMax_Percent;
// The O2 labels repeat the N2O layout, with inO2, etO2 and a combined trend pair.
case "Zalrevel.Response.O2.inO2_Percent": return AllResponsesEnum.ZalrevelResponseO2inO2_Percent;
case "Zalrevel.Response.O2.etO2_Percent": return AllResponsesEnum.ZalrevelResponseO2etO2_Percent;
case "Zalrevel.Response.O2.inO2etO2TrendMin_Percent": return AllResponsesEnum.ZalrevelResponseO2inO2etO2TrendMin_Percent;
case "Zalrevel.Response.O2.inO2etO2TrendMax_Percent": return AllResponsesEnum.ZalrevelResponseO2inO2etO2TrendMax_Percent;
// Pacing.Enabled and Pacing.Threshold_mA are separate from Ecg.PacingRate_bpm. Each is matched
// only by its own label.
case "Zalrevel.Response.Pacing.Enabled": return AllResponsesEnum.ZalrevelResponsePacingEnabled;
case "Zalrevel.Response.Pacing.Threshold_mA": return AllResponsesEnum.ZalrevelResponsePacingThreshold_mA;
// The PAP labels add a Wedge value with its own trend pair to the systolic and diastolic sets, and
// end with FlatLine.
case "Zalrevel.Response.PAP.Systolic_mmHg": return AllResponsesEnum.ZalrevelResponsePAPSystolic_mmHg;
case "Zalrevel.Response.PAP.SystolicTrendMin_mmHg": return AllResponsesEnum.ZalrevelResponsePAPSystolicTrendMin_mmHg;
case "Zalrevel.Response.PAP.SystolicTrendMax_mmHg": return AllResponsesEnum.ZalrevelResponsePAPSystolicTrendMax_mmHg;
case "Zalrevel.Response.PAP.Diastolic_mmHg": return AllResponsesEnum.ZalrevelResponsePAPDiastolic_mmHg;
case "Zalrevel.Response.PAP.DiastolicTrendMin_mmHg": return AllResponsesEnum.ZalrevelResponsePAPDiastolicTrendMin_mmHg;
case "Zalrevel.Response.PAP.DiastolicTrendMax_mmHg": return AllResponsesEnum.ZalrevelResponsePAPDiastolicTrendMax_mmHg;
case "Zalrevel.Response.PAP.Wedge_mmHg": return AllResponsesEnum.ZalrevelResponsePAPWedge_mmHg;
case "Zalrevel.Response.PAP.WedgeTrendMin_mmHg": return AllResponsesEnum.ZalrevelResponsePAPWedgeTrendMin_mmHg;
case "Zalrevel.Response.PAP.WedgeTrendMax_mmHg": return AllResponsesEnum.ZalrevelResponsePAPWedgeTrendMax_mmHg;
case "Zalrevel.Response.PAP.FlatLine": return AllResponsesEnum.ZalrevelResponsePAPFlatLine;
// PerfusionStop sits directly under Response, like the ICP, pH and PTC names that follow.
case "Zalrevel.Response.PerfusionStop": return AllResponsesEnum.ZalrevelResponsePerfusionStop;
// The pH label is case-sensitive: "Zalrevel.Response.pH" maps to ZalrevelResponsepH, but
// "Zalrevel.Response.PH" throws.
case "Zalrevel.Response.pH": return AllResponsesEnum.ZalrevelResponsepH;
case "Zalrevel.Response.pHTrendMin": return AllResponsesEnum.ZalrevelResponsepHTrendMin;
case "Zalrevel.Response.pHTrendMax": return AllResponsesEnum.ZalrevelResponsepHTrendMax;
// PTC has a value and a TrendMin and TrendMax pair, with no unit suffix.
case "Zalrevel.Response.PTC": return AllResponsesEnum.ZalrevelResponsePTC;
case "Zalrevel.Response.PTCTrendMin": return AllResponsesEnum.ZalrevelResponsePTCTrendMin;
case "Zalrevel.Response.PTCTrendMax": return AllResponsesEnum.ZalrevelResponsePTCTrendMax;
// Silence and EnablePulseRules come first. Each pulse site after them appears twice: once bare and
// once with a ".Limited" segment. Removing the dots turns "Pulses.Central.Limited" into the member
// suffix PulsesCentralLimited.
case "Zalrevel.Response.Pulses.Silence": return AllResponsesEnum.ZalrevelResponsePulsesSilence;
case "Zalrevel.Response.Pulses.EnablePulseRules": return AllResponsesEnum.ZalrevelResponsePulsesEnablePulseRules;
// "Pulses.Central" and "Pulses.Central.Limited" are separate labels. The longer one is not a
// prefix match of the shorter, because a switch compares whole strings.
case "Zalrevel.Response.Pulses.Central": return AllResponsesEnum.ZalrevelResponsePulsesCentral;
case "Zalrevel.Response.Pulses.Central.Limited": return AllResponsesEnum.ZalrevelResponsePulsesCentralLimited;
case "Zalrevel.Response.Pulses.RightLeg": return AllResponsesEnum.ZalrevelResponsePulsesRightLeg;
case "Zalrevel.Response.Pulses.RightLeg.Limited": return AllResponsesEnum.ZalrevelResponsePulsesRightLegLimited;
case "Zalrevel.Response.Pulses.LeftLeg": return AllResponsesEnum.ZalrevelResponsePulsesLeftLeg;
case "Zalrevel.Response.Pulses.LeftLeg.Limited": return AllResponsesEnum.ZalrevelResponsePulsesLeftLegLimited;
case "Zalrevel.Response.Pulses.RightFoot": return AllResponsesEnum.ZalrevelResponsePulsesRightFoot;
case "Zalrevel.Response.Pulses.RightFoot.Limited": return AllResponsesEnum.ZalrevelResponsePulsesRightFootLimited;
case "Zalrevel.Response.Pulses.LeftFoot": return AllResponsesEnum.ZalrevelResponsePulsesLeftFoot;
case "Zalrevel.Response.Pulses.LeftFoot.Limited": return AllResponsesEnum.ZalrevelResponsePulsesLeftFootLimited;
// The arm, hand, leg and foot sites are listed for each side, and the side is written before the
// body part, as in RightArm or LeftHand.
case "Zalrevel.Response.Pulses.RightArm": return AllResponsesEnum.ZalrevelResponsePulsesRightArm;
case "Zalrevel.Response.Pulses.RightArm.Limited": return AllResponsesEnum.ZalrevelResponsePulsesRightArmLimited;
case "Zalrevel.Response.Pulses.LeftArm": return AllResponsesEnum.ZalrevelResponsePulsesLeftArm;
case "Zalrevel.Response.Pulses.LeftArm.Limited": return AllResponsesEnum.ZalrevelResponsePulsesLeftArmLimited;
case "Zalrevel.Response.Pulses.RightHand": return AllResponsesEnum.ZalrevelResponsePulsesRightHand;
case "Zalrevel.Response.Pulses.RightHand.Limited": return AllResponsesEnum.ZalrevelResponsePulsesRightHandLimited;
case "Zalrevel.Response.Pulses.LeftHand": return AllResponsesEnum.ZalrevelResponsePulsesLeftHand;
case "Zalrevel.Response.Pulses.LeftHand.Limited": return AllResponsesEnum.ZalrevelResponsePulsesLeftHandLimited;
// Femoral and Neck have no side and follow the same bare and .Limited pattern as the other sites.
case "Zalrevel.Response.Pulses.Femoral": return AllResponsesEnum.ZalrevelResponsePulsesFemoral;
case "Zalrevel.Response.Pulses.Femoral.Limited": return AllResponsesEnum.ZalrevelResponsePulsesFemoralLimited;
case "Zalrevel.Response.Pulses.Neck": return AllResponsesEnum.ZalrevelResponsePulsesNeck;
case "Zalrevel.Response.Pulses.Neck.Limited": return AllResponsesEnum.ZalrevelResponsePulsesNeckLimited;
// awRR_BreathsPerMinute and RR_BreathsPerMinute are separate names. Only RR has TrendMin and
// TrendMax labels.
case "Zalrevel.Response.Respiration.awRR_BreathsPerMinute": return AllResponsesEnum.ZalrevelResponseRespirationawRR_BreathsPerMinute;
case "Zalrevel.Response.Respiration.RR_BreathsPerMinute": return AllResponsesEnum.ZalrevelResponseRespirationRR_BreathsPerMinute;
case "Zalrevel.Response.Respiration.RRTrendMin_BreathsPerMinute": return AllResponsesEnum.ZalrevelResponseRespirationRRTrendMin_BreathsPerMinute;
case "Zalrevel.Response.Respiration.RRTrendMax_BreathsPerMinute": return AllResponsesEnum.ZalrevelResponseRespirationRRTrendMax_BreathsPerMinute;
// CO2Exhalation, ChestRise and BreathingPattern carry no unit suffix.
case "Zalrevel.Response.Respiration.CO2Exhalation": return AllResponsesEnum.ZalrevelResponseRespirationCO2Exhalation;
case "Zalrevel.Response.Respiration.ChestRise": return AllResponsesEnum.ZalrevelResponseRespirationChestRise;
case "Zalrevel.Response.Respiration.BreathingPattern": return AllResponsesEnum.ZalrevelResponseRespirationBreathingPattern;
// Scenario.Pause and Scenario.Stop are also response names here and are mapped the same way as the
// physiological ones.
case "Zalrevel.Response.Scenario.Pause": return AllResponsesEnum.ZalrevelResponseScenarioPause;
case "Zalrevel.Response.Scenario.Stop": return AllResponsesEnum.ZalrevelResponseScenarioStop;
// Each Secretions site, from Sweat to Froth, has its own label and member.
case "Zalrevel.Response.Secretions.Sweat": return AllResponsesEnum.ZalrevelResponseSecretionsSweat;
case "Zalrevel.Response.Secretions.Ears": return AllResponsesEnum.ZalrevelResponseSecretionsEars;
case "Zalrevel.Response.Secretions.Eyes": return AllResponsesEnum.ZalrevelResponseSecretionsEyes;
case "Zalrevel.Response.Secretions.Nose": return AllResponsesEnum.ZalrevelResponseSecretionsNose;
case "Zalrevel.Response.Secretions.Mouth": return AllResponsesEnum.ZalrevelResponseSecretionsMouth;
case "Zalrevel.Response.Secretions.Urine": return AllResponsesEnum.ZalrevelResponseSecretionsUrine;
case "Zalrevel.Response.Secretions.Froth": return AllResponsesEnum.ZalrevelResponseSecretionsFroth;
// Shock.Threshold_Joule is the only Shock name. It keeps its unit suffix in the member name.
case "Zalrevel.Response.Shock.Threshold_Joule": return AllResponsesEnum.ZalrevelResponseShockThreshold_Joule;
// SpO2 uses the Value and trend pattern and adds CyanosisThreshold_Percent, with _Percent kept on
// every member.
case "Zalrevel.Response.SpO2.Value_Percent": return AllResponsesEnum.ZalrevelResponseSpO2Value_Percent;
case "Zalrevel.Response.SpO2.ValueTrendMin_Percent": return AllResponsesEnum.ZalrevelResponseSpO2ValueTrendMin_Percent;
case "Zalrevel.Response.SpO2.ValueTrendMax_Percent": return AllResponsesEnum.ZalrevelResponseSpO2ValueTrendMax_Percent;
case "Zalrevel.Response.SpO2.CyanosisThreshold_Percent": return AllResponsesEnum.ZalrevelResponseSpO2CyanosisThreshold_Percent;
// The Temp labels spell the unit "Celcius", and the match needs that exact spelling; "Celsius"
// reaches the default branch and throws. There are two temperatures, TBlood and TPeri, each with
// trend limits.
case "Zalrevel.Response.Temp.TBlood_Celcius": return AllResponsesEnum.ZalrevelResponseTempTBlood_Celcius;
case "Zalrevel.Response.Temp.TBloodTrendMin_Celcius": return AllResponsesEnum.ZalrevelResponseTempTBloodTrendMin_Celcius;
case "Zalrevel.Response.Temp.TBloodTrendMax_Celcius": return AllResponsesEnum.ZalrevelResponseTempTBloodTrendMax_Celcius;
case "Zalrevel.Response.Temp.TPeri_Celcius": return AllResponsesEnum.ZalrevelResponseTempTPeri_Celcius;
case "Zalrevel.Response.Temp.TPeriTrendMin_Celcius": return AllResponsesEnum.ZalrevelResponseTempTPeriTrendMin_Celcius;
case "Zalrevel.Response.Temp.TPeriTrendMax_Celcius": return AllResponsesEnum.ZalrevelResponseTempTPeriTrendMax_Celcius;
// TOF has two values, Count and Percent. Here the trend words come last, as in CountTrendMin, and
// there is no unit suffix.
case "Zalrevel.Response.TOF.Count": return AllResponsesEnum.ZalrevelResponseTOFCount;
case "Zalrevel.Response.TOF.CountTrendMin": return AllResponsesEnum.ZalrevelResponseTOFCountTrendMin;
case "Zalrevel.Response.TOF.CountTrendMax": return AllResponsesEnum.ZalrevelResponseTOFCountTrendMax;
case "Zalrevel.Response.TOF.Percent": return AllResponsesEnum.ZalrevelResponseTOFPercent;
case "Zalrevel.Response.TOF.PercentTrendMin": return AllResponsesEnum.ZalrevelResponseTOFPercentTrendMin;
case "Zalrevel.Response.TOF.PercentTrendMax": return AllResponsesEnum.ZalrevelResponseTOFPercentTrendMax;
// The Pregnant labels cover contraction phase, the delivery controls and uterus state. Only
// UterusPressure_Percent has a unit suffix.
case "Zalrevel.Response.Pregnant.ContractionPhase": return AllResponsesEnum.ZalrevelResponsePregnantContractionPhase;
case "Zalrevel.Response.Pregnant.IsDelivering": return AllResponsesEnum.ZalrevelResponsePregnantIsDelivering;
case "Zalrevel.Response.Pregnant.PauseDelivering": return AllResponsesEnum.ZalrevelResponsePregnantPauseDelivering;
case "Zalrevel.Response.Pregnant.ShoulderDystociaResolved": return AllResponsesEnum.ZalrevelResponsePregnantShoulderDystociaResolved;
case "Zalrevel.Response.Pregnant.DeliverInXContractions": return AllResponsesEnum.ZalrevelResponsePregnantDeliverInXContractions;
case "Zalrevel.Response.Pregnant.ContinuousPushing": return AllResponsesEnum.ZalrevelResponsePregnantContinuousPushing;
case "Zalrevel.Response.Pregnant.ForceFinalPush": return AllResponsesEnum.ZalrevelResponsePregnantForceFinalPush;
case "Zalrevel.Response.Pregnant.BoggyUterus": return AllResponsesEnum.ZalrevelResponsePregnantBoggyUterus;
case "Zalrevel.Response.Pregnant.UterusPressure_Percent": return AllResponsesEnum.ZalrevelResponsePregnantUterusPressure_Percent;
// The CTG names have three levels under Response, such as CTG, FHR and Pattern, and all of those
// dots are removed. The result is ZalrevelResponseCTGFHRPattern.
case "Zalrevel.Response.CTG.FHR.Pattern": return AllResponsesEnum.ZalrevelResponseCTGFHRPattern;
case "Zalrevel.Response.CTG.UA.Pattern": return AllResponsesEnum.ZalrevelResponseCTGUAPattern;
case "Zalrevel.Response.CTG.BV.Pattern": return AllResponsesEnum.ZalrevelResponseCTGBVPattern;
case "Zalrevel.Response.CTG.Combined.Pattern": return AllResponsesEnum.ZalrevelResponseCTGCombinedPattern;
// The FHR labels include a baseline with trend limits, an offset, one label for each acceleration
// or deceleration kind, Sinusoid and Rate.
case "Zalrevel.Response.CTG.FHR.Baseline": return AllResponsesEnum.ZalrevelResponseCTGFHRBaseline;
case "Zalrevel.Response.CTG.FHR.BaselineTrendMin": return AllResponsesEnum.ZalrevelResponseCTGFHRBaselineTrendMin;
case "Zalrevel.Response.CTG.FHR.BaselineTrendMax": return AllResponsesEnum.ZalrevelResponseCTGFHRBaselineTrendMax;
case "Zalrevel.Response.CTG.FHR.Offset": return AllResponsesEnum.ZalrevelResponseCTGFHROffset;
case "Zalrevel.Response.CTG.FHR.Acceleration": return AllResponsesEnum.ZalrevelResponseCTGFHRAcceleration;
case "Zalrevel.Response.CTG.FHR.EarlyDeceleration": return AllResponsesEnum.ZalrevelResponseCTGFHREarlyDeceleration;
case "Zalrevel.Response.CTG.FHR.LateDeceleration": return AllResponsesEnum.ZalrevelResponseCTGFHRLateDeceleration;
case "Zalrevel.Response.CTG.FHR.VariableDeceleration": return AllResponsesEnum.ZalrevelResponseCTGFHRVariableDeceleration;
case "Zalrevel.Response.CTG.FHR.SynchedDeceleration": return AllResponsesEnum.ZalrevelResponseCTGFHRSynchedDeceleration;
case "Zalrevel.Response.CTG.FHR.Sinusoid": return AllResponsesEnum.ZalrevelResponseCTGFHRSinusoid;
case "Zalrevel.Response.CTG.FHR.Rate": return AllResponsesEnum.ZalrevelResponseCTGFHRRate;
// Each BV gain or frequency name, LTVGain, LTVFreq and STVGain, has its own TrendMin and TrendMax
// labels.
case "Zalrevel.Response.CTG.BV.LTVGain": return AllResponsesEnum.ZalrevelResponseCTGBVLTVGain;
case "Zalrevel.Response.CTG.BV.LTVGainTrendMin": return AllResponsesEnum.ZalrevelResponseCTGBVLTVGainTrendMin;
case "Zalrevel.Response.CTG.BV.LTVGainTrendMax": return AllResponsesEnum.ZalrevelResponseCTGBVLTVGainTrendMax;
case "Zalrevel.Response.CTG.BV.LTVFreq": return AllResponsesEnum.ZalrevelResponseCTGBVLTVFreq;
case "Zalrevel.Response.CTG.BV.LTVFreqTrendMin": return AllResponsesEnum.ZalrevelResponseCTGBVLTVFreqTrendMin;
case "Zalrevel.Response.CTG.BV.LTVFreqTrendMax": return AllResponsesEnum.ZalrevelResponseCTGBVLTVFreqTrendMax;
case "Zalrevel.Response.CTG.BV.STVGain": return AllResponsesEnum.ZalrevelResponseCTGBVSTVGain;
case "Zalrevel.Response.CTG.BV.STVGainTrendMin": return AllResponsesEnum.ZalrevelResponseCTGBVSTVGainTrendMin;
case "Zalrevel.Response.CTG.BV.STVGainTrendMax": return AllResponsesEnum.ZalrevelResponseCTGBVSTVGainTrendMax;
// The UA labels give pressure, baseline, offset, interval and duration with trend limits, and
// contraction height.
case "Zalrevel.Response.CTG.UA.Pressure": return AllResponsesEnum.ZalrevelResponseCTGUAPressure;
case "Zalrevel.Response.CTG.UA.Baseline": return AllResponsesEnum.ZalrevelResponseCTGUABaseline;
case "Zalrevel.Response.CTG.UA.Offset": return AllResponsesEnum.ZalrevelResponseCTGUAOffset;
case "Zalrevel.Response.CTG.UA.Interval": return AllResponsesEnum.ZalrevelResponseCTGUAInterval;
case "Zalrevel.Response.CTG.UA.IntervalTrendMin": return AllResponsesEnum.ZalrevelResponseCTGUAIntervalTrendMin;
case "Zalrevel.Response.CTG.UA.IntervalTrendMax": return AllResponsesEnum.ZalrevelResponseCTGUAIntervalTrendMax;
case "Zalrevel.Response.CTG.UA.Duration": return AllResponsesEnum.ZalrevelResponseCTGUADuration;
case "Zalrevel.Response.CTG.UA.DurationTrendMin": return AllResponsesEnum.ZalrevelResponseCTGUADurationTrendMin;
case "Zalrevel.Response.CTG.UA.DurationTrendMax": return AllResponsesEnum.ZalrevelResponseCTGUADurationTrendMax;
case "Zalrevel.Response.CTG.UA.ContractionHeight": return AllResponsesEnum.ZalrevelResponseCTGUAContractionHeight;
// The Config names are the last group. BirthingPosition and the two port bleeding names map to
// their own members.
case "Zalrevel.Response.Config.BirthingPosition": return AllResponsesEnum.ZalrevelResponseConfigBirthingPosition;
case "Zalrevel.Response.Config.UpperPortBleeding": return AllResponsesEnum.ZalrevelResponseConfigUpperPortBleeding;
case "Zalrevel.Response.Config.LowerPortBleeding": return AllResponsesEnum.ZalrevelResponseConfigLowerPortBleeding;
// This branch is reached by any input that matches no label after collapsing, including a changed
// case or spelling. The message puts the raw input in square brackets after the type name, so
// "Zalrevel.Response.Foo" appears as [Zalrevel.Response.Foo]. Nothing is returned in this case;
// the caller gets only the LtInvalidValueException.
default: throw new LtInvalidValueException ("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum [" + enumValue + "]");
}
}
}
}
