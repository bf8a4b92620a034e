/*
 * Passes typed messages between components without the publisher knowing the receivers. Handlers
 * are stored per message type and hold their target only weakly, so a subscriber that has been
 * collected is dropped on the next Publish.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Collections.Generic;

namespace ObsaVex
{
    public static class Messenger
    {
        private static readonly object locker = new object();


        /// <summary>
        /// Keyed by the exact generic type T, so Publish&lt;T&gt; reaches only handlers subscribed
        /// with the same T and never those for base types or interfaces.
        /// </summary>
        private static Dictionary<Type, List<IMessageAction>> actions = new Dictionary<Type, List<IMessageAction>>();

        public static void Subscribe<T>(Action<T> action)
        {
            lock (locker)
            {
                Type msgT = typeof(T);
                var msgA = new MessageAction<T>(action);
                List<IMessageAction> acList;

                if (!actions.TryGetValue(typeof(T), out acList))
                {
                    acList = new List<IMessageAction>();
                    actions.Add(msgT, acList);
                }

                acList.Add(msgA);
            }
        }

        /// <summary>
        /// Returns false only when no handlers exist for T. Handlers run in subscription order
        /// while the lock is held, and dead ones are removed after the loop so the list is not
        /// changed during iteration.
        /// </summary>
        public static bool Publish<T>(T data)
        {
            lock (locker)
            {
                List<IMessageAction> acList;
                if (!actions.TryGetValue(typeof(T), out acList))
                {
                    return false;
                }

                List<IMessageAction> rems = null;

                foreach (var ac in acList.ToArray())
                {
                    if (!ac.Invoke(data))
                    {
                        if (rems == null)
                        {
                            rems = new List<IMessageAction>();
                        }

                        rems.Add(ac);
                    }
                }

                if (rems != null)
                {
                    foreach (var r in rems)
                    {
                        acList.Remove(r);
                    }

                    // Removing the empty list lets a later Publish of this type return false
                    // again.
                    if (acList.Count == 0)
                    {
                        actions.Remove(typeof(T));
                    }
                }
            }

            return true;
        }

        private class MessageAction<T> : IMessageAction
        {
            private WeakReference target;
            private MethodInfo method;

            public MessageAction(Action<T> action)
            {
                this.target = new WeakReference(action.Target);
                this.method = action.Method;
            }

            /// <summary>
            /// Returns false, so Publish can prune this entry, when the target of an instance handler
            /// has been collected.
            /// Exceptions from the handler come wrapped by MethodInfo.Invoke.
            /// </summary>
            public bool Invoke(object data)
            {
                if (!method.IsStatic && !this.target.IsAlive)
                {
                    return false;
                }

                method.Invoke(target.Target, new object[] { data });
                return true;
            }
        }

        private interface IMessageAction
        {
            bool Invoke(object data);
        }
    }
}
