using System;
using System.Collections.Generic;
using NetParamLibCS;
using NetClientLib;

namespace ObsaVex
{
    #region ActiveDocArchive

    /// <summary>
    /// Keeps a copy of the 'eventArchive' in a local list and keeps it synchronized (via active documents)
    /// with the instance that publishes the archive. Makes it easier to make use of the archive locally.
    /// </summary>
    public class ActiveDocArchive
    {
        #region Enums

        /// <summary>
        /// Used to specify what is being triggered for the OnChanged event.
        /// </summary>        
        public enum ArchiveAction
        {
            /// <summary>Indicates that the whole archive has been reloaded at once.</summary>
            Reloaded,
            /// <summary>Indicates that one or more new records have just been added to the archive.</summary>
            Added,
            /// <summary>Indicates that one or more preexisting records have been changed in the archive.</summary>
            Changed
        }
        #endregion

        #region Delegates

        /// <summary>
        /// Used for the OnChanged event.
        /// </summary>
        /// <param name="archive">The archive instance that triggered the change.</param>
        /// <param name="action">The nature of the change in the archive.</param>
        public delegate void ArchiveDelegate(ActiveDocArchive archive, ArchiveAction action);
        #endregion Delegates

        #region Constants

        /// <summary>Character used to separate (log) records from each other.</summary>
        public const char RecordSeparator = (char)27;
        /// <summary>Character used to separate (log) fields inside a record from each other.</summary>
        public const char FieldSeparator = (char)26; 
        /// <summary>The number of fields each record is expected to consist of.</summary>
        public const int FieldCount = 5;
        #endregion Constants

        #region Members

        private List<string[]> records = new List<string[]>();
        /// <summary>Clients are notified about updates to the eventArchive via this event (if set).</summary>
        public ArchiveDelegate OnChanged;

        private ParameterDocValue<string> archiveReload;
        private ParameterDocValue<string> archiveChanges;
        private ParameterDocEvent archiveRequestReload;
        #endregion Members

        #region Constructor and Destructor functions

        /// <summary>Makes the local list instance start listening to document updates of the 'eventArchive'.</summary>
        public ActiveDocArchive()
        {
            // Both documents are mirrored from the "UT" instance; a reload replaces the whole list
            // while a changes document is merged into it.
            archiveReload = (ParameterDocValue<string>)ParameterMaker.sGet().createServerMirrorParameter("UT", "eventArchiveReload", ParameterType.DOC, SendBehavior.DefaultBehavior);
            archiveReload.AddValueListener(OnAllRecordsDocUpdate);

            archiveChanges = (ParameterDocValue<string>)ParameterMaker.sGet().createServerMirrorParameter("UT", "eventArchiveChanges", ParameterType.DOC, SendBehavior.DefaultBehavior);
            archiveChanges.AddValueListener(OnChangedRecordsDocUpdate);

            archiveRequestReload = (ParameterDocEvent)ParameterMaker.sGet().createServerMirrorParameter("UT", "eventArchiveRequestReload", ParameterType.DOC, SendBehavior.DefaultBehavior);
        }
        #endregion Constructor and Destructor functions

        #region Public and internal methods and properties

        /// <summary>
        /// Ask to get the entire eventArchive sent again. Typically done on startup if forms get instantiated
        /// after the stream of active documents has already started.
        /// </summary>
        public void RequestReload()
        {
            // Asks the publisher to resend the full archive; the answer arrives through the
            // eventArchiveReload listener, not as a return value.
            archiveRequestReload.TriggerEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// Helper function to split a record string into its fields.
        /// </summary>
        /// <param name="recordString">A string representation of the record to split into a string array.</param>
        /// <returns>The split out record in a string vector.</returns>
        private string[] SplitRecord(string recordString)
        {
            string[] singleEvent;

            if (recordString == null)
            {
                throw new ApplicationException("ActiveDocArchive.SplitRecord: Empty event log message retrieved");
            }

            // Fields beyond FieldCount are kept; only fewer than FieldCount is rejected, e.g. 4
            // fields throws, 6 are accepted.
            singleEvent = recordString.Split(FieldSeparator);
            if (singleEvent == null || singleEvent.Length < FieldCount)
            {
                throw new ApplicationException("ActiveDocArchive.SplitRecord: Invalid number of fields retrieved in the event log message");
            }

            return singleEvent;
        }

        private void OnAllRecordsDocUpdate(Object sender, EventArgs args)
        {
            string archive;
            string[] singleEvent;
            // All access to the list goes through this lock, so a reader of Records never sees a
            // half-rebuilt list.
            lock (records)
            {
                archive = archiveReload.paramValue;                
                // "Clear" and an empty document both mean an empty archive; any other text is
                // parsed as records.
                if ((archive == "Clear") || (archive == ""))
                {
                    records.Clear();
                }
                else
                {
                    records.Clear();
                    // Empty entries are dropped, so separators at the start, end or doubled
                    // produce no record.
                    foreach (string recordString in archive.Split(new char[] { RecordSeparator }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        // A malformed record throws partway through, leaving the list holding only
                        // the records parsed before it, and listeners are not notified.
                        singleEvent = SplitRecord(recordString);
                        records.Add(singleEvent);
                    }
                }
            }
            
            // Listeners are called after the lock is released, so they can read Records without
            // blocking on it.
            if (OnChanged != null)
            {
                OnChanged(this, ArchiveAction.Reloaded);
            }            
        }

        private void OnChangedRecordsDocUpdate(Object sender, EventArgs args)
        {
            int newEvents = 0;
            int changedEvents = 0;
            string[] localEvent = null;
            
            lock (records)
            {
                // A null change document throws here before anything is merged.
                foreach (string recordString in archiveChanges.paramValue.Split(new char[] { RecordSeparator }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var singleEvent = SplitRecord(recordString);

                    // Only update records that have the same key, timestamp and type, and the description is checked as well.
                    localEvent = records.Find((string[] x) => {return x[0] == singleEvent[0] && x[2] == singleEvent[2] && x[3] == singleEvent[3];});
                    if (localEvent == null)
                    {
                        records.Add(singleEvent);
                        ++newEvents;
                    }
                    else
                    {
                        // A longer incoming record cannot be copied into the shorter stored array,
                        // so the stored entry is replaced instead; this path increments neither
                        // counter, so listeners may get no Added or Changed for it.
                        if (localEvent.Length < singleEvent.Length)
                        {
                            int occurrance = -1;
                            for (int i = 0; i < records.Count; i++)
                            {
                                // The replacement slot is found by key (field 0) alone, so it can
                                // be a different record than the one matched on fields 0, 2 and 3
                                // above.
                                if (records[i][0] == singleEvent[0])
                                {
                                    occurrance = i;
                                    break;
                                }
                            }
                            if (occurrance >= 0)
                            {
                                records.RemoveAt(occurrance);
                                records.Insert(occurrance, singleEvent);
                            }
                            else
                            {
                                records.Add(singleEvent);
                            }
                        }
                        else
                        {
                            // Copies in place into the stored array, so field values change while
                            // the array keeps its identity and its extra trailing fields, if any.
                            singleEvent.CopyTo(localEvent, 0);
                            ++changedEvents;
                        }
                    }
                }                
            }

            // With neither new nor changed records (empty change document or only replacements)
            // listeners still get Reloaded, so handlers should treat it as "re-read everything".
            ArchiveAction archiveAction = ArchiveAction.Reloaded; // Should not really be used, but we don't want a *possibly* unassigned variable
            // A batch with both additions and changes has no single finer action, so it is
            // reported as a full reload.
            if (newEvents > 0 && changedEvents > 0)
            {
                archiveAction = ArchiveAction.Reloaded;
            }
            else if (newEvents > 0)
            {
                archiveAction = ArchiveAction.Added;
            }
            else if (changedEvents > 0)
            {
                archiveAction = ArchiveAction.Changed;
            }

            if (OnChanged != null)
            {
                OnChanged(this, archiveAction);
            }
        }
        #endregion Public and internal methods and properties

        #region Public and internal properties

        /// <summary>
        /// Returns a deep copy of the local recordset.
        /// </summary>
        public List<string[]> Records
        {
            get
            {
                // Each record array is copied so callers can modify the result without touching
                // the shared list or racing with in-place updates.
                lock (records)
                {
                    List<string[]> deepCopy = new List<string[]>();
                    string[] deepRecord;
                    foreach (string[] record in records)
                    {
                        deepRecord = new string[record.Length];
                        record.CopyTo(deepRecord, 0);
                        deepCopy.Add(deepRecord);
                    }

                    return deepCopy;
                }
            }
        }
        #endregion Public and internal properties
    }
    #endregion ActiveDocArchive
}
