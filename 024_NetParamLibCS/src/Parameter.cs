using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using NetDataLib;
using System.IO;
using NetRpcLib;

namespace NetParamLibCS
{
    /// <summary>
    /// Callback for unmanaged code
    /// </summary>
    public struct OnChangeCallback
    {
        /// <summary>
        /// Pointer to the callback function
        /// </summary>
        public ByteArrayIndexDelegate mFunctionPointer;
        /// <summary>
        /// Optional parameter index that will be returned in the callback function
        /// </summary>
        public int mParameterIndex;
    }

    /// <summary>
    /// Implements local versions of parameters created in pvHome and pvService.
    /// </summary>
    public class Parameter : INotifyPropertyChanged
    {
        /// <summary>
        /// Unique id for this parameter
        /// </summary>
        private String mUniqueId;
        /// <summary>
        /// List of managed subscribers listening to parameter changes
        /// </summary>
        private List<NetDataLib.ByteArrayDelegate> mManagedSubscribers;
        /// <summary>
        /// List of unmanaged subscribers listening to parameter changes
        /// </summary>
        private List<OnChangeCallback> mUnmanagedSubscribers;
        /// <summary>
        /// The current version number of the data on this parameter
        /// </summary>
        private ushort mVersionNr;
        /// <summary>
        /// Time since the last change
        /// </summary>
        protected long mTimeStamp;
        /// <summary>
        /// Delegate to callback on value change
        /// </summary>
        protected SetParamCall mSetParamCall;
        /// <summary>
        /// VariantData
        /// </summary>
        protected VariantData mVariantData;
        /// <summary>
        /// Property changed event listener
        /// </summary>
        protected event PropertyChangedEventHandler ParameterPropertyChanged;

        public bool CanWrite 
        { 
            get { return canWrite; }
            set { canWrite = value; }
        }

        /// <summary>
        /// Invoke this when value is changed so that the GUI is notified of the change
        /// </summary>
        /// <param name="info">Changed element</param>
        protected void NotifyPropertyChanged(String info)
        {
            // Handlers are marshalled onto the thread that owns the shared static GUI control when
            // one is set, so Windows Forms controls bound to this parameter are only touched on
            // their own thread.
            if (ParameterPropertyChanged != null)
            {
                if (mGuiControl != null)
                    if (mGuiControl.InvokeRequired)
                    {
                        // Invoke is synchronous, so the caller blocks until every handler has run
                        // on the GUI thread; the return stops the handlers from running a second
                        // time on the calling thread.
                        mGuiControl.Invoke(ParameterPropertyChanged, new object[] { this, 
                            new PropertyChangedEventArgs(info) });
                        return;
                    }
                // With no GUI control set, or when already on its thread, handlers run directly on
                // the caller's thread.
                ParameterPropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        private bool canWrite=true;
        /// <summary>
        /// Static, so one control sets the GUI thread for every parameter in the process.
        /// </summary>
        public static System.Windows.Forms.Control mGuiControl=null;

        //
        // Contructors
        //
        /// <summary>
        /// Normal constructor
        /// </summary>
        /// <param name="aVariantData">Parameter representation</param>
        /// <param name="aSetParamCall">Delegate to ask the pvService to update a parameter</param>
        public Parameter(VariantData aVariantData, SetParamCall aSetParamCall)
        {
            this.mManagedSubscribers = new List<ByteArrayDelegate>();
            this.mUnmanagedSubscribers = new List<OnChangeCallback>();
            this.mSetParamCall = aSetParamCall;
            this.mVariantData = aVariantData;

            // The unique id is the type number turned into a single character, then an underscore
            // and the name; type 2 with name "Gain" gives "2_Gain". Types of 10 and above give
            // characters past '9'.
            mUniqueId = ((char)(mVariantData.mParameterType + '0')).ToString() + "_" + mVariantData.mParameterName;
            mTimeStamp = 0;

            // Deserialize is the first handler, so each property change re-reads the stored value
            // bytes before other subscribers run.
            ParameterPropertyChanged += new PropertyChangedEventHandler(this.Deserialize);
        }

        /// <summary>
        /// Constructor that creates a variant representation directly
        /// </summary>
        /// <param name="aParameterType">VARIABLE, DOC, or CALL</param>
        /// <param name="aName">Variable name</param>
        /// <param name="aDescription">Documentation</param>
        /// <param name="aSetParamCall">Set function</param>
        public Parameter(ParameterType aParameterType, String aName, String aDescription, SetParamCall aSetParamCall)
        {
            this.mManagedSubscribers = new List<ByteArrayDelegate>();
            this.mUnmanagedSubscribers = new List<OnChangeCallback>();
            this.mSetParamCall = aSetParamCall;
            this.mVariantData = new VariantData();
            this.mVariantData.mParameterName = aName;
            this.mVariantData.mDescription = aDescription;
            this.mVariantData.mParameterType = (int)aParameterType;
            // Built the same way as in the other constructor, so both ways of creating a parameter
            // give the same id.
            mUniqueId = ((char)(((int)aParameterType) + '0')).ToString() + "_" + mVariantData.mParameterName;
            mTimeStamp = 0;

            ParameterPropertyChanged += new PropertyChangedEventHandler(this.Deserialize);
        }

        /// <summary>
        /// Function that the event listener calls
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public void Deserialize(object sender, EventArgs args)
        {
            // The value bytes are read again from the start on every call, so the version check in
            // DeserializeData decides whether anything is applied.
            MemoryStream str = new MemoryStream(mVariantData.GetValueBytes());
            // Starts as false, so a version that is not newer stops each subclass from unpacking
            // the rest.
            bool unpackEverything = false;
            DeserializeData(str, ref unpackEverything);
        }

        /// <summary>
        /// Add a listiner managed method for value changes
        /// </summary>
        /// <param name="aByteArrayDelegate">Callback function</param>
        /// <returns>0 if successful</returns>
        public int AddOnChangeCallback(ByteArrayDelegate aByteArrayDelegate)
        {
            if (aByteArrayDelegate == null)
                return -1;
            mManagedSubscribers.Add(aByteArrayDelegate);
            return 0;
        }

        /// <summary>
        /// Add a listiner unmanaged method for value changes
        /// </summary>
        /// <param name="aByteArrayIndexDelegate">Callback function pointer</param>
        /// <param name="aParameterIndex"> Index in array</param>
        /// <returns>0 if successful</returns>
        public int AddOnChangeCallback(ByteArrayIndexDelegate aByteArrayIndexDelegate, int aParameterIndex)
        {
            if (aByteArrayIndexDelegate == null)
                return -1;
            OnChangeCallback onChangeCallback = new OnChangeCallback();
            onChangeCallback.mFunctionPointer = aByteArrayIndexDelegate;
            onChangeCallback.mParameterIndex = aParameterIndex;
            mUnmanagedSubscribers.Add(onChangeCallback);
            return 0;
        }

        /// <summary>
        /// Measure the time in ms since the last parameter change
        /// </summary>
        /// <returns>-1 if no changes has occurred since pvHome was started</returns>
        public long GetTimeSinceLastChange()
        {
            // A timestamp of zero means SetValue has never changed the value since construction.
            if (mTimeStamp <= 0)
                return -1;
            else

            {
                // Ticks are 100 ns, so a gap of 25,000,000 ticks gives 2500 ms.
                return (DateTime.Now.Ticks - mTimeStamp) / TimeSpan.TicksPerMillisecond;
            }
        }

        /// <summary>
        /// Get the parameter description
        /// </summary>
        public String Description
        {
            get
            {
                return mVariantData.mDescription;
            }
        }

        /// <summary>
        /// Get the parameter name
        /// </summary>
        public String Name
        {
            get
            {
                return mVariantData.mParameterName;
            }
        }
        /// <summary>
        /// Get the parameter host
        /// </summary>
        public String HostName
        {
            get
            {
                return mVariantData.mHostName;
            }
        }
        /// <summary>
        /// Get the parameter type
        /// </summary>
        public ParameterType Type
        {
            get
            {
                return (ParameterType)mVariantData.mParameterType;
            }
        }
        /// <summary>
        /// Get the parameter unique Id
        /// </summary>
        public String UniqueId
        {
            get
            {
                return mUniqueId;
            }
        }

       /// <summary>
       /// Get the VariantData representation
       /// </summary>
        public VariantData VariantData
        {
            get
            {
                return mVariantData;
            }
        }

        /// <summary>
        /// Deserialize data from incoming byte stream
        /// </summary>
        /// <param name="data">Incoming data</param>
        /// <param name="unpackEverything">Out flag to trigger unpacking of all inner data chunks</param>
        /// <returns>True if message completely deserialized</returns>
        public virtual bool DeserializeData(MemoryStream data, ref bool unpackEverything)
        {
            try
            {
                ushort newVersionNr = 0;
                // Every serialized message starts with a 16-bit version number; a stream too short
                // for it is rejected without touching state.
                if (!DataSerialization.GetUShortFromStream(data, out newVersionNr))
                    return false;

                // Only a version that is newer than the stored one is applied.
                int compareVersion = CompareVersion(newVersionNr);
                if (compareVersion <= 0)
                    return false;

                // A jump of more than one version, or a wrap-around, asks the subclasses to unpack
                // every field and notify even if a listener already ran.
                if (compareVersion == 2)
                {
                    unpackEverything = true;
                }
                // The version is stored before the subclass fields are read, so if a later read
                // fails the version has still advanced.
                this.mVersionNr = newVersionNr;
                // Everything serialized in the child class
                return true;
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
                return false;
            }
        }

        /// <summary>
        /// Serialize data to outgoing byte stream
        /// </summary>
        /// <param name="stream">Reference to outgoing stream</param>
        /// <returns>True if message is serialized</returns>
        public virtual bool SerializeData(MemoryStream stream)
        {
            try
            {
                // The outgoing version is always zero; the receiving side decides the real
                // version.
                DataSerialization.PushUShortOntoStream(stream, 0);
                // Everything serialized in the child class
                return true;
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
                return false;
            }
        }

        /// <summary>
        /// Serialize the data in the stream
        /// </summary>
        /// <returns>Serialized data</returns>
        public String Serialize()
        {
            MemoryStream bytesStream = new MemoryStream();
            if (!SerializeData(bytesStream))
            {
                bytesStream.Close();
                return "";
            }
            else
            {
                bytesStream.Close();
                // Bytes are turned into a string with the shared default encoding so that
                // DeserializeData can turn them back into the same bytes.
                return DataSerialization.DefaultEncoding.GetString(bytesStream.ToArray());
            }
        }

        /// <summary>
        /// Function meant to be overridden in inherited class to do non generic task upon value change
        /// </summary>
        /// <param name="aValue">New value</param>
        /// <returns>0 if successful</returns>
        public virtual int SetValue(String aValue)
        {
            // The same string again leaves the timestamp alone and sends no notifications.
            if (aValue == mVariantData.mValue)
                return 0;
            mTimeStamp = DateTime.Now.Ticks;

            try
            {
                // Managed subscribers are called before unmanaged ones, and all are given the
                // value bytes; one that throws stops the rest, and the exception is reported but
                // not passed on.
                mVariantData.mValue = aValue;
                // Invoke all managed subscribers with the new value
                foreach (ByteArrayDelegate byteArrayDelegate in mManagedSubscribers)
                    byteArrayDelegate(mVariantData.GetValueBytes());
                // Invoke all unmanaged subscribers with the new value
                foreach (OnChangeCallback callback in mUnmanagedSubscribers)
                    callback.mFunctionPointer(mVariantData.GetValueBytes(), callback.mParameterIndex);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
            }

            // The GUI notification is sent even when a subscriber threw.
            NotifyPropertyChanged("paramValue");

            return 0;
        }

        /// <summary>
        /// Get Value as a string
        /// </summary>
        public virtual String paramValue
        {
            get
            {
                return mVariantData.mValue;
            }
            set
            {
                // With a set call present, the local value is not changed here; it only changes
                // once the service sends an update back.
                lock (this)
                {
                    if (mSetParamCall != null)
                        mSetParamCall(mVariantData.mHostName, mVariantData.mParameterName,
                            mVariantData.mParameterType, value);
                    else
                        SetValue(value);
                }
            }
        }

        public override String ToString()
        {
            return paramValue;
        }

        /// <summary>
        /// Compare version between two changes to find out which data is newest
        /// </summary>
        /// <param name="receivedVersionNr">New incoming change</param>
        /// <returns>IgNORE = 0, MORE_RECENT = 1, UNPACK_EVERYTHING = 2, ERROR = -1</returns>
        private int CompareVersion(ushort receivedVersionNr)
        {
            // Same version: the update is already applied and is ignored.
            if (receivedVersionNr == mVersionNr)
                return 0;
            // The cast makes 65535 + 1 wrap to 0, so 0 is still the next version after 65535.
            if (receivedVersionNr == (ushort)(mVersionNr + 1))
                return 1;

            // Difference between the two numbers - manual detecting overflow
            bool overflow = System.Math.Abs(mVersionNr - receivedVersionNr) > 32768;
            // A wrap is only accepted when the old version is above 63000 and the new one below
            // 2000; for example 64000 to 100 returns 2. Any other larger gap, or an older version,
            // returns -1 and the update is dropped.
            if ((overflow && receivedVersionNr < 2000 && mVersionNr > 63000) ||
                (!overflow && receivedVersionNr > mVersionNr))
                return 2;
            return -1;
        }

        #region INotifyPropertyChanged Members

        //
        // Interface methods
        //
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            // The interface event maps onto the same event that NotifyPropertyChanged raises, so
            // data binding subscribers get the GUI-thread marshalling.
            add { ParameterPropertyChanged += value; }
            remove { ParameterPropertyChanged -= value; }
        }

        #endregion
    }
}
