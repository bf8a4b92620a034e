using GalbeZo;
using Xunit;

namespace FrontEnd.Tests.GalbeZoTests
{
    public class ParameterMessageTests
    {
        private static Parameter RoundTrip(Parameter parameter)
        {
            byte[] bytes = new byte[0];
            parameter.serializeToByteArray(ref bytes);
            Parameter parsed = new Parameter();
            parsed.parseFromByteArray(bytes);
            Assert.Equal(parameter.Name, parsed.Name);
            return parsed;
        }

        [Fact]
        public void EveryParameterTypeSurvivesTheMessageRoundTrip()
        {
            Assert.Equal("text", RoundTrip(new Parameter("S", "text")).getValue());
            Assert.Equal(false, RoundTrip(new Parameter("B", false)).getValue());
            Assert.Equal(-2.5, RoundTrip(new Parameter("D", -2.5)).getValue());
            Parameter int32 = new Parameter("I", -70000);
            int32.LastModifier = 4;
            Parameter parsedInt32 = RoundTrip(int32);
            Assert.Equal(-70000, parsedInt32.getValue());
            Assert.Equal(4, parsedInt32.LastModifier);

            Parameter list = new Parameter("L", new ListType());
            list.setCompositeValue("i", 1);
            list.setCompositeValue("s", "x");
            list.setCompositeValue("b", true);
            list.setCompositeValue("d", 0.5);
            Parameter parsedList = RoundTrip(list);
            Assert.Equal(ParameterType_t.LISTVALUE_TYPE, parsedList.getType());
            Assert.Equal(1, parsedList.getCompositeValue("i"));
            Assert.Equal("x", parsedList.getCompositeValue("s"));
            Assert.Equal(true, parsedList.getCompositeValue("b"));
            Assert.Equal(0.5, parsedList.getCompositeValue("d"));

            Parameter evt = new Parameter("E", false);
            evt.setValue(new EventType());
            Assert.Equal(ParameterType_t.EVENT_TYPE, evt.getType());
            Assert.Equal(ParameterType_t.EVENT_TYPE, RoundTrip(evt).getType());
        }
    }
}
