/*
 * Holds one RFID mapping element of a scenario XML document: a tag string, a flow-meter flag, a
 * re-registration window and two dialog timeouts as attributes, plus ValidAntennas, InRangeEvent
 * and an optional OutOfRangeEvent as child elements. Both constructors set the element name and
 * then run Init, which gives each attribute the default that its attribute metadata declares and
 * creates the two mandatory children. Each attribute pairs a value field with a validity flag.
 * Setters run CheckAttributeRestriction, set the flag and raise NotifyPropertyChanged, while
 * getters throw LtInvalidStateException when the flag is false. Clone copies the values and clones
 * each child, so the copy shares no child object with the original.
 */
using LiquidTechnologies.Runtime.Net40;

namespace Zalrevel.ScenarioFileLib
{
    [XmlObjectInfo(XmlElementGroupType.GROUP_NONE, XmlElementType.ELEMENT, "RFIDMappingType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.NO_CONVERSION, null, false)]
    public class RFIDMappingType : Zalrevel.ScenarioFile.XmlCommonBase
    {

        
        // These fields contain the values held by the class
        protected bool m_IsValidTag;
        /// <summary>
        /// Tag text, readable only while m_IsValidTag is true; it starts empty and invalid.
        /// </summary>
        protected string m_Tag;
        /// <summary>
        /// The validity flags of the four defaulted attributes start true in Init, and their
        /// IsValid setters refuse false, so through this class's public members they stay true.
        /// </summary>
        protected bool m_IsValidUseFlowMeter;
        protected bool m_UseFlowMeter;
        protected bool m_IsValidReregisterAutomaticallyWithinSec;
        protected int m_ReregisterAutomaticallyWithinSec;
        protected bool m_IsValidInRangeDialogTimeoutSeconds;
        protected int m_InRangeDialogTimeoutSeconds;
        protected bool m_IsValidOutOfRangeDialogTimeoutSeconds;
        protected int m_OutOfRangeDialogTimeoutSeconds;
        /// <summary>
        /// The two mandatory children are created in Init, so they are non-null on a new object;
        /// OutOfRangeEvent stays null until it is assigned.
        /// </summary>
        protected ValidAntennasType m_ValidAntennas;
        protected AnyViewItemType m_InRangeEvent;
        protected AnyViewItemType m_OutOfRangeEvent;
        
        // Constructors
        public RFIDMappingType() : base()
        {
            _elementName = "RFIDMappingType";
            Init();
        }
        
        /// <summary>
        /// Lets the same type be built under a different element name, as Init does for the child
        /// fields and Clone does to keep the source's name.
        /// </summary>
        public RFIDMappingType(string elementName) : base()
        {
            _elementName = elementName;
            Init();
        }

        protected override void Init()
        {
            Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
            // Tag starts empty and marked invalid, so reading Tag throws until a value is assigned
            // or IsValidTag is toggled.
            m_Tag = "";
            m_IsValidTag = false;
            // The default strings are parsed with the collapse rule, giving false, 0, 5 and 5,
            // which match the defaults named in the attribute metadata on the properties below.
            m_UseFlowMeter = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.COLLAPSE);
            m_IsValidUseFlowMeter = true;
            m_ReregisterAutomaticallyWithinSec = Conversions.i4FromString("0", WhitespaceUtils.WhitespaceRule.COLLAPSE);
            m_IsValidReregisterAutomaticallyWithinSec = true;
            m_InRangeDialogTimeoutSeconds = Conversions.i4FromString("5", WhitespaceUtils.WhitespaceRule.COLLAPSE);
            m_IsValidInRangeDialogTimeoutSeconds = true;
            m_OutOfRangeDialogTimeoutSeconds = Conversions.i4FromString("5", WhitespaceUtils.WhitespaceRule.COLLAPSE);
            m_IsValidOutOfRangeDialogTimeoutSeconds = true;
            // Each child is built with its own element name, so it serialises under the right
            // element without a later SetElementName call.
            m_ValidAntennas = new ValidAntennasType("ValidAntennas");
            m_InRangeEvent = new AnyViewItemType("InRangeEvent");
            // The optional child starts absent, unlike the two mandatory ones above.
            m_OutOfRangeEvent = null;
        }

		/// <summary>
		/// Clones the instance, takes deep copies of all properties and returns a new instance
		/// </summary>
		/// <returns>A clone of the instance</returns>
		public override object Clone()
		{
		    // This constructor's Init creates fresh children, which the assignments below replace
		    // or clear.
		    RFIDMappingType m = new RFIDMappingType(this._elementName);
		    m.m_Tag = this.m_Tag;
		    m.m_IsValidTag = this.m_IsValidTag;
		    m.m_UseFlowMeter = this.m_UseFlowMeter;
		    m.m_IsValidUseFlowMeter = this.m_IsValidUseFlowMeter;
		    m.m_ReregisterAutomaticallyWithinSec = this.m_ReregisterAutomaticallyWithinSec;
		    m.m_IsValidReregisterAutomaticallyWithinSec = this.m_IsValidReregisterAutomaticallyWithinSec;
		    m.m_InRangeDialogTimeoutSeconds = this.m_InRangeDialogTimeoutSeconds;
		    m.m_IsValidInRangeDialogTimeoutSeconds = this.m_IsValidInRangeDialogTimeoutSeconds;
		    m.m_OutOfRangeDialogTimeoutSeconds = this.m_OutOfRangeDialogTimeoutSeconds;
		    m.m_IsValidOutOfRangeDialogTimeoutSeconds = this.m_IsValidOutOfRangeDialogTimeoutSeconds;
		    // The child is set to null before cloning, so a null child in the source stays null in
		    // the copy instead of keeping the instance that Init created; for example, a source
		    // with no OutOfRangeEvent gives a copy with none.
		    m.m_ValidAntennas = null;
		    if (this.m_ValidAntennas != null) m.m_ValidAntennas = (ValidAntennasType)this.m_ValidAntennas.Clone();
		    m.m_InRangeEvent = null;
		    if (this.m_InRangeEvent != null) m.m_InRangeEvent = (AnyViewItemType)this.m_InRangeEvent.Clone();
		    m.m_OutOfRangeEvent = null;
		    if (this.m_OutOfRangeEvent != null) m.m_OutOfRangeEvent = (AnyViewItemType)this.m_OutOfRangeEvent.Clone();
		    return m;
		}
		
		protected override string TargetNamespace
		{
			get
			{
				return "http://www.zalrevel.com/Scenario";
			}
		}

        /// <summary>
        /// Tag is the only attribute here with the PRESERVE whitespace rule and no default value,
        /// which is why it alone can be marked invalid.
        /// </summary>
        [AttributeInfoPrimitive("Tag", "", "IsValidTag", Conversions.ConversionType.STRING, null, WhitespaceUtils.WhitespaceRule.PRESERVE, null, "", "-1", "-1", "", "", "", "", "-1")]
        public string Tag
        {
            get			
            {
                if (!m_IsValidTag)
                    throw new LtInvalidStateException("The Property Tag is not valid. Set TagValid = true");
                return m_Tag;
            }
            set			
            {
				// Restriction indexes 0 to 4 follow the attribute order, from Tag to
				// OutOfRangeDialogTimeoutSeconds. The check runs before any field changes, so if
				// it throws, the old Tag and its flag stay as they were.
				CheckAttributeRestriction(0, value);
				// Whitespace is kept exactly as given, unlike the collapse rule that the numeric
				// and boolean attributes use.
				value = WhitespaceUtils.Preserve(value);
                m_IsValidTag = true;
                m_Tag = value;
                NotifyPropertyChanged("Tag");
            }
        }

        public bool IsValidTag
        {
            get
            {
                return m_IsValidTag;
            }

            set
            {
                // A change goes through the Tag setter with an empty string, which runs the
                // restriction check, sets the flag true and raises the notification, and then the
                // flag is overwritten. For example, with Tag "abc" and false assigned, Tag becomes
                // "" and invalid; assigning true later leaves Tag "" and valid. Assigning the
                // current value does nothing.
                if (value != m_IsValidTag)
                {
                    Tag = "";
                    m_IsValidTag = value;
                }
            }
        }

        [AttributeInfoPrimitive("UseFlowMeter", "", "IsValidUseFlowMeter", Conversions.ConversionType.BOOLEAN, null, WhitespaceUtils.WhitespaceRule.COLLAPSE, "false", "", "-1", "-1", "", "", "", "", "-1")]
        public bool UseFlowMeter
        {
            get			
            {
                // This throws only if the flag is false, which Init and the setters here never
                // cause.
                if (!m_IsValidUseFlowMeter)
                    throw new LtInvalidStateException("The Property UseFlowMeter is not valid. Set UseFlowMeterValid = true");
                return m_UseFlowMeter;
            }
            set			
            {
				CheckAttributeRestriction(1, value);
                m_IsValidUseFlowMeter = true;
                m_UseFlowMeter = value;
                NotifyPropertyChanged("UseFlowMeter");
            }
        }

        public bool IsValidUseFlowMeter
        {
            get
            {
                return m_IsValidUseFlowMeter;
            }

            set
            {
                // Assigning true is accepted and changes nothing. Assigning false throws, because
                // a defaulted attribute always has a value to write.
                if (!value)
                {
                    throw new LtInvalidStateException("The Property UseFlowMeter has a a default value, and is an attribute, because of this it can not be removed from the schema");
                }
            }
        }

        [AttributeInfoPrimitive("ReregisterAutomaticallyWithinSec", "", "IsValidReregisterAutomaticallyWithinSec", Conversions.ConversionType.CLI_I4, null, WhitespaceUtils.WhitespaceRule.COLLAPSE, "0", "", "-1", "-1", "", "", "", "", "-1")]
        public int ReregisterAutomaticallyWithinSec
        {
            get			
            {
                if (!m_IsValidReregisterAutomaticallyWithinSec)
                    throw new LtInvalidStateException("The Property ReregisterAutomaticallyWithinSec is not valid. Set ReregisterAutomaticallyWithinSecValid = true");
                return m_ReregisterAutomaticallyWithinSec;
            }
            set			
            {
				// Any int is stored after the restriction check at index 2; the default is 0.
				CheckAttributeRestriction(2, value);
                m_IsValidReregisterAutomaticallyWithinSec = true;
                m_ReregisterAutomaticallyWithinSec = value;
                NotifyPropertyChanged("ReregisterAutomaticallyWithinSec");
            }
        }

        public bool IsValidReregisterAutomaticallyWithinSec
        {
            get
            {
                return m_IsValidReregisterAutomaticallyWithinSec;
            }

            set
            {
                if (!value)
                {
                    throw new LtInvalidStateException("The Property ReregisterAutomaticallyWithinSec has a a default value, and is an attribute, because of this it can not be removed from the schema");
                }
            }
        }

        [AttributeInfoPrimitive("InRangeDialogTimeoutSeconds", "", "IsValidInRangeDialogTimeoutSeconds", Conversions.ConversionType.CLI_I4, null, WhitespaceUtils.WhitespaceRule.COLLAPSE, "5", "", "-1", "-1", "", "", "", "", "-1")]
        public int InRangeDialogTimeoutSeconds
        {
            get			
            {
                if (!m_IsValidInRangeDialogTimeoutSeconds)
                    throw new LtInvalidStateException("The Property InRangeDialogTimeoutSeconds is not valid. Set InRangeDialogTimeoutSecondsValid = true");
                return m_InRangeDialogTimeoutSeconds;
            }
            set			
            {
				// Restriction index 3; the default from Init is 5.
				CheckAttributeRestriction(3, value);
                m_IsValidInRangeDialogTimeoutSeconds = true;
                m_InRangeDialogTimeoutSeconds = value;
                NotifyPropertyChanged("InRangeDialogTimeoutSeconds");
            }
        }

        public bool IsValidInRangeDialogTimeoutSeconds
        {
            get
            {
                return m_IsValidInRangeDialogTimeoutSeconds;
            }

            set
            {
                if (!value)
                {
                    throw new LtInvalidStateException("The Property InRangeDialogTimeoutSeconds has a a default value, and is an attribute, because of this it can not be removed from the schema");
                }
            }
        }

        [AttributeInfoPrimitive("OutOfRangeDialogTimeoutSeconds", "", "IsValidOutOfRangeDialogTimeoutSeconds", Conversions.ConversionType.CLI_I4, null, WhitespaceUtils.WhitespaceRule.COLLAPSE, "5", "", "-1", "-1", "", "", "", "", "-1")]
        public int OutOfRangeDialogTimeoutSeconds
        {
            get			
            {
                if (!m_IsValidOutOfRangeDialogTimeoutSeconds)
                    throw new LtInvalidStateException("The Property OutOfRangeDialogTimeoutSeconds is not valid. Set OutOfRangeDialogTimeoutSecondsValid = true");
                return m_OutOfRangeDialogTimeoutSeconds;
            }
            set			
            {
				// Restriction index 4; the default from Init is 5.
				CheckAttributeRestriction(4, value);
                m_IsValidOutOfRangeDialogTimeoutSeconds = true;
                m_OutOfRangeDialogTimeoutSeconds = value;
                NotifyPropertyChanged("OutOfRangeDialogTimeoutSeconds");
            }
        }

        public bool IsValidOutOfRangeDialogTimeoutSeconds
        {
            get
            {
                return m_IsValidOutOfRangeDialogTimeoutSeconds;
            }

            set
            {
                if (!value)
                {
                    throw new LtInvalidStateException("The Property OutOfRangeDialogTimeoutSeconds has a a default value, and is an attribute, because of this it can not be removed from the schema");
                }
            }
        }

        [ElementInfoSeqClsMnd("ValidAntennas", "", XmlElementType.ELEMENT, typeof(ValidAntennasType), true)]
        public ValidAntennasType ValidAntennas 
        {
            get			
            {
                return m_ValidAntennas;
            }
            set			
            {
				// The null check runs first. SetElementName then renames the assigned object to
				// ValidAntennas, so it serialises under this element whatever name it was built
				// with.
				Throw_IfPropertyIsNull(value, "ValidAntennas");
				if (value != null)
                	SetElementName(value, "ValidAntennas");
                m_ValidAntennas = value;
                NotifyPropertyChanged("ValidAntennas");
            }
        }

        [ElementInfoSeqClsMnd("InRangeEvent", "", XmlElementType.ELEMENT, typeof(AnyViewItemType), false)]
        public AnyViewItemType InRangeEvent 
        {
            get			
            {
                return m_InRangeEvent;
            }
            set			
            {
				// The same handling as ValidAntennas, with the child renamed to InRangeEvent
				// before it is stored.
				Throw_IfPropertyIsNull(value, "InRangeEvent");
				if (value != null)
                	SetElementName(value, "InRangeEvent");
                m_InRangeEvent = value;
                NotifyPropertyChanged("InRangeEvent");
            }
        }

        [ElementInfoSeqClsOpt("OutOfRangeEvent", "", XmlElementType.ELEMENT, typeof(AnyViewItemType))]
        public AnyViewItemType OutOfRangeEvent 
        {
            get			
            {
                return m_OutOfRangeEvent;
            }
            set			
            {
				// Because the child is optional, null is accepted and clears it, and a non-null
				// value is renamed to OutOfRangeEvent. The change notification is raised in both
				// cases.
				if (value==null)
					m_OutOfRangeEvent = null;
				else
				{
                	SetElementName(value, "OutOfRangeEvent");
                	m_OutOfRangeEvent = value;
				}
                NotifyPropertyChanged("OutOfRangeEvent");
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
			// The object is its own base, so callers that need an XmlObjectBase get this instance.
			return this;
		}

    }
}
