/*
 * Holds a scenario-control response: a delay, a new state and a duration as attributes, exposed
 * through IResponseType. Both constructors set the element name and then run Init, which sets both
 * second counts to zero and the state to PAUSE. Each second count pairs a value with a validity
 * flag that starts true and cannot be cleared. NewState has no flag and no restriction check.
 * Clone copies all five fields into a new instance with the same element name.
 */
using LiquidTechnologies.Runtime.Net40;

namespace Zalrevel.ScenarioFileLib
{
    [XmlObjectInfo(XmlElementGroupType.GROUP_NONE, XmlElementType.ELEMENT, "ScenarioControlResponseType", "http://www.zalrevel.com/Scenario", true, true, Conversions.ConversionType.NO_CONVERSION, null, false)]
    public class ScenarioControlResponseType : Zalrevel.ScenarioFile.XmlCommonBase, IResponseType
    {

        
        // These fields contain the values held by the class
        protected bool m_IsValidDelay_Seconds;
        /// <summary>
        /// Unsigned, so a negative delay cannot be stored; the value ranges from 0 to
        /// uint.MaxValue.
        /// </summary>
        protected uint m_Delay_Seconds;
        /// <summary>
        /// Always readable, since it has no validity flag, unlike the two second counts.
        /// </summary>
        protected Enumerations.ScenarioControlEnum m_NewState;
        protected bool m_IsValidDuration_Seconds;
        protected uint m_Duration_Seconds;
        
        // Constructors
        public ScenarioControlResponseType() : base()
        {
            _elementName = "ScenarioControlResponseType";
            Init();
        }
        
        public ScenarioControlResponseType(string elementName) : base()
        {
            _elementName = elementName;
            Init();
        }

        protected override void Init()
        {
            Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
            // Parsed from "0" with the collapse rule, matching the default in the Delay_Seconds
            // attribute metadata.
            m_Delay_Seconds = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.COLLAPSE);
            m_IsValidDelay_Seconds = true;
            // PAUSE is the starting state until NewState is assigned.
            m_NewState = Enumerations.ScenarioControlEnum.PAUSE;
            m_Duration_Seconds = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.COLLAPSE);
            m_IsValidDuration_Seconds = true;
        }

		/// <summary>
		/// Clones the instance, takes deep copies of all properties and returns a new instance
		/// </summary>
		/// <returns>A clone of the instance</returns>
		public override object Clone()
		{
		    // The new instance keeps the source's element name. Only value fields exist here, so a
		    // field copy yields an independent clone.
		    ScenarioControlResponseType m = new ScenarioControlResponseType(this._elementName);
		    m.m_Delay_Seconds = this.m_Delay_Seconds;
		    m.m_IsValidDelay_Seconds = this.m_IsValidDelay_Seconds;
		    m.m_NewState = this.m_NewState;
		    m.m_Duration_Seconds = this.m_Duration_Seconds;
		    m.m_IsValidDuration_Seconds = this.m_IsValidDuration_Seconds;
		    return m;
		}
		
		protected override string TargetNamespace
		{
			get
			{
				return "http://www.zalrevel.com/Scenario";
			}
		}

        [AttributeInfoPrimitive("Delay_Seconds", "", "IsValidDelay_Seconds", Conversions.ConversionType.CLI_UI4, null, WhitespaceUtils.WhitespaceRule.COLLAPSE, "0", "", "-1", "-1", "", "", "", "", "-1")]
        public uint Delay_Seconds
        {
            get			
            {
                // With the flag set true in Init and no way to clear it, this check does not fire
                // through the public members.
                if (!m_IsValidDelay_Seconds)
                    throw new LtInvalidStateException("The Property Delay_Seconds is not valid. Set Delay_SecondsValid = true");
                return m_Delay_Seconds;
            }
            set			
            {
				// Restriction index 0, for the first attribute.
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
                return m_IsValidDelay_Seconds;
            }

            set
            {
                // Assigning false throws, because the attribute has a default and so always has a
                // value; assigning true changes nothing.
                if (!value)
                {
                    throw new LtInvalidStateException("The Property Delay_Seconds has a a default value, and is an attribute, because of this it can not be removed from the schema");
                }
            }
        }

        /// <summary>
        /// The enum is read and written through the ScenarioControlEnumFromString and
        /// ScenarioControlEnumToString conversions named in the attribute.
        /// </summary>
        [AttributeInfoEnum("NewState", "", typeof(Enumerations), "ScenarioControlEnumFromString", "ScenarioControlEnumToString", null)]
        public Enumerations.ScenarioControlEnum NewState
        {
            get			
            {
                return m_NewState;
            }
            set			
            {
                // Any enum value is stored directly, without a restriction check or a validity
                // flag.
                m_NewState = value;
                NotifyPropertyChanged("NewState");
            }
        }

        [AttributeInfoPrimitive("Duration_Seconds", "", "IsValidDuration_Seconds", Conversions.ConversionType.CLI_UI4, null, WhitespaceUtils.WhitespaceRule.COLLAPSE, "0", "", "-1", "-1", "", "", "", "", "-1")]
        public uint Duration_Seconds
        {
            get			
            {
                if (!m_IsValidDuration_Seconds)
                    throw new LtInvalidStateException("The Property Duration_Seconds is not valid. Set Duration_SecondsValid = true");
                return m_Duration_Seconds;
            }
            set			
            {
				// Restriction index 2. No setter in this class passes index 1, the position
				// NewState holds between the two counts.
				CheckAttributeRestriction(2, value);
                m_IsValidDuration_Seconds = true;
                m_Duration_Seconds = value;
                NotifyPropertyChanged("Duration_Seconds");
            }
        }

        public bool IsValidDuration_Seconds
        {
            get
            {
                return m_IsValidDuration_Seconds;
            }

            set
            {
                if (!value)
                {
                    // Same rule as Delay_Seconds: the duration cannot be marked invalid.
                    throw new LtInvalidStateException("The Property Duration_Seconds has a a default value, and is an attribute, because of this it can not be removed from the schema");
                }
            }
        }

		// NSPACE attachment
        public override string Namespace
        {
            get
            {
                // Returns the same namespace string as TargetNamespace.
                return "http://www.zalrevel.com/Scenario";
            }
        }
		
		// All classes contain GetBase(), used to access the fundemental elements of the class
		public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
		{
			// The object is its own base.
			return this;
		}

    }
}
