using ManikinCapabilitiesCs;
using CommonExtensionsCs;
using System.Collections.Generic;

namespace Zalrevel.ManikinCapabilitiesHelper
{

    public struct ManikinPhysicalData
    {
        public double weightKg;
        public double ageYear;
        public int lengthCm;
        public bool isMale;
    }

    public enum CompatibilityStatusEnum
    {
        Compatible,
        FeatureNotSupported,
        ValueNotAllowed,
        ValueOutOfRange,
        
    }
    public interface IEnumMap
    {
        string LookUp(string key);
        string ReverseLookUp(string value);
        bool ValueExist(string value);
        bool IsEmpty { get; }
        List<ChoiceItem> GetChoices();
    }


}
