/*
 * Holds two kinds of shared data records. AliveDataStorage is one lazily created object whose
 * public fields start as empty strings and false, and callers read and write those fields
 * directly. ExceptionData is a serializable record of an exception, client warning or debug
 * message, with its priority, destination and parameters. Its constructors fill every field and
 * stamp the local creation time. They differ only in which fields come from the caller and which
 * get defaults.
 */
using System;

namespace NetCommonLib
{
    public class AliveDataStorage
    {
        public String mMasterClientId;
        public String mServerUserId;
        public String mLastPhysicalCheck;
        public bool mUpdated;

        private static AliveDataStorage instance = null;

        /// <summary>
        /// Private, so GetInstance is the only way to get an object, and all callers share its
        /// fields.
        /// </summary>
        private AliveDataStorage() 
        { 
            mMasterClientId = "";
            mServerUserId = "";
            mLastPhysicalCheck = "";
            mUpdated = false; 

        }

        /// <summary>
        /// Creates the object on the first call and returns that same object on every later call.
        /// </summary>
        public static AliveDataStorage GetInstance() 
        {
            if (instance == null)
                instance = new AliveDataStorage(); 

            return instance;
        }
    }

    [Serializable]
    public class ExceptionData
    {
        public String mSource;
        public String mTargetSite;
        public String mMessage;
        public String mStackTrace;
        public DateTime mDateTime;
        public prio_enum mPriority;
        public type_enum mType;
        public String mDestination;
        public String mParameters;
        public enum type_enum
        {
            TYPE_EXCEPTION = 0,
            TYPE_CLIENTWARNING = 1,
            TYPE_DEBUGMESSAGE = 2
        };

        
        
        /// <summary>
        /// The values skip 1, so casting the integer 1 to prio_enum gives an unnamed value rather
        /// than a member.
        /// </summary>
        public enum prio_enum
        {
            PRIO_NONE = 0,
            PRIO_NOTE = 2,
            PRIO_WARNING = 3,
            PRIO_ERROR = 4,
            PRIO_CRITICAL = 5,
            PRIO_FATAL = 6,
            PRIO_EXCEPTION = 7,
            PRIO_ASSERT = 8,
            PRIO_TRACE = 9      
        };

        
        //******************** INITIALIZE METHODS ********************
        public ExceptionData()
        {
            
            mSource = "";
            mTargetSite = "";
            mMessage = "";
            mStackTrace = "";
            mPriority = prio_enum.PRIO_NONE;
            mType = type_enum.TYPE_EXCEPTION;
            mDestination = "";
            mParameters = "";
            
            
            // Records the local time at construction, not when the reported event happened; every
            // constructor stamps it the same way.
            System.DateTime Dt = System.DateTime.Now;
            this.mDateTime = Dt;  
            
            
        }
        //EXCEPTION FROM C++
        public ExceptionData(String aMsg, String aSource, String aStackTrace, String aTargetSite, prio_enum aPrio, String aParameters, type_enum aType, String aDestination)
        {
            
            // Takes every field from the caller, so nulls and any priority or type pass through as
            // given.
            this.mMessage = aMsg;
            this.mSource = aSource;
            this.mStackTrace = aStackTrace;
            this.mTargetSite = aTargetSite;
            this.mPriority = aPrio;
            this.mType = aType;
            this.mDestination = aDestination;
            this.mParameters = aParameters;

            System.DateTime Dt = System.DateTime.Now;
            this.mDateTime = Dt;  
            
           
            
            
         }

        //EXCEPTION FROM C#:
        public ExceptionData(String aMsg, String aSource, String aStackTrace, String aTargetSite)
        {
            // Defaults to PRIO_FATAL and TYPE_EXCEPTION, with an empty destination and parameters.
            this.mMessage = aMsg;
            this.mSource = aSource;         
            this.mStackTrace = aStackTrace;
            this.mTargetSite = aTargetSite;  
            mPriority = prio_enum.PRIO_FATAL;
            mType = type_enum.TYPE_EXCEPTION;
            mDestination = "";
            this.mParameters = "";
            
            System.DateTime Dt = System.DateTime.Now;
            this.mDateTime = Dt;
            
        }

        //EXCEPTION FROM C#, WITHOUT A TARGETSITE OR A SOURCE:
        public ExceptionData(String aMsg)
        {
            // Same defaults as the four-string constructor, with source, target site and stack
            // trace left empty.
            this.mSource = "";
            this.mTargetSite = "";
            this.mMessage = aMsg;
            this.mStackTrace = "";
            this.mPriority = prio_enum.PRIO_FATAL;
            this.mType = type_enum.TYPE_EXCEPTION;
            this.mDestination = "";
            this.mParameters = "";
            
            System.DateTime Dt = System.DateTime.Now;
            this.mDateTime = Dt;
        
        }

        
        //EXCEPTION FROM C#, TAKEN FROM THE EXCEPTION OBJECT
        public ExceptionData(Exception aException)
        {
            this.mSource = aException.Source;
            // TargetSite may be null, so it becomes "" instead. Source and StackTrace are copied
            // as they are, and StackTrace is null for an exception that was never thrown.
            this.mTargetSite = aException.TargetSite != null ? aException.TargetSite.ToString() : "";
            this.mMessage = aException.Message;
            this.mStackTrace = aException.StackTrace;
            this.mPriority = prio_enum.PRIO_FATAL;
            this.mType = type_enum.TYPE_EXCEPTION;
            this.mDestination = "";
            this.mParameters = "";
           
            System.DateTime Dt = System.DateTime.Now;
            this.mDateTime = Dt;
        

        }

    }
}
