using System.Diagnostics;

namespace RalvoNor
{
    /// <summary>
    /// Logs how long a named step took, from construction to End.
    /// </summary>
    public class DebugStopWatch
    {
        private readonly string name;
        private readonly Stopwatch watch = Stopwatch.StartNew();

        public DebugStopWatch(string name)
        {
            this.name = name;
        }

        public void End()
        {
            End(null);
        }

        public void End(string result)
        {
            watch.Stop();
            Log.WriteLine(name + (result == null ? "" : ": " + result) + " (" + watch.ElapsedMilliseconds + " ms)");
        }
    }
}
