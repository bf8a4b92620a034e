using System;
using LiquidTechnologies.Runtime.Net40;
using Zalrevel.ScenarioFile;

namespace Zalrevel.ScenarioFileLib
{
	#region Class definition
	#if SILVERLIGHT
	#else
	[LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute( LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.Sequence, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, "SingleValueResponsesType", "http://www.zalrevel.com/Scenario", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.UserDefined, null, false)]
	#endif
	public class SingleValueResponsesType :  Zalrevel.ScenarioFile.XmlCommonBase
	{
		#region Class member declaration
		protected Zalrevel.ScenarioFile.XmlObjectCollection<SingleValueResponseType> m_SingleValueResponseCol;//SingleValueResponseType
		#endregion

		#region C# constructors
		/// <summary>
		/// Constructor for SingleValueResponsesType that Takes no parameters, and sets the Name of the corrseponding XML element to SingleValueResponsesType
		/// </summary>
		public SingleValueResponsesType()
		{
			_elementName = "SingleValueResponsesType";
			Init();
	   }

		/// <summary>
		/// Constructor for SingleValueResponsesType that takes a single string, which represents the XML element name
		/// </summary>
		public SingleValueResponsesType(string elementName)
		{
			_elementName = elementName;
			Init();
	   }
		#endregion


		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			
			m_SingleValueResponseCol = new Zalrevel.ScenarioFile.XmlObjectCollection<SingleValueResponseType>("SingleValueResponse", "", 1, -1, false);//SingleValueResponseType
		}
		
		public override object Clone()
		{
			SingleValueResponsesType obj = new SingleValueResponsesType(_elementName);
			foreach(SingleValueResponseType tempSingleValueResponseType in m_SingleValueResponseCol)
			{
				obj.m_SingleValueResponseCol.Add((SingleValueResponseType)tempSingleValueResponseType.Clone());
			}
			return obj;
		}

		#region Base class override properties
		protected override string TargetNamespace
		{
			get
			{
				return "http://www.zalrevel.com/Scenario";
			}
		}
		#endregion
		
		#region Public class properties

		#if SILVERLIGHT
		#else
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsColAttribute("SingleValueResponse", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element)]
		#endif
		public Zalrevel.ScenarioFile.XmlObjectCollection<SingleValueResponseType> SingleValueResponseCol
		{
			get
			{
				return m_SingleValueResponseCol;
			}
		}		
		#endregion

		#region Base class overrides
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
	}
	#endregion

	#region Class definition
	#if SILVERLIGHT
	#else
	[LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute( LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.Sequence, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, "SingleValueResponseType", "http://www.zalrevel.com/Scenario", true, true, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.UserDefined, null, false)]
	#endif
	public class SingleValueResponseType :  Zalrevel.ScenarioFile.XmlCommonBase, IResponseType
	{
		#region Class member declaration
		protected uint m_Delay_Seconds;
		protected bool m_IsValidDelay_Seconds;
		protected string m_Id;
		protected string m_NewValue;
		protected Enumerations.SetTypeEnum m_SetType;
		protected bool m_IsValidSetType;
		protected uint m_SetDuration_Seconds;
		protected bool m_IsValidSetDuration_Seconds;
		protected Enumerations.TrendCurveEnum m_SetDurationCurveType;
		protected bool m_IsValidSetDurationCurveType;
		protected uint m_SetBackAfter_Seconds;
		protected bool m_IsValidSetBackAfter_Seconds;
		protected uint m_SetBackDuration_Seconds;
		protected bool m_IsValidSetBackDuration_Seconds;
		protected Enumerations.TrendCurveEnum m_SetBackDurationCurveType;
		protected bool m_IsValidSetBackDurationCurveType;
		#endregion

		#region C# constructors
		/// <summary>
		/// Constructor for SingleValueResponseType that Takes no parameters, and sets the Name of the corrseponding XML element to SingleValueResponseType
		/// </summary>
		public SingleValueResponseType()
		{
			_elementName = "SingleValueResponseType";
			Init();
	   }

		/// <summary>
		/// Constructor for SingleValueResponseType that takes a single string, which represents the XML element name
		/// </summary>
		public SingleValueResponseType(string elementName)
		{
			_elementName = elementName;
			Init();
	   }
		#endregion


		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			
			m_Delay_Seconds = Conversions.ui4FromString("0", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Trim) ;
			m_IsValidDelay_Seconds = true;
		
			m_Id = "";
		
			m_NewValue = "";
		
			m_SetType = Enumerations.SetTypeEnum.SET_ABSOLUTE;
			m_IsValidSetType = true;
		
			m_SetDuration_Seconds = Conversions.ui4FromString("0", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Trim) ;
			m_IsValidSetDuration_Seconds = true;
		
			m_SetDurationCurveType = Enumerations.TrendCurveEnum.LINEAR;
			m_IsValidSetDurationCurveType = true;
		
			m_SetBackAfter_Seconds = Conversions.ui4FromString("0", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Trim) ;
			m_IsValidSetBackAfter_Seconds = true;
		
			m_SetBackDuration_Seconds = Conversions.ui4FromString("0", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Trim) ;
			m_IsValidSetBackDuration_Seconds = true;
		
			m_SetBackDurationCurveType = Enumerations.TrendCurveEnum.LINEAR;
			m_IsValidSetBackDurationCurveType = true;
		}
		
		public override object Clone()
		{
			SingleValueResponseType obj = new SingleValueResponseType(_elementName);
			obj.m_Delay_Seconds = m_Delay_Seconds;
			obj.m_IsValidDelay_Seconds = m_IsValidDelay_Seconds;
			obj.m_Id = m_Id;
			obj.m_NewValue = m_NewValue;
			obj.m_SetType = m_SetType;
			obj.m_IsValidSetType = m_IsValidSetType;
			obj.m_SetDuration_Seconds = m_SetDuration_Seconds;
			obj.m_IsValidSetDuration_Seconds = m_IsValidSetDuration_Seconds;
			obj.m_SetDurationCurveType = m_SetDurationCurveType;
			obj.m_IsValidSetDurationCurveType = m_IsValidSetDurationCurveType;
			obj.m_SetBackAfter_Seconds = m_SetBackAfter_Seconds;
			obj.m_IsValidSetBackAfter_Seconds = m_IsValidSetBackAfter_Seconds;
			obj.m_SetBackDuration_Seconds = m_SetBackDuration_Seconds;
			obj.m_IsValidSetBackDuration_Seconds = m_IsValidSetBackDuration_Seconds;
			obj.m_SetBackDurationCurveType = m_SetBackDurationCurveType;
			obj.m_IsValidSetBackDurationCurveType = m_IsValidSetBackDurationCurveType;
			return obj;
		}

		#region Base class override properties
		protected override string TargetNamespace
		{
			get
			{
				return "http://www.zalrevel.com/Scenario";
			}
		}
		#endregion
		
		#region Public class properties
		
		#if SILVERLIGHT
		#else
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Delay_Seconds", "", "IsValidDelay_Seconds", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ui4, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Trim, "0", "", "-1","-1", "", "", "", "", "-1")]
		#endif
		public uint Delay_Seconds
		{
			get
			{
				if (!m_IsValidDelay_Seconds) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Delay_Seconds is not valid. Set Delay_SecondsValid = true");
				return m_Delay_Seconds;
			}
			set
			{
				CheckAttributeRestriction(0, value );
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
				if(value == false) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Delay_Seconds has a a default value, and is an attribute, because of this it can not be removed from the schema");
			} 
		}

		#if SILVERLIGHT
		#else
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Id", "http://www.zalrevel.com/Scenario", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.AnySimpleType, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1","-1", "", "", "", "", "-1")]
		#endif
		public string Id
		{
			get
			{
				return m_Id;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				CheckAttributeRestriction(1, value );
				m_Id = value;
                NotifyPropertyChanged("Id");
			}
			
		}
		

		#if SILVERLIGHT
		#else
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("NewValue", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.AnySimpleType, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1","-1", "", "", "", "", "-1")]
		#endif
		public string NewValue
		{
			get
			{
				return m_NewValue;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				CheckAttributeRestriction(2, value );
				m_NewValue = value;
                NotifyPropertyChanged("NewValue");
			}
			
		}
		
		#if SILVERLIGHT
		#else
		[LiquidTechnologies.Runtime.Net40.AttributeInfoEnumAttribute("SetType", "", "IsValidSetType", typeof(Enumerations), "SetTypeEnumFromString", "SetTypeEnumToString", "SET_ABSOLUTE")]
		#endif
		public Enumerations.SetTypeEnum SetType
		{
			get
			{
				if (!m_IsValidSetType) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property SetType is not valid. Set SetTypeValid = true");
				return m_SetType;
			}
			set
			{
				m_SetType = value;
				m_IsValidSetType = true;
                NotifyPropertyChanged("SetType");
			}
		}
		
		public bool IsValidSetType 
		{ 
			get 
			{ 
				return m_IsValidSetType; 
			} 
			set 
			{ 
				if(m_IsValidSetType != value)
				{
					SetType = Enumerations.SetTypeEnum.SET_ABSOLUTE;
					m_IsValidSetType = value;
		    	} 
			} 
		}

		#if SILVERLIGHT
		#else
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("SetDuration_Seconds", "", "IsValidSetDuration_Seconds", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ui4, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Trim, "0", "", "-1","-1", "", "", "", "", "-1")]
		#endif
		public uint SetDuration_Seconds
		{
			get
			{
				if (!m_IsValidSetDuration_Seconds) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property SetDuration_Seconds is not valid. Set SetDuration_SecondsValid = true");
				return m_SetDuration_Seconds;
			}
			set
			{
				CheckAttributeRestriction(4, value );
				m_IsValidSetDuration_Seconds = true;
				m_SetDuration_Seconds = value;
                NotifyPropertyChanged("SetDuration_Seconds");
			}
			
		}
		
		public bool IsValidSetDuration_Seconds 
		{ 
			get 
			{ 
				return m_IsValidSetDuration_Seconds; 
			} 
			set 
			{ 
				if(value == false) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property SetDuration_Seconds has a a default value, and is an attribute, because of this it can not be removed from the schema");
			} 
		}
		
		#if SILVERLIGHT
		#else
		[LiquidTechnologies.Runtime.Net40.AttributeInfoEnumAttribute("SetDurationCurveType", "", "IsValidSetDurationCurveType", typeof(Enumerations), "TrendCurveEnumFromString", "TrendCurveEnumToString", "LINEAR")]
		#endif
		public Enumerations.TrendCurveEnum SetDurationCurveType
		{
			get
			{
				if (!m_IsValidSetDurationCurveType) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property SetDurationCurveType is not valid. Set SetDurationCurveTypeValid = true");
				return m_SetDurationCurveType;
			}
			set
			{
				m_SetDurationCurveType = value;
				m_IsValidSetDurationCurveType = true;
                NotifyPropertyChanged("SetDurationCurveType");
			}
		}
		
		public bool IsValidSetDurationCurveType 
		{ 
			get 
			{ 
				return m_IsValidSetDurationCurveType; 
			} 
			set 
			{ 
				if(m_IsValidSetDurationCurveType != value)
				{
					SetDurationCurveType = Enumerations.TrendCurveEnum.LINEAR;
					m_IsValidSetDurationCurveType = value;
		    	} 
			} 
		}

		#if SILVERLIGHT
		#else
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("SetBackAfter_Seconds", "", "IsValidSetBackAfter_Seconds", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ui4, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Trim, "0", "", "-1","-1", "", "", "", "", "-1")]
		#endif
		public uint SetBackAfter_Seconds
		{
			get
			{
				if (!m_IsValidSetBackAfter_Seconds) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property SetBackAfter_Seconds is not valid. Set SetBackAfter_SecondsValid = true");
				return m_SetBackAfter_Seconds;
			}
			set
			{
				CheckAttributeRestriction(6, value );
				m_IsValidSetBackAfter_Seconds = true;
				m_SetBackAfter_Seconds = value;
                NotifyPropertyChanged("SetBackAfter_Seconds");
			}
			
		}
		
		public bool IsValidSetBackAfter_Seconds 
		{ 
			get 
			{ 
				return m_IsValidSetBackAfter_Seconds; 
			} 
			set 
			{ 
				if(value == false) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property SetBackAfter_Seconds has a a default value, and is an attribute, because of this it can not be removed from the schema");
			} 
		}

		#if SILVERLIGHT
		#else
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("SetBackDuration_Seconds", "", "IsValidSetBackDuration_Seconds", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ui4, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Trim, "0", "", "-1","-1", "", "", "", "", "-1")]
		#endif
		public uint SetBackDuration_Seconds
		{
			get
			{
				if (!m_IsValidSetBackDuration_Seconds) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property SetBackDuration_Seconds is not valid. Set SetBackDuration_SecondsValid = true");
				return m_SetBackDuration_Seconds;
			}
			set
			{
				CheckAttributeRestriction(7, value );
				m_IsValidSetBackDuration_Seconds = true;
				m_SetBackDuration_Seconds = value;
                NotifyPropertyChanged("SetBackDuration_Seconds");
			}
			
		}
		
		public bool IsValidSetBackDuration_Seconds 
		{ 
			get 
			{ 
				return m_IsValidSetBackDuration_Seconds; 
			} 
			set 
			{ 
				if(value == false) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property SetBackDuration_Seconds has a a default value, and is an attribute, because of this it can not be removed from the schema");
			} 
		}
		
		#if SILVERLIGHT
		#else
		[LiquidTechnologies.Runtime.Net40.AttributeInfoEnumAttribute("SetBackDurationCurveType", "", "IsValidSetBackDurationCurveType", typeof(Enumerations), "TrendCurveEnumFromString", "TrendCurveEnumToString", "LINEAR")]
		#endif
		public Enumerations.TrendCurveEnum SetBackDurationCurveType
		{
			get
			{
				if (!m_IsValidSetBackDurationCurveType) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property SetBackDurationCurveType is not valid. Set SetBackDurationCurveTypeValid = true");
				return m_SetBackDurationCurveType;
			}
			set
			{
				m_SetBackDurationCurveType = value;
				m_IsValidSetBackDurationCurveType = true;
                NotifyPropertyChanged("SetBackDurationCurveType");
			}
		}
		
		public bool IsValidSetBackDurationCurveType 
		{ 
			get 
			{ 
				return m_IsValidSetBackDurationCurveType; 
			} 
			set 
			{ 
				if(m_IsValidSetBackDurationCurveType != value)
				{
					SetBackDurationCurveType = Enumerations.TrendCurveEnum.LINEAR;
					m_IsValidSetBackDurationCurveType = value;
		    	} 
			} 
		}

		#endregion

		#region Base class overrides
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
	}
	#endregion

	#region Class definition
	#if SILVERLIGHT
	#else
	[LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute( LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.Sequence, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, "SizeLocationType", "http://www.zalrevel.com/Scenario", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.UserDefined, null, false)]
	#endif
	public class SizeLocationType :  Zalrevel.ScenarioFile.XmlCommonBase
	{
		#region Class member declaration
		protected int m_SizeX;
		protected int m_SizeY;
		protected int m_TopLeftX;
		protected int m_TopLeftY;
		#endregion

		#region C# constructors
		/// <summary>
		/// Constructor for SizeLocationType that Takes no parameters, and sets the Name of the corrseponding XML element to SizeLocationType
		/// </summary>
		public SizeLocationType()
		{
			_elementName = "SizeLocationType";
			Init();
	   }

		/// <summary>
		/// Constructor for SizeLocationType that takes a single string, which represents the XML element name
		/// </summary>
		public SizeLocationType(string elementName)
		{
			_elementName = elementName;
			Init();
	   }
		#endregion


		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			
			m_SizeX = 0;
		
			m_SizeY = 0;
		
			m_TopLeftX = 0;
		
			m_TopLeftY = 0;
		}
		
		public override object Clone()
		{
			SizeLocationType obj = new SizeLocationType(_elementName);
			obj.m_SizeX = m_SizeX;
			obj.m_SizeY = m_SizeY;
			obj.m_TopLeftX = m_TopLeftX;
			obj.m_TopLeftY = m_TopLeftY;
			return obj;
		}

		#region Base class override properties
		protected override string TargetNamespace
		{
			get
			{
				return "http://www.zalrevel.com/Scenario";
			}
		}
		#endregion
		
		#region Public class properties

		#if SILVERLIGHT
		#else
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("SizeX", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.i4, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Trim, null, "", "-1","-1", "", "", "", "", "-1")]
		#endif
		public int SizeX
		{
			get
			{
				return m_SizeX;
			}
			set
			{
				CheckAttributeRestriction(0, value );
				m_SizeX = value;
                NotifyPropertyChanged("SizeX");
			}
			
		}
		

		#if SILVERLIGHT
		#else
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("SizeY", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.i4, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Trim, null, "", "-1","-1", "", "", "", "", "-1")]
		#endif
		public int SizeY
		{
			get
			{
				return m_SizeY;
			}
			set
			{
				CheckAttributeRestriction(1, value );
				m_SizeY = value;
                NotifyPropertyChanged("SizeY");
			}
			
		}
		

		#if SILVERLIGHT
		#else
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("TopLeftX", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.i4, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Trim, null, "", "-1","-1", "", "", "", "", "-1")]
		#endif
		public int TopLeftX
		{
			get
			{
				return m_TopLeftX;
			}
			set
			{
				CheckAttributeRestriction(2, value );
				m_TopLeftX = value;
                NotifyPropertyChanged("TopLeftX");
			}
			
		}
		

		#if SILVERLIGHT
		#else
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("TopLeftY", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.i4, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Trim, null, "", "-1","-1", "", "", "", "", "-1")]
		#endif
		public int TopLeftY
		{
			get
			{
				return m_TopLeftY;
			}
			set
			{
				CheckAttributeRestriction(3, value );
				m_TopLeftY = value;
                NotifyPropertyChanged("TopLeftY");
			}
			
		}
		

		#endregion

		#region Base class overrides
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
	}
	#endregion

	#region Class definition
	#if SILVERLIGHT
	#else
	[LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute( LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.Sequence, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, "soundPresets", "http://www.zalrevel.com/Scenario", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.UserDefined, null, false)]
	#endif
	public class SoundPresets :  Zalrevel.ScenarioFile.XmlCommonBase
	{
		#region Class member declaration
		protected int m_HeartCount;
		protected int m_LungsCount;
		protected bool m_IsValidLungsCount;
		protected int m_LeftLungCount;
		protected int m_RightLungCount;
		protected int m_BowelCount;
		protected Zalrevel.ScenarioFile.XmlObjectCollection<PresetType> m_PresetsCol;//PresetType
		#endregion

		#region C# constructors
		/// <summary>
		/// Constructor for SoundPresets that Takes no parameters, and sets the Name of the corrseponding XML element to soundPresets
		/// </summary>
		public SoundPresets()
		{
			_elementName = "soundPresets";
			Init();
	   }

		/// <summary>
		/// Constructor for SoundPresets that takes a single string, which represents the XML element name
		/// </summary>
		public SoundPresets(string elementName)
		{
			_elementName = elementName;
			Init();
	   }
		#endregion


		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			
			m_HeartCount = 0;
		
			m_LungsCount = 0;
			m_IsValidLungsCount = false;
		
			m_LeftLungCount = 0;
		
			m_RightLungCount = 0;
		
			m_BowelCount = 0;
		
			m_PresetsCol = new Zalrevel.ScenarioFile.XmlObjectCollection<PresetType>("presets", "", 0, -1, false);//PresetType
		}
		
		public override object Clone()
		{
			SoundPresets obj = new SoundPresets(_elementName);
			obj.m_HeartCount = m_HeartCount;
			obj.m_LungsCount = m_LungsCount;
			obj.m_IsValidLungsCount = m_IsValidLungsCount;
			obj.m_LeftLungCount = m_LeftLungCount;
			obj.m_RightLungCount = m_RightLungCount;
			obj.m_BowelCount = m_BowelCount;
			foreach(PresetType tempPresetType in m_PresetsCol)
			{
				obj.m_PresetsCol.Add((PresetType)tempPresetType.Clone());
			}
			return obj;
		}

		#region Base class override properties
		protected override string TargetNamespace
		{
			get
			{
				return "http://www.zalrevel.com/Scenario";
			}
		}
		#endregion
		
		#region Public class properties

		#if SILVERLIGHT
		#else
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("heartCount", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.i4, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Trim, null, "", "-1","-1", "", "", "", "", "-1")]
		#endif
		public int HeartCount
		{
			get
			{
				return m_HeartCount;
			}
			set
			{
				CheckAttributeRestriction(0, value );
				m_HeartCount = value;
                NotifyPropertyChanged("HeartCount");
			}
			
		}
		

		#if SILVERLIGHT
		#else
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("lungsCount", "", "IsValidLungsCount", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.i4, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Trim, null, "", "-1","-1", "", "", "", "", "-1")]
		#endif
		public int LungsCount
		{
			get
			{
				if (!m_IsValidLungsCount) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property lungsCount is not valid. Set lungsCountValid = true");
				return m_LungsCount;
			}
			set
			{
				CheckAttributeRestriction(1, value );
				m_IsValidLungsCount = true;
				m_LungsCount = value;
                NotifyPropertyChanged("LungsCount");
			}
			
		}
		
		public bool IsValidLungsCount 
		{ 
			get 
			{ 
				return m_IsValidLungsCount; 
			} 
			set 
			{ 
				if(m_IsValidLungsCount != value)
				{
					LungsCount = 0 ;
					m_IsValidLungsCount = value;
		    	} 
			} 
		}

		#if SILVERLIGHT
		#else
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("leftLungCount", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.i4, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Trim, null, "", "-1","-1", "", "", "", "", "-1")]
		#endif
		public int LeftLungCount
		{
			get
			{
				return m_LeftLungCount;
			}
			set
			{
				CheckAttributeRestriction(2, value );
				m_LeftLungCount = value;
                NotifyPropertyChanged("LeftLungCount");
			}
			
		}
		

		#if SILVERLIGHT
		#else
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("rightLungCount", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.i4, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Trim, null, "", "-1","-1", "", "", "", "", "-1")]
		#endif
		public int RightLungCount
		{
			get
			{
				return m_RightLungCount;
			}
			set
			{
				CheckAttributeRestriction(3, value );
				m_RightLungCount = value;
                NotifyPropertyChanged("RightLungCount");
			}
			
		}
		

		#if SILVERLIGHT
		#else
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("bowelCount", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.i4, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Trim, null, "", "-1","-1", "", "", "", "", "-1")]
		#endif
		public int BowelCount
		{
			get
			{
				return m_BowelCount;
			}
			set
			{
				CheckAttributeRestriction(4, value );
				m_BowelCount = value;
                NotifyPropertyChanged("BowelCount");
			}
			
		}
		
		#if SILVERLIGHT
		#else
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsColAttribute("presets", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element)]
		#endif
		public Zalrevel.ScenarioFile.XmlObjectCollection<PresetType> PresetsCol
		{
			get
			{
				return m_PresetsCol;
			}
		}		
		#endregion

		#region Base class overrides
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
	}
	#endregion
}
