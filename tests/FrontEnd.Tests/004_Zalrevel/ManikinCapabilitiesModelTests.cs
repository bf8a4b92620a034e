using System.Linq;
using ManikinCapabilitiesHelperCsNet;
using Xunit;
using Zalrevel.ManikinCapabilitiesHelper;
using static Zalrevel.ManikinCapabilitiesLib.Enumerations;
using static Zalrevel.ScenarioFileLib.Enumerations;

namespace FrontEnd.Tests.ManikinCapabilitiesHelper
{
    public class ManikinCapabilitiesModelTests
    {
        static readonly ManikinCapabilitiesModel model = ManikinCapabilitiesModel.get();

        [Fact]
        public void GroupsUnitsAndPhysicalData()
        {
            Assert.Contains(ManikinNameEnum.SimBaby, model.GetGroup("Infant"));
            Assert.Contains(ManikinNameEnum.SimJunior, model.GetGroup("Child"));
            // without PC simulators only the SimPad manikins of the group stay
            Assert.Equal(new[] { ManikinNameEnum.SimNewB, ManikinNameEnum.NursingBaby }, model.GetGroup(false, "Infant").ToArray());
            Assert.Null(model.GetGroup("NoSuchGroup"));

            var units = model.GetResponseValueUnits();
            Assert.Equal("bpm", units["Zalrevel.Response.Ecg.HeartRate_bpm"]);
            Assert.Equal("mmHg", units["Zalrevel.Response.BloodPressure.Systolic_mmHg"]);
            Assert.Equal("%", units["Zalrevel.Response.SeizureIntensity_Percent"]);

            Assert.Equal(116, model.GetDefaultPhysicalData(ManikinNameEnum.SimJunior).lengthCm);
            Assert.True(model.GetDefaultPhysicalData(ManikinNameEnum.SimBaby).isMale);
            Assert.Equal(75, model.GetDefaultWeight(ManikinNameEnum.ALS));
        }

        [Fact]
        public void RangesFollowManikinGroupsAndDependencies()
        {
            ResponseRange r = model.GetRange(AllResponsesEnum.ZalrevelResponseEcgHeartRate_bpm, PlatformNameEnum.None, ManikinNameEnum.ALS, null);
            Assert.Equal(new[] { 0.0, 300.0, 80.0 }, new[] { r.Min, r.Max, r.Default });
            r = model.GetRange(AllResponsesEnum.ZalrevelResponseEcgHeartRate_bpm, PlatformNameEnum.None, ManikinNameEnum.SimBaby, null);
            Assert.Equal(new[] { 350.0, 140.0 }, new[] { r.Max, r.Default });
            r = model.GetRange(AllResponsesEnum.ZalrevelResponseEcgHeartRate_bpm, PlatformNameEnum.None, ManikinNameEnum.SimJunior, null);
            Assert.Equal(320.0, r.Max);

            var sinus = model.CreateFixedDependendentDelegate("SINUS");
            r = model.GetRange(AllResponsesEnum.ZalrevelResponseBloodPressureSystolic_mmHg, PlatformNameEnum.None, ManikinNameEnum.ALS, sinus);
            Assert.Equal(new[] { 40.0, 250.0 }, new[] { r.Min, r.Max });
            r = model.GetRange(AllResponsesEnum.ZalrevelResponseBloodPressureSystolic_mmHg, PlatformNameEnum.None, ManikinNameEnum.SimBaby, sinus);
            Assert.Equal(new[] { 20.0, 150.0, 70.0 }, new[] { r.Min, r.Max, r.Default });
            r = model.GetRange(AllResponsesEnum.ZalrevelResponseBloodPressureSystolic_mmHg, PlatformNameEnum.None, ManikinNameEnum.ALS, model.CreateFixedDependendentDelegate("ASYSTOLE"));
            Assert.Equal(new[] { 0.0, 0.0 }, new[] { r.Min, r.Max });
            Assert.Equal(AllResponsesEnum.ZalrevelResponseEcgBasicRhythm, model.GetDependency(AllResponsesEnum.ZalrevelResponseBloodPressureSystolic_mmHg));
        }

        [Fact]
        public void ChoicesEnumMapsAndCompatibility()
        {
            Assert.Equal(new[] { "SINUS", "ASYSTOLE" }, model.GetChoices(AllResponsesEnum.ZalrevelResponseEcgBasicRhythm, ManikinNameEnum.SimBaby));
            Assert.Equal(3, model.GetChoices(AllResponsesEnum.ZalrevelResponseEcgBasicRhythm, ManikinNameEnum.ALS).Count);
            // no range in the data: every value of the enum the response names
            Assert.Equal(PneumothoraxEnumNames().Cast<string>(), model.GetChoices(AllResponsesEnum.ZalrevelResponseAirwayPneumothoraxRightVer2, ManikinNameEnum.ALS));

            string def;
            IEnumMap seizure = model.GetEnumMap(AllResponsesEnum.ZalrevelResponseSeizureIntensity_Percent, out def, ManikinNameEnum.ALS);
            Assert.Equal("Mild", def);
            Assert.Equal("100", seizure.LookUp("Severe"));
            Assert.Equal("Mild", seizure.ReverseLookUp("40"));
            IEnumMap venous = model.GetEnumMap(AllResponsesEnum.ZalrevelResponseBleedingUpperPortIsVenous, out def, ManikinNameEnum.ALS);
            Assert.Equal("false", venous.LookUp("Arterial"));

            Assert.Equal(CompatibilityStatusEnum.ValueOutOfRange, model.IsCompatible(AllResponsesEnum.ZalrevelResponseEcgHeartRate_bpm, PlatformNameEnum.None, ManikinNameEnum.ALS, SetTypeEnum.SET_ABSOLUTE, "400", null));
            Assert.Equal(CompatibilityStatusEnum.Compatible, model.IsCompatible(AllResponsesEnum.ZalrevelResponseEcgHeartRate_bpm, PlatformNameEnum.None, ManikinNameEnum.SimBaby, SetTypeEnum.SET_ABSOLUTE, "340", null));
            Assert.Equal(CompatibilityStatusEnum.Compatible, model.IsCompatible(AllResponsesEnum.ZalrevelResponseEcgHeartRate_bpm, PlatformNameEnum.None, ManikinNameEnum.ALS, SetTypeEnum.SET_ADD, "400", null));
            Assert.Equal(CompatibilityStatusEnum.ValueNotAllowed, model.IsCompatible(AllResponsesEnum.ZalrevelResponseEcgBasicRhythm, PlatformNameEnum.None, ManikinNameEnum.SimBaby, SetTypeEnum.SET_ABSOLUTE, "SINUS_LBBB", null));
            // the old bool response is taken as its Ver2 enum: supported where Ver2 is
            Assert.Equal(CompatibilityStatusEnum.Compatible, model.IsCompatible(AllResponsesEnum.ZalrevelResponseAirwayPneumothoraxRight, PlatformNameEnum.None, ManikinNameEnum.ALS, SetTypeEnum.SET_ABSOLUTE, "true", null));
            Assert.Equal(CompatibilityStatusEnum.FeatureNotSupported, model.IsCompatible(AllResponsesEnum.ZalrevelResponseAirwayPneumothoraxRight, PlatformNameEnum.None, ManikinNameEnum.SimBaby, SetTypeEnum.SET_ABSOLUTE, "true", null));
            Assert.False(model.HasFeature(AllResponsesEnum.ZalrevelResponseConfigUpperPortBleeding, PlatformNameEnum.VS2, ManikinNameEnum.ALS));
            Assert.Equal(new[] { "Zalrevel.Response.Config.UpperPortBleeding" }, model.GetConfigurationResponses(ManikinNameEnum.ALS));

            Assert.True(model.IsEventSensorCompatible("Event.Defibrillation.Shock", PlatformNameEnum.None, ManikinNameEnum.ALS));
            Assert.False(model.IsEventSensorCompatible("Event.Defibrillation.Shock", PlatformNameEnum.None, ManikinNameEnum.SimBaby));
            Assert.False(model.IsEventSensorCompatible("Event.Airway.Intubation", PlatformNameEnum.None, ManikinNameEnum.ALS));
            // a sensor the capabilities don't list has no restriction, as an unlisted response
            Assert.True(model.IsSensorCompatible("Sensor.Unlisted", PlatformNameEnum.None, ManikinNameEnum.ALS));
        }

        [Fact]
        public void EventLibraryUnitsAndScenarioEvents()
        {
            EventLibraryManager events = new EventLibraryManager();
            var units = events.GetEventValueUnits();
            Assert.Equal("J", units["Event.Defibrillation.Shock"]);
            Assert.False(units.ContainsKey("Event.Airway.Intubation"));
            Assert.NotNull(events.FindEvent("Event.Comment").StringEvent);

            events.LoadScenarioEvents(
                "<EventView xmlns=\"http://www.zalrevel.com/Scenario\"><DisplayName Lang=\"en\">Scenario</DisplayName><Categories><Category>" +
                "<DisplayName Lang=\"en\">Custom</DisplayName><ViewItems><ViewItem>" +
                "<DoubleEvent Id=\"Event.Defibrillation.Shock\" Unit=\"kJ\" MinValue=\"0\" MaxValue=\"1\" /></ViewItem></ViewItems></Category></Categories></EventView>");
            Assert.Equal("kJ", events.GetEventValueUnits()["Event.Defibrillation.Shock"]);
            Assert.Equal(1.0, events.FindEvent("Event.Defibrillation.Shock").DoubleEvent.MaxValue);
        }
    }
}
