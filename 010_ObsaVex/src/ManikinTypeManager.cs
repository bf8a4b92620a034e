/*
 * Converts between manikin enum values, their integer codes, the codes a SimPad device uses,
 * translated display names and the command-line text for a virtual manikin. All members are static
 * and keep no state of their own.
 */
using System.Linq;
using Zalrevel.ManikinCapabilitiesLib;
using static Zalrevel.ManikinCapabilitiesLib.Enumerations;

namespace ObsaVex
{
    public class ManikinTypeManager
    {
        /// <summary>
        /// Gets the translated display name of the manikin type.
        /// </summary>
        /// <param name="type">The manikin type</param>
        /// <returns>The translated display name</returns>
        public static string GetManikinDisplayName(ManikinNameEnum type)
        {
            // The translation key is the enum type name, an underscore and the member name, so
            // SIM_MOM looks up ManikinNameEnum_SIM_MOM. The result starts empty and is returned as
            // TranslateSession leaves it.
            string displayName = "";
            LanviviaCommonResources.SessionResources.Get().TranslateSession(typeof(ManikinNameEnum).Name + "_" + type.ToString(), out displayName);
            return displayName;
        }


        /// <summary>
        /// Creates a string to be sent to the mock simulation engine, e.g.
        /// ManikinType.SimMan3G => "SimMan3G".
        /// </summary>
        /// <param name="type">The manikin type</param>
        /// <returns>A string to sent to the mock simulation engine</returns>
        public static string GetManikinTypeName(ManikinNameEnum type)
        {
            // Returns the enum member's name, so an undefined value cast from an integer comes
            // back as digits.
            return type.ToString();
        }
                
        /// <summary>
        /// A plain cast with no range check: an integer with no matching member gives an enum value
        /// that has no name, not an error.
        /// </summary>
        public static ManikinNameEnum GetManikinTypeFromInt(int manikinTypeAsInt)
        {
            return (ManikinNameEnum)manikinTypeAsInt;
        }

        /// <summary>
        /// Converts the manikin type from SimPad type to a manikin type used elsewhere
        /// </summary>
        public static ManikinNameEnum GetManikinTypeFromSimPadInt(int a_SimPadManikintype)
        {
            // The basic and advanced SIM_NEW_B variants both map to SIM_NEW. NOT_DEFINED, and any
            // unlisted or out-of-range code, gives NONE instead of throwing.
            SimPadManikinType simPadManikinType = (SimPadManikinType)a_SimPadManikintype;
            switch (simPadManikinType)
            {
                case SimPadManikinType.ALS_SIM:
                    return ManikinNameEnum.ALS_SIM;
                case SimPadManikinType.MCK_BASIC:
                    return ManikinNameEnum.MCK_BASIC;
                case SimPadManikinType.MCK_ADULT_MALE:
                    return ManikinNameEnum.MCK_ADULT_MALE;
                case SimPadManikinType.MCK_ADULT_FEMALE:
                    return ManikinNameEnum.MCK_ADULT_FEMALE;
                case SimPadManikinType.MCK_CHILD:
                    return ManikinNameEnum.MCK_CHILD;
                case SimPadManikinType.MCK_INFANT:
                    return ManikinNameEnum.MCK_INFANT;
                case SimPadManikinType.RA_SIM:
                    return ManikinNameEnum.RA_SIM;
                case SimPadManikinType.SIM_JUNIOR:
                    return ManikinNameEnum.SIM_JUNIOR;
                case SimPadManikinType.SIM_MOM:
                    return ManikinNameEnum.SIM_MOM;
                case SimPadManikinType.SIMMAN_ALS:
                    return ManikinNameEnum.SIMMAN_ALS;
                case SimPadManikinType.ADV_SKILLTRAINER:
                    return ManikinNameEnum.ADV_SKILLTRAINER;
                case SimPadManikinType.SIM_NEW_B:
                case SimPadManikinType.SIM_NEW_B_ADV:
                    return ManikinNameEnum.SIM_NEW;
                case SimPadManikinType.BP_TRAINER:
                    return ManikinNameEnum.BP_TRAINER;                    
                case SimPadManikinType.ECG_TRAINER:
                    return ManikinNameEnum.ECG_TRAINER;
                case SimPadManikinType.SOUNDS_TRAINER:
                    return ManikinNameEnum.SOUNDS_TRAINER;
                case SimPadManikinType.NOT_DEFINED:
                default:
                    return ManikinNameEnum.NONE;
            }
        }

        /// <summary>
        /// Returns the manikin type as an int value
        /// </summary>
        public static int GetManikinIntFromType(ManikinNameEnum name)
        {
            // Inverse of GetManikinTypeFromInt: casting back gives the same integer.
            return (int)name;
        }

        /// <summary>
        /// Creates a string to be sent to the mock simulation engine, e.g.
        /// ManikinType.SimMan3G => "VirtualManikin: manikinmode:SimMan3G".
        /// </summary>
        /// <param name="type">The manikin type</param>
        /// <returns>A string to sent to the mock simulation engine</returns>
        public static string GetVirtualManikinTypeCommandLine(ManikinNameEnum? type)
        {
          // A null type falls back to SimMan3G. Otherwise the nullable's ToString yields the
          // member name, so ManikinNameEnum.SIM_MOM gives the mode SIM_MOM.
          if (type.HasValue)
          {
            return "VirtualManikin: manikinmode:" + type.ToString();
          }

          return "VirtualManikin: manikinmode:SimMan3G";
        }
    }
}
