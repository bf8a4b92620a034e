/*
 * Maps thread ids to ActionThread instances and routes work to them, creating one per id on first
 * use. ConnectionServiceClientManager passes the per-address id, so all work for one host goes to
 * one ActionThread. Stop disposes every thread, and a later Enqueue creates new ones.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ServiceModel;
using System.ServiceModel.Channels;

using System.Runtime.Remoting.Messaging;

namespace RalvoNor
{
    public class ActionThreadManager
    {
        private Dictionary<string, ActionThread> actionThreads = new Dictionary<string, ActionThread>();

        public ActionThreadManager()
        {
        }

        /*
         * Enqueue the action on the action thread. 
         * The thread will be created if necessary.
         * returns: the number of items in the queue after the addition was done.
         */
        public int Enqueue(string threadId, Action<object> action, object state, int maxItems, int maxAgeMillis)
        {
            ActionThread at;
            lock (actionThreads)
            {
                // Lookup and creation share the lock, so two callers cannot create two threads for
                // the same id.
                if (!actionThreads.TryGetValue(threadId, out at))
                {
                    at = new ActionThread(threadId);
                    actionThreads[threadId] = at;
                }
            }
            // Runs outside the lock, so the dictionary lock is held only for the lookup.
            return at.Enqueue(action, state, maxItems, maxAgeMillis);
        }

        public void Stop()
        {
            lock (actionThreads)
            {
                foreach (ActionThread at in actionThreads.Values)
                {
                    at.Dispose();
                }
                actionThreads.Clear();
            }
        }
    }
}
