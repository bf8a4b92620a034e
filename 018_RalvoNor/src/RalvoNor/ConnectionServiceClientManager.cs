/*
 * Keeps at most one ConnectionServiceClient per remote IP address, in a list guarded by a lock on
 * that list. AddAsync hands back an existing client right away. Otherwise it queues a new
 * connection attempt on the action thread keyed by that address. The callback gets the client or
 * null. Close disconnects every client and empties the list.
 */
using System.Collections.Generic;
using System.Net;
using Inssider;

namespace RalvoNor
{
    public class ConnectionServiceClientManager
    {
        /// <summary>
        /// Called with the client to use, or with null when a new connection could not be made.
        /// </summary>
        public delegate void AddConnectionCallback(ConnectionServiceClient connection);

        private List<ConnectionServiceClient> connections = new List<ConnectionServiceClient>();

        public ConnectionServiceClientManager()
        {
        }

        /// <summary>
        /// Each client is disconnected while the lock is held, so other callers wait until the list
        /// is empty.
        /// </summary>
        public void Close()
        {
            lock (connections)
            {
                foreach (ConnectionServiceClient c in connections)
                {
                    c.Disconnect();
                }
                connections.Clear();
            }
        }

        /// <summary>
        /// Returns the removed client, or null if none matched; the client is not disconnected
        /// here, so the caller decides its lifetime.
        /// </summary>
        public ConnectionServiceClient Remove(IPAddress address)
        {
            lock (connections)
            {
                ConnectionServiceClient conn = null;

                foreach (ConnectionServiceClient c in connections)
                {
                    if (address.Equals(c.Address))
                    {
                        conn = c;
                        break;
                    }
                }
                if (conn != null)
                {
                    connections.Remove(conn);
                }
                return conn;
            }
        }

        public bool Contains(IPAddress address)
        {
            lock (connections)
            {
                foreach (ConnectionServiceClient c in connections)
                {
                    // A null address never matches, so the method returns false for it.
                    if (address != null && address.Equals(c.Address))
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// An entry with the same address is replaced, which keeps the one-client-per-address rule.
        /// </summary>
        public void Add(ConnectionServiceClient newcon)
        {
            lock (connections)
            {
                ConnectionServiceClient oldcon = null;
                foreach (ConnectionServiceClient c in connections)
                {
                    if (newcon.Address != null && newcon.Address.Equals(c.Address))
                    {
                        oldcon = c;
                        break;
                    }
                }

                if (oldcon != null)
                {
                    connections.Remove(oldcon);
                    oldcon.Disconnect();
                }

                connections.Add(newcon);
            }
        }

        public void AddAsync(IPAddress address, AddConnectionCallback callback)
        {
            // Works on a copy so that the callback runs outside the lock and cannot block other
            // callers or re-enter it.
            List<ConnectionServiceClient> localList = new List<ConnectionServiceClient>();
            lock (connections)
            {
                localList.AddRange(connections);
            };

            for (int i = 0; i < localList.Count; i++)
            {
                ConnectionServiceClient c = localList[i];
                if ((c != null) && (c.Address != null) && (address.Equals(c.Address)))
                {
                    // A known client is handed back synchronously on the caller's thread.
                    callback.Invoke(c);
                    return;
                }
            }

            // GetThreadId gives the same queue id for an address as
            // ConnectionServiceClient.ThreadId, so this attempt lands on that host's action
            // thread.
            Tools.ActionThreadManager.Enqueue(
                NetworkTools.GetThreadId(address),
                delegate
                {
                    DebugStopWatch w = new DebugStopWatch("Add connection to " + address.ToString());
                    {
                        ConnectionServiceClient newcon = new ConnectionServiceClient(address);
                        if (newcon.Connect())
                        {
                            // Only clients that connected are stored; a failed attempt leaves the
                            // list unchanged.
                            Add(newcon);

                            w.End("Connected!");
                            callback.Invoke(newcon);
                            return;
                        }
                        else
                        {
                            w.End("Unable to connect.");
                            callback.Invoke(null);
                            return;
                        }
                    }
                },
                null,
                -1,
                -1
                );
        }

    }
}
