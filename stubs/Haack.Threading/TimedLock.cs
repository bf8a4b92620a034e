// Stand-in for the TimedLock helper (Haack.Threading): Monitor.TryEnter with a timeout, released
// by disposing the returned value, so it can stand in a using block like lock.
using System;
using System.Threading;

namespace Haack.Threading
{
    public struct TimedLock : IDisposable
    {
        private readonly object target;

        private TimedLock(object o)
        {
            target = o;
        }

        public static TimedLock Lock(object o)
        {
            return Lock(o, TimeSpan.FromSeconds(10));
        }

        public static TimedLock Lock(object o, TimeSpan timeout)
        {
            if (!Monitor.TryEnter(o, timeout))
            {
                throw new LockTimeoutException();
            }
            return new TimedLock(o);
        }

        public void Dispose()
        {
            Monitor.Exit(target);
        }
    }

    public class LockTimeoutException : ApplicationException
    {
        public LockTimeoutException() : base("Timeout waiting for lock")
        {
        }
    }
}
