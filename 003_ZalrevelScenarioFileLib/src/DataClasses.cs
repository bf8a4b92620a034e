using System;

namespace Zalrevel.ScenarioFileLib
{
	// Type : DrugAmountType
	[LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.None, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.None, "DrugAmountType", "http://www.zalrevel.com/Scenario", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.NONE, null, false)]
	public class DrugAmountType : Zalrevel.ScenarioFile.XmlCommonBase
	{
		// ***** Constructors *****
		public DrugAmountType()
		{
			_elementName = "DrugAmountType";
			Init();
		}
		
		public DrugAmountType(string elementName)
		{
			_elementName = elementName;
			Init();
		}
		// ***** Constructors *****

		// *** Required ***
		protected override void Init()
		{
			Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
			m_TestOperator = Enumerations.ConditionOperatorEnum.EQUAL;
			m_DoubleValue = 0;
			m_IsRelativePatientWeight = LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse);
			m_IsValidIsRelativePatientWeight = true;
			m_EqualTolerance = LiquidTechnologies.Runtime.Net40.Conversions.r8FromString("0", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse);
			m_IsValidEqualTolerance = true;
		}
		
		public override object Clone()
		{
			DrugAmountType clonedObject = new DrugAmountType(_elementName);
			clonedObject.m_TestOperator = m_TestOperator;
			clonedObject.m_DoubleValue = m_DoubleValue;
			clonedObject.m_IsRelativePatientWeight = m_IsRelativePatientWeight;
			clonedObject.m_IsValidIsRelativePatientWeight = m_IsValidIsRelativePatientWeight;
			clonedObject.m_EqualTolerance = m_EqualTolerance;
			clonedObject.m_IsValidEqualTolerance = m_IsValidEqualTolerance;
			return clonedObject;
		}
		
		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }
				
		// Here's the property TestOperator
		[LiquidTechnologies.Runtime.Net40.AttributeInfoEnumAttribute("TestOperator", "", typeof(Enumerations), "ConditionOperatorEnumFromString", "ConditionOperatorEnumToString", null)]
		public Enumerations.ConditionOperatorEnum TestOperator
		{
			get
			{
				// Here is the property getter
				return m_TestOperator;
			}
			set
			{
				// Here is the property setter
				m_TestOperator = value;
				NotifyPropertyChanged("TestOperator");
			}
		}
		// Here's the property DoubleValue
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("DoubleValue", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.r8, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1")]
		public double DoubleValue
		{
			get
			{
				// Here is the property getter
				return m_DoubleValue;
			}
			set
			{
				// Here is the property setter
				CheckAttributeRestriction(1, value);
				m_DoubleValue = value;
				NotifyPropertyChanged("DoubleValue");
			}
		}
		// Here's the property IsRelativePatientWeight
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("IsRelativePatientWeight", "", "IsValidIsRelativePatientWeight", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.b, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "false", "", "-1", "-1", "", "", "", "", "-1")]
		public bool IsRelativePatientWeight
		{
			get
			{
				// Here is the property getter
				if(!m_IsValidIsRelativePatientWeight)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property IsRelativePatientWeight is not valid. Set IsRelativePatientWeightValid = true");
				return m_IsRelativePatientWeight;
			}
			set
			{
				// Here is the property setter
				CheckAttributeRestriction(2,value);
				m_IsValidIsRelativePatientWeight = true;
				m_IsRelativePatientWeight = value;
				NotifyPropertyChanged("IsRelativePatientWeight");
			}
		}
		// Here's the property dynamic monitor for IsRelativePatientWeight - IsValidIsRelativePatientWeight
		public bool IsValidIsRelativePatientWeight
		{
			get
			{
				// Here is the dynamic property getter
				return m_IsValidIsRelativePatientWeight;
			}
			set
			{
				// Here is the dynamic property setter
				if(!value)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property IsRelativePatientWeight has a a default value, and is an attribute, because of this it can not be removed from the schema");
			}
		}
		// Here's the property EqualTolerance
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("EqualTolerance", "", "IsValidEqualTolerance", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.r8, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1")]
		public double EqualTolerance
		{
			get
			{
				// Here is the property getter
				if(!m_IsValidEqualTolerance)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property EqualTolerance is not valid. Set EqualToleranceValid = true");
				return m_EqualTolerance;
			}
			set
			{
				// Here is the property setter
				CheckAttributeRestriction(3,value);
				m_IsValidEqualTolerance = true;
				m_EqualTolerance = value;
				NotifyPropertyChanged("EqualTolerance");
			}
		}
		// Here's the property dynamic monitor for EqualTolerance - IsValidEqualTolerance
		public bool IsValidEqualTolerance
		{
			get
			{
				// Here is the dynamic property getter
				return m_IsValidEqualTolerance;
			}
			set
			{
				// Here is the dynamic property setter
				if(!value)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property EqualTolerance has a a default value, and is an attribute, because of this it can not be removed from the schema");
			}
		}
		
		public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }
		
		// ***** Content Override *****
		public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase() { return this; }
		// ***** Content Override *****
		
		// ***** Private Members *****
		protected Enumerations.ConditionOperatorEnum m_TestOperator;
		protected double m_DoubleValue;
		protected bool m_IsValidIsRelativePatientWeight;
		protected bool m_IsRelativePatientWeight;
		protected bool m_IsValidEqualTolerance;
		protected double m_EqualTolerance;
		// ***** Private Members *****
	}
	
	// Type : DrugConcentrationType
	[LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.None, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.None, "DrugConcentrationType", "http://www.zalrevel.com/Scenario", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.NONE, null, false)]
	public class DrugConcentrationType : Zalrevel.ScenarioFile.XmlCommonBase
	{
		// ***** Constructors *****
		public DrugConcentrationType()
		{
			_elementName = "DrugConcentrationType";
			Init();
		}
		
		public DrugConcentrationType(string elementName)
		{
			_elementName = elementName;
			Init();
		}
		// ***** Constructors *****

		// *** Required ***
		protected override void Init()
		{
			Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
			m_ConcentrationValue = 0;
			m_DividendUnit = "";
			m_DivisorUnit = "";
		}
		
		public override object Clone()
		{
			DrugConcentrationType clonedObject = new DrugConcentrationType(_elementName);
			clonedObject.m_ConcentrationValue = m_ConcentrationValue;
			clonedObject.m_DividendUnit = m_DividendUnit;
			clonedObject.m_DivisorUnit = m_DivisorUnit;
			return clonedObject;
		}
		
		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }
				
		// Here's the property ConcentrationValue
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("ConcentrationValue", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.r8, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1")]
		public double ConcentrationValue
		{
			get
			{
				// Here is the property getter
				return m_ConcentrationValue;
			}
			set
			{
				// Here is the property setter
				CheckAttributeRestriction(0, value);
				m_ConcentrationValue = value;
				NotifyPropertyChanged("ConcentrationValue");
			}
		}
		// Here's the property DividendUnit
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("DividendUnit", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.str, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
		public string DividendUnit
		{
			get
			{
				// Here is the property getter
				return m_DividendUnit;
			}
			set
			{
				// Here is the property setter
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				CheckAttributeRestriction(1, value);
				m_DividendUnit = value;
				NotifyPropertyChanged("DividendUnit");
			}
		}
		// Here's the property DivisorUnit
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("DivisorUnit", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.str, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
		public string DivisorUnit
		{
			get
			{
				// Here is the property getter
				return m_DivisorUnit;
			}
			set
			{
				// Here is the property setter
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				CheckAttributeRestriction(2, value);
				m_DivisorUnit = value;
				NotifyPropertyChanged("DivisorUnit");
			}
		}
		
		public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }
		
		// ***** Content Override *****
		public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase() { return this; }
		// ***** Content Override *****
		
		// ***** Private Members *****
		protected double m_ConcentrationValue;
		protected string m_DividendUnit;
		protected string m_DivisorUnit;
		// ***** Private Members *****
	}
	
	// Type : DrugConditionType
	[LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.None, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.None, "DrugConditionType", "http://www.zalrevel.com/Scenario", true, true, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.NONE, null, false)]
	public class DrugConditionType : Zalrevel.ScenarioFile.XmlCommonBase, IDrugConditionType
	{
		// ***** Constructors *****
		public DrugConditionType()
		{
			_elementName = "DrugConditionType";
			Init();
		}
		
		public DrugConditionType(string elementName)
		{
			_elementName = elementName;
			Init();
		}
		// ***** Constructors *****

		// *** Required ***
		protected override void Init()
		{
			Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
			m_Transition = Enumerations.TransitionEnum.NONE;
			m_IsValidTransition = true;
			m_NextExecutionElementStorageId = LiquidTechnologies.Runtime.Net40.Conversions.ui4FromString("0", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse);
			m_IsValidNextExecutionElementStorageId = true;
			m_Description = null;
			m_Response = null;
			m_IdToTest = "";
			m_TrueWhen = Enumerations.TrueWhenEnum.WHEN_TRUE;
			m_MustBeTrueFor_Seconds = LiquidTechnologies.Runtime.Net40.Conversions.ui4FromString("0", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse);
			m_IsValidMustBeTrueFor_Seconds = true;
			m_Timeout_Seconds = LiquidTechnologies.Runtime.Net40.Conversions.ui4FromString("0", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse);
			m_IsValidTimeout_Seconds = true;
			m_TypeOfTimeout = Enumerations.TimeoutEnum.NONE;
			m_IsValidTypeOfTimeout = true;
			m_TimerId = "";
			m_IsValidTimerId = false;
			m_RouteEnumId = "";
			m_IsValidRouteEnumId = false;
		}
		
		public override object Clone()
		{
			DrugConditionType clonedObject = new DrugConditionType(_elementName);
			clonedObject.m_Transition = m_Transition;
			clonedObject.m_IsValidTransition = m_IsValidTransition;
			clonedObject.m_NextExecutionElementStorageId = m_NextExecutionElementStorageId;
			clonedObject.m_IsValidNextExecutionElementStorageId = m_IsValidNextExecutionElementStorageId;
			clonedObject.m_Description = null;
			if (m_Description != null)
				clonedObject.m_Description = (TranslatableStringType) m_Description.Clone();
			clonedObject.m_Response = null;
			if (m_Response != null)
				clonedObject.m_Response = (ResponseGroupType) m_Response.Clone();
			clonedObject.m_IdToTest = m_IdToTest;
			clonedObject.m_TrueWhen = m_TrueWhen;
			clonedObject.m_MustBeTrueFor_Seconds = m_MustBeTrueFor_Seconds;
			clonedObject.m_IsValidMustBeTrueFor_Seconds = m_IsValidMustBeTrueFor_Seconds;
			clonedObject.m_Timeout_Seconds = m_Timeout_Seconds;
			clonedObject.m_IsValidTimeout_Seconds = m_IsValidTimeout_Seconds;
			clonedObject.m_TypeOfTimeout = m_TypeOfTimeout;
			clonedObject.m_IsValidTypeOfTimeout = m_IsValidTypeOfTimeout;
			clonedObject.m_TimerId = m_TimerId;
			clonedObject.m_IsValidTimerId = m_IsValidTimerId;
			clonedObject.m_RouteEnumId = m_RouteEnumId;
			clonedObject.m_IsValidRouteEnumId = m_IsValidRouteEnumId;
			return clonedObject;
		}
		
		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }
				
		// Here's the property Transition
		[LiquidTechnologies.Runtime.Net40.AttributeInfoEnumAttribute("Transition", "", "IsValidTransition", typeof(Enumerations), "TransitionEnumFromString", "TransitionEnumToString", "NONE")]
		public Enumerations.TransitionEnum Transition
		{
			get
			{
				// Here is the property getter
				if(!m_IsValidTransition)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Transition is not valid. Set TransitionValid = true");
				return m_Transition;
			}
			set
			{
				// Here is the property setter
				m_Transition = value;
				m_IsValidTransition = true;
				NotifyPropertyChanged("Transition");
			}
		}
		// Here's the property dynamic monitor for Transition - IsValidTransition
		public bool IsValidTransition
		{
			get
			{
				// Here is the dynamic property getter
				return m_IsValidTransition;
			}
			set
			{
				// Here is the dynamic property setter
				if(m_IsValidTransition != value)
				{
					// Only set the value and reset the member if it's different
					Transition = Enumerations.TransitionEnum.NONE;
					m_IsValidTransition = value;
				}
			}
		}
		// Here's the property NextExecutionElementStorageId
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("NextExecutionElementStorageId", "", "IsValidNextExecutionElementStorageId", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ui4, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1")]
		public uint NextExecutionElementStorageId
		{
			get
			{
				// Here is the property getter
				if(!m_IsValidNextExecutionElementStorageId)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property NextExecutionElementStorageId is not valid. Set NextExecutionElementStorageIdValid = true");
				return m_NextExecutionElementStorageId;
			}
			set
			{
				// Here is the property setter
				CheckAttributeRestriction(1,value);
				m_IsValidNextExecutionElementStorageId = true;
				m_NextExecutionElementStorageId = value;
				NotifyPropertyChanged("NextExecutionElementStorageId");
			}
		}
		// Here's the property dynamic monitor for NextExecutionElementStorageId - IsValidNextExecutionElementStorageId
		public bool IsValidNextExecutionElementStorageId
		{
			get
			{
				// Here is the dynamic property getter
				return m_IsValidNextExecutionElementStorageId;
			}
			set
			{
				// Here is the dynamic property setter
				if(!value)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property NextExecutionElementStorageId has a a default value, and is an attribute, because of this it can not be removed from the schema");
			}
		}
		// Here's the property Description
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("Description", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.None, typeof(TranslatableStringType))]
		public TranslatableStringType Description
		{
			get
			{
				// Here is the property getter
				return m_Description;
			}
			set
			{
				// Here is the property setter
				if(value == null)
				{
					m_Description = null;
				}
				else
				{
					// Set the element's name to the name on containing class
					SetElementName(value, "Description");
					m_Description = value;
				}
				NotifyPropertyChanged("Description");
			}
		}
		// Here's the property Response
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("Response", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.None, typeof(ResponseGroupType))]
		public ResponseGroupType Response
		{
			get
			{
				// Here is the property getter
				return m_Response;
			}
			set
			{
				// Here is the property setter
				if(value == null)
				{
					m_Response = null;
				}
				else
				{
					// Set the element's name to the name on containing class
					SetElementName(value, "Response");
					m_Response = value;
				}
				NotifyPropertyChanged("Response");
			}
		}
		// Here's the property IdToTest
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("IdToTest", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.str, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
		public string IdToTest
		{
			get
			{
				// Here is the property getter
				return m_IdToTest;
			}
			set
			{
				// Here is the property setter
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				CheckAttributeRestriction(2, value);
				m_IdToTest = value;
				NotifyPropertyChanged("IdToTest");
			}
		}
		// Here's the property TrueWhen
		[LiquidTechnologies.Runtime.Net40.AttributeInfoEnumAttribute("TrueWhen", "", typeof(Enumerations), "TrueWhenEnumFromString", "TrueWhenEnumToString", null)]
		public Enumerations.TrueWhenEnum TrueWhen
		{
			get
			{
				// Here is the property getter
				return m_TrueWhen;
			}
			set
			{
				// Here is the property setter
				m_TrueWhen = value;
				NotifyPropertyChanged("TrueWhen");
			}
		}
		// Here's the property MustBeTrueFor_Seconds
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("MustBeTrueFor_Seconds", "", "IsValidMustBeTrueFor_Seconds", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ui4, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1")]
		public uint MustBeTrueFor_Seconds
		{
			get
			{
				// Here is the property getter
				if(!m_IsValidMustBeTrueFor_Seconds)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property MustBeTrueFor_Seconds is not valid. Set MustBeTrueFor_SecondsValid = true");
				return m_MustBeTrueFor_Seconds;
			}
			set
			{
				// Here is the property setter
				CheckAttributeRestriction(4,value);
				m_IsValidMustBeTrueFor_Seconds = true;
				m_MustBeTrueFor_Seconds = value;
				NotifyPropertyChanged("MustBeTrueFor_Seconds");
			}
		}
		// Here's the property dynamic monitor for MustBeTrueFor_Seconds - IsValidMustBeTrueFor_Seconds
		public bool IsValidMustBeTrueFor_Seconds
		{
			get
			{
				// Here is the dynamic property getter
				return m_IsValidMustBeTrueFor_Seconds;
			}
			set
			{
				// Here is the dynamic property setter
				if(!value)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property MustBeTrueFor_Seconds has a a default value, and is an attribute, because of this it can not be removed from the schema");
			}
		}
		// Here's the property Timeout_Seconds
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Timeout_Seconds", "", "IsValidTimeout_Seconds", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ui4, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1")]
		public uint Timeout_Seconds
		{
			get
			{
				// Here is the property getter
				if(!m_IsValidTimeout_Seconds)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Timeout_Seconds is not valid. Set Timeout_SecondsValid = true");
				return m_Timeout_Seconds;
			}
			set
			{
				// Here is the property setter
				CheckAttributeRestriction(5,value);
				m_IsValidTimeout_Seconds = true;
				m_Timeout_Seconds = value;
				NotifyPropertyChanged("Timeout_Seconds");
			}
		}
		// Here's the property dynamic monitor for Timeout_Seconds - IsValidTimeout_Seconds
		public bool IsValidTimeout_Seconds
		{
			get
			{
				// Here is the dynamic property getter
				return m_IsValidTimeout_Seconds;
			}
			set
			{
				// Here is the dynamic property setter
				if(!value)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Timeout_Seconds has a a default value, and is an attribute, because of this it can not be removed from the schema");
			}
		}
		// Here's the property TypeOfTimeout
		[LiquidTechnologies.Runtime.Net40.AttributeInfoEnumAttribute("TypeOfTimeout", "", "IsValidTypeOfTimeout", typeof(Enumerations), "TimeoutEnumFromString", "TimeoutEnumToString", "NONE")]
		public Enumerations.TimeoutEnum TypeOfTimeout
		{
			get
			{
				// Here is the property getter
				if(!m_IsValidTypeOfTimeout)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property TypeOfTimeout is not valid. Set TypeOfTimeoutValid = true");
				return m_TypeOfTimeout;
			}
			set
			{
				// Here is the property setter
				m_TypeOfTimeout = value;
				m_IsValidTypeOfTimeout = true;
				NotifyPropertyChanged("TypeOfTimeout");
			}
		}
		// Here's the property dynamic monitor for TypeOfTimeout - IsValidTypeOfTimeout
		public bool IsValidTypeOfTimeout
		{
			get
			{
				// Here is the dynamic property getter
				return m_IsValidTypeOfTimeout;
			}
			set
			{
				// Here is the dynamic property setter
				if(m_IsValidTypeOfTimeout != value)
				{
					// Only set the value and reset the member if it's different
					TypeOfTimeout = Enumerations.TimeoutEnum.NONE;
					m_IsValidTypeOfTimeout = value;
				}
			}
		}
		// Here's the property TimerId
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("TimerId", "", "IsValidTimerId", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.str, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
		public string TimerId
		{
			get
			{
				// Here is the property getter
				if(!m_IsValidTimerId)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property TimerId is not valid. Set TimerIdValid = true");
				return m_TimerId;
			}
			set
			{
				// Here is the property setter
				CheckAttributeRestriction(7, value);
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				m_IsValidTimerId = true;
				m_TimerId = value;
				NotifyPropertyChanged("TimerId");
			}
		}
		// Here's the property dynamic monitor for TimerId - IsValidTimerId
		public bool IsValidTimerId
		{
			get
			{
				// Here is the dynamic property getter
				return m_IsValidTimerId;
			}
			set
			{
				// Here is the dynamic property setter
				if(m_IsValidTimerId != value)
				{
					// Only set the value and reset the member if it's different
					TimerId = "";
					m_IsValidTimerId = value;
				}
			}
		}
		// Here's the property RouteEnumId
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("RouteEnumId", "", "IsValidRouteEnumId", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.str, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
		public string RouteEnumId
		{
			get
			{
				// Here is the property getter
				if(!m_IsValidRouteEnumId)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property RouteEnumId is not valid. Set RouteEnumIdValid = true");
				return m_RouteEnumId;
			}
			set
			{
				// Here is the property setter
				CheckAttributeRestriction(8, value);
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				m_IsValidRouteEnumId = true;
				m_RouteEnumId = value;
				NotifyPropertyChanged("RouteEnumId");
			}
		}
		// Here's the property dynamic monitor for RouteEnumId - IsValidRouteEnumId
		public bool IsValidRouteEnumId
		{
			get
			{
				// Here is the dynamic property getter
				return m_IsValidRouteEnumId;
			}
			set
			{
				// Here is the dynamic property setter
				if(m_IsValidRouteEnumId != value)
				{
					// Only set the value and reset the member if it's different
					RouteEnumId = "";
					m_IsValidRouteEnumId = value;
				}
			}
		}
		
		public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }
		
		// ***** Content Override *****
		public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase() { return this; }
		// ***** Content Override *****
		
		// ***** Private Members *****
		protected Enumerations.TransitionEnum m_Transition;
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
		protected bool m_IsValidTypeOfTimeout;
		protected Enumerations.TimeoutEnum m_TypeOfTimeout;
		protected bool m_IsValidTimerId;
		protected string m_TimerId;
		protected bool m_IsValidRouteEnumId;
		protected string m_RouteEnumId;
		// ***** Private Members *****
	}
}
