using Zalrevel.ScenarioFileLib;
using LiquidTechnologies.Runtime.Net40;
using System;
namespace Zalrevel.ScenarioFileLib
{
	using System;
	/// <summary>
	/// Instances of this type are complex types used to represent elements called DrugInfusionConditionType in the schema
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.NoInformation, XmlObjectBase.XmlElementType.NoInformation, "DrugInfusionConditionType", "http://www.zalrevel.com/Scenario", true, true, Conversions.ConversionType.NoInformation, null, false)]
	public class DrugInfusionConditionType: Zalrevel.ScenarioFile.XmlCommonBase, Zalrevel.ScenarioFileLib.IDrugConditionType, Zalrevel.ScenarioFileLib.ISimpleConditionType, Zalrevel.ScenarioFileLib.IConditionType
	{
		
		
		
		protected Zalrevel.ScenarioFileLib.Enumerations.TransitionEnum m_Transition;
		protected bool m_IsValidTransition;
		
		protected bool m_IsValidNextExecutionElementStorageId;
		protected uint m_NextExecutionElementStorageId;
		
		
		protected Zalrevel.ScenarioFileLib.TranslatableStringType m_Description;
		
		protected Zalrevel.ScenarioFileLib.ResponseGroupType m_Response;
		
		protected string m_IdToTest;
		
		protected Zalrevel.ScenarioFileLib.Enumerations.TrueWhenEnum m_TrueWhen;
		
		
		protected bool m_IsValidMustBeTrueFor_Seconds;
		protected uint m_MustBeTrueFor_Seconds;
		
		
		protected bool m_IsValidTimeout_Seconds;
		protected uint m_Timeout_Seconds;
		
		
		protected Zalrevel.ScenarioFileLib.Enumerations.TimeoutEnum m_TypeOfTimeout;
		protected bool m_IsValidTypeOfTimeout;
		
		protected bool m_IsValidTimerId;
		protected string m_TimerId;
		
		protected bool m_IsValidRouteEnumId;
		protected string m_RouteEnumId;
		
		protected bool m_WhenStarted;
		
		/// <summary>
		/// Default Constructor
		/// </summary>
		public DrugInfusionConditionType() : 
				base()
		{
			this._elementName = @"DrugInfusionConditionType";
			this.Init();
		}
		
		/// <summary>
		/// Constructor, pass in the required element name. The element name will be used as 
		/// the actual node name when the class is serailized, and will also be used as the instance 
		/// name if the class is serailzed from an outer class.
		/// </summary>
		public DrugInfusionConditionType(string elementName) : 
				base()
		{
			this._elementName = elementName;
			this.Init();
		}
		
		/// <summary>
		/// This function initialises all members, and is necessary since this class can support copy semantics
		/// </summary>
		protected override void  Init()
		{
			Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
			m_Transition = Zalrevel.ScenarioFileLib.Enumerations.TransitionEnum.NONE;
			m_IsValidTransition = true;
			m_NextExecutionElementStorageId = Conversions.ui4FromString(@"0", WhitespaceUtils.WhitespaceRule.Collapse);
			m_IsValidNextExecutionElementStorageId = true;
			m_Description = null;
			m_Response = null;
			m_IdToTest = @"";
			m_TrueWhen = Zalrevel.ScenarioFileLib.Enumerations.TrueWhenEnum.WHEN_TRUE;
			m_MustBeTrueFor_Seconds = Conversions.ui4FromString(@"0", WhitespaceUtils.WhitespaceRule.Collapse);
			m_IsValidMustBeTrueFor_Seconds = true;
			m_Timeout_Seconds = Conversions.ui4FromString(@"0", WhitespaceUtils.WhitespaceRule.Collapse);
			m_IsValidTimeout_Seconds = true;
			m_TypeOfTimeout = Zalrevel.ScenarioFileLib.Enumerations.TimeoutEnum.NONE;
			m_IsValidTypeOfTimeout = true;
			m_TimerId = @"";
			m_IsValidTimerId = false;
			m_RouteEnumId = @"";
			m_IsValidRouteEnumId = false;
			m_WhenStarted = false;
		}
		
		/// <summary>
		/// This function clones an object, which is necessary as the class supports copy symantics.
		/// </summary>
		public override object Clone()
		{
			Zalrevel.ScenarioFileLib.DrugInfusionConditionType theClone = new Zalrevel.ScenarioFileLib.DrugInfusionConditionType(this._elementName);
			theClone.m_Transition = this.m_Transition;
			theClone.m_IsValidTransition = this.m_IsValidTransition;
			theClone.m_NextExecutionElementStorageId = this.m_NextExecutionElementStorageId;
			theClone.m_IsValidNextExecutionElementStorageId = this.m_IsValidNextExecutionElementStorageId;
			theClone.m_Description = null;
			if ((this.m_Description != null))
			{
				theClone.m_Description = ((Zalrevel.ScenarioFileLib.TranslatableStringType)(this.m_Description.Clone()));
			}
			theClone.m_Response = null;
			if ((this.m_Response != null))
			{
				theClone.m_Response = ((Zalrevel.ScenarioFileLib.ResponseGroupType)(this.m_Response.Clone()));
			}
			theClone.m_IdToTest = this.m_IdToTest;
			theClone.m_TrueWhen = this.m_TrueWhen;
			theClone.m_MustBeTrueFor_Seconds = this.m_MustBeTrueFor_Seconds;
			theClone.m_IsValidMustBeTrueFor_Seconds = this.m_IsValidMustBeTrueFor_Seconds;
			theClone.m_Timeout_Seconds = this.m_Timeout_Seconds;
			theClone.m_IsValidTimeout_Seconds = this.m_IsValidTimeout_Seconds;
			theClone.m_TypeOfTimeout = this.m_TypeOfTimeout;
			theClone.m_IsValidTypeOfTimeout = this.m_IsValidTypeOfTimeout;
			theClone.m_TimerId = this.m_TimerId;
			theClone.m_IsValidTimerId = this.m_IsValidTimerId;
			theClone.m_RouteEnumId = this.m_RouteEnumId;
			theClone.m_IsValidRouteEnumId = this.m_IsValidRouteEnumId;
			theClone.m_WhenStarted = this.m_WhenStarted;
			return theClone;
		}
		
		/// <summary>
		/// Gets the namespace of the XML Schema that defines this type in the datacontract
		/// </summary>
		protected override string TargetNamespace
		{
			get
			{
				return @"http://www.zalrevel.com/Scenario";
			}
		}
		
		/// <summary>
		/// Gets/Sets Transition
		/// </summary>
		[AttributeInfoEnum(@"Transition", @"", @"IsValidTransition", typeof(Enumerations), @"TransitionEnumFromString", @"TransitionEnumToString", @"NONE")]
		public Zalrevel.ScenarioFileLib.Enumerations.TransitionEnum Transition
		{
			get
			{
				if ((this.m_IsValidTransition == false))
				{
					throw new LtInvalidStateException(@"The Property Transition is not valid. Set TransitionValid = true");
				}
				return this.m_Transition;
			}
			set
			{
				this.m_Transition = value;
				this.m_IsValidTransition = true;
				this.NotifyPropertyChanged(@"Transition");
			}
		}
		
		/// <summary>
		/// Gets/Sets whether Transition is valid
		/// </summary>
		public bool IsValidTransition
		{
			get
			{
				return this.m_IsValidTransition;
			}
			set
			{
				if ((value != this.m_IsValidTransition))
				{
					this.Transition = Zalrevel.ScenarioFileLib.Enumerations.TransitionEnum.NONE;
					this.m_IsValidTransition = value;
				}
			}
		}
		
		/// <summary>
		/// Gets/Sets NextExecutionElementStorageId
		/// </summary>
		[AttributeInfoPrimitive(@"NextExecutionElementStorageId", @"", @"IsValidNextExecutionElementStorageId", Conversions.ConversionType.ui4, null, WhitespaceUtils.WhitespaceRule.Collapse, @"0", @"", @"-1", @"-1", @"", @"", @"", @"", @"-1")]
		public uint NextExecutionElementStorageId
		{
			get
			{
				if ((this.m_IsValidNextExecutionElementStorageId == false))
				{
					throw new LtInvalidStateException(@"The Property NextExecutionElementStorageId is not valid. Set NextExecutionElementStorageIdValid = true");
				}
				return this.m_NextExecutionElementStorageId;
			}
			set
			{
				this.CheckAttributeRestriction(1, value);
				this.m_IsValidNextExecutionElementStorageId = true;
				this.m_NextExecutionElementStorageId = value;
				this.NotifyPropertyChanged(@"NextExecutionElementStorageId");
			}
		}
		
		/// <summary>
		/// Gets/Sets whether NextExecutionElementStorageId is valid
		/// </summary>
		public bool IsValidNextExecutionElementStorageId
		{
			get
			{
				return this.m_IsValidNextExecutionElementStorageId;
			}
			set
			{
				if ((value == false))
				{
					throw new LtInvalidStateException(@"The Property NextExecutionElementStorageId has a a default value, and is an attribute, because of this it can not be removed from the schema");
				}
			}
		}
		
		/// <summary>
		/// Gets/Sets Description
		/// </summary>
		[ElementInfoSeqClsOpt(@"Description", @"", XmlObjectBase.XmlElementType.NoInformation, typeof(Zalrevel.ScenarioFileLib.TranslatableStringType))]
		public Zalrevel.ScenarioFileLib.TranslatableStringType Description
		{
			get
			{
				return this.m_Description;
			}
			set
			{
				if ((value == null))
				{
					this.m_Description = null;
				}
				else
				{
					this.SetElementName(value, @"Description");
					this.m_Description = value;
				}
				this.NotifyPropertyChanged(@"Description");
			}
		}
		
		/// <summary>
		/// Gets/Sets Response
		/// </summary>
		[ElementInfoSeqClsOpt(@"Response", @"", XmlObjectBase.XmlElementType.NoInformation, typeof(Zalrevel.ScenarioFileLib.ResponseGroupType))]
		public Zalrevel.ScenarioFileLib.ResponseGroupType Response
		{
			get
			{
				return this.m_Response;
			}
			set
			{
				if ((value == null))
				{
					this.m_Response = null;
				}
				else
				{
					this.SetElementName(value, @"Response");
					this.m_Response = value;
				}
				this.NotifyPropertyChanged(@"Response");
			}
		}
		
		/// <summary>
		/// Gets/Sets IdToTest
		/// </summary>
		[AttributeInfoPrimitive(@"IdToTest", @"", Conversions.ConversionType.xs_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, @"", @"-1", @"-1", @"", @"", @"", @"", @"-1")]
		public string IdToTest
		{
			get
			{
				return this.m_IdToTest;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				this.CheckAttributeRestriction(2, value);
				this.m_IdToTest = value;
				this.NotifyPropertyChanged(@"IdToTest");
			}
		}
		
		/// <summary>
		/// Gets/Sets TrueWhen
		/// </summary>
		[AttributeInfoEnum(@"TrueWhen", @"", typeof(Enumerations), @"TrueWhenEnumFromString", @"TrueWhenEnumToString", null)]
		public Zalrevel.ScenarioFileLib.Enumerations.TrueWhenEnum TrueWhen
		{
			get
			{
				return this.m_TrueWhen;
			}
			set
			{
				this.m_TrueWhen = value;
				this.NotifyPropertyChanged(@"TrueWhen");
			}
		}
		
		/// <summary>
		/// Gets/Sets MustBeTrueFor_Seconds
		/// </summary>
		[AttributeInfoPrimitive(@"MustBeTrueFor_Seconds", @"", @"IsValidMustBeTrueFor_Seconds", Conversions.ConversionType.ui4, null, WhitespaceUtils.WhitespaceRule.Collapse, @"0", @"", @"-1", @"-1", @"", @"", @"", @"", @"-1")]
		public uint MustBeTrueFor_Seconds
		{
			get
			{
				if ((this.m_IsValidMustBeTrueFor_Seconds == false))
				{
					throw new LtInvalidStateException(@"The Property MustBeTrueFor_Seconds is not valid. Set MustBeTrueFor_SecondsValid = true");
				}
				return this.m_MustBeTrueFor_Seconds;
			}
			set
			{
				this.CheckAttributeRestriction(4, value);
				this.m_IsValidMustBeTrueFor_Seconds = true;
				this.m_MustBeTrueFor_Seconds = value;
				this.NotifyPropertyChanged(@"MustBeTrueFor_Seconds");
			}
		}
		
		/// <summary>
		/// Gets/Sets whether MustBeTrueFor_Seconds is valid
		/// </summary>
		public bool IsValidMustBeTrueFor_Seconds
		{
			get
			{
				return this.m_IsValidMustBeTrueFor_Seconds;
			}
			set
			{
				if ((value == false))
				{
					throw new LtInvalidStateException(@"The Property MustBeTrueFor_Seconds has a a default value, and is an attribute, because of this it can not be removed from the schema");
				}
			}
		}
		
		/// <summary>
		/// Gets/Sets Timeout_Seconds
		/// </summary>
		[AttributeInfoPrimitive(@"Timeout_Seconds", @"", @"IsValidTimeout_Seconds", Conversions.ConversionType.ui4, null, WhitespaceUtils.WhitespaceRule.Collapse, @"0", @"", @"-1", @"-1", @"", @"", @"", @"", @"-1")]
		public uint Timeout_Seconds
		{
			get
			{
				if ((this.m_IsValidTimeout_Seconds == false))
				{
					throw new LtInvalidStateException(@"The Property Timeout_Seconds is not valid. Set Timeout_SecondsValid = true");
				}
				return this.m_Timeout_Seconds;
			}
			set
			{
				this.CheckAttributeRestriction(5, value);
				this.m_IsValidTimeout_Seconds = true;
				this.m_Timeout_Seconds = value;
				this.NotifyPropertyChanged(@"Timeout_Seconds");
			}
		}
		
		/// <summary>
		/// Gets/Sets whether Timeout_Seconds is valid
		/// </summary>
		public bool IsValidTimeout_Seconds
		{
			get
			{
				return this.m_IsValidTimeout_Seconds;
			}
			set
			{
				if ((value == false))
				{
					throw new LtInvalidStateException(@"The Property Timeout_Seconds has a a default value, and is an attribute, because of this it can not be removed from the schema");
				}
			}
		}
		
		/// <summary>
		/// Gets/Sets TypeOfTimeout
		/// </summary>
		[AttributeInfoEnum(@"TypeOfTimeout", @"", @"IsValidTypeOfTimeout", typeof(Enumerations), @"TimeoutEnumFromString", @"TimeoutEnumToString", @"NONE")]
		public Zalrevel.ScenarioFileLib.Enumerations.TimeoutEnum TypeOfTimeout
		{
			get
			{
				if ((this.m_IsValidTypeOfTimeout == false))
				{
					throw new LtInvalidStateException(@"The Property TypeOfTimeout is not valid. Set TypeOfTimeoutValid = true");
				}
				return this.m_TypeOfTimeout;
			}
			set
			{
				this.m_TypeOfTimeout = value;
				this.m_IsValidTypeOfTimeout = true;
				this.NotifyPropertyChanged(@"TypeOfTimeout");
			}
		}
		
		/// <summary>
		/// Gets/Sets whether TypeOfTimeout is valid
		/// </summary>
		public bool IsValidTypeOfTimeout
		{
			get
			{
				return this.m_IsValidTypeOfTimeout;
			}
			set
			{
				if ((value != this.m_IsValidTypeOfTimeout))
				{
					this.TypeOfTimeout = Zalrevel.ScenarioFileLib.Enumerations.TimeoutEnum.NONE;
					this.m_IsValidTypeOfTimeout = value;
				}
			}
		}
		
		/// <summary>
		/// Gets/Sets TimerId
		/// </summary>
		[AttributeInfoPrimitive(@"TimerId", @"", @"IsValidTimerId", Conversions.ConversionType.xs_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, @"", @"-1", @"-1", @"", @"", @"", @"", @"-1")]
		public string TimerId
		{
			get
			{
				if ((this.m_IsValidTimerId == false))
				{
					throw new LtInvalidStateException(@"The Property TimerId is not valid. Set TimerIdValid = true");
				}
				return this.m_TimerId;
			}
			set
			{
				this.CheckAttributeRestriction(7, value);
				value = WhitespaceUtils.Preserve(value);
				this.m_IsValidTimerId = true;
				this.m_TimerId = value;
				this.NotifyPropertyChanged(@"TimerId");
			}
		}
		
		/// <summary>
		/// Gets/Sets whether TimerId is valid
		/// </summary>
		public bool IsValidTimerId
		{
			get
			{
				return this.m_IsValidTimerId;
			}
			set
			{
				if ((value != this.m_IsValidTimerId))
				{
					this.TimerId = @"";
					this.m_IsValidTimerId = value;
				}
			}
		}
		
		/// <summary>
		/// Gets/Sets RouteEnumId
		/// </summary>
		[AttributeInfoPrimitive(@"RouteEnumId", @"", @"IsValidRouteEnumId", Conversions.ConversionType.xs_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, @"", @"-1", @"-1", @"", @"", @"", @"", @"-1")]
		public string RouteEnumId
		{
			get
			{
				if ((this.m_IsValidRouteEnumId == false))
				{
					throw new LtInvalidStateException(@"The Property RouteEnumId is not valid. Set RouteEnumIdValid = true");
				}
				return this.m_RouteEnumId;
			}
			set
			{
				this.CheckAttributeRestriction(8, value);
				value = WhitespaceUtils.Preserve(value);
				this.m_IsValidRouteEnumId = true;
				this.m_RouteEnumId = value;
				this.NotifyPropertyChanged(@"RouteEnumId");
			}
		}
		
		/// <summary>
		/// Gets/Sets whether RouteEnumId is valid
		/// </summary>
		public bool IsValidRouteEnumId
		{
			get
			{
				return this.m_IsValidRouteEnumId;
			}
			set
			{
				if ((value != this.m_IsValidRouteEnumId))
				{
					this.RouteEnumId = @"";
					this.m_IsValidRouteEnumId = value;
				}
			}
		}
		
		/// <summary>
		/// Gets/Sets WhenStarted
		/// </summary>
		[AttributeInfoPrimitive(@"WhenStarted", @"", Conversions.ConversionType.xs_boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, null, @"", @"-1", @"-1", @"", @"", @"", @"", @"-1")]
		public bool WhenStarted
		{
			get
			{
				return this.m_WhenStarted;
			}
			set
			{
				this.CheckAttributeRestriction(9, value);
				this.m_WhenStarted = value;
				this.NotifyPropertyChanged(@"WhenStarted");
			}
		}
		
		/// <summary>
		/// Gets the namespace for this instance
		/// </summary>
		public override string Namespace
		{
			get
			{
				return @"http://www.zalrevel.com/Scenario";
			}
		}
		
		/// <summary>
		/// Returns an instance of the class as an XmlObjectBase reference.
		/// </summary>
		public override XmlObjectBase GetBase()
		{
			return this;
		}
	}
	
	/// <summary>
	/// Instances of this type are complex types used to represent elements called ElementLayoutExtensionType in the schema
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.NoInformation, XmlObjectBase.XmlElementType.NoInformation, "ElementLayoutExtensionType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.NoInformation, null, false)]
	public class ElementLayoutExtensionType: Zalrevel.ScenarioFile.XmlCommonBase
	{
		
		
		protected LiquidTechnologies.Runtime.Net40.Element m_AnyElement;
		
		/// <summary>
		/// Default Constructor
		/// </summary>
		public ElementLayoutExtensionType() : 
				base()
		{
			this._elementName = @"ElementLayoutExtensionType";
			this.Init();
		}
		
		/// <summary>
		/// Constructor, pass in the required element name. The element name will be used as 
		/// the actual node name when the class is serailized, and will also be used as the instance 
		/// name if the class is serailzed from an outer class.
		/// </summary>
		public ElementLayoutExtensionType(string elementName) : 
				base()
		{
			this._elementName = elementName;
			this.Init();
		}
		
		/// <summary>
		/// This function initialises all members, and is necessary since this class can support copy semantics
		/// </summary>
		protected override void  Init()
		{
			Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
			m_AnyElement = null;
		}
		
		/// <summary>
		/// This function clones an object, which is necessary as the class supports copy symantics.
		/// </summary>
		public override object Clone()
		{
			Zalrevel.ScenarioFileLib.ElementLayoutExtensionType theClone = new Zalrevel.ScenarioFileLib.ElementLayoutExtensionType(this._elementName);
			theClone.m_AnyElement = null;
			if ((this.m_AnyElement != null))
			{
				theClone.m_AnyElement = ((LiquidTechnologies.Runtime.Net40.Element)(this.m_AnyElement.Clone()));
			}
			return theClone;
		}
		
		/// <summary>
		/// Gets the namespace of the XML Schema that defines this type in the datacontract
		/// </summary>
		protected override string TargetNamespace
		{
			get
			{
				return @"http://www.zalrevel.com/Scenario";
			}
		}
		
		/// <summary>
		/// Gets/Sets AnyElement
		/// </summary>
		[ElementInfoSeqUntpdOpt(@"AnyElement", @"", @"##any", "http://www.zalrevel.com/Scenario")]
		public LiquidTechnologies.Runtime.Net40.Element AnyElement
		{
			get
			{
				return this.m_AnyElement;
			}
			set
			{
				if ((value != null))
				{
					XmlObjectBase.TestNamespace(value.Namespace, "##any", "http://www.zalrevel.com/Scenario");
				}
				this.m_AnyElement = value;
				this.NotifyPropertyChanged(@"AnyElement");
			}
		}
		
		/// <summary>
		/// Gets the namespace for this instance
		/// </summary>
		public override string Namespace
		{
			get
			{
				return @"http://www.zalrevel.com/Scenario";
			}
		}
		
		/// <summary>
		/// Returns an instance of the class as an XmlObjectBase reference.
		/// </summary>
		public override XmlObjectBase GetBase()
		{
			return this;
		}
	}

	/// <summary>
	/// Instances of this type are complex types used to represent elements called ElementLayoutsType in the schema
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.NoInformation, XmlObjectBase.XmlElementType.NoInformation, "ElementLayoutsType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.NoInformation, null, false)]
	public class ElementLayoutsType: Zalrevel.ScenarioFile.XmlCommonBase
	{

		protected bool m_IsValidVersion;
		protected uint m_Version;
		
		
		protected Zalrevel.ScenarioFile.XmlObjectCollection<Zalrevel.ScenarioFileLib.ElementLayoutType> m_ElementLayoutCol;
		
		/// <summary>
		/// Default Constructor
		/// </summary>
		public ElementLayoutsType() : 
				base()
		{
			this._elementName = @"ElementLayoutsType";
			this.Init();
		}
		
		/// <summary>
		/// Constructor, pass in the required element name. The element name will be used as 
		/// the actual node name when the class is serailized, and will also be used as the instance 
		/// name if the class is serailzed from an outer class.
		/// </summary>
		public ElementLayoutsType(string elementName) : 
				base()
		{
			this._elementName = elementName;
			this.Init();
		}
		
		/// <summary>
		/// This function initialises all members, and is necessary since this class can support copy semantics
		/// </summary>
		protected override void  Init()
		{
			Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
			m_Version = Conversions.ui4FromString(@"0", WhitespaceUtils.WhitespaceRule.Collapse);
			m_IsValidVersion = true;
			m_ElementLayoutCol = new Zalrevel.ScenarioFile.XmlObjectCollection<Zalrevel.ScenarioFileLib.ElementLayoutType>(@"ElementLayout", @"", 1, -1, false);
		}
		
		/// <summary>
		/// This function clones an object, which is necessary as the class supports copy symantics.
		/// </summary>
		public override object Clone()
		{
			Zalrevel.ScenarioFileLib.ElementLayoutsType theClone = new Zalrevel.ScenarioFileLib.ElementLayoutsType(this._elementName);
			theClone.m_Version = this.m_Version;
			theClone.m_IsValidVersion = this.m_IsValidVersion;
			foreach (Zalrevel.ScenarioFileLib.ElementLayoutType iter in this.m_ElementLayoutCol)
			{
				theClone.m_ElementLayoutCol.Add(((Zalrevel.ScenarioFileLib.ElementLayoutType)(iter.Clone())));
			}
			return theClone;
		}
		
		/// <summary>
		/// Gets the namespace of the XML Schema that defines this type in the datacontract
		/// </summary>
		protected override string TargetNamespace
		{
			get
			{
				return @"http://www.zalrevel.com/Scenario";
			}
		}
		
		/// <summary>
		/// Gets/Sets Version
		/// </summary>
		[AttributeInfoPrimitive(@"Version", @"", @"IsValidVersion", Conversions.ConversionType.ui4, null, WhitespaceUtils.WhitespaceRule.Collapse, @"0", @"", @"-1", @"-1", @"", @"", @"", @"", @"-1")]
		public uint Version
		{
			get
			{
				if ((this.m_IsValidVersion == false))
				{
					throw new LtInvalidStateException(@"The Property Version is not valid. Set VersionValid = true");
				}
				return this.m_Version;
			}
			set
			{
				this.CheckAttributeRestriction(0, value);
				this.m_IsValidVersion = true;
				this.m_Version = value;
				this.NotifyPropertyChanged(@"Version");
			}
		}
		
		/// <summary>
		/// Gets/Sets whether Version is valid
		/// </summary>
		public bool IsValidVersion
		{
			get
			{
				return this.m_IsValidVersion;
			}
			set
			{
				if ((value == false))
				{
					throw new LtInvalidStateException(@"The Property Version has a a default value, and is an attribute, because of this it can not be removed from the schema");
				}
			}
		}
		
		/// <summary>
		/// Gets the ElementLayoutCol collection
		/// </summary>
		[ElementInfoSeqClsCol(@"ElementLayout", @"", XmlObjectBase.XmlElementType.NoInformation)]
		public Zalrevel.ScenarioFile.XmlObjectCollection<Zalrevel.ScenarioFileLib.ElementLayoutType> ElementLayoutCol
		{
			get
			{
				return this.m_ElementLayoutCol;
			}
		}
		
		/// <summary>
		/// Gets the namespace for this instance
		/// </summary>
		public override string Namespace
		{
			get
			{
				return @"http://www.zalrevel.com/Scenario";
			}
		}
		
		/// <summary>
		/// Returns an instance of the class as an XmlObjectBase reference.
		/// </summary>
		public override XmlObjectBase GetBase()
		{
			return this;
		}
	}
	
	/// <summary>
	/// Instances of this type are complex types used to represent elements called ElementLayoutType in the schema
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.NoInformation, XmlObjectBase.XmlElementType.NoInformation, "ElementLayoutType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.NoInformation, null, false)]
	public class ElementLayoutType: Zalrevel.ScenarioFile.XmlCommonBase
	{
		
		
		protected bool m_IsValidStorageId;
		protected uint m_StorageId;
		
		
		protected bool m_IsValidTag;
		protected string m_Tag;
		
		protected bool m_IsValidIndexRelativeStorageId;
		protected int m_IndexRelativeStorageId;
		
		
		protected Zalrevel.ScenarioFileLib.SizeLocationType m_SizeLocation;
		
		
		protected Zalrevel.ScenarioFileLib.ElementLayoutExtensionType m_Extension;
		
		/// <summary>
		/// Default Constructor
		/// </summary>
		public ElementLayoutType() : 
				base()
		{
			this._elementName = @"ElementLayoutType";
			this.Init();
		}
		
		/// <summary>
		/// Constructor, pass in the required element name. The element name will be used as 
		/// the actual node name when the class is serailized, and will also be used as the instance 
		/// name if the class is serailzed from an outer class.
		/// </summary>
		public ElementLayoutType(string elementName) : 
				base()
		{
			this._elementName = elementName;
			this.Init();
		}
		
		/// <summary>
		/// This function initialises all members, and is necessary since this class can support copy semantics
		/// </summary>
		protected override void  Init()
		{
			Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
			m_StorageId = Conversions.ui4FromString(@"0", WhitespaceUtils.WhitespaceRule.Collapse);
			m_IsValidStorageId = true;
			m_Tag = @"";
			m_IsValidTag = false;
			m_IndexRelativeStorageId = Conversions.i4FromString(@"-1", WhitespaceUtils.WhitespaceRule.Collapse);
			m_IsValidIndexRelativeStorageId = true;
			m_SizeLocation = new Zalrevel.ScenarioFileLib.SizeLocationType(@"SizeLocation");
			m_Extension = null;
		}
		
		/// <summary>
		/// This function clones an object, which is necessary as the class supports copy symantics.
		/// </summary>
		public override object Clone()
		{
			Zalrevel.ScenarioFileLib.ElementLayoutType theClone = new Zalrevel.ScenarioFileLib.ElementLayoutType(this._elementName);
			theClone.m_StorageId = this.m_StorageId;
			theClone.m_IsValidStorageId = this.m_IsValidStorageId;
			theClone.m_Tag = this.m_Tag;
			theClone.m_IsValidTag = this.m_IsValidTag;
			theClone.m_IndexRelativeStorageId = this.m_IndexRelativeStorageId;
			theClone.m_IsValidIndexRelativeStorageId = this.m_IsValidIndexRelativeStorageId;
			theClone.m_SizeLocation = null;
			if ((this.m_SizeLocation != null))
			{
				theClone.m_SizeLocation = ((Zalrevel.ScenarioFileLib.SizeLocationType)(this.m_SizeLocation.Clone()));
			}
			theClone.m_Extension = null;
			if ((this.m_Extension != null))
			{
				theClone.m_Extension = ((Zalrevel.ScenarioFileLib.ElementLayoutExtensionType)(this.m_Extension.Clone()));
			}
			return theClone;
		}
		
		/// <summary>
		/// Gets the namespace of the XML Schema that defines this type in the datacontract
		/// </summary>
		protected override string TargetNamespace
		{
			get
			{
				return @"http://www.zalrevel.com/Scenario";
			}
		}
		
		/// <summary>
		/// Gets/Sets StorageId
		/// </summary>
		[AttributeInfoPrimitive(@"StorageId", "http://www.zalrevel.com/Scenario", @"IsValidStorageId", Conversions.ConversionType.ui4, null, WhitespaceUtils.WhitespaceRule.Collapse, @"0", @"", @"-1", @"-1", @"", @"", @"", @"", @"-1")]
		public uint StorageId
		{
			get
			{
				if ((this.m_IsValidStorageId == false))
				{
					throw new LtInvalidStateException(@"The Property StorageId is not valid. Set StorageIdValid = true");
				}
				return this.m_StorageId;
			}
			set
			{
				this.CheckAttributeRestriction(0, value);
				this.m_IsValidStorageId = true;
				this.m_StorageId = value;
				this.NotifyPropertyChanged(@"StorageId");
			}
		}
		
		/// <summary>
		/// Gets/Sets whether StorageId is valid
		/// </summary>
		public bool IsValidStorageId
		{
			get
			{
				return this.m_IsValidStorageId;
			}
			set
			{
				if ((value == false))
				{
					throw new LtInvalidStateException(@"The Property StorageId has a a default value, and is an attribute, because of this it can not be removed from the schema");
				}
			}
		}
		
		/// <summary>
		/// Gets/Sets Tag
		/// </summary>
		[AttributeInfoPrimitive(@"Tag", @"", @"IsValidTag", Conversions.ConversionType.xs_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, @"", @"-1", @"-1", @"", @"", @"", @"", @"-1")]
		public string Tag
		{
			get
			{
				if ((this.m_IsValidTag == false))
				{
					throw new LtInvalidStateException(@"The Property Tag is not valid. Set TagValid = true");
				}
				return this.m_Tag;
			}
			set
			{
				this.CheckAttributeRestriction(1, value);
				value = WhitespaceUtils.Preserve(value);
				this.m_IsValidTag = true;
				this.m_Tag = value;
				this.NotifyPropertyChanged(@"Tag");
			}
		}
		
		/// <summary>
		/// Gets/Sets whether Tag is valid
		/// </summary>
		public bool IsValidTag
		{
			get
			{
				return this.m_IsValidTag;
			}
			set
			{
				if ((value != this.m_IsValidTag))
				{
					this.Tag = @"";
					this.m_IsValidTag = value;
				}
			}
		}
		
		/// <summary>
		/// Gets/Sets IndexRelativeStorageId
		/// </summary>
		[AttributeInfoPrimitive(@"IndexRelativeStorageId", @"", @"IsValidIndexRelativeStorageId", Conversions.ConversionType.i4, null, WhitespaceUtils.WhitespaceRule.Collapse, @"-1", @"", @"-1", @"-1", @"", @"", @"", @"", @"-1")]
		public int IndexRelativeStorageId
		{
			get
			{
				if ((this.m_IsValidIndexRelativeStorageId == false))
				{
					throw new LtInvalidStateException(@"The Property IndexRelativeStorageId is not valid. Set IndexRelativeStorageIdValid = true");
				}
				return this.m_IndexRelativeStorageId;
			}
			set
			{
				this.CheckAttributeRestriction(2, value);
				this.m_IsValidIndexRelativeStorageId = true;
				this.m_IndexRelativeStorageId = value;
				this.NotifyPropertyChanged(@"IndexRelativeStorageId");
			}
		}
		
		/// <summary>
		/// Gets/Sets whether IndexRelativeStorageId is valid
		/// </summary>
		public bool IsValidIndexRelativeStorageId
		{
			get
			{
				return this.m_IsValidIndexRelativeStorageId;
			}
			set
			{
				if ((value == false))
				{
					throw new LtInvalidStateException(@"The Property IndexRelativeStorageId has a a default value, and is an attribute, because of this it can not be removed from the schema");
				}
			}
		}
		
		/// <summary>
		/// Gets/Sets SizeLocation
		/// </summary>
		[ElementInfoSeqClsMnd(@"SizeLocation", @"", XmlObjectBase.XmlElementType.NoInformation, typeof(Zalrevel.ScenarioFileLib.SizeLocationType), false)]
		public Zalrevel.ScenarioFileLib.SizeLocationType SizeLocation
		{
			get
			{
				return this.m_SizeLocation;
			}
			set
			{
				this.Throw_IfPropertyIsNull(value, @"SizeLocation");
				if ((value != null))
				{
					this.SetElementName(value, @"SizeLocation");
				}
				this.m_SizeLocation = value;
				this.NotifyPropertyChanged(@"SizeLocation");
			}
		}
		
		/// <summary>
		/// Gets/Sets Extension
		/// </summary>
		[ElementInfoSeqClsOpt(@"Extension", @"", XmlObjectBase.XmlElementType.NoInformation, typeof(Zalrevel.ScenarioFileLib.ElementLayoutExtensionType))]
		public Zalrevel.ScenarioFileLib.ElementLayoutExtensionType Extension
		{
			get
			{
				return this.m_Extension;
			}
			set
			{
				if ((value == null))
				{
					this.m_Extension = null;
				}
				else
				{
					this.SetElementName(value, @"Extension");
					this.m_Extension = value;
				}
				this.NotifyPropertyChanged(@"Extension");
			}
		}
		
		/// <summary>
		/// Gets the namespace for this instance
		/// </summary>
		public override string Namespace
		{
			get
			{
				return @"http://www.zalrevel.com/Scenario";
			}
		}
		
		/// <summary>
		/// Returns an instance of the class as an XmlObjectBase reference.
		/// </summary>
		public override XmlObjectBase GetBase()
		{
			return this;
		}
	}
}
