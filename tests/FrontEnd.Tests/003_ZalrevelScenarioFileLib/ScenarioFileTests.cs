using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using LiquidTechnologies.Runtime.Net40;
using Xunit;
using Zalrevel.ScenarioFileLib;

namespace FrontEnd.Tests.ScenarioFileLib
{
    public class ScenarioFileTests
    {
        internal static string Sample(string name, [CallerFilePath] string here = "")
        {
            return File.ReadAllText(Path.Combine(Path.GetDirectoryName(here), name));
        }

        [Fact]
        public void ScenarioFileReadsChangesAndRoundTrips()
        {
            ScenarioFile file = new ScenarioFile();
            file.FromXml(Sample("Scenario.xml"));

            Assert.Equal(1u, file.StartExecutionElementStorageId);
            Assert.True(file.AutoAirwayHandling);
            HandlerExecutionElementsType handler = file.Handlers.HandlerCol.Single();
            Assert.Equal("Main", handler.Name.PrimitiveValue);
            ExecutionElementType first = handler.ExecutionElementCol.First();
            SingleValueResponseType hr = first.EntryResponse.Responses.SingleValueResponses.SingleValueResponseCol.First();
            Assert.Equal("Zalrevel.Response.Ecg.HeartRate_bpm", hr.Id);
            Assert.Equal(Enumerations.SetTypeEnum.SET_ABSOLUTE, hr.SetType);
            Assert.Equal(30u, hr.SetDuration_Seconds);
            AnyConditionType[] conditions = first.Conditions.ConditionCol.ToArray();
            Assert.Equal(Enumerations.ConditionOperatorEnum.EQUAL, conditions[0].EventValueCondition.TestOperator);
            Assert.Equal("EventValueCondition", conditions[0].ChoiceSelectedElement);
            Assert.Equal(120u, conditions[1].TimeoutCondition.Seconds);

            AnyViewItemType[] items = file.EventViews.EventViewCol.Single().Categories.CategoryCol.Single().ViewItemsCol.Single().ViewItemCol.ToArray();
            Assert.Equal("Event.Airway.Intubation", items[0].BoolEvent.Id);
            Assert.Equal(15.0, items[1].DoubleEvent.MaxValue);
            Assert.True(items[1].PreselectInView);
            IntEventType compressions = Assert.IsType<IntEventType>(items[2].event_);
            Assert.Equal(200, compressions.MaxValue);

            VariableDefinitionType[] vars = file.UserDefinedVariables.VariableDefinitionCol.ToArray();
            Assert.Equal(Enumerations.VariableTypeEnum.int_, vars[0].Type);
            Assert.Equal(new[] { "MILD", "SEVERE" }, vars[1].AllowedValues.AllowedValueCol.ToArray());

            hr.NewValue = "95";
            string written = file.ToXml();
            ScenarioFile again = new ScenarioFile();
            again.FromXml(written);
            Assert.Equal("95", again.Handlers.HandlerCol.Single().ExecutionElementCol.First().EntryResponse.Responses.SingleValueResponses.SingleValueResponseCol.First().NewValue);
            Assert.IsType<IntEventType>(again.EventViews.EventViewCol.Single().Categories.CategoryCol.Single().ViewItemsCol.Single().ViewItemCol.Last().event_);
            Assert.Equal(written, again.ToXml());
        }

        [Fact]
        public void RootFactoryLoadsPatientByElementName()
        {
            ScenarioPatient patient = Assert.IsType<ScenarioPatient>(Zalrevel.ScenarioFile.ClassFactory.FromXml(Sample("Patient.xml")));
            Assert.Equal("Jane Doe", patient.Name);
            Assert.Equal(62.5, patient.Weight);
            Assert.Equal(Enumerations.SexEnum.FEMALE, patient.Sex);
            Assert.True(patient.ShowAtStart);
            Assert.False(patient.IsValidPictureFile);
            string written = patient.ToXml();
            Assert.Equal(written, ((ScenarioPatient)Zalrevel.ScenarioFile.ClassFactory.FromXml(written)).ToXml());
        }

        [Fact]
        public void CtgPatternReadsPhasesAndParameters()
        {
            CtgPatternType pattern = new CtgPatternType();
            pattern.FromXml(Sample("CtgPattern.xml"));
            Assert.Equal(Enumerations.CtgPatternEnum.COMBINED, pattern.Type);
            CtgPhase[] phases = pattern.PhaseCol.ToArray();
            Assert.Equal(2, phases.Length);
            Assert.Equal(90, phases[0].MaxDuration);
            Assert.Equal(new[] { "Baseline=140", "Variability=10" }, phases[0].ParamCol.Select(p => p.Id + "=" + p.PrimitiveValue).ToArray());
            Assert.Equal("3", pattern.ParamCol.Single().PrimitiveValue);
        }

        [Fact]
        public void InvalidInputIsRefused()
        {
            string patient = Sample("Patient.xml");
            // an enum text the schema does not know
            Assert.Throws<LtInvalidValueException>(() => new ScenarioPatient().FromXml(patient.Replace("<Sex>FEMALE</Sex>", "<Sex>UNKNOWN</Sex>")));
            // a mandatory element left out
            Assert.Throws<LtInvalidValueException>(() => new ScenarioPatient().FromXml(patient.Replace("<Age>34</Age>", "")));
            // a mandatory attribute left out
            Assert.Throws<LtInvalidValueException>(() => new CtgPatternType().FromXml(Sample("CtgPattern.xml").Replace(" Type=\"COMBINED\"", "")));
            // an xsi:type no class stands for
            Assert.Throws<LtException>(() => new ScenarioFile().FromXml(Sample("Scenario.xml").Replace("xsi:type=\"IntEventType\"", "xsi:type=\"NoSuchType\"")));
        }
    }
}
