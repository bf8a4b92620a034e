using System;

namespace RalvoNor
{
    /// <summary>
    /// One action queued on an ActionThread: run once, or every Interval ms when periodic.
    /// </summary>
    class ActionThreadTask
    {
        public long ActionId { get; set; }
        public Action<object> Action { get; set; }
        public object Data { get; set; }
        public DateTime LastCalled { get; set; }
        public string GroupId { get; set; }
        public int TimeOut { get; set; }
        public int Interval { get; set; }
        public bool IsEnqueued { get; set; }
    }
}
