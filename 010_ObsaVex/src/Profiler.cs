/*
 * Counts how often each named event is reported, keeping one entry per name in a private
 * dictionary that every method locks before touching it. Report only records while Enabled is
 * true, and each read (GetEntries, GetDescription) takes a snapshot under the same lock, so
 * readers never see the dictionary mid-update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace ObsaVex
{
    public class ProfileEntry
    {
        public string Name { get; set; }
        public int ThreadId { get; set; }
        public int Count { get; set; }

        public override string ToString()
        {
            // Formats as Name(ThreadId,Count), e.g. "Draw(5,3)" for name Draw, thread 5, three
            // reports.
            return String.Format("{0}({1},{2})", Name, ThreadId, Count);
        }
    }

    public static class Profiler
    {
        public static ProfileEntry[] GetEntries()
        {
            ProfileEntry[] ar;

            lock (entries)
            {
                // ToArray copies references only, so later Report calls still change the Count of
                // entries already returned.
                ar = entries.Values.ToArray();
            }

            return ar;
        }

        public static void Clear()
        {
            lock (entries)
            {
                entries.Clear();
            }
        }

        public static string GetDescription()
        {
            string result;

            lock (entries)
            {
                List<string> lines = new List<string>();
                foreach (ProfileEntry entry in entries.Values)
                {
                    lines.Add(entry.ToString());
                }

                // Entries are separated by two spaces, e.g. "A(1,2)  B(3,1)". An empty dictionary
                // yields an empty string.
                result = String.Join("  ", lines.ToArray());
            }

            return result;
        }

        /// <summary>
        /// Serves as both the store and the lock object for all members.
        /// </summary>
        private readonly static Dictionary<string, ProfileEntry> entries = new Dictionary<string, ProfileEntry>();

        public static bool Enabled { get; set; }
        public static void Report(string name)
        {
            // Enabled defaults to false, so nothing is counted until it is set.
            if (!Enabled)
                return;

            lock (entries)
            {
                ProfileEntry entry;
                // The name is the dictionary key, so a null name throws.
                if (entries.TryGetValue(name, out entry))
                {
                    entry.Count += 1;
                }
                else
                {
                    entry = new ProfileEntry();
                    entry.Name = name;
                    entry.Count = 1;
                    // Only the first reporting thread is recorded. Later reports from other
                    // threads just raise Count.
                    entry.ThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
                    entries.Add(name, entry);
                }
            }
        }
    }
}
