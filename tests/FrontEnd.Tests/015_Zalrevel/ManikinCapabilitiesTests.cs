using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using LiquidTechnologies.Runtime.Net40;
using Xunit;
using Zalrevel.ManikinCapabilitiesLib;

namespace FrontEnd.Tests.ManikinCapabilitiesLib
{
    public class ManikinCapabilitiesTests
    {
        // The capabilities data that 004 ships.
        static string Data(string name, [CallerFilePath] string here = "")
        {
            return File.ReadAllText(Path.Combine(Path.GetDirectoryName(here), "..", "..", "..", "004_Zalrevel", "Resources", name));
        }

        [Fact]
        public void CapabilitiesFileReadsAndRoundTrips()
        {
            ManikinCapabilities caps = new ManikinCapabilities();
            caps.FromXml(Data("ResponseCapabilities.xml"));

            ManikinGroupType infant = caps.ManikinGroupCol.First(g => g.Name == "Infant");
            Assert.Contains(Enumerations.ManikinNameEnum.SimBaby, infant.ManikinCol);
            Assert.Equal(3.5, caps.ManikinWeights.DefaultWeightCol.First().Weight);
            Assert.False(caps.ManikinWeights.DefaultWeightCol.First().IsValidIsNormallyMale);

            ResponseType hr = caps.Responses.ResponseCol.First(r => r.Id == "Zalrevel.Response.Ecg.HeartRate_bpm");
            ResponseType_Choice_Seq seq = hr.ResponseType_Choice.ResponseType_Choice_Seq;
            Assert.Equal("ResponseType_Choice_Seq", hr.ResponseType_Choice.ChoiceSelectedElement);
            Assert.Equal(300.0, seq.Settings.SettingsType_Choice.NumericRange.Max);
            Assert.Equal(new[] { "Infant", "SimJunior" }, seq.ManikinSpecificSettingsCol.Select(m => m.Manikin).ToArray());

            ResponseType bp = caps.Responses.ResponseCol.First(r => r.Id == "Zalrevel.Response.BloodPressure.Systolic_mmHg");
            Assert.Null(bp.ResponseType_Choice.ResponseType_Choice_Seq);
            DependentSettingsType sinus = bp.ResponseType_Choice.DependentSettingsGroup.DependentSettingsCol.Last();
            Assert.Equal("SINUS", sinus.DependentValue);
            Assert.Equal(20.0, sinus.ManikinSpecificSettingsCol.Single().Settings.SettingsType_Choice.NumericRange.Min);

            SensorType defib = caps.Sensors.SensorCol.Last();
            Assert.Equal(new[] { "Infant", "VS2" }, defib.NotSupportedOn.ManikinCol.Select(m => m.Name).ToArray());

            string written = caps.ToXml();
            ManikinCapabilities again = new ManikinCapabilities();
            again.FromXml(written);
            Assert.Equal(written, again.ToXml());
        }

        [Fact]
        public void EventsReadAndUnknownManikinIsRefused()
        {
            ManikinCapabilities caps = new ManikinCapabilities();
            caps.FromXml(Data("EventCapabilities.xml"));
            EventType[] events = caps.Events.EventCol.ToArray();
            Assert.Equal("Sensor.Cpr.Compressions", events[0].TriggeredAlsoBySensorId);
            Assert.False(events[2].IsValidTriggeredAlsoBySensorId);

            Assert.Throws<LtInvalidValueException>(() => new ManikinCapabilities().FromXml(
                Data("ResponseCapabilities.xml").Replace("<Manikin>SimBaby</Manikin>", "<Manikin>NoSuchManikin</Manikin>")));
        }
    }
}
