/*
 * Records selected simulation operations as XML event lines in a playback file under the temp
 * folder, and coordinates callers through a static one-slot semaphore. The shared instance from
 * sGet builds the file path and the semaphore. storeEvent filters each operation through
 * isReplayableOperation and skips it while recording is paused. It then stamps the event with the
 * time last given to setTime, writes it and flushes it. resumeRecording reopens the file so that
 * new events continue where its closing tag stood. doLock and doUnlock take and give back the
 * slot, and isLocked reports the flag they set.
 */
using System;
using System.IO;
using System.Threading;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;


namespace SaveRestore
{
    public partial class PlaybackManagerRef 
    {
        // This class stores all relevant events to file in order to create
        // a file to be used for playback.

        public static String PLAYBACK_LOGNAME;
        

        
       public static Boolean bUseLocking;
       public static Boolean bUseDebug;

       



        /// <summary>
        /// Runs before any static member or instance is used, so PLAYBACK_LOGNAME already holds
        /// "playback.xml" when the first constructor builds the path. Assigning it before the first
        /// instance is created changes the file name.
        /// </summary>
        static PlaybackManagerRef()
        {
            bUseLocking = true;
            bUseDebug = false;
            PlaybackManagerRef.PLAYBACK_LOGNAME = "playback.xml";

            PlaybackManagerRef.sThis = null;
            PlaybackManagerRef.mLock = null;
            PlaybackManagerRef.mLocked = false;

            return ;
        }


        /// <summary>
        /// Created by sGet on its first call.
        /// </summary>
        static PlaybackManagerRef sThis;
        
        /// <summary>
        /// Static and shared by every instance; the first constructor creates it with one slot out
        /// of a maximum of one.
        /// </summary>
        static Semaphore mLock;
        static Boolean mLocked;
        FileStream mFileStream;
        StreamWriter mStreamWriter;

        public String mFileName;
        ArrayList mEventHandlerList;
        /// <summary>
        /// Written into each event's time attribute; callers keep it current through setTime.
        /// </summary>
        int mTime;
        bool mIsPerformingPlayback;
        bool mIsPausedRecording;

        public delegate void PlaybackEventReceiverDelegate(String aOperation, String aMessage);

        /// <summary>
        /// The member name, such as "ENGINE", becomes the source attribute of each stored event.
        /// </summary>
        public enum PlaybackSource
        {
            RPC,
            MANIKIN,
            ENGINE
        };


        public PlaybackManagerRef()
        {
            mIsPerformingPlayback = false;
            mIsPausedRecording = false;
            mEventHandlerList = new ArrayList();
            mFileStream = null;
            
            mTime = 0;

            // Joins the temp folder with a fixed two-level subfolder ending in Server and then the
            // log name.
            String fName = Path.Combine( Path.GetTempPath(), "SimMan3G\\Server\\" + PLAYBACK_LOGNAME);
            mFileName = fName;
            // Only the first instance creates the semaphore, and later instances reuse it, so all
            // of them compete for the same slot.
            if (mLock == null)
            {
                mLock = new Semaphore(1, 1);
            }
        }

        public static PlaybackManagerRef sGet()
        {
            if (sThis == null)
                sThis = new PlaybackManagerRef();

            return sThis;
        }

        public void doLock()
        {
            
            // Set before waiting, so isLocked reports true while this caller is still waiting for
            // the slot.
            mLocked = true;

            int nblock = 10000;

            // Waits at most 10000 ms for the slot.
            mLock.WaitOne(nblock, false);
            
        }
        public void doUnlock()
        {
            // Semaphore.Release throws SemaphoreFullException when the count is already at its
            // maximum of one, for example on a second doUnlock in a row. That exception is caught
            // and written to debug output, and mLocked is cleared either way.
            try { mLock.Release(); }
            
            catch (Exception)
            {
                System.Diagnostics.Debug.WriteLine("SEMAPHORE RELEASED TOO MANY TIMES");
            }

            mLocked = false;
            
        }

        /// <summary>
        /// Returns the flag that doLock sets and doUnlock clears, not the semaphore's count.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)]
        public Boolean isLocked()
        {
            return mLocked;
        }

        /// <summary>
        /// Waits up to 1000 ms for the slot and then releases it, so the caller pauses until a
        /// holder lets go without keeping the slot itself.
        /// </summary>
        public void waitForUnlock()
        { 
            int nblock = 1000;

            mLock.WaitOne(nblock, false);
            
            mLock.Release();
        }

        public void resumeRecording()
        {
            if (mFileStream == null)
            {
                mFileStream = new FileStream(mFileName, FileMode.OpenOrCreate);
                // The closing tag is six characters, so starting six bytes before the end lets the
                // next events overwrite it. A file shorter than six bytes makes this Seek throw
                // IOException.
                mFileStream.Seek(-6, SeekOrigin.End); // MOVE PAST "</exp>.
                mStreamWriter = new StreamWriter(mFileStream);

            }
            else
            {
                // The stream is already open here, so writing continues from the current end of
                // the file.
                mFileStream.Seek(0, SeekOrigin.End); // MOVE PAST LAST '>' CHARACTER.
            }
            mIsPausedRecording = false;

        }
       
        public void storeEvent(PlaybackSource aSource, String aOperation, String aMessage)
        {
            System.String msg = null;
            
            // Filters through the shared instance rather than this one; the result depends only on
            // the two arguments.
            if (!sGet().isReplayableOperation(aOperation, aMessage))
            {
                return;
            }
            

            if (mIsPausedRecording)
            {
                return;
            }

            // For example, time 120, source ENGINE, operation RPC and message x give <event
            // time='120' source='ENGINE' operation='RPC'>x</event>; the arguments are inserted as
            // they are.
            msg = String.Format("<event time='{0}' source='{1}' operation='{2}'>{3}</event>", mTime, aSource.ToString(), aOperation, aMessage);
            // startRecording is called only while no stream exists yet, before the first write.
            if (mFileStream == null)
            {
               startRecording();
            }
            // Flushing after every line puts each event in the file at once instead of leaving it
            // in the writer's buffer.
            mStreamWriter.WriteLine(msg);
            mStreamWriter.Flush();

        }

        public void setTime(int t)
        {
            mTime = t;
        }

        public int getTime()
        {
            return mTime;
        }

        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)]
        public bool isPerformingPlayback()
        {
            return mIsPerformingPlayback;
        }
        
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)]
        public bool isReplayableOperation(String aOperation, String aData)
        {
            // Operations starting with "Event-" pass only on an exact match with a listed id, so
            // "Event-2-2" passes but "Event-2-3" and "Event-2-2x" do not.
            if (aOperation.StartsWith("Event-"))
            {
                foreach (string operation in new string[] { "Event-2-2", "Event-2-24", "Event-2-25", "Event-4-5", "Event-4-6", "Event-4-7", "Event-5-10", 
                    "Event-9-2-103", "Event-9-2-104", "Event-9-2-105", "Event-9-2-106", "Event-10-2", "Event-15-3", "Event-16-3",
                    "Event-16-22", "Event-16-34", "Event-17-12", "Event-19-1", "Event-19-6", "Event-20-3", "Event-21-5", "Event-131-1", "Event-131-2", "Event-131-3", "Event-131-4", "Event-131-5", "Event-131-6",
                    "Event-131-12", "Event-131-13", "Event-131-14","Event-131-15","Event-131-16", "Event-131-17", "Event-131-18"})
                {            
                     if(operation == aOperation)
                     {
                         return true;
                     }
                }
                return false;
            }
            // Supports all things that the client sends.
            bool isClientOperation = (aOperation == "SetException") || (aOperation == "RPC") || (aOperation == "AddSubscription") ||
                (aOperation == "IsServerConnectionOk") || (aOperation == "AddParameterToSubscription") || (aOperation == "RemoveSubscription") || 
                (aOperation == "GetParameterValue") ||
                (aOperation == "GetNewLockId") || (aOperation == "GetServerAliveData") || (aOperation == "ResendJob") || (aOperation == "ConvertTemperature") || (aOperation == "ResendParameterValue") ||

                (aOperation == "easyGetInt") || (aOperation == "easyGetDouble") || (aOperation == "easyGetGString") || (aOperation == "easyGetBool") ||
                (aOperation == "restartDebrief") ||
                (aOperation == "startScenario") ||
                (aOperation == "getMedia") ||
                (aOperation == "getMediaDelayed") ||
                (aOperation == "getPatients") ||
                (aOperation == "getModelControlVariables") ||
                (aOperation == "startPatient") ||
                (aOperation == "getDrugAdminInfo") ||
                (aOperation == "getActiveInfusions") ||
                (aOperation == "getActiveNebulizers") ||
                (aOperation == "getProbableEvents") ||
                (aOperation == "getAllEvents") ||
                (aOperation == "getElapsedScenarioTime") ||
                (aOperation == "getTrendLength") ||
                (aOperation == "getTrendPlayedLength") ||
                (aOperation == "isTrendRunning") ||
                (aOperation == "getLabReport") || (aOperation == "getSavedSessionSummaryInfo") || (aOperation == "getRunningTrends") || (aOperation == "getRunningHandlers") || (aOperation == "getAuscultationPresets") || (aOperation == "getEventRegistrationData") || (aOperation == "isScenarioUsingNewUserConvention") || (aOperation == "isInAutoModeAndNotStartingScenario") || (aOperation == "getExecutionMode") ||
                (aOperation == "isBleedingSession") || (aOperation == "registerClientInfo") || (aOperation == "GetParameterListEntries") || (aOperation == "syncECGDataStructs");
            // Any other operation passes only when it is SetParameterValue and its data contains
            // one of ten listed substrings, such as "Start Simulation". For any other operation
            // name the first clause of every pair is true, so control falls through to the final
            // false.
            if (!isClientOperation)
            {
                if (((aOperation != "SetParameterValue") || !aData.Contains("LANVIVIA_dialogMonitorPulseValue")) && ((aOperation != "SetParameterValue") || !aData.Contains("PMM HeartRate")))
                {
                    if (((aOperation != "SetParameterValue") || !aData.Contains("PMM VentResp rate")) && ((aOperation != "SetParameterValue") || !aData.Contains("LANVIVIA_setAlarmStatusMess")))
                    {
                        if (((aOperation != "SetParameterValue") || !aData.Contains("returnCurveSpeed")) && ((aOperation != "SetParameterValue") || !aData.Contains("Start Simulation")))
                        {
                            if (((aOperation != "SetParameterValue") || !aData.Contains("Pause Simulation")) && ((aOperation != "SetParameterValue") || !aData.Contains("Started By IA")))
                            {
                                if (((aOperation != "SetParameterValue") || !aData.Contains("LANVIVIA_masterLocalTime")) && ((aOperation != "SetParameterValue") || 
                                    !aData.Contains("LANVIVIA_debriefClientId")))
                                {
                                    return false;
                                }
                                return true;
                            }
                            return true;
                        }
                        return true;
                    }
                    return true;
                }
                return true;
            }
            return true;

        }

        /// <summary>
        /// Only stored here and read back by isPerformingPlayback.
        /// </summary>
        public void setIsPerformingPlayback([System.Runtime.InteropServices.MarshalAs (UnmanagedType.U1)] bool performing)
        {
            mIsPerformingPlayback = performing;
        }
    }
}
