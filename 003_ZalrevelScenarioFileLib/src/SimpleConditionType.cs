/*
 * Models one condition element of a scenario document as an object that the LiquidTechnologies XML
 * runtime can read and write. Each XML attribute or child element is a property, and the tag on it
 * gives its XML name, conversion and default. Both constructors run Init, which puts every field
 * at its schema default. Optional attributes pair a value field with an m_IsValid flag: getters
 * throw LtInvalidStateException while the flag is false, setters raise it, and each IsValid
 * property either resets the value or refuses removal when the attribute has a default. Every
 * value setter ends by calling NotifyPropertyChanged, and Clone copies all fields, cloning the two
 * child objects.
 */
using System.ComponentModel;
using LiquidTechnologies.Runtime.Net40;

namespace Zalrevel.ScenarioFileLib
{
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "SimpleConditionType", "http://www.zalrevel.com/Scenario", true, true)]
	public class SimpleConditionType: Zalrevel.ScenarioFile.XmlCommonBase, ISimpleConditionType
	{
		protected Enumerations.TransitionEnum m_Transition;
		/// <summary>
		/// Each m_IsValid flag records whether its attribute is present, and the value field beside
		/// it is returned only while that flag is true.
		/// </summary>
		protected bool m_IsValidTransition;
		protected bool m_IsValidNextExecutionElementStorageId;
		protected uint m_NextExecutionElementStorageId;
		protected TranslatableStringType m_Description;
		protected ResponseGroupType m_Response;
		protected string m_IdToTest;
		protected Enumerations.TrueWhenEnum m_TrueWhen;
		protected bool m_IsValidMustBeTrueFor_Seconds;
		protected uint m_MustBeTrueFor_Seconds;
		protected bool m_IsValidTimeout_Seconds;
		protected uint m_Timeout_Seconds;
		protected Enumerations.TimeoutEnum m_TypeOfTimeout;
		protected bool m_IsValidTypeOfTimeout;
		protected bool m_IsValidTimerId;
		protected string m_TimerId;


		/// <summary>
		/// Uses the type name as the element name, for when the object is the root or is later
		/// renamed by its parent.
		/// </summary>
		public SimpleConditionType()
		{
			_elementName = "SimpleConditionType";
			Init();
		}

		/// <summary>
		/// Lets the object be created under the element name its parent uses for it; Init runs
		/// after the name is stored and does not touch it.
		/// </summary>
		public SimpleConditionType(string elementName)
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
			m_Transition = Enumerations.TransitionEnum.NONE;
			m_IsValidTransition = true;
			// The default "0" goes through the same uint conversion used for attribute text,
			// giving 0, the default also listed in this attribute's metadata.
			m_NextExecutionElementStorageId = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
			m_IsValidNextExecutionElementStorageId = true;
			m_Description = null;
			m_Response = null;
			m_IdToTest = "";
			m_TrueWhen = Enumerations.TrueWhenEnum.WHEN_TRUE;
			m_MustBeTrueFor_Seconds = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
			m_IsValidMustBeTrueFor_Seconds = true;
			m_Timeout_Seconds = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
			m_IsValidTimeout_Seconds = true;
			m_TypeOfTimeout = Enumerations.TimeoutEnum.NONE;
			m_IsValidTypeOfTimeout = true;
			m_TimerId = "";
			// TimerId is the only flagged attribute that starts absent, so reading it on a new
			// object throws until it is assigned or IsValidTimerId is set to true.
			m_IsValidTimerId = false;
		}

		public override object Clone()
		{
			// The copy is built with the same element name, so Init has already run on it;
			// Description and Response stay null unless the source has them.
			var r = new SimpleConditionType(_elementName);
			r.m_Transition = m_Transition;
			r.m_IsValidTransition = m_IsValidTransition;
			r.m_NextExecutionElementStorageId = m_NextExecutionElementStorageId;
			r.m_IsValidNextExecutionElementStorageId = m_IsValidNextExecutionElementStorageId;
			if (m_Description != null)
			{
				// Child elements are cloned rather than shared, so later edits to the copy's
				// Description do not reach the source; strings and enums are assigned as they are.
				r.m_Description = (TranslatableStringType) ((XmlObjectBase)m_Description).Clone();
			}
			if (m_Response != null)
			{
				r.m_Response = (ResponseGroupType) ((XmlObjectBase)m_Response).Clone();
			}
			r.m_IdToTest = m_IdToTest;
			r.m_TrueWhen = m_TrueWhen;
			r.m_MustBeTrueFor_Seconds = m_MustBeTrueFor_Seconds;
			r.m_IsValidMustBeTrueFor_Seconds = m_IsValidMustBeTrueFor_Seconds;
			r.m_Timeout_Seconds = m_Timeout_Seconds;
			r.m_IsValidTimeout_Seconds = m_IsValidTimeout_Seconds;
			r.m_TypeOfTimeout = m_TypeOfTimeout;
			r.m_IsValidTypeOfTimeout = m_IsValidTypeOfTimeout;
			r.m_TimerId = m_TimerId;
			r.m_IsValidTimerId = m_IsValidTimerId;
			return r;
		}

		protected override string TargetNamespace
		{
			get
			{
				return "http://www.zalrevel.com/Scenario";
			}
		}
		/// <summary>
		/// The metadata names IsValidTransition as the presence flag and "NONE" as the default,
		/// matching Init.
		/// </summary>
		[AttributeInfoEnum("Transition", "", "IsValidTransition", typeof(Enumerations), "TransitionEnumFromString", "TransitionEnumToString", "NONE")]
		public Enumerations.TransitionEnum  Transition
		{
			get
			{
				if (m_IsValidTransition == false)
				{
					throw new LtInvalidStateException("The Property Transition is not valid. Set TransitionValid = true");
				}
				return m_Transition;
			}
			set
			{
				m_Transition = value;
				m_IsValidTransition = true;
				NotifyPropertyChanged("Transition");
			}
		}

		public bool IsValidTransition
		{
			get
			{
				return m_IsValidTransition;
			}
			set
			{
				if (value != m_IsValidTransition)
				{
					// Goes through the Transition setter to reset the value to NONE and raise a
					// change event, which also sets the flag true, then stores the requested flag;
					// setting false leaves NONE marked absent, setting true leaves NONE marked
					// present, and setting the current flag does nothing.
					Transition = Enumerations.TransitionEnum.NONE;
					m_IsValidTransition = value;
				}
			}
		}
		[AttributeInfoPrimitive("NextExecutionElementStorageId", "", "IsValidNextExecutionElementStorageId", Conversions.ConversionType.type_ui4, null, WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1")]
		public uint  NextExecutionElementStorageId
		{
			get
			{
				if (m_IsValidNextExecutionElementStorageId == false)
				{
					throw new LtInvalidStateException("The Property NextExecutionElementStorageId is not valid. Set NextExecutionElementStorageIdValid = true");
				}
				return m_NextExecutionElementStorageId;
			}
			set
			{
				// The restriction check comes before the flag and field change, so if it throws,
				// the old value and flag remain.
				CheckAttributeRestriction(1, value);
				m_IsValidNextExecutionElementStorageId = true;
				m_NextExecutionElementStorageId = value;
				NotifyPropertyChanged("NextExecutionElementStorageId");
			}
		}

		public bool IsValidNextExecutionElementStorageId
		{
			get
			{
				return m_IsValidNextExecutionElementStorageId;
			}
			set
			{
				// Only false is acted on, and it throws because an attribute with a default cannot
				// be dropped; true is accepted and changes nothing.
				if (value == false)
				{
					throw new LtInvalidStateException("The Property NextExecutionElementStorageId has a a default value, and is an attribute, because of this it can not be removed from the schema");
				}
			}
		}
		[ElementInfoSeqClsOpt("Description", "", XmlObjectBase.XmlElementType.Element, typeof(TranslatableStringType))]
		public TranslatableStringType  Description
		{
			get
			{
				return m_Description;
			}
			set
			{
				// Null removes the optional child; a non-null child is given the element name
				// "Description" via SetElementName before it is stored.
				if (value == null)
				{
					m_Description = null;
				} else
				{
					SetElementName(value, "Description");
					m_Description = value;
				}
				NotifyPropertyChanged("Description");
			}
		}
		[ElementInfoSeqClsOpt("Response", "", XmlObjectBase.XmlElementType.Element, typeof(ResponseGroupType))]
		public ResponseGroupType  Response
		{
			get
			{
				return m_Response;
			}
			set
			{
				// Same pattern as Description: null removes the child, and any other value is
				// given the element name "Response".
				if (value == null)
				{
					m_Response = null;
				} else
				{
					SetElementName(value, "Response");
					m_Response = value;
				}
				NotifyPropertyChanged("Response");
			}
		}
		[AttributeInfoPrimitive("IdToTest", "", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
		public string  IdToTest
		{
			get
			{
				return m_IdToTest;
			}
			set
			{
				// Whitespace handling runs first, so the restriction check sees exactly the string
				// that will be stored.
				value = WhitespaceUtils.Preserve(value);
				CheckAttributeRestriction(2, value);
				m_IdToTest = value;
				NotifyPropertyChanged("IdToTest");
			}
		}
		/// <summary>
		/// TrueWhen, like IdToTest, has no presence flag, so its getter never throws.
		/// </summary>
		[AttributeInfoEnum("TrueWhen", "", typeof(Enumerations), "TrueWhenEnumFromString", "TrueWhenEnumToString", null)]
		public Enumerations.TrueWhenEnum  TrueWhen
		{
			get
			{
				return m_TrueWhen;
			}
			set
			{
				m_TrueWhen = value;
				NotifyPropertyChanged("TrueWhen");
			}
		}
		[AttributeInfoPrimitive("MustBeTrueFor_Seconds", "", "IsValidMustBeTrueFor_Seconds", Conversions.ConversionType.type_ui4, null, WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1")]
		public uint  MustBeTrueFor_Seconds
		{
			get
			{
				if (m_IsValidMustBeTrueFor_Seconds == false)
				{
					throw new LtInvalidStateException("The Property MustBeTrueFor_Seconds is not valid. Set MustBeTrueFor_SecondsValid = true");
				}
				return m_MustBeTrueFor_Seconds;
			}
			set
			{
				// On a restriction failure nothing is stored, as with
				// NextExecutionElementStorageId.
				CheckAttributeRestriction(4, value);
				m_IsValidMustBeTrueFor_Seconds = true;
				m_MustBeTrueFor_Seconds = value;
				NotifyPropertyChanged("MustBeTrueFor_Seconds");
			}
		}

		public bool IsValidMustBeTrueFor_Seconds
		{
			get
			{
				return m_IsValidMustBeTrueFor_Seconds;
			}
			set
			{
				if (value == false)
				{
					throw new LtInvalidStateException("The Property MustBeTrueFor_Seconds has a a default value, and is an attribute, because of this it can not be removed from the schema");
				}
			}
		}
		[AttributeInfoPrimitive("Timeout_Seconds", "", "IsValidTimeout_Seconds", Conversions.ConversionType.type_ui4, null, WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1")]
		public uint  Timeout_Seconds
		{
			get
			{
				if (m_IsValidTimeout_Seconds == false)
				{
					throw new LtInvalidStateException("The Property Timeout_Seconds is not valid. Set Timeout_SecondsValid = true");
				}
				return m_Timeout_Seconds;
			}
			set
			{
				CheckAttributeRestriction(5, value);
				m_IsValidTimeout_Seconds = true;
				m_Timeout_Seconds = value;
				NotifyPropertyChanged("Timeout_Seconds");
			}
		}

		public bool IsValidTimeout_Seconds
		{
			get
			{
				return m_IsValidTimeout_Seconds;
			}
			set
			{
				if (value == false)
				{
					throw new LtInvalidStateException("The Property Timeout_Seconds has a a default value, and is an attribute, because of this it can not be removed from the schema");
				}
			}
		}
		/// <summary>
		/// Follows the same presence and reset rules as Transition, with NONE as both default and
		/// reset value.
		/// </summary>
		[AttributeInfoEnum("TypeOfTimeout", "", "IsValidTypeOfTimeout", typeof(Enumerations), "TimeoutEnumFromString", "TimeoutEnumToString", "NONE")]
		public Enumerations.TimeoutEnum  TypeOfTimeout
		{
			get
			{
				if (m_IsValidTypeOfTimeout == false)
				{
					throw new LtInvalidStateException("The Property TypeOfTimeout is not valid. Set TypeOfTimeoutValid = true");
				}
				return m_TypeOfTimeout;
			}
			set
			{
				m_TypeOfTimeout = value;
				m_IsValidTypeOfTimeout = true;
				NotifyPropertyChanged("TypeOfTimeout");
			}
		}

		public bool IsValidTypeOfTimeout
		{
			get
			{
				return m_IsValidTypeOfTimeout;
			}
			set
			{
				if (value != m_IsValidTypeOfTimeout)
				{
					TypeOfTimeout = Enumerations.TimeoutEnum.NONE;
					m_IsValidTypeOfTimeout = value;
				}
			}
		}
		[AttributeInfoPrimitive("TimerId", "", "IsValidTimerId", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
		public string  TimerId
		{
			get
			{
				if (m_IsValidTimerId == false)
				{
					throw new LtInvalidStateException("The Property TimerId is not valid. Set TimerIdValid = true");
				}
				return m_TimerId;
			}
			set
			{
				// Here the restriction check sees the raw value, and whitespace handling comes
				// after it.
				CheckAttributeRestriction(7, value);
				value = WhitespaceUtils.Preserve(value);
				m_IsValidTimerId = true;
				m_TimerId = value;
				NotifyPropertyChanged("TimerId");
			}
		}

		public bool IsValidTimerId
		{
			get
			{
				return m_IsValidTimerId;
			}
			set
			{
				if (value != m_IsValidTimerId)
				{
					// Clearing the flag empties TimerId through its setter, which briefly marks it
					// present, and then the requested flag is stored; setting true on an absent
					// TimerId yields a present empty id.
					TimerId = "";
					m_IsValidTimerId = value;
				}
			}
		}
		/// <summary>
		/// Namespace and TargetNamespace return the same scenario namespace string.
		/// </summary>
		public override string Namespace
		{
			get
			{
				return "http://www.zalrevel.com/Scenario";
			}
		}
		/// <summary>
		/// Returns the instance itself, because the class derives from XmlObjectBase through
		/// XmlCommonBase.
		/// </summary>
		public override XmlObjectBase GetBase()
		{
			return this;
		}
	}
}
