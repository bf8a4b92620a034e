using System;

namespace Lannoro.Client
{
    /// <summary>A list of messages; null is "no error".</summary>
    internal sealed class Error
    {
        private string text;
        private Error next;

        private Error(string text)
        {
            this.text = text;
        }

        public static void append(ref Error error, string text)
        {
            append(ref error, new Error(text));
        }

        public static void append(ref Error error, Exception e)
        {
            if (e != null)
                append(ref error, new Error(e.GetType() + ": " + e.Message));
        }

        public static void append(ref Error error, Error other)
        {
            if (other == null)
                return;
            if (error == null)
            {
                error = other;
                return;
            }
            Error last = error;
            while (last.next != null)
                last = last.next;
            last.next = other;
        }

        public static bool ok(Error error)
        {
            return error == null;
        }

        public static string message(Error error)
        {
            string s = "";
            for (Error e = error; e != null; e = e.next)
                s += (s == "" ? "" : Environment.NewLine) + e.text;
            return s;
        }
    }
}
