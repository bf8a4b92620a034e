/*
 * Measures ping round-trip times from one background thread to a list of hosts and sorts the hosts
 * by recent latency. add reduces a URL to its host and adds an operation to the shared list. run
 * sends one asynchronous ping per host in each round and waits on an event, which the completion
 * handler sets once every host in the round is done, or until the timeout passes. Rounds repeat up
 * to 8 times, ending early once some host answers twice in a row within 0–2 ms. The list is then
 * sorted by mAccumulatedPing and mPingDone is set. run, add and the completion handler all share
 * the list under its own lock.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Threading;
using System.Net.NetworkInformation;
using System.Net;
using System.Configuration;
using log4net;
using NetCommonLib;

namespace NetDataLib
{
    public class PingOperation
    {
        public PingOperation(string aHost, IPAddress aLocalAddress)
        {
            mHost = aHost;
            mLocalAddress = aLocalAddress;
        }
        public string mHost;
        public IPAddress mLocalAddress;
        public bool mPingDone = false;
        /// <summary>
        /// -1 until the first result arrives; after that it is either a round-trip time in ms or
        /// mPingTimeout for a failed ping.
        /// </summary>
        public int mPing = -1;
        public int mPreviousPing = -1;
        /// <summary>
        /// The sum of the previous and current times, updated only on a successful reply; for
        /// example, a previous 3 and a current 5 give 8.
        /// </summary>
        public int mAccumulatedPing = -1;
    }

    class PingOperationComparer : IComparer<PingOperation>
    {
        #region IComparer<PingOperation> Members

        /// <summary>
        /// Orders nulls first, then sorts by mAccumulatedPing in ascending order, so the
        /// lowest-latency host comes first.
        /// </summary>
        public int Compare(PingOperation x, PingOperation y)
        {
            if (x == null)
            {
                if (y == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (y == null)
                {
                    return 1;
                }
                else
                {
                    return x.mAccumulatedPing.CompareTo(y.mAccumulatedPing);
                }
            }
        }

        #endregion
    }

    public class PingThread
    {
        /// <summary>
        /// Used both as the timeout for each ping and, plus 20 ms, as the wait for each round.
        /// </summary>
        private int mPingTimeout = 4000;
        private int mNumberOfPings = 16;
        private PingOperationComparer mPingOperationComparer = new PingOperationComparer();

        /// <summary>
        /// The thread is created here but runs only after Start. int.Parse throws if a config value
        /// is set but not numeric.
        /// </summary>
        public PingThread()
        {
            pingOperations = new List<PingOperation>();
            mThread = new Thread(new ThreadStart(run));
            waiter = new AutoResetEvent(false);
            mPingDone = false;

            string timeoutstr = System.Configuration.ConfigurationManager.AppSettings["pingMaxTimeout"];
            if (timeoutstr != null && timeoutstr != "")
            {
                mPingTimeout = int.Parse(timeoutstr);
            }

            string pingsstr = System.Configuration.ConfigurationManager.AppSettings["numberOfPings"];
            if (pingsstr != null && pingsstr != "")
            {
                mNumberOfPings = int.Parse(pingsstr);
            }
        }

        public void Start()
        {
            mThread.Start();
        }

        public void Abort()
        {
            mThread.Abort();
        }

        public void add(string host, IPAddress localAddress)
        {
            // remove protocol part
            if (host.Contains("://"))
            {
                host = host.Substring(host.IndexOf("://") + 3);
            }

            // remove everything except the host part
            if (host.Contains("/"))
            {
                host = host.Substring(0, host.IndexOf("/"));
            }

            // remove the port
            if (host.Contains(":"))
            {
                host = host.Substring(0, host.IndexOf(":"));
            }

            lock (pingOperations)
            {
                pingOperations.Add(new PingOperation(host, localAddress));
            }
        }

        public List<PingOperation> pingOperations;
        public bool mPingDone;
        private Thread mThread;
        private AutoResetEvent waiter;


        public void run()
        {
            // At most 8 rounds of pings.
            int numberOfRuns = 8;

            Ping pingSender = null;

            while (numberOfRuns > 0)
            {
                lock (pingOperations)
                {
                    foreach (PingOperation lOperation in pingOperations)
                    {
                        try
                        {
                            pingSender = null;
                            // Each host gets a new Ping in every round; PingCompletedCallback
                            // disposes it when it finishes, or the catch below does if the send
                            // fails.
                            pingSender = new Ping();
                            pingSender.PingCompleted += new PingCompletedEventHandler(PingCompletedCallback);
                            // The operation is passed as user state so that the completion handler
                            // can find it.
                            pingSender.SendAsync(lOperation.mHost, mPingTimeout, lOperation);
                        }
                        catch (Exception lE)
                        {
                            ClientWarningManager.get().reportException(lE, "Ping exception");

                            if (pingSender != null)
                            {
                                pingSender.Dispose();
                            }

                            // A send that fails at once counts as done, with the timeout as its
                            // time, so that the round can still reach its done count.
                            lOperation.mPing = mPingTimeout;
                            lOperation.mPingDone = true;
                        }
                    }
                }

                pingSender = null;

                // With no operations, the wait is skipped and the rounds run through at once.
                if (pingOperations.Count > 0)
                {
                    // Returns early when DoPingCompleted sets the event; otherwise it stops after
                    // the timeout plus 20 ms.
                    waiter.WaitOne(mPingTimeout + 20);
                }

                lock (pingOperations)
                {
                    foreach (PingOperation lOperation in pingOperations)
                    {
                        // Resets the done flags for the next round.
                        lOperation.mPingDone = false;

                        if (lOperation.mPing >= 0 && lOperation.mPing <= 2)
                        {
                            if (lOperation.mPreviousPing >= 0 && lOperation.mPreviousPing <= 2)
                            {
                                // Any host whose current and previous times both fall in 0–2 ms
                                // sets the counter to 0; the decrement below takes it to -1, which
                                // ends the loop.
                                numberOfRuns = 0;
                            }
                        }
                    }

                    numberOfRuns--;
                }
            }

            // Sorted under the lock.
            lock (pingOperations)
            {
                pingOperations.Sort(mPingOperationComparer);
            }

            // Set only after the sort, so a reader that sees true gets the list in sorted order.
            mPingDone = true;
        }

        /// <summary>
        /// Under the list lock, moves the current time into previous and sets current to the
        /// timeout. A successful reply then replaces this with its round-trip time and updates the
        /// sum. When every operation in the list is marked done, for example on the third
        /// completion out of 3 hosts, it sets the event so run can stop waiting.
        /// </summary>
        private void DoPingCompleted(PingOperation operation, PingReply reply)
        {
            lock (pingOperations)
            {
                operation.mPingDone = true;

                operation.mPreviousPing = operation.mPing;
                operation.mPing = mPingTimeout;
                if (reply != null && reply.Status == IPStatus.Success)
                {
                    operation.mPing = (int)reply.RoundtripTime;
                    operation.mAccumulatedPing = operation.mPreviousPing + operation.mPing;
                }

                int pingDoneCount = 0;
                foreach (PingOperation lOperation in pingOperations)
                {
                    if (lOperation.mPingDone)
                    {
                        pingDoneCount++;
                    }
                }

                if (pingDoneCount == pingOperations.Count)
                {
                    waiter.Set();
                }
            }

            // Console output happens after the lock is released.
            if (reply != null && reply.Status == IPStatus.Success)
            {
                Console.WriteLine("Ping: from " + operation.mLocalAddress + " to " + operation.mHost + " returned " + reply.RoundtripTime);
            }
            else
            {
                Console.WriteLine("Ping: from " + operation.mLocalAddress + " to " + operation.mHost + " timed out ");
            }
        }

        /// <summary>
        /// Logs a cancellation or error, then passes on the Reply, which DoPingCompleted treats as
        /// a timeout when it is null or not a success. Finally it disposes the Ping that raised the
        /// event.
        /// </summary>
        private void PingCompletedCallback(object sender, PingCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                Console.WriteLine("Ping canceled.");
            }

            if (e.Error != null)
            {
                Console.WriteLine("Ping failed:");
                Console.WriteLine(e.Error.ToString());
            }

            PingReply reply = e.Reply;
            PingOperation operation = (PingOperation)e.UserState;

            DoPingCompleted(operation, reply);

            try
            {
                ((Ping)sender).Dispose();
            }
            catch (Exception ex)
            {
                ClientWarningManager.get().reportException(ex);
            }
        }
    }
}
