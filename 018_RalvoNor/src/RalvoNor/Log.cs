using System;

namespace RalvoNor
{
    /// <summary>
    /// The library's log: every line goes to the console and to LogOutput, where the program
    /// attaches its own log.
    /// </summary>
    public static class Log
    {
        public static event Action<string> LogOutput;

        public static void WriteLine(string message)
        {
            Console.WriteLine(message);
            Action<string> output = LogOutput;
            if (output != null)
                output(message);
        }

        public static void WriteLine(string message, Exception exception)
        {
            WriteLine(message + ": " + (exception == null ? "" : exception.Message));
        }
    }
}
