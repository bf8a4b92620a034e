/*
 * Holds fixed tables, keyed by response id, that turn certain manikin response words into
 * booleans, such as Venous to true and Arterial to false. GetMap builds a new numeric
 * EnumMap<bool> from one table on each call, so callers never share or alter the stored tables.
 * HasMap tells whether a table exists for an id.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Zalrevel.ManikinCapabilitiesHelper
{
    /**
     * Static maps
     * These are hardcoded representations of maps for manikin responses.
     * Eg. Venous/arterial is converted into bool.
     */
    public static class StaticEnumMaps
    {

        private static Dictionary<string, Dictionary<string, bool>> staticMapsBool = new Dictionary<string, Dictionary<string, bool>>()
        {
                {
                "ZalrevelResponseBleedingUpperPortIsVenous",
                new Dictionary<string, bool>()
                    {
                        { "Venous", true},
                        {"Arterial", false }
                    }
                },
               {
                   "ZalrevelResponseBleedingLowerPortIsVenous",
                       new Dictionary<string, bool>()
                       {
                            { "Venous", true},
                            {"Arterial", false }
                       }
               },
               {"ZalrevelResponseFontanelleIsFull", 
                   new Dictionary<string, bool>()
                    {
                        {"Full", true },
                        {"Normal", false}
                    }
               }
        };
         
        public static IEnumMap GetMap(string responseId)
        {
            if (staticMapsBool.ContainsKey(responseId))
            {
                EnumMap<bool> retMap = new EnumMap<bool>(true);
                foreach (var item in staticMapsBool[responseId])
                {
                    // Keys made only of digits, commas, dots and minus signs become their own
                    // display name; other keys get a null display name. None of the current keys
                    // are numeric, so all of them get null.
                    if (Regex.Match(item.Key, @"^[-,\.0-9]*$").Success)
                        retMap.Add(item.Key, item.Key, item.Value);
                    else
                        retMap.Add(item.Key, null, item.Value); // If it is not a number use name
                }
                return retMap;
            }
            // Unknown ids give null, so callers can check with HasMap first.
            return null;
        }

        public static bool HasMap(string responseId)
        {
            return staticMapsBool.ContainsKey(responseId);
        }
    }
}
