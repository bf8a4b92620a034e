/*
 * Declares plain manikin body data and the possible outcomes of a compatibility check.
 */
using System.Collections.Generic;

namespace Zalrevel.ManikinCapabilitiesHelper
{

    public struct ManikinPhysicalData
    {
        public double weightKg;
        public double ageYear;
        /// <summary>
        /// Whole centimetres only, unlike the double fields.
        /// </summary>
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
}
