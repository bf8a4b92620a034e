/*
 * Defines four XML-bound scenario data classes whose properties carry metadata attributes
 * describing how each maps to a schema attribute, text content or child element. Every constructor
 * stores the element name and then calls Init, which writes 0 to the shared static
 * Registration.iRegistrationIndicator and resets each field to its default. Clone builds its copy
 * through a constructor, so Init runs before the fields are copied over. Getters of attributes
 * with an IsValid flag throw while the flag is false. Most setters call CheckAttributeRestriction
 * with a per-class index, then store the value and raise a change notification. TrendResponseType
 * owns and deep-clones a TrendType list.
 */
using System;
using LiquidTechnologies.Runtime.Net40;
namespace Zalrevel.ScenarioFileLib
{
    /// <summary>
    /// Response that sets a timer variable: Delay_Seconds and SetType start valid with defaults,
    /// NewSecondsValue starts unset and must be assigned before it can be read, and RunningStatus
    /// has no validity flag so its getter never throws.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "TimerVariableResponseType", "http://www.zalrevel.com/Scenario", true, true, Conversions.ConversionType.type_none, null, false)]
    public class TimerVariableResponseType : Zalrevel.ScenarioFile.XmlCommonBase, IResponseType, XmlObjectInterface, ICloneable
    {
        /// <summary>
        /// Validity flags come in two kinds here: the Delay_Seconds flag starts true and its setter
        /// refuses false, while the NewSecondsValue and SetType flags can be toggled through their
        /// IsValid properties.
        /// </summary>
        protected bool m_IsValidDelay_Seconds;
        protected uint m_Delay_Seconds;
        protected string m_Id;
        protected bool m_IsValidNewSecondsValue;
        protected double m_NewSecondsValue;
        protected Enumerations.SetTypeEnum m_SetType;
        protected bool m_IsValidSetType;
        protected Enumerations.TimerStatusEnum m_RunningStatus;
        public TimerVariableResponseType()
        {
            _elementName = "TimerVariableResponseType";
            Init();
        }
        public TimerVariableResponseType(string elementName)
        {
            _elementName = elementName;
            Init();
        }
        /// <summary>
        /// Runs from both constructors, so a fresh object and the target of Clone start from the
        /// same defaults before any field is assigned; the shared static is written on every
        /// construction, clones included.
        /// </summary>
        protected override void Init()
        {
            Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
            // Parses the default text "0" with collapse rules, matching the default given in the
            // Delay_Seconds metadata below.
            m_Delay_Seconds = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
            m_IsValidDelay_Seconds = true;
            m_Id = "";
            // NewSecondsValue has no default in its metadata, so it starts at 0 but flagged
            // invalid; reading the property throws until a value is assigned or
            // IsValidNewSecondsValue is set true.
            m_NewSecondsValue = 0D;
            m_IsValidNewSecondsValue = false;
            m_SetType = Enumerations.SetTypeEnum.SET_ABSOLUTE;
            m_IsValidSetType = true;
            m_RunningStatus = Enumerations.TimerStatusEnum.START;
        }
        /// <summary>
        /// Builds a new object with the same element name and copies every field; all fields are
        /// value types or strings, so the copy shares no mutable state with the original.
        /// </summary>
        public override object Clone()
        {
            TimerVariableResponseType aClone = new TimerVariableResponseType(_elementName);
            aClone.m_Delay_Seconds = m_Delay_Seconds;
            aClone.m_IsValidDelay_Seconds = m_IsValidDelay_Seconds;
            aClone.m_Id = m_Id;
            aClone.m_NewSecondsValue = m_NewSecondsValue;
            aClone.m_IsValidNewSecondsValue = m_IsValidNewSecondsValue;
            aClone.m_SetType = m_SetType;
            aClone.m_IsValidSetType = m_IsValidSetType;
            aClone.m_RunningStatus = m_RunningStatus;
            return aClone;
        }
        protected override string TargetNamespace
        {
            get
            {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        /// <summary>
        /// Restriction index 0 is checked before any field changes, so if CheckAttributeRestriction
        /// throws, both the value and its flag keep their previous state.
        /// </summary>
        [AttributeInfoPrimitive("Delay_Seconds", "", "IsValidDelay_Seconds", Conversions.ConversionType.type_ui4, null, WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1")]
        public uint Delay_Seconds
        {
            get
            {
                if (!m_IsValidDelay_Seconds)
                    throw new LtInvalidStateException("The Property Delay_Seconds is not valid. Set Delay_SecondsValid = true");
                return this.m_Delay_Seconds;
            }
            set
            {
                CheckAttributeRestriction(0, value);
                m_IsValidDelay_Seconds = true;
                m_Delay_Seconds = value;
                NotifyPropertyChanged("Delay_Seconds");
            }
        }
        /// <summary>
        /// Setting true does nothing because the flag is already true from Init and no code clears
        /// it; setting false throws, so the flag stays true for the object's lifetime.
        /// </summary>
        public bool IsValidDelay_Seconds
        {
            get
            {
                return (this.m_IsValidDelay_Seconds);
            }
            set
            {
                if (!value)
                    throw new LtInvalidStateException("The Property Delay_Seconds has a a default value, and is an attribute, because of this it can not be removed from the schema");
            }
        }
        /// <summary>
        /// Id has no IsValid flag and defaults to an empty string; the setter checks it against
        /// restriction index 1 before storing it.
        /// </summary>
        [AttributeInfoPrimitive("Id", "http://www.zalrevel.com/Scenario", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
        public string Id
        {
            get
            {
                return (this.m_Id);
            }
            set
            {
                // Whitespace preservation runs before the restriction check, so the check sees
                // exactly the value that will be stored.
                value = WhitespaceUtils.Preserve(value);
                CheckAttributeRestriction(1, value);
                m_Id = value;
                NotifyPropertyChanged("Id");
            }
        }
        /// <summary>
        /// Uses restriction index 2; assigning any value also marks the attribute valid, so the
        /// setter alone is enough to make the getter stop throwing.
        /// </summary>
        [AttributeInfoPrimitive("NewSecondsValue", "", "IsValidNewSecondsValue", Conversions.ConversionType.type_double, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1")]
        public double NewSecondsValue
        {
            get
            {
                if (!m_IsValidNewSecondsValue)
                    throw new LtInvalidStateException("The Property NewSecondsValue is not valid. Set NewSecondsValueValid = true");
                return this.m_NewSecondsValue;
            }
            set
            {
                CheckAttributeRestriction(2, value);
                m_IsValidNewSecondsValue = true;
                m_NewSecondsValue = value;
                NotifyPropertyChanged("NewSecondsValue");
            }
        }
        /// <summary>
        /// Changing the flag resets the value. For example, switching from false to true goes
        /// through the NewSecondsValue setter with 0, which sets the flag true and raises a
        /// notification, then the flag is written again with the requested value. Switching from
        /// true to false also stores 0 before clearing the flag, so no earlier value survives.
        /// Assigning the current flag value does nothing.
        /// </summary>
        public bool IsValidNewSecondsValue
        {
            get
            {
                return (this.m_IsValidNewSecondsValue);
            }
            set
            {
                if (value != m_IsValidNewSecondsValue)
                {
                    NewSecondsValue = 0D;
                    m_IsValidNewSecondsValue = value;
                }
            }
        }
        /// <summary>
        /// SetType defaults to SET_ABSOLUTE and starts valid; unlike the other typed attributes in
        /// this class with flags, its setter makes no restriction check and stores the flag after
        /// the value.
        /// </summary>
        [AttributeInfoEnum("SetType", "", "IsValidSetType", typeof(Enumerations), "SetTypeEnumFromString", "SetTypeEnumToString", "SET_ABSOLUTE")]
        public Enumerations.SetTypeEnum SetType
        {
            get
            {
                if (!m_IsValidSetType)
                    throw new LtInvalidStateException("The Property SetType is not valid. Set SetTypeValid = true");
                return this.m_SetType;
            }
            set
            {
                m_SetType = value;
                m_IsValidSetType = true;
                NotifyPropertyChanged("SetType");
            }
        }
        /// <summary>
        /// Mirrors IsValidNewSecondsValue: a change of flag resets SetType to SET_ABSOLUTE through
        /// its setter, which raises a notification, then stores the requested flag; clearing the
        /// flag leaves SET_ABSOLUTE in the field but makes the getter throw.
        /// </summary>
        public bool IsValidSetType
        {
            get
            {
                return (this.m_IsValidSetType);
            }
            set
            {
                if (value != m_IsValidSetType)
                {
                    SetType = Enumerations.SetTypeEnum.SET_ABSOLUTE;
                    m_IsValidSetType = value;
                }
            }
        }
        /// <summary>
        /// RunningStatus has no validity flag and no restriction check; it defaults to START from
        /// Init and changes only raise a notification.
        /// </summary>
        [AttributeInfoEnum("RunningStatus", "", typeof(Enumerations), "TimerStatusEnumFromString", "TimerStatusEnumToString", null)]
        public Enumerations.TimerStatusEnum RunningStatus
        {
            get
            {
                return (this.m_RunningStatus);
            }
            set
            {
                m_RunningStatus = value;
                NotifyPropertyChanged("RunningStatus");
            }
        }
        public override string Namespace
        {
            get
            {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        /// <summary>
        /// Returns this object itself, so callers working through the base type operate on the same
        /// instance rather than a copy.
        /// </summary>
        public override XmlObjectBase GetBase()
        {
            return (this);
        }
    }
    /// <summary>
    /// Element whose value is its text content, held in PrimitiveValue, plus a Lang attribute; both
    /// default to empty strings and neither has a validity flag.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "TranslatableStringType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.type_string, null, false)]
    public class TranslatableStringType : Zalrevel.ScenarioFile.XmlCommonBase
    {
        protected string m_Lang;
        protected string _primitiveValue;
        public TranslatableStringType()
        {
            _elementName = "TranslatableStringType";
            Init();
        }
        public TranslatableStringType(string elementName)
        {
            _elementName = elementName;
            Init();
        }
        protected override void Init()
        {
            Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
            m_Lang = "";
            _primitiveValue = "";
        }
        /// <summary>
        /// Copies both strings into a new object created with the same element name, so Init has
        /// already set them before they are overwritten.
        /// </summary>
        public override object Clone()
        {
            TranslatableStringType aClone = new TranslatableStringType(_elementName);
            aClone.m_Lang = m_Lang;
            aClone._primitiveValue = _primitiveValue;
            return aClone;
        }
        protected override string TargetNamespace
        {
            get
            {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        [AttributeInfoPrimitive("Lang", "", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
        public string Lang
        {
            get
            {
                return (this.m_Lang);
            }
            set
            {
                value = WhitespaceUtils.Preserve(value);
                CheckAttributeRestriction(0, value);
                m_Lang = value;
                NotifyPropertyChanged("Lang");
            }
        }
        public string PrimitiveValue
        {
            get
            {
                return _primitiveValue;
            }
            // Text content only gets whitespace preservation applied; no restriction check runs
            // here, unlike the index 0 check in the Lang setter.
            set
            {
                _primitiveValue = WhitespaceUtils.Preserve(value);
                NotifyPropertyChanged("PrimitiveValue");
            }
        }
        public override string Namespace
        {
            get
            {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        public override XmlObjectBase GetBase()
        {
            return (this);
        }
    }
    /// <summary>
    /// Response holding a StopAllOther flag that defaults to false and cannot be unset, plus an
    /// ordered list of Trend child elements.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "TrendResponseType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.type_none, null, false)]
    public class TrendResponseType : Zalrevel.ScenarioFile.XmlCommonBase
    {
        protected bool m_IsValidStopAllOther;
        protected bool m_StopAllOther;
        /// <summary>
        /// Created in Init and exposed only through a getter, so the list instance stays fixed for
        /// the object and callers add or remove TrendType items on it directly.
        /// </summary>
        protected Zalrevel.ScenarioFile.XmlObjectCollection<TrendType> m_TrendCol;
        public TrendResponseType()
        {
            _elementName = "TrendResponseType";
            Init();
        }
        public TrendResponseType(string elementName)
        {
            _elementName = elementName;
            Init();
        }
        protected override void Init()
        {
            Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
            m_StopAllOther = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse);
            m_IsValidStopAllOther = true;
            m_TrendCol = new Zalrevel.ScenarioFile.XmlObjectCollection<TrendType>("Trend", "", 0, -1, false);
        }
        public override object Clone()
        {
            TrendResponseType aClone = new TrendResponseType(_elementName);
            aClone.m_StopAllOther = m_StopAllOther;
            aClone.m_IsValidStopAllOther = m_IsValidStopAllOther;
            // Each TrendType is cloned on its own and added to the list the clone's Init created,
            // so editing a trend in the copy leaves the original's trends unchanged.
            foreach (TrendType item in m_TrendCol)
                aClone.m_TrendCol.Add((TrendType)(item.Clone()));
            return aClone;
        }
        protected override string TargetNamespace
        {
            get
            {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        [AttributeInfoPrimitive("StopAllOther", "", "IsValidStopAllOther", Conversions.ConversionType.type_boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, "false", "", "-1", "-1", "", "", "", "", "-1")]
        public bool StopAllOther
        {
            get
            {
                if (!m_IsValidStopAllOther)
                    throw new LtInvalidStateException("The Property StopAllOther is not valid. Set StopAllOtherValid = true");
                return this.m_StopAllOther;
            }
            set
            {
                CheckAttributeRestriction(0, value);
                m_IsValidStopAllOther = true;
                m_StopAllOther = value;
                NotifyPropertyChanged("StopAllOther");
            }
        }
        /// <summary>
        /// Same rule as the other defaulted attributes: false is rejected with an exception, and
        /// true changes nothing since the flag is already set.
        /// </summary>
        public bool IsValidStopAllOther
        {
            get
            {
                return (this.m_IsValidStopAllOther);
            }
            set
            {
                if (!value)
                    throw new LtInvalidStateException("The Property StopAllOther has a a default value, and is an attribute, because of this it can not be removed from the schema");
            }
        }
        [ElementInfoSeqClsCol("Trend", "", XmlObjectBase.XmlElementType.Element)]
        public Zalrevel.ScenarioFile.XmlObjectCollection<TrendType> TrendCol
        {
            get
            {
                return (this.m_TrendCol);
            }
        }
        public override string Namespace
        {
            get
            {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        public override XmlObjectBase GetBase()
        {
            return (this);
        }
    }
    /// <summary>
    /// Single trend entry inside a TrendResponseType: three unsigned second counts that default to
    /// 0 and stay valid, a file name, and an on/off NewState that defaults to ON.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "TrendType", "http://www.zalrevel.com/Scenario", true, true, Conversions.ConversionType.type_none, null, false)]
    public class TrendType : Zalrevel.ScenarioFile.XmlCommonBase, IResponseType, XmlObjectInterface, ICloneable
    {
        protected bool m_IsValidDelay_Seconds;
        protected uint m_Delay_Seconds;
        protected string m_FileName;
        protected Enumerations.OnOffEnum m_NewState;
        protected bool m_IsValidOffset_Seconds;
        protected uint m_Offset_Seconds;
        protected bool m_IsValidDuration_Seconds;
        protected uint m_Duration_Seconds;
        public TrendType()
        {
            _elementName = "TrendType";
            Init();
        }
        public TrendType(string elementName)
        {
            _elementName = elementName;
            Init();
        }
        /// <summary>
        /// Each ui4 field is parsed from the default text "0" and marked valid, so every getter can
        /// be read right after construction.
        /// </summary>
        protected override void Init()
        {
            Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
            m_Delay_Seconds = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
            m_IsValidDelay_Seconds = true;
            m_FileName = "";
            m_NewState = Enumerations.OnOffEnum.ON;
            m_Offset_Seconds = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
            m_IsValidOffset_Seconds = true;
            m_Duration_Seconds = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
            m_IsValidDuration_Seconds = true;
        }
        /// <summary>
        /// Field-by-field copy of a class with only value-type and string fields;
        /// TrendResponseType.Clone relies on it to deep-copy its trend list.
        /// </summary>
        public override object Clone()
        {
            TrendType aClone = new TrendType(_elementName);
            aClone.m_Delay_Seconds = m_Delay_Seconds;
            aClone.m_IsValidDelay_Seconds = m_IsValidDelay_Seconds;
            aClone.m_FileName = m_FileName;
            aClone.m_NewState = m_NewState;
            aClone.m_Offset_Seconds = m_Offset_Seconds;
            aClone.m_IsValidOffset_Seconds = m_IsValidOffset_Seconds;
            aClone.m_Duration_Seconds = m_Duration_Seconds;
            aClone.m_IsValidDuration_Seconds = m_IsValidDuration_Seconds;
            return aClone;
        }
        protected override string TargetNamespace
        {
            get
            {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        [AttributeInfoPrimitive("Delay_Seconds", "", "IsValidDelay_Seconds", Conversions.ConversionType.type_ui4, null, WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1")]
        public uint Delay_Seconds
        {
            get
            {
                if (!m_IsValidDelay_Seconds)
                    throw new LtInvalidStateException("The Property Delay_Seconds is not valid. Set Delay_SecondsValid = true");
                return this.m_Delay_Seconds;
            }
            set
            {
                // Restriction indexes in this class are 0, 1, 3 and 4 for Delay_Seconds, FileName,
                // Offset_Seconds and Duration_Seconds; the NewState setter makes no check.
                CheckAttributeRestriction(0, value);
                m_IsValidDelay_Seconds = true;
                m_Delay_Seconds = value;
                NotifyPropertyChanged("Delay_Seconds");
            }
        }
        public bool IsValidDelay_Seconds
        {
            get
            {
                return (this.m_IsValidDelay_Seconds);
            }
            set
            {
                if (!value)
                    throw new LtInvalidStateException("The Property Delay_Seconds has a a default value, and is an attribute, because of this it can not be removed from the schema");
            }
        }
        [AttributeInfoPrimitive("FileName", "", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
        public string FileName
        {
            get
            {
                return (this.m_FileName);
            }
            set
            {
                value = WhitespaceUtils.Preserve(value);
                CheckAttributeRestriction(1, value);
                m_FileName = value;
                NotifyPropertyChanged("FileName");
            }
        }
        /// <summary>
        /// No validity flag: NewState is readable at any time and a change only raises a
        /// notification.
        /// </summary>
        [AttributeInfoEnum("NewState", "", typeof(Enumerations), "OnOffEnumFromString", "OnOffEnumToString", null)]
        public Enumerations.OnOffEnum NewState
        {
            get
            {
                return (this.m_NewState);
            }
            set
            {
                m_NewState = value;
                NotifyPropertyChanged("NewState");
            }
        }
        [AttributeInfoPrimitive("Offset_Seconds", "", "IsValidOffset_Seconds", Conversions.ConversionType.type_ui4, null, WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1")]
        public uint Offset_Seconds
        {
            get
            {
                if (!m_IsValidOffset_Seconds)
                    throw new LtInvalidStateException("The Property Offset_Seconds is not valid. Set Offset_SecondsValid = true");
                return this.m_Offset_Seconds;
            }
            set
            {
                // As with Delay_Seconds, a throwing restriction check at index 3 leaves the stored
                // value and flag untouched.
                CheckAttributeRestriction(3, value);
                m_IsValidOffset_Seconds = true;
                m_Offset_Seconds = value;
                NotifyPropertyChanged("Offset_Seconds");
            }
        }
        public bool IsValidOffset_Seconds
        {
            get
            {
                return (this.m_IsValidOffset_Seconds);
            }
            set
            {
                if (!value)
                    throw new LtInvalidStateException("The Property Offset_Seconds has a a default value, and is an attribute, because of this it can not be removed from the schema");
            }
        }
        [AttributeInfoPrimitive("Duration_Seconds", "", "IsValidDuration_Seconds", Conversions.ConversionType.type_ui4, null, WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1")]
        public uint Duration_Seconds
        {
            get
            {
                if (!m_IsValidDuration_Seconds)
                    throw new LtInvalidStateException("The Property Duration_Seconds is not valid. Set Duration_SecondsValid = true");
                return this.m_Duration_Seconds;
            }
            set
            {
                CheckAttributeRestriction(4, value);
                m_IsValidDuration_Seconds = true;
                m_Duration_Seconds = value;
                NotifyPropertyChanged("Duration_Seconds");
            }
        }
        /// <summary>
        /// Like the other second counts, this flag can only be set to true, which has no effect;
        /// false throws.
        /// </summary>
        public bool IsValidDuration_Seconds
        {
            get
            {
                return (this.m_IsValidDuration_Seconds);
            }
            set
            {
                if (!value)
                    throw new LtInvalidStateException("The Property Duration_Seconds has a a default value, and is an attribute, because of this it can not be removed from the schema");
            }
        }
        public override string Namespace
        {
            get
            {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        /// <summary>
        /// Returns the instance itself for callers using the base-type API.
        /// </summary>
        public override XmlObjectBase GetBase()
        {
            return (this);
        }
    }
}
