/*
 * Static logging relay: text is passed to whatever callbacks were registered through
 * RegisterLogWriteCallback, and writing before any registration throws ApplicationException. Each
 * registration adds another handler, so registering twice sends each line twice.
 */
using System;

namespace Lannoro.Client
{
	internal sealed class Log
	{
		private static event LannoroManager.LogWriteCallback callback; 

		public static void RegisterLogWriteCallback(LannoroManager.LogWriteCallback callback)
		{
			Log.callback += new LannoroManager.LogWriteCallback(callback);
		}

		private static void Write(string s)
		{
			if (callback == null)
				throw new ApplicationException("Log.RegisterLogWriteCallback() was not called before the log was written to");
			callback.Invoke(s);
		}

		public static void WriteLine(string s)
		{
			Write(s + '\n');
		}

		public static void WriteException(Exception ex)
		{
			WriteException(ex, null);
		}

		public static void WriteException(Exception ex, string message)
		{
			// A null message still produces the prefix, because concatenating null adds nothing.
			WriteLine("Log.WriteException: " + message);

			if (ex == null)
			{
				WriteLine("Log.WriteException called with empty exception");
				return;
			}

			WriteLine("Exception: " + ex.Message);
			WriteLine("Type: " + ex.GetType().ToString());
			WriteLine("Stacktrace: " + ex.StackTrace);

			// Walks the whole InnerException chain and logs the same three fields for each level.
			while ((ex = ex.InnerException) != null)
			{
				WriteLine("Inner Exception: " + ex.Message);
				WriteLine("Type: " + ex.GetType());
				WriteLine("Stacktrace: " + ex.StackTrace);
			}
		}

	}
}
