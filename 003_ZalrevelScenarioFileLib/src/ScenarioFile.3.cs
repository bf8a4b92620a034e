namespace Zalrevel.ScenarioFileLib {
	[LiquidTechnologies.Runtime.Net40.XmlObjectInfo(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.XmlElementUnset,LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.XmlElementUnset,@"EventCountConditionType",@"http://www.zalrevel.com/Scenario",true,true,LiquidTechnologies.Runtime.Net40.Conversions.ConversionType._schemaUndefined,null,false)]
	public class EventCountConditionType : Zalrevel.ScenarioFile.XmlCommonBase,ISimpleConditionType,IConditionType,LiquidTechnologies.Runtime.Net40.XmlObjectInterface,System.ICloneable
	{
		/// <summary>
		/// Called via the constructors to initialise the object.
		/// </summary>
		protected override void Init()
		{
			Zalrevel.ScenarioFile.Registration.iRegistrationIndicator=0;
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
			m_Limit = 0;
			m_TestOperator = Enumerations.ConditionOperatorEnum.EQUAL;
		}
	
		public EventCountConditionType()
		{
			_elementName = "EventCountConditionType";
			this.Init();
		}
	
		public EventCountConditionType(string elementName)
		{
			 _elementName = elementName;
			this.Init();
		}
	
		/// <summary>
		/// Returns a deep copy of the object.
		/// </summary>
		public override object Clone()
		{
			EventCountConditionType o=new EventCountConditionType(_elementName);
			o.m_Transition = m_Transition;
			o.m_IsValidTransition = m_IsValidTransition;
	
			o.m_NextExecutionElementStorageId = m_NextExecutionElementStorageId;
			o.m_IsValidNextExecutionElementStorageId = m_IsValidNextExecutionElementStorageId;
	
			o.m_Description = null;
			if (m_Description!=null)
				o.m_Description = (TranslatableStringType)m_Description.Clone();
			o.m_Response = null;
			if (m_Response!=null)
				o.m_Response = (ResponseGroupType)m_Response.Clone();
			o.m_IdToTest = m_IdToTest;
			o.m_TrueWhen = m_TrueWhen;
			o.m_MustBeTrueFor_Seconds = m_MustBeTrueFor_Seconds;
			o.m_IsValidMustBeTrueFor_Seconds = m_IsValidMustBeTrueFor_Seconds;
	
			o.m_Timeout_Seconds = m_Timeout_Seconds;
			o.m_IsValidTimeout_Seconds = m_IsValidTimeout_Seconds;
	
			o.m_TypeOfTimeout = m_TypeOfTimeout;
			o.m_IsValidTypeOfTimeout = m_IsValidTypeOfTimeout;
			o.m_TimerId = m_TimerId;
			o.m_IsValidTimerId = m_IsValidTimerId;
			o.m_Limit = m_Limit;
			o.m_TestOperator = m_TestOperator;
	
			return o;
		}
	
	#region schema specified 'version information' fields
		protected Enumerations.TransitionEnum m_Transition;
		protected bool m_IsValidTransition;
	
		/// <summary>
		/// Specifies the optional target node to jump to after this branch has executed (only used when Transition=TransitionEnum.JUMP)
		/// </summary>
		protected bool m_IsValidNextExecutionElementStorageId;
		protected uint m_NextExecutionElementStorageId;
		protected TranslatableStringType m_Description;
	
		protected ResponseGroupType m_Response;
	
		/// <summary>
		/// The id of this item in the ElementManager.
		/// </summary>
		protected string m_IdToTest;
	
		/// <summary>
		/// Defines when the Response will be executed.
		/// </summary>
		protected Enumerations.TrueWhenEnum m_TrueWhen;
	
		protected bool m_IsValidMustBeTrueFor_Seconds;
		protected uint m_MustBeTrueFor_Seconds;
		protected bool m_IsValidTimeout_Seconds;
		protected uint m_Timeout_Seconds;
		protected Enumerations.TimeoutEnum m_TypeOfTimeout;
		protected bool m_IsValidTypeOfTimeout;
		protected bool m_IsValidTimerId;
		protected string m_TimerId;
		protected int m_Limit;
		protected Enumerations.ConditionOperatorEnum m_TestOperator;
	#endregion
	
	#region Overridden members. Not part of the direct schema to class mapping
	
		protected override string TargetNamespace
		{
			get
			{
				return "http://www.zalrevel.com/Scenario" ;
			}
		}
	
	#region Property based accessors
	#region Base type information
		/// <summary>
		/// Gets or sets the Transition property, this is an option attribute, and is set using the IsValidTransition flag.
		/// Reading a Transition property when there is no value assigned for the property will result in an exception being thrown.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoEnumAttribute(@"Transition",@"",@"IsValidTransition",typeof(Enumerations),@"TransitionEnumFromString",@"TransitionEnumToString",@"NONE")]
		public Enumerations.TransitionEnum Transition
		{
			get
			{
				if (m_IsValidTransition==false)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Transition is not valid. Set TransitionValid = true");
				return m_Transition;
			}
			set
			{
				m_Transition = value;
				m_IsValidTransition = true;
				NotifyPropertyChanged("Transition");
			}
		}
	
		/// <summary>
		/// Get / Set to indicate if the Transition property is valid.
		/// </summary>
		public bool IsValidTransition
		{
			get 
			{
				return (m_IsValidTransition);
			}
			set
			{
				if (value!=m_IsValidTransition)
				{
					Transition = Enumerations.TransitionEnum.NONE;
					m_IsValidTransition = value;
				}
			}
		}
		/// <summary>
		/// Specifies the optional target node to jump to after this branch has executed (only used when Transition=TransitionEnum.JUMP)
		/// Gets or sets the NextExecutionElementStorageId property, this is an option attribute, and is set using the IsValidNextExecutionElementStorageId flag.
		/// Reading a NextExecutionElementStorageId property when there is no value assigned for the property will result in an exception being thrown.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute(@"NextExecutionElementStorageId",@"",@"IsValidNextExecutionElementStorageId",LiquidTechnologies.Runtime.Net40.Conversions.ConversionType._schemaUnsignedInt,null,LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse,@"0",@"",@"-1",@"-1",@"",@"",@"",@"",@"-1")]
		public uint NextExecutionElementStorageId
		{
			get
			{
				if (m_IsValidNextExecutionElementStorageId==false)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property NextExecutionElementStorageId is not valid. Set NextExecutionElementStorageIdValid = true");
				return m_NextExecutionElementStorageId;
			}
			set
			{
				CheckAttributeRestriction(1,value);
	
				m_IsValidNextExecutionElementStorageId = true;
				m_NextExecutionElementStorageId = value;
				NotifyPropertyChanged("NextExecutionElementStorageId");
			}
		}
	
		/// <summary>
		/// Get / Set to indicate if the NextExecutionElementStorageId property is valid.
		/// </summary>
		public bool IsValidNextExecutionElementStorageId
		{
			get 
			{
				return (m_IsValidNextExecutionElementStorageId);
			}
			set
			{
				if (value==false)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property NextExecutionElementStorageId has a a default value, and is an attribute, because of this it can not be removed from the schema");
			}
		}
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute(@"Description",@"", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.XmlElementUnset,typeof(TranslatableStringType))]
		public TranslatableStringType Description
		{
			get
			{
				return m_Description;
			}
			set
			{
				if (value==null)
					m_Description = null;
				else
				{
					SetElementName(value,@"Description");
					m_Description = (TranslatableStringType)value;
				}
				NotifyPropertyChanged("Description");
			}
		}
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute(@"Response",@"", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.XmlElementUnset,typeof(ResponseGroupType))]
		public ResponseGroupType Response
		{
			get
			{
				return m_Response;
			}
			set
			{
				if (value==null)
					m_Response = null;
				else
				{
					SetElementName(value,@"Response");
					m_Response = (ResponseGroupType)value;
				}
				NotifyPropertyChanged("Response");
			}
		}
		/// <summary>
		/// The id of this item in the ElementManager.
		/// Gets or sets the IdToTest property, this is an option attribute.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute(@"IdToTest",@"",LiquidTechnologies.Runtime.Net40.Conversions.ConversionType._schemaString,null,LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve,null,@"",@"-1",@"-1",@"",@"",@"",@"",@"-1")]
		public string IdToTest
		{
			get
			{
				return m_IdToTest;
			}
			set
			{
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				CheckAttributeRestriction(2,value);
	
				m_IdToTest = value;
				NotifyPropertyChanged("IdToTest");
			}
		}
	
		/// <summary>
		/// Defines when the Response will be executed.
		/// Gets or sets the TrueWhen property, this is an option attribute.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoEnumAttribute(@"TrueWhen",@"",typeof(Enumerations),@"TrueWhenEnumFromString",@"TrueWhenEnumToString",null)]
		public Enumerations.TrueWhenEnum TrueWhen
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
		/// <summary>
		/// Gets or sets the MustBeTrueFor_Seconds property, this is an option attribute, and is set using the IsValidMustBeTrueFor_Seconds flag.
		/// Reading a MustBeTrueFor_Seconds property when there is no value assigned for the property will result in an exception being thrown.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute(@"MustBeTrueFor_Seconds",@"",@"IsValidMustBeTrueFor_Seconds",LiquidTechnologies.Runtime.Net40.Conversions.ConversionType._schemaUnsignedInt,null,LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse,@"0",@"",@"-1",@"-1",@"",@"",@"",@"",@"-1")]
		public uint MustBeTrueFor_Seconds
		{
			get
			{
				if (m_IsValidMustBeTrueFor_Seconds==false)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property MustBeTrueFor_Seconds is not valid. Set MustBeTrueFor_SecondsValid = true");
				return m_MustBeTrueFor_Seconds;
			}
			set
			{
				CheckAttributeRestriction(4,value);
	
				m_IsValidMustBeTrueFor_Seconds = true;
				m_MustBeTrueFor_Seconds = value;
				NotifyPropertyChanged("MustBeTrueFor_Seconds");
			}
		}
	
		/// <summary>
		/// Get / Set to indicate if the MustBeTrueFor_Seconds property is valid.
		/// </summary>
		public bool IsValidMustBeTrueFor_Seconds
		{
			get 
			{
				return (m_IsValidMustBeTrueFor_Seconds);
			}
			set
			{
				if (value==false)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property MustBeTrueFor_Seconds has a a default value, and is an attribute, because of this it can not be removed from the schema");
			}
		}
	
		/// <summary>
		/// Gets or sets the Timeout_Seconds property, this is an option attribute, and is set using the IsValidTimeout_Seconds flag.
		/// Reading a Timeout_Seconds property when there is no value assigned for the property will result in an exception being thrown.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute(@"Timeout_Seconds",@"",@"IsValidTimeout_Seconds",LiquidTechnologies.Runtime.Net40.Conversions.ConversionType._schemaUnsignedInt,null,LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse,@"0",@"",@"-1",@"-1",@"",@"",@"",@"",@"-1")]
		public uint Timeout_Seconds
		{
			get
			{
				if (m_IsValidTimeout_Seconds==false)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Timeout_Seconds is not valid. Set Timeout_SecondsValid = true");
				return m_Timeout_Seconds;
			}
			set
			{
				CheckAttributeRestriction(5,value);
	
				m_IsValidTimeout_Seconds = true;
				m_Timeout_Seconds = value;
				NotifyPropertyChanged("Timeout_Seconds");
			}
		}
	
		/// <summary>
		/// Get / Set to indicate if the Timeout_Seconds property is valid.
		/// </summary>
		public bool IsValidTimeout_Seconds
		{
			get 
			{
				return (m_IsValidTimeout_Seconds);
			}
			set
			{
				if (value==false)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Timeout_Seconds has a a default value, and is an attribute, because of this it can not be removed from the schema");
			}
		}
		/// <summary>
		/// A timer can either run when this node is executed (i.e. when this target is executed), or when the Branch is executed (i.e. when this target is executed, or any condiiton earlier in the branch is      executed)      None: Don't check for a timeout - other methods to terminate this node are used
		/// 1)      Branch Timeout: Start the timer When the element unit branch gets selected to be watched      2)      Target Timeout: Start the timer when the target gets executed.
		/// Gets or sets the TypeOfTimeout property, this is an option attribute, and is set using the IsValidTypeOfTimeout flag.
		/// Reading a TypeOfTimeout property when there is no value assigned for the property will result in an exception being thrown.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoEnumAttribute(@"TypeOfTimeout",@"",@"IsValidTypeOfTimeout",typeof(Enumerations),@"TimeoutEnumFromString",@"TimeoutEnumToString",@"NONE")]
		public Enumerations.TimeoutEnum TypeOfTimeout
		{
			get
			{
				if (m_IsValidTypeOfTimeout==false)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property TypeOfTimeout is not valid. Set TypeOfTimeoutValid = true");
				return m_TypeOfTimeout;
			}
			set
			{
				m_TypeOfTimeout = value;
				m_IsValidTypeOfTimeout = true;
				NotifyPropertyChanged("TypeOfTimeout");
			}
		}
	
		/// <summary>
		/// Get / Set to indicate if the TypeOfTimeout property is valid.
		/// </summary>
		public bool IsValidTypeOfTimeout
		{
			get 
			{
				return (m_IsValidTypeOfTimeout);
			}
			set
			{
				if (value!=m_IsValidTypeOfTimeout)
				{
					TypeOfTimeout = Enumerations.TimeoutEnum.NONE;
					m_IsValidTypeOfTimeout = value;
				}
			}
		}
		/// <summary>
		/// The id of a running timer that will be monitored to determine if a condition has occured.
		/// Gets or sets the TimerId property, this is an option attribute, and is set using the IsValidTimerId flag.
		/// Reading a TimerId property when there is no value assigned for the property will result in an exception being thrown.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute(@"TimerId",@"",@"IsValidTimerId",LiquidTechnologies.Runtime.Net40.Conversions.ConversionType._schemaString,null,LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve,null,@"",@"-1",@"-1",@"",@"",@"",@"",@"-1")]
		public string TimerId
		{
			get
			{
				if (m_IsValidTimerId==false)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property TimerId is not valid. Set TimerIdValid = true");
				return m_TimerId;
			}
			set
			{
				CheckAttributeRestriction(7,value);
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				m_IsValidTimerId = true;
				m_TimerId = value;
				NotifyPropertyChanged("TimerId");
			}
		}
	
		/// <summary>
		/// Get / Set to indicate if the TimerId property is valid.
		/// </summary>
		public bool IsValidTimerId
		{
			get 
			{
				return (m_IsValidTimerId);
			}
			set
			{
				if (value!=m_IsValidTimerId)
				{
					TimerId = "";
					m_IsValidTimerId = value;
				}
			}
		}
	
		/// <summary>
		/// Gets or sets the Limit property, this is an option attribute.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute(@"Limit",@"",LiquidTechnologies.Runtime.Net40.Conversions.ConversionType._schemaInt,null,LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse,null,@"",@"-1",@"-1",@"",@"",@"",@"",@"-1")]
		public int Limit
		{
			get
			{
				return m_Limit;
			}
			set
			{
				CheckAttributeRestriction(8,value);
				m_Limit = value;
				NotifyPropertyChanged("Limit");
			}
		}
	
		/// <summary>
		/// Gets or sets the TestOperator property, this is an option attribute.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoEnumAttribute(@"TestOperator",@"",typeof(Enumerations),@"ConditionOperatorEnumFromString",@"ConditionOperatorEnumToString",null)]
		public Enumerations.ConditionOperatorEnum TestOperator
		{
			get
			{
				return m_TestOperator;
			}
			set
			{
				m_TestOperator = value;
				NotifyPropertyChanged("TestOperator");
			}
		}
	#endregion
	#endregion
	
	#region Interface based accessors
		public override string Namespace
		{
			get
			{
				return "http://www.zalrevel.com/Scenario";
			}
		}
		public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
		{
			return this;
		}
	#endregion
	#endregion
	}

	[LiquidTechnologies.Runtime.Net40.XmlObjectInfo(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.XmlElementUnset,LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.XmlElementUnset,@"EventLibraryStandard",@"http://www.zalrevel.com/Scenario",true,false,LiquidTechnologies.Runtime.Net40.Conversions.ConversionType._schemaUndefined,null,false)]
	public class EventLibraryStandard : Zalrevel.ScenarioFile.XmlCommonBase
	{
		/// <summary>
		/// Called via the constructors to initialise the object.
		/// </summary>
		protected override void Init()
		{
			Zalrevel.ScenarioFile.Registration.iRegistrationIndicator=0;
			m_Version = LiquidTechnologies.Runtime.Net40.Conversions.ui4FromString("1", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse);
			m_IsValidVersion = true;
			m_Description = "";
			m_IsValidDescription = false;
			m_ApprovedBy = "";
			m_IsValidApprovedBy = false;
			m_Lang = "";
			m_EventCol = new Zalrevel.ScenarioFile.XmlObjectCollection<EventAliasType>("Event", "" ,0,-1,false);
		}
	
		public EventLibraryStandard()
		{
			_elementName = "EventLibraryStandard";
			this.Init();
		}
	
		public EventLibraryStandard(string elementName)
		{
			 _elementName = elementName;
			this.Init();
		}
	
		/// <summary>
		/// Returns a deep copy of the object.
		/// </summary>
		public override object Clone()
		{
			EventLibraryStandard o=new EventLibraryStandard(_elementName);
			o.m_Version = m_Version;
			o.m_IsValidVersion = m_IsValidVersion;
			o.m_Description = m_Description;
			o.m_IsValidDescription = m_IsValidDescription;
			o.m_ApprovedBy = m_ApprovedBy;
			o.m_IsValidApprovedBy = m_IsValidApprovedBy;
			o.m_Lang = m_Lang;
			foreach(EventAliasType obj in m_EventCol)
				o.m_EventCol.Add((EventAliasType)obj.Clone());
			return o;
		}
	
	#region schema specified 'version information' fields
		protected bool m_IsValidVersion;
		protected uint m_Version;
	
		protected bool m_IsValidDescription;
		protected string m_Description;
		protected bool m_IsValidApprovedBy;
		protected string m_ApprovedBy;
	
		protected string m_Lang;
		protected Zalrevel.ScenarioFile.XmlObjectCollection<EventAliasType> m_EventCol;
	#endregion
	
	#region Overridden members. Not part of the direct schema to class mapping
	
		protected override string TargetNamespace
		{
			get
			{
				return "http://www.zalrevel.com/Scenario" ;
			}
		}
	
	#region Property based accessors
	#region Base type information
		/// <summary>
		/// Gets or sets the Version property, this is an option attribute, and is set using the IsValidVersion flag.
		/// Reading a Version property when there is no value assigned for the property will result in an exception being thrown.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute(@"Version",@"",@"IsValidVersion",LiquidTechnologies.Runtime.Net40.Conversions.ConversionType._schemaUnsignedInt,null,LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse,@"1",@"",@"-1",@"-1",@"",@"",@"",@"",@"-1")]
		public uint Version
		{
			get
			{
				if (m_IsValidVersion==false)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Version is not valid. Set VersionValid = true");
				return m_Version;
			}
			set
			{
				CheckAttributeRestriction(0,value);
	
				m_IsValidVersion = true;
				m_Version = value;
				NotifyPropertyChanged("Version");
			}
		}
	
		/// <summary>
		/// Get / Set to indicate if the Version property is valid.
		/// </summary>
		public bool IsValidVersion
		{
			get 
			{
				return (m_IsValidVersion);
			}
			set
			{
				if (value==false)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Version has a a default value, and is an attribute, because of this it can not be removed from the schema");
			}
		}
	
		/// <summary>
		/// Gets or sets the Description property, this is an option attribute, and is set using the IsValidDescription flag.
		/// Reading a Description property when there is no value assigned for the property will result in an exception being thrown.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute(@"Description",@"",@"IsValidDescription",LiquidTechnologies.Runtime.Net40.Conversions.ConversionType._schemaString,null,LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve,null,@"",@"-1",@"-1",@"",@"",@"",@"",@"-1")]
		public string Description
		{
			get
			{
				if (m_IsValidDescription==false)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
				return m_Description;
			}
			set
			{
				CheckAttributeRestriction(1,value);
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				m_IsValidDescription = true;
				m_Description = value;
				NotifyPropertyChanged("Description");
			}
		}
	
		/// <summary>
		/// Get / Set to indicate if the Description property is valid.
		/// </summary>
		public bool IsValidDescription
		{
			get 
			{
				return (m_IsValidDescription);
			}
			set
			{
				if (value!=m_IsValidDescription)
				{
					Description = "";
					m_IsValidDescription = value;
				}
			}
		}
	
		/// <summary>
		/// Gets or sets the ApprovedBy property, this is an option attribute, and is set using the IsValidApprovedBy flag.
		/// Reading a ApprovedBy property when there is no value assigned for the property will result in an exception being thrown.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute(@"ApprovedBy",@"",@"IsValidApprovedBy",LiquidTechnologies.Runtime.Net40.Conversions.ConversionType._schemaString,null,LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve,null,@"",@"-1",@"-1",@"",@"",@"",@"",@"-1")]
		public string ApprovedBy
		{
			get
			{
				if (m_IsValidApprovedBy==false)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property ApprovedBy is not valid. Set ApprovedByValid = true");
				return m_ApprovedBy;
			}
			set
			{
				CheckAttributeRestriction(2,value);
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				m_IsValidApprovedBy = true;
				m_ApprovedBy = value;
				NotifyPropertyChanged("ApprovedBy");
			}
		}
	
		/// <summary>
		/// Get / Set to indicate if the ApprovedBy property is valid.
		/// </summary>
		public bool IsValidApprovedBy
		{
			get 
			{
				return (m_IsValidApprovedBy);
			}
			set
			{
				if (value!=m_IsValidApprovedBy)
				{
					ApprovedBy = "";
					m_IsValidApprovedBy = value;
				}
			}
		}
	
		/// <summary>
		/// Gets or sets the Lang property, this is an option attribute.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute(@"Lang",@"",LiquidTechnologies.Runtime.Net40.Conversions.ConversionType._schemaString,null,LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve,null,@"",@"-1",@"-1",@"",@"",@"",@"",@"-1")]
		public string Lang
		{
			get
			{
				return m_Lang;
			}
			set
			{
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				CheckAttributeRestriction(3,value);
				m_Lang = value;
				NotifyPropertyChanged("Lang");
			}
		}
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsColAttribute(@"Event",@"", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.XmlElementUnset)]
		public Zalrevel.ScenarioFile.XmlObjectCollection<EventAliasType> EventCol
		{
			get
			{
				return m_EventCol;
			}
		}
	#endregion
	#endregion
	
	#region Interface based accessors
		public override string Namespace
		{
			get
			{
				return "http://www.zalrevel.com/Scenario";
			}
		}
		public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
		{
			return this;
		}
	#endregion
	#endregion
	}
}
