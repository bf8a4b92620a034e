/*
 * Decides whether a new version string outranks the installed one. It compares the major, minor
 * and patch numbers in turn, then an optional revision taken from a parenthesised suffix on the
 * patch part.
 */
using System;
using System.Collections.Generic;

namespace ManikinUpdateClient
{
    static class CompareVersionString
    {
        /// <summary>
        /// Compare two versions in string format x.y.z
        /// Param1: x.y.z New Version
        /// Param2: x.y.z Current Version
        /// Return true if the first is Greater
        /// </summary>
        static public bool isVersionGreater(string newVersion, string currentVersion)
        {
            string[] NewParts = newVersion.Split('.');
            string[] CurrentParts = currentVersion.Split('.');

            int test = 0;
            // An installed version whose major part is not a number counts as older than anything.
            // Every other part goes straight to int.Parse, so a non-numeric part throws
            // FormatException and fewer than three parts throws IndexOutOfRangeException.
            if (!int.TryParse(CurrentParts[0], out test))
                return true;

            if (int.Parse(NewParts[0]) < int.Parse(CurrentParts[0]))
                return false;
            if (int.Parse(NewParts[0]) > int.Parse(CurrentParts[0]))
                return true;

            if (int.Parse(NewParts[1]) < int.Parse(CurrentParts[1]))
                return false;
            if (int.Parse(NewParts[1]) > int.Parse(CurrentParts[1]))
                return true;

            string sCurrentRevision = "0";
            string sNewRevision = "0";


            int position;
            // A patch part like "3 (build 45)" yields revision "45": the text after the first
            // space following " (" is taken and its closing parenthesis dropped, and the patch
            // part is cut back to "3". Without a suffix the revision stays "0".
            if( -1 != (position = NewParts[2].IndexOf(" (")))
            {
                int pos = NewParts[2].IndexOf(" ", position+2);
                sNewRevision = NewParts[2].Substring(pos + 1);
                sNewRevision = sNewRevision.Remove(sNewRevision.Length-1);
                NewParts[2] = NewParts[2].Remove(position);
            }
            if( -1 != (position = CurrentParts[2].IndexOf(" (")) )
            {
                int pos = CurrentParts[2].IndexOf(" ", position + 2);
                sCurrentRevision = CurrentParts[2].Substring(pos + 1);
                sCurrentRevision = sCurrentRevision.Remove(sCurrentRevision.Length-1);
                CurrentParts[2] = CurrentParts[2].Remove(position);
            }


            if (int.Parse(NewParts[2]) < int.Parse(CurrentParts[2]))
                return false;
            if (int.Parse(NewParts[2]) > int.Parse(CurrentParts[2]))
                return true;

            if (int.Parse(sNewRevision) < int.Parse(sCurrentRevision) )
                return false;
            if (int.Parse(sNewRevision) > int.Parse(sCurrentRevision) )
                return true;

            // Fully equal versions do not count as greater.
            return false;
        }
    }
}
