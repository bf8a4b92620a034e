using System;
using System.Collections.Generic;
using System.Threading;

namespace RalvoNor
{
    /// <summary>
    /// a background thread that runs actions one by one. This thread
    /// might have a GroupId attached to it, in such case, action are
    /// run only after actions from AloneThread are completed and PreAction/PostAction
    /// handler are attached to them to Pause and Recover other thread's execution in case
    /// AloneThread has at least one pending task.
    /// </summary>
    class ActionThread
    {
        private readonly object sync = new object();
        private Queue<ActionThreadTask> queue = new Queue<ActionThreadTask>();
        private ManualResetEvent queueFilled = new ManualResetEvent(false);
        private Thread thread;
        public string GroupId { get; private set; }
        private const int MaxThreadIdleTime = 60000;        
        public Action<ActionThread> PreAction,PostAction;
        private volatile bool isRunning;

        public bool IsRunning { get { return isRunning; } }
        

        public ActionThread(string groupId)
        {
            GroupId = groupId;            
        }

        private volatile bool stopExecution, stopThread;

        /// <summary>
        /// Stops after the current task; pending tasks stay in the queue
        /// </summary>
        public void Stop()
        {            
            stopExecution = true;
        }

        
        /// <summary>
        /// Stops fast; doesn't finish pending items
        /// in the queue
        /// </summary>
        public void Abort(int joinTimeout)
        {
            lock (sync)
            {
                if (thread != null)
                {
                    stopThread = true;
                    stopExecution = true;
                    queueFilled.Set();
                    if (joinTimeout > 0)
                    {
                        thread.Join(joinTimeout);
                    }
                    thread.Abort();
                    if (queue.Count == 0) queueFilled.Reset();
                    isRunning = false;
                    thread = null;
                }
            }            
        }

        /// <summary>
        /// Initializes the thread
        /// </summary>
        public void Start()
        {
            lock (sync)
            {                
                if (isRunning) return;
                if (queue.Count == 0) return;
                if (thread == null || (!thread.IsAlive))
                {
                    thread = new Thread(ThreadMethod);
                    thread.Name = "ActionThread : " + GroupId;
                    thread.IsBackground = true;
                    thread.Start();
                }
                stopThread = false;
                stopExecution = false;
            }
        }

        /// <summary>
        /// Enqueues an action, it will be executed
        /// as soon as all previous actions are done.
        /// </summary>        
        public void Enqueue(ActionThreadTask task)
        {
            lock (sync)
            {
                task.IsEnqueued = true;
                queue.Enqueue(task);
                queueFilled.Set();                
            }
        }

        /// <summary>
        /// Thread's main method
        /// </summary>
        private void ThreadMethod()
        {
            Console.WriteLine("Thread " + GroupId + " with id " + Thread.CurrentThread.ManagedThreadId + " started");

            bool timedOut = false;
            try
            {                
                while (true)
                {
                    if (stopThread) break;
                    if (!queueFilled.WaitOne(MaxThreadIdleTime))
                    {
                        timedOut = true;
                        break;
                    }
                    if (stopThread) break;
                    ExecuteUntilEmptyQueue();
                }                
            }
            finally
            {
                Console.WriteLine("Thread " + GroupId + " with id " + Thread.CurrentThread.ManagedThreadId + (timedOut ? " timed out." : " terminated."));                
            }
        }

        /// <summary>
        /// executes all locked actions until the queue is empty
        /// </summary>
        /// <returns></returns>
        private bool ExecuteUntilEmptyQueue()
        {                        
            lock (sync)
            {
                if (queue.Count == 0)
                {
                    queueFilled.Reset();
                    return false;
                }
            }

            if (stopExecution || stopThread) return false;

            isRunning = true;
            if (PreAction != null) PreAction(this);
            while (true)
            {
                if (stopExecution || stopThread) break;
                ActionThreadTask task = null;
                lock (sync)
                {
                    if (queue.Count > 0)
                    {
                        task = queue.Dequeue();
                    }
                    else
                        break;
                }
                task.Action(task.Data);
                task.LastCalled = DateTime.Now;
                task.IsEnqueued = false;
            }
            if (PostAction != null) PostAction(this);
            isRunning = false;
            return true;
        }

        public int PendingTasksCount
        {
            get
            {
                int ret;
                lock(sync)
                {
                    ret = queue.Count;
                }
                return ret;
            }
        }
    }
}
