/*
 * Keeps the show and enabled flags of a DOC parameter, each paired with a lock id, and moves them
 * through the base version-numbered byte format. DeserializeData lets the base read the version,
 * then reads show, its lock id, enabled and its lock id in that order, and raises the private Show
 * and Enabled events only for flags that changed. SerializeData writes the same four fields after
 * the base version. The Show and Enabled setters only record a pending value in the ToSend fields,
 * serialize the whole record and hand it to the set-call delegate, or to SetValue when there is no
 * delegate target. The readable flags are assigned only in DeserializeData, so they change when
 * serialized data comes back in.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using NetDataLib;
using NetRpcLib;
using System.IO;

namespace NetParamLibCS
{
    /// <summary>
    /// Skeleton for pvHome/pvService docs
    /// </summary>
    public class ParameterDoc : Parameter
    {

        /// <summary>
        /// show and enabled hold the values last received; showToSend and enabledToSend hold the
        /// values that SerializeData writes. Every successful read of a flag resets its ToSend twin
        /// to the received value.
        /// </summary>
        private bool enabled;
        private bool enabledToSend;
        private bool show;
        private bool showToSend;
        /// <summary>
        /// The lock ids are read and written unchanged next to their flags, and nothing else in
        /// this class assigns them.
        /// </summary>
        private int lockId_Show;
        private int lockId_Enabled;

        /// <summary>
        /// Constructor for local pvService
        /// </summary>
        /// <param name="aName">Parameter name</param>
        /// <param name="aDescription">Parameter documentation</param>
        public ParameterDoc(String aName, String aDescription, SetParamCall aSetParamCall)
            : base(ParameterType.DOC, aName, aDescription, aSetParamCall)
        {
        }

        /// <summary>
        /// Public interface for pvHome
        /// </summary>
        public ParameterDoc(VariantData aVariantData, SetParamCall aSetParamCall)
            : base(aVariantData, aSetParamCall)
        {

        }

        /// <summary>
        /// Deserialize data for all ParameterDoc inherit parameters
        /// </summary>
        /// <param name="data">Serialized data</param>
        /// <param name="unpackEverything"></param>
        /// <returns>true if success</returns>
        public override bool DeserializeData(System.IO.MemoryStream data, ref bool unpackEverything)
        {
            // When the base rejects the version (equal number, out of order, or unreadable),
            // reading still goes on if unpackEverything is set. Callers such as the
            // ParameterDocValue constructor pass true, so a new object still reads its first
            // record: received version 0 compares equal to the initial 0, yet the flags are read.
            if (!base.DeserializeData(data, ref unpackEverything))
            {
                if (!unpackEverything)
                    return false;
            }
            try
            {
                // Old values are captured before reading so the events fire only on a real change.
                // oldEnabled holds the prior show and oldShow the prior enabled, and the
                // comparisons below pair them the same way.
                bool oldEnabled = show;
                bool oldShow = enabled;

                bool newShow, newEnabled;
                // The field order must match SerializeData: bool show, int lock id, bool enabled,
                // int lock id. A failed read returns false, leaves any field already read in
                // place, and raises no event.
                if (!DataSerialization.GetBoolFromStream(data, out newShow))
                    return false;
                show = newShow;
                // Receiving a flag clears any pending value, so a later setter call compares
                // against the received state.
                showToSend = show;
                if (!DataSerialization.GetIntFromStream(data, out this.lockId_Show))
                    return false;
                if (!DataSerialization.GetBoolFromStream(data, out newEnabled))
                    return false;
                enabled = newEnabled;
                enabledToSend = enabled;
                if (!DataSerialization.GetIntFromStream(data, out this.lockId_Enabled))
                    return false;
                // Events are raised only after all four fields were read. They are invoked
                // directly on the calling thread, inside the try block.
                if (oldEnabled != show)
                {
                    if (ParameterShowChanged != null)
                    {
                        ParameterShowChanged(this, new PropertyChangedEventArgs("Show"));
                    }
                }
                if (oldShow != enabled)
                {
                    if (ParameterEnabledChanged != null)
                    {
                        ParameterEnabledChanged(this, new PropertyChangedEventArgs("Enabled"));
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                // Exceptions from the reads or from event handlers are reported and turned into
                // false.
                ClientWarningManager.get().reportException(e);
                return false;
            }
        }

        /// <summary>
        /// Serialize data for all ParameterDoc inherit parameters
        /// </summary>
        /// <param name="stream">Serialized data</param>
        /// <returns>true if success</returns>
        public override bool SerializeData(System.IO.MemoryStream stream)
        {
            // The base writes the version field, which is always 0 here, so the record starts with
            // it.
            if (!base.SerializeData(stream))
                return false;

            try
            {
                // Pending values, not the received ones, are written, so a setter can send a
                // change before any reply has updated show or enabled.
                DataSerialization.PushBoolOntoStream(stream, showToSend);
                DataSerialization.PushIntOntoStream(stream, lockId_Show);

                DataSerialization.PushBoolOntoStream(stream, enabledToSend);
                DataSerialization.PushIntOntoStream(stream, lockId_Enabled);

                return true;
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e);
                return false;
            }
        }

        /// <summary>
        /// Get or Set bool Show
        /// </summary>
        public bool Show
        {
            get { return show; }
            set
            {
                lock (this)
                {
                    // The setter skips only when both the received and the pending value already
                    // equal the new one. For example, with show false and showToSend true, setting
                    // false still sends a record carrying false.
                    if (show != value || showToSend != value)
                    {
                        showToSend = value;
                        // Serialize writes every field, so the current pending enabled value and
                        // both lock ids travel with the new show value. An empty result means
                        // SerializeData failed, and nothing is sent.
                        String val = Serialize();
                        if (val.Length == 0)
                            return;
                        // A delegate with no targets counts as absent. In that case SetValue
                        // stores the record locally and raises the base change notification
                        // instead.
                        if (mSetParamCall != null && mSetParamCall.GetInvocationList().Length > 0)
                        {
                            mSetParamCall(mVariantData.mHostName, mVariantData.mParameterName, mVariantData.mParameterType, val);
                        }
                        else
                        {
                            SetValue(val);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get or Set bool Enabled
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
            set
            {
                lock (this)
                {
                    // Enabled follows the same rule as Show: it sends a full record with the new
                    // pending value unless the received and pending values already match it.
                    if (enabled != value || enabledToSend != value)
                    {
                        enabledToSend = value;
                        String val = Serialize();
                        if (val.Length == 0)
                            return;
                        if (mSetParamCall != null && mSetParamCall.GetInvocationList().Length > 0)
                        {
                            mSetParamCall(mVariantData.mHostName, mVariantData.mParameterName, mVariantData.mParameterType, val);
                        }
                        else
                        {
                            SetValue(val);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Remove valuechanged listener
        /// </summary>
        /// <param name="listener">PropertyChanged listener</param>
        public void RemoveEnabledListener(PropertyChangedEventHandler listener)
        {
            ParameterEnabledChanged -= listener;
        }

        /// <summary>
        /// Add valuechanged listener
        /// </summary>
        /// <param name="listener">PropertyChanged listener</param>
        public void AddEnabledListener(PropertyChangedEventHandler listener)
        {
            // Removing first keeps a listener from being registered twice; removing one that is
            // not registered does nothing.
            ParameterEnabledChanged -= listener;
            ParameterEnabledChanged += listener;
        }

        /// <summary>
        /// Private Event for callback
        /// </summary>
        private event PropertyChangedEventHandler ParameterEnabledChanged;

        /// <summary>
        /// Remove valuechanged listener
        /// </summary>
        /// <param name="listener">PropertyChanged listener</param>
        public void RemoveShowListener(PropertyChangedEventHandler listener)
        {
            ParameterShowChanged -= listener;
        }

        /// <summary>
        /// Add valuechanged listener
        /// </summary>
        /// <param name="listener">PropertyChanged listener</param>
        public void AddShowListener(PropertyChangedEventHandler listener)
        {
            // Removing first keeps a listener from being registered twice; removing one that is
            // not registered does nothing.
            ParameterShowChanged -= listener;
            ParameterShowChanged += listener;
        }

        /// <summary>
        /// Private Event for callback
        /// </summary>
        private event PropertyChangedEventHandler ParameterShowChanged;


    }
}
