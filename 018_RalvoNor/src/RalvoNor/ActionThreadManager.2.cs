using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace RalvoNor
{    
    /// <summary>
    /// Manages threads execution. Creates and manages
    /// these threads:
    ///  -periodic actions thread: contains all periodic actions, calls ActionThreadTask in their issued action.
    ///  -AloneThread: runs one or more actions but no other threads can run simultaniously.
    ///  -other GroupId based threads (created on the fly as needed), they run actions between AloneThread runs.
    /// </summary>
    public class ActionThreadManager
    {
        public static int TimeResolution = 10;

        private Thread periodicThread;
        private volatile bool stop;

        private ActionThread aloneThread;                

        private volatile bool paused;
        
        public ActionThreadManager()
        {
            periodicThread = new Thread(PeriodicThreadMethod);
            periodicThread.Name = "ActionThreadManager: periodic thread";
            periodicThread.IsBackground = true;
            periodicThread.Start();
            aloneThread = new ActionThread("Alone");
            aloneThread.PreAction = PreAloneAction;
            aloneThread.PostAction = PostAloneAction;
        }

        /// <summary>
        /// it will enqueue tasks that have exceeded their interval timeouts.
        /// There is only one of these threads running and it isn't managed, cannot be paused nor terminated with
        /// Abort(). To stop it, use StopPeriodicAction() or set all your intervals to <= 0.
        /// </summary>
        private void PeriodicThreadMethod()
        {
            while (!stop)
            {
                if (!paused)
                {
                    lock (periodicActions)
                    {
                        DateTime now = DateTime.Now;
                        foreach (ActionThreadTask task in periodicActions.Values.ToArray())
                        {
                            if (!task.IsEnqueued)
                            {
                                if (now.Subtract(task.LastCalled).TotalMilliseconds > task.Interval)
                                {
                                    Enqueue(task);
                                }
                            }
                        }
                    }
                }
                Thread.Sleep(TimeResolution);
            }
        }

        /// <summary>
        /// spawns a new thread and adds an action to be peformed
        /// </summary>        
        public long Enqueue(string groupId, Action<object> action, object data,int timeout,int interval)
        {     
            ActionThreadTask task = new ActionThreadTask() {ActionId = actionCount++,Action=action, LastCalled=DateTime.Now,GroupId=groupId,TimeOut = timeout,Data=data,Interval=interval};

            if (interval > 0)
            {
                lock (periodicActions)
                {
                    periodicActions.Add(task.ActionId, task);
                }
            }

            Enqueue(task);
            return task.ActionId;
        }

        public bool IsPaused { get { return paused; } }

        public void Resume()
        {
            paused = false;
            foreach (ActionThread thread in threads.Values.ToArray())
            {
                thread.Start();
            }
            if(aloneThread != null) aloneThread.Start();
        }

        public void PauseWait()
        {                        
            paused = true;
            foreach (ActionThread thread in threads.Values.ToArray())
            {
                thread.Stop();
            }
            if (aloneThread != null) aloneThread.Stop();
            while (true)
            {
                bool allStopped = true;
                foreach (ActionThread thread in threads.Values.ToArray())
                {
                    if (thread.IsRunning)
                    {
                        allStopped = false;
                        break;
                    }
                }
                if (aloneThread != null && aloneThread.IsRunning) allStopped = true;
                if(allStopped) break;
                Thread.Sleep(TimeResolution);
            }
        }

        private Dictionary<string, ActionThread> threads = new Dictionary<string, ActionThread>();
        private long actionCount = 1;


        
        /// <summary>
        /// a "locking mechanism" to ensure that no action is running alongside this thread
        /// </summary>        
        private void PreAloneAction(ActionThread thread)
        {
            while (true)
            {
                bool readyToGo = true;                                
                ActionThread[] others;
                lock (threads) others = threads.Values.ToArray();
                foreach (ActionThread other in others)
                {
                    if (other.IsRunning) 
                    {
                        readyToGo = false;
                        break;
                    }
                }
                if (readyToGo) return;
                Thread.Sleep(TimeResolution);
            }
        }

        /// <summary>
        /// resumes actions after "AloneAction" thread is done
        /// </summary>        
        private void PostAloneAction(ActionThread thread)
        {
            ActionThread[] others;
            lock (threads) others = threads.Values.ToArray();
            foreach (ActionThread other in others)
            {
                other.Start();
            }
        }

        /// <summary>
        /// enqueues the task in a new thread
        /// </summary>        
        private void Enqueue(ActionThreadTask task)
        {            
            ActionThread thread;
            bool startThread;
            lock (threads)
            {
                thread = null;
                startThread = true;
                if (task.GroupId == null)
                {
                    thread = aloneThread;
                    foreach (ActionThread other in threads.Values.ToArray())
                    {
                        other.Stop();
                    }
                }
                else
                {
                    if (!threads.TryGetValue(task.GroupId, out thread))
                    {
                        thread = new ActionThread(task.GroupId);
                        threads.Add(task.GroupId, thread);
                    }
                }

                if (aloneThread != null && aloneThread.IsRunning)
                {
                    startThread = false;
                    if(task.Interval>0) return; //prevent overfilling periodic tasks.
                }
                thread.Enqueue(task);                                
                if(startThread && !paused) thread.Start();
            }
        }

        Dictionary<long, ActionThreadTask> periodicActions = new Dictionary<long, ActionThreadTask>();

        public void StopPeriodicAction(long actionId)
        {
            lock (periodicActions)
            {
                ActionThreadTask task;
                if (periodicActions.TryGetValue(actionId, out task))
                {
                    periodicActions.Remove(actionId);
                }
            }
        }

        public void PerformPeriodicActionNow(long actionId)
        {
            if(actionId <= 0) return;
            lock (periodicActions)
            {
                ActionThreadTask task;
                if (periodicActions.TryGetValue(actionId, out task))
                {
                    task.LastCalled = DateTime.MinValue;
                }
            }
        }

        /// <summary>
        /// Initializes the termination of the threads
        /// </summary>
        /// <param name="perThreadJoinTimeout">timeout to wait between threads</param>        
        public void Abort(int perThreadJoinTimeout)
        {            
            stop = true;
            if (periodicThread != null)
            {
                if (perThreadJoinTimeout > 0)
                {
                    periodicThread.Join(perThreadJoinTimeout);
                }
                periodicThread.Abort();
                periodicThread = null;
            }            
            if (aloneThread != null)
            {
                aloneThread.Abort(perThreadJoinTimeout);
                aloneThread = null;
            }
            
            foreach (ActionThread thread in threads.Values.ToArray())
            {
                thread.Abort(perThreadJoinTimeout);                                
            }
            threads.Clear();
        }

        /// <summary>
        /// returns number of pending tasks in all threads
        /// </summary>
        public int PendingTasksCount
        {
            get
            {
                int ret;
                lock (threads)
                {
                    ret = 0;
                    foreach (ActionThread thread in threads.Values.ToArray())
                    {
                        ret += thread.PendingTasksCount;
                    }
                }
                return ret;
            }
        }
    }
}
