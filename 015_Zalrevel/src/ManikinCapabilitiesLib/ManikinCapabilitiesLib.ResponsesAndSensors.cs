/*
 * Defines the data classes for one part of a manikin capabilities XML schema, built on the
 * LiquidTechnologies runtime: each class holds attribute values and child elements, and its
 * attributes tell the runtime how to read and write it. ResponseType carries optional attributes,
 * each paired with a validity flag, plus three optional children: an EnumToNumericMap, a
 * ResponseType_Choice and a NotSupportedOn list. The choice holds either a ResponseType_Choice_Seq
 * or a DependentSettingsGroup, and never both. The sequence holds a mandatory Settings element and
 * a collection of ManikinSpecificSettings. SensorsType holds a collection of SensorType, each with
 * an Id and an optional NotSupportedOn. Every constructor sets the element name before calling
 * Init, and Clone copies the tree child by child through each child's own Clone.
 */
using System;
using LiquidTechnologies.Runtime.Net40;
using Zalrevel.ManikinCapabilities;
#pragma warning disable 169
#pragma warning disable 1591
namespace Zalrevel.ManikinCapabilitiesLib
{
	/// <summary>
	/// Creates a new ResponseType object
	/// </summary>
	[XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.SingleElement, XmlObjectBase.XmlElementType.Element, "ResponseType", 
		"http://www.zalrevel.com/ManikinCapabilities", false, false, Conversions.ConversionType.Unknown, null,
		false)]
	public class ResponseType : XmlCommonBase
	{
		#region Private Fields
		/// <summary>
		/// Id and DataType have no validity flag: they always hold a string, which is empty after
		/// Init.
		/// </summary>
		protected string             m_Id;
		protected string             m_DataType;
		/// <summary>
		/// Each optional attribute pairs an m_IsValid flag with its value field. The flag records
		/// whether the attribute is present, and the public getter throws while it is false.
		/// </summary>
		protected bool               m_IsValidDecimals;
		protected int                m_Decimals;
		protected bool               m_IsValidCanBeSetRelative;
		protected bool               m_CanBeSetRelative;
		protected bool               m_IsValidReadOnly;
		protected bool               m_ReadOnly;
		protected bool               m_IsValidDeprecated;
		protected bool               m_Deprecated;
		protected bool               m_IsValidSignificantChange;
		protected double             m_SignificantChange;
		protected bool               m_IsValidConfigurationOnly;
		protected bool               m_ConfigurationOnly;
		protected bool               m_IsValidIsTrendMinFor;
		protected string             m_IsTrendMinFor;
		protected bool               m_IsValidIsTrendMaxFor;
		protected string             m_IsTrendMaxFor;
		
		// Element classes
		protected MapEnumToNumericsType m_EnumToNumericMap;
		/// <summary>
		/// Holds one of two alternatives instead of an element of its own; ResponseType_Choice
		/// keeps them mutually exclusive.
		/// </summary>
		protected ResponseType_Choice m_ResponseType_Choice;
		protected ManikinsType m_NotSupportedOn;
		
		#endregion

		#region Constructor, Clone, Init

		
		// Initialise the Type with default values. Not for general usage
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Id = "";
			m_DataType = "";
			m_Decimals = 0;
			m_IsValidDecimals = false;

			m_CanBeSetRelative = false;
			m_IsValidCanBeSetRelative = false;

			m_ReadOnly = false;
			m_IsValidReadOnly = false;

			// Deprecated and ConfigurationOnly start valid, holding the schema default parsed from
			// "false", so a fresh object reports them present with value false. Every other
			// optional attribute starts invalid.
			m_Deprecated = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.collapse);
			m_IsValidDeprecated = true;

			m_SignificantChange = 0.0;
			m_IsValidSignificantChange = false;

			m_ConfigurationOnly = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.collapse);
			m_IsValidConfigurationOnly = true;

			m_IsTrendMinFor = "";
			m_IsValidIsTrendMinFor = false;

			m_IsTrendMaxFor = "";
			m_IsValidIsTrendMaxFor = false;

			// Optional child elements start absent, and null means the element is not present.
			m_EnumToNumericMap = null;
			m_ResponseType_Choice = null;
			m_NotSupportedOn = null;
			
		}
		

		
		/// <summary>
		/// _elementName is set before Init so the object carries its element name from the start;
		/// the overload below takes the name from the caller instead.
		/// </summary>
		public ResponseType()
		{
			_elementName = "ResponseType";
			Init();
		}
		

		public ResponseType(string elementName)
		{
			_elementName = elementName;
			Init();
		}
		

		/// <summary>
		/// Returns a new copy of the object, only the values of the object are copied. Clone IS NOT efficient, but Clone//Copy//Modify//Update is.
		/// </summary>
		public override System.Object Clone()
		{
			// The copy keeps this element name and takes the value fields by assignment. Each
			// child element below is cloned through its own Clone, so the copy shares no child
			// objects with this one, and a null child stays null.
			ResponseType c = new ResponseType(_elementName);
			c.m_Id = m_Id;
			c.m_DataType = m_DataType;
			c.m_Decimals = m_Decimals;
			c.m_IsValidDecimals = m_IsValidDecimals;
			c.m_CanBeSetRelative = m_CanBeSetRelative;
			c.m_IsValidCanBeSetRelative = m_IsValidCanBeSetRelative;
			c.m_ReadOnly = m_ReadOnly;
			c.m_IsValidReadOnly = m_IsValidReadOnly;
			c.m_Deprecated = m_Deprecated;
			c.m_IsValidDeprecated = m_IsValidDeprecated;
			c.m_SignificantChange = m_SignificantChange;
			c.m_IsValidSignificantChange = m_IsValidSignificantChange;
			c.m_ConfigurationOnly = m_ConfigurationOnly;
			c.m_IsValidConfigurationOnly = m_IsValidConfigurationOnly;
			c.m_IsTrendMinFor = m_IsTrendMinFor;
			c.m_IsValidIsTrendMinFor = m_IsValidIsTrendMinFor;
			c.m_IsTrendMaxFor = m_IsTrendMaxFor;
			c.m_IsValidIsTrendMaxFor = m_IsValidIsTrendMaxFor;

			c.m_EnumToNumericMap = null;
			if (m_EnumToNumericMap != null)
			{
				c.m_EnumToNumericMap = (MapEnumToNumericsType) m_EnumToNumericMap.Clone();
			}
			
			c.m_ResponseType_Choice = null;
			if (m_ResponseType_Choice != null)
			{
				c.m_ResponseType_Choice = (ResponseType_Choice) m_ResponseType_Choice.Clone();
			}
			
			c.m_NotSupportedOn = null;
			if (m_NotSupportedOn != null)
			{
				c.m_NotSupportedOn = (ManikinsType) m_NotSupportedOn.Clone();
			}
			
			return c;
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Returns the same namespace string as Namespace.
		/// </summary>
		protected override string TargetNamespace
		{
			get
			{
				return "http://www.zalrevel.com/ManikinCapabilities";
			}
		}
		#endregion
		#region Public Properties, Attributes


		[AttributeInfoPrimitiveAttribute("Id",
			"", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.preserve,
			 null, "", "-1", "-1", 
			"", "", 
			"", "", "-1")]
		public string Id
		{
			get {return m_Id;}
			set 
			{
				// Whitespace is preserved before the restriction check, so the stored string is
				// exactly the one that was checked. The number passed is the attribute's position
				// in this class, 0 for Id through 9 for IsTrendMaxFor.
				value = WhitespaceUtils.Preserve(value);
				base.CheckAttributeRestriction(0, value);
				m_Id = value;
			}
		}
		[AttributeInfoPrimitiveAttribute("DataType",
			"", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.preserve,
			 null, "", "-1", "-1", 
			"", "", 
			"", "", "-1")]
		public string DataType
		{
			get {return m_DataType;}
			set 
			{
				value = WhitespaceUtils.Preserve(value);
				base.CheckAttributeRestriction(1, value);
				m_DataType = value;
			}
		}
		[AttributeInfoPrimitiveAttribute("Decimals",
			"", "IsValidDecimals",Conversions.ConversionType.Int, null, WhitespaceUtils.WhitespaceRule.collapse,
			 null, "", "-1", "-1", 
			"", "", 
			"", "", "-1")]
		public int Decimals
		{
			get 
			{
				// Reading an absent attribute throws instead of returning the stored default, so
				// callers test IsValidDecimals first.
				if(!m_IsValidDecimals)
				{
					throw new LtInvalidStateException("The Property Decimals is not valid. Set DecimalsValid = true");
				}
				return m_Decimals;
			}
			set 
			{
				base.CheckAttributeRestriction(2, value);
				// Assigning a value marks the attribute present, so no separate step is needed to
				// enable it.
				m_IsValidDecimals = true;
				m_Decimals = value;
				
			}
		}

		public bool IsValidDecimals
		{
			get {return m_IsValidDecimals;}
			set 
			{ 
				// Only a change does anything. The value is first reset through the Decimals
				// setter, which also sets the flag to true, and the next line then stores the
				// requested flag. Example: false to true leaves Decimals readable as 0, and true
				// to false stores 0 and hides it. Assigning the current flag again changes
				// nothing.
				if(value != m_IsValidDecimals)
				{ 
					Decimals = 0;
					m_IsValidDecimals = value;
				}
			}
		}
		[AttributeInfoPrimitiveAttribute("CanBeSetRelative",
			"", "IsValidCanBeSetRelative",Conversions.ConversionType.Bool, null, WhitespaceUtils.WhitespaceRule.collapse,
			 null, "", "-1", "-1", 
			"", "", 
			"", "", "-1")]
		public bool CanBeSetRelative
		{
			get 
			{
				if(!m_IsValidCanBeSetRelative)
				{
					throw new LtInvalidStateException("The Property CanBeSetRelative is not valid. Set CanBeSetRelativeValid = true");
				}
				return m_CanBeSetRelative;
			}
			set 
			{
				base.CheckAttributeRestriction(3, value);
				m_IsValidCanBeSetRelative = true;
				m_CanBeSetRelative = value;
				
			}
		}

		public bool IsValidCanBeSetRelative
		{
			get {return m_IsValidCanBeSetRelative;}
			set 
			{ 
				if(value != m_IsValidCanBeSetRelative)
				{ 
					// Same reset pattern as IsValidDecimals, with false as the value left behind.
					CanBeSetRelative = false;
					m_IsValidCanBeSetRelative = value;
				}
			}
		}
		/// <summary>
		/// Read and written under the attribute name ReadOnly, while the property itself is named
		/// readonly_.
		/// </summary>
		[AttributeInfoPrimitiveAttribute("ReadOnly",
			"", "IsValidReadOnly",Conversions.ConversionType.Bool, null, WhitespaceUtils.WhitespaceRule.collapse,
			 null, "", "-1", "-1", 
			"", "", 
			"", "", "-1")]
		public bool readonly_
		{
			get 
			{
				if(!m_IsValidReadOnly)
				{
					throw new LtInvalidStateException("The Property readonly_ is not valid. Set readonly_Valid = true");
				}
				return m_ReadOnly;
			}
			set 
			{
				base.CheckAttributeRestriction(4, value);
				m_IsValidReadOnly = true;
				m_ReadOnly = value;
				
			}
		}

		public bool IsValidReadOnly
		{
			get {return m_IsValidReadOnly;}
			set 
			{ 
				if(value != m_IsValidReadOnly)
				{ 
					// Enabling or clearing the flag leaves false stored.
					readonly_ = false;
					m_IsValidReadOnly = value;
				}
			}
		}
		/// <summary>
		/// The "false" argument is the default declared in the metadata, matching the value Init
		/// parses.
		/// </summary>
		[AttributeInfoPrimitiveAttribute("Deprecated",
			"", "IsValidDeprecated",Conversions.ConversionType.Bool, null, WhitespaceUtils.WhitespaceRule.collapse,
			 "false", "", "-1", "-1", 
			"", "", 
			"", "", "-1")]
		public bool Deprecated
		{
			get 
			{
				if(!m_IsValidDeprecated)
				{
					throw new LtInvalidStateException("The Property Deprecated is not valid. Set DeprecatedValid = true");
				}
				return m_Deprecated;
			}
			set 
			{
				base.CheckAttributeRestriction(5, value);
				m_IsValidDeprecated = true;
				m_Deprecated = value;
				
			}
		}

		public bool IsValidDeprecated
		{
			get {return m_IsValidDeprecated;}
			set 
			{ 
				// This flag cannot be switched off: false throws, and true is accepted but changes
				// nothing because Init already set the flag to true.
				if(value != true)
				{
					throw new LtInvalidStateException("The Property Deprecated has a a default value, and is an attribute, because of this it can not be removed from the schema");
				}
			}
		}
		[AttributeInfoPrimitiveAttribute("SignificantChange",
			"", "IsValidSignificantChange",Conversions.ConversionType.Double, null, WhitespaceUtils.WhitespaceRule.collapse,
			 null, "", "-1", "-1", 
			"", "", 
			"", "", "-1")]
		public double SignificantChange
		{
			get 
			{
				if(!m_IsValidSignificantChange)
				{
					throw new LtInvalidStateException("The Property SignificantChange is not valid. Set SignificantChangeValid = true");
				}
				return m_SignificantChange;
			}
			set 
			{
				base.CheckAttributeRestriction(6, value);
				m_IsValidSignificantChange = true;
				m_SignificantChange = value;
				
			}
		}

		public bool IsValidSignificantChange
		{
			get {return m_IsValidSignificantChange;}
			set 
			{ 
				if(value != m_IsValidSignificantChange)
				{ 
					// Switching the flag either way leaves 0.0 stored.
					SignificantChange = 0.0;
					m_IsValidSignificantChange = value;
				}
			}
		}
		[AttributeInfoPrimitiveAttribute("ConfigurationOnly",
			"", "IsValidConfigurationOnly",Conversions.ConversionType.Bool, null, WhitespaceUtils.WhitespaceRule.collapse,
			 "false", "", "-1", "-1", 
			"", "", 
			"", "", "-1")]
		public bool ConfigurationOnly
		{
			get 
			{
				if(!m_IsValidConfigurationOnly)
				{
					throw new LtInvalidStateException("The Property ConfigurationOnly is not valid. Set ConfigurationOnlyValid = true");
				}
				return m_ConfigurationOnly;
			}
			set 
			{
				base.CheckAttributeRestriction(7, value);
				m_IsValidConfigurationOnly = true;
				m_ConfigurationOnly = value;
				
			}
		}

		public bool IsValidConfigurationOnly
		{
			get {return m_IsValidConfigurationOnly;}
			set 
			{ 
				// Same fixed-true rule as IsValidDeprecated, for the same reason.
				if(value != true)
				{
					throw new LtInvalidStateException("The Property ConfigurationOnly has a a default value, and is an attribute, because of this it can not be removed from the schema");
				}
			}
		}
		[AttributeInfoPrimitiveAttribute("IsTrendMinFor",
			"", "IsValidIsTrendMinFor",Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.preserve,
			 null, "", "-1", "-1", 
			"", "", 
			"", "", "-1")]
		public string IsTrendMinFor
		{
			get 
			{
				if(!m_IsValidIsTrendMinFor)
				{
					throw new LtInvalidStateException("The Property IsTrendMinFor is not valid. Set IsTrendMinForValid = true");
				}
				return m_IsTrendMinFor;
			}
			set 
			{
				// Here the restriction check sees the value before WhitespaceUtils.Preserve runs,
				// the reverse of the order in the Id setter.
				base.CheckAttributeRestriction(8, value);
				value = WhitespaceUtils.Preserve(value);
				m_IsValidIsTrendMinFor = true;
				m_IsTrendMinFor = value;
				
			}
		}

		public bool IsValidIsTrendMinFor
		{
			get {return m_IsValidIsTrendMinFor;}
			set 
			{ 
				if(value != m_IsValidIsTrendMinFor)
				{ 
					// Enabling or clearing the flag leaves an empty string stored.
					IsTrendMinFor = "";
					m_IsValidIsTrendMinFor = value;
				}
			}
		}
		[AttributeInfoPrimitiveAttribute("IsTrendMaxFor",
			"", "IsValidIsTrendMaxFor",Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.preserve,
			 null, "", "-1", "-1", 
			"", "", 
			"", "", "-1")]
		public string IsTrendMaxFor
		{
			get 
			{
				if(!m_IsValidIsTrendMaxFor)
				{
					throw new LtInvalidStateException("The Property IsTrendMaxFor is not valid. Set IsTrendMaxForValid = true");
				}
				return m_IsTrendMaxFor;
			}
			set 
			{
				base.CheckAttributeRestriction(9, value);
				value = WhitespaceUtils.Preserve(value);
				m_IsValidIsTrendMaxFor = true;
				m_IsTrendMaxFor = value;
				
			}
		}

		public bool IsValidIsTrendMaxFor
		{
			get {return m_IsValidIsTrendMaxFor;}
			set 
			{ 
				if(value != m_IsValidIsTrendMaxFor)
				{ 
					IsTrendMaxFor = "";
					m_IsValidIsTrendMaxFor = value;
				}
			}
		}

		
		#endregion

		#region Public Properties, Elements
		/// <summary>
		/// Property EnumToNumericMap
		/// </summary>
		[ElementInfoSeqClsOpt("EnumToNumericMap", 
			"", XmlObjectBase.XmlElementType.Element,
			typeof(MapEnumToNumericsType))]
		public MapEnumToNumericsType EnumToNumericMap
		{
			get { return m_EnumToNumericMap; }
			set 
			{
				// Null removes the optional element. Any other value is given the element name
				// EnumToNumericMap before it is stored, even if it was built under another name.
				if(value == null)
				{
					m_EnumToNumericMap = null;
					return;
				}
				SetElementName(value, "EnumToNumericMap");
				m_EnumToNumericMap = value;
			}
		}

		/// <summary>
		/// Property ResponseType_Choice
		/// </summary>
		[ElementInfoSeqClsOpt("ResponseType_Choice", 
			"", XmlObjectBase.XmlElementType.PseudoElement,
			typeof(ResponseType_Choice))]
		public ResponseType_Choice ResponseType_Choice
		{
			get { return m_ResponseType_Choice; }
			set 
			{
				// Unlike the other element properties, no renaming happens here, since this member
				// is marked as a PseudoElement in its attribute and adds no tag of its own.
				if(value == null)
				{
					m_ResponseType_Choice = null;
					return;
				}
				m_ResponseType_Choice = value;
			}
		}

		/// <summary>
		/// Property NotSupportedOn
		/// </summary>
		[ElementInfoSeqClsOpt("NotSupportedOn", 
			"", XmlObjectBase.XmlElementType.Element,
			typeof(ManikinsType))]
		public ManikinsType NotSupportedOn
		{
			get { return m_NotSupportedOn; }
			set 
			{
				if(value == null)
				{
					m_NotSupportedOn = null;
					return;
				}
				// Same null-clears, otherwise-rename handling as EnumToNumericMap, using the name
				// NotSupportedOn.
				SetElementName(value, "NotSupportedOn");
				m_NotSupportedOn = value;
			}
		}

	
		#endregion		
		#region Public Properties, Namespace

		/// <summary>
		/// Fixed for every instance and equal to TargetNamespace.
		/// </summary>
		public override string Namespace
		{
			get { return "http://www.zalrevel.com/ManikinCapabilities"; }
		}

		#endregion

		#region Getters

		/// <summary>
		/// Returns the object itself; no separate base object is wrapped.
		/// </summary>
		public override XmlObjectBase GetBase()
		{
			return this;
		}
		#endregion
	} // End of Class ResponseType
}

namespace Zalrevel.ManikinCapabilitiesLib
{
	/// <summary>
	/// Creates a new ResponseType_Choice object
	/// </summary>
	[XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.PseudoElement, "ResponseType_Choice", 
		"http://www.zalrevel.com/ManikinCapabilities", false, false, Conversions.ConversionType.Unknown, null,
		false)]
	public class ResponseType_Choice : XmlCommonBase
	{
		#region Private Fields
		// Element classes
		protected ResponseType_Choice_Seq m_ResponseType_Choice_Seq;
		/// <summary>
		/// _validElement names the alternative currently set, or is empty when neither is set.
		/// </summary>
		protected DependentSettingsGroupType m_DependentSettingsGroup;
		protected string _validElement;
		#endregion

		#region Constructor, Clone, Init

		
		// Initialise the Type with default values. Not for general usage
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			// Initialise class elements
			m_ResponseType_Choice_Seq = null;
			m_DependentSettingsGroup = null;
			_validElement = "";
		}

		/// <summary>
		/// Drops both alternatives and records the name of the one about to be set, so at most one
		/// alternative is ever non-null. Each selection setter calls this first and then stores its
		/// own value.
		/// </summary>
		protected void ClearChoice(string selectedElement)
		{
			m_ResponseType_Choice_Seq = null;
			m_DependentSettingsGroup = null;
			_validElement = selectedElement;
		}
		

		public ResponseType_Choice()
		{
			_elementName = "ResponseType_Choice";
			Init();
		}
		

		public ResponseType_Choice(string elementName)
		{
			_elementName = elementName;
			Init();
		}
		

		/// <summary>
		/// Returns a new copy of the object, only the values of the object are copied. Clone IS NOT efficient, but Clone//Copy//Modify//Update is.
		/// </summary>
		public override System.Object Clone()
		{
			// _validElement is copied as is, so the copy reports the same selection as its cloned
			// alternative.
			ResponseType_Choice c = new ResponseType_Choice(_elementName);
			c.m_ResponseType_Choice_Seq = null;
			if (m_ResponseType_Choice_Seq != null) 
			{
				c.m_ResponseType_Choice_Seq = (ResponseType_Choice_Seq) m_ResponseType_Choice_Seq.Clone();
			}
			
			c.m_DependentSettingsGroup = null;
			if (m_DependentSettingsGroup != null) 
			{
				c.m_DependentSettingsGroup = (DependentSettingsGroupType) m_DependentSettingsGroup.Clone();
			}
			
			c._validElement = _validElement;
			return c;
		}
		#endregion

		#region Public Properties
		protected override string TargetNamespace
		{
			get
			{
				return "http://www.zalrevel.com/ManikinCapabilities";
			}
		}
		#endregion
		#region Public Properties, Attributes

		#endregion

		#region ResponseType_Choice selection Members
	
		/// <summary>
		/// Property selecting ResponseType_Choice_Seq
		/// </summary>
		[ElementInfoChoiceClsOpt("ResponseType_Choice_Seq", 
			"", XmlObjectBase.XmlElementType.PseudoElement, 
			typeof(ResponseType_Choice_Seq))]
		public ResponseType_Choice_Seq ResponseType_Choice_Seq
		{
			get { return m_ResponseType_Choice_Seq; }
			set 
			{
				// Example: with DependentSettingsGroup set, assigning a sequence here nulls the
				// group and changes ChoiceSelectedElement to "ResponseType_Choice_Seq". Assigning
				// null clears both alternatives and leaves the selection empty.
				ClearChoice(value == null ? "" : "ResponseType_Choice_Seq");
				if (value == null)
				{
					m_ResponseType_Choice_Seq = null;
					return;
				}
				m_ResponseType_Choice_Seq = value;
			}
		}
	
		/// <summary>
		/// Property selecting DependentSettingsGroup
		/// </summary>
		[ElementInfoChoiceClsOpt("DependentSettingsGroup", 
			"", XmlObjectBase.XmlElementType.Element, 
			typeof(DependentSettingsGroupType))]
		public DependentSettingsGroupType DependentSettingsGroup
		{
			get { return m_DependentSettingsGroup; }
			set 
			{
				ClearChoice(value == null ? "" : "DependentSettingsGroup");
				if (value == null)
				{
					m_DependentSettingsGroup = null;
					return;
				}
				// Only this alternative is renamed, because it is a real element, while the
				// sequence is a pseudo element.
				SetElementName(value, "DependentSettingsGroup");
				m_DependentSettingsGroup = value;
			}
		}

		/// <summary>
		/// An empty string means no alternative is selected.
		/// </summary>
		public string ChoiceSelectedElement { get { return _validElement; } }

		#endregion

		#region Public Properties, Namespace

		public override string Namespace
		{
			get { return "http://www.zalrevel.com/ManikinCapabilities"; }
		}

		#endregion

		#region Getters

		public override XmlObjectBase GetBase()
		{
			return this;
		}
		#endregion
	} // End of Class ResponseType_Choice
}

namespace Zalrevel.ManikinCapabilitiesLib
{
	/// <summary>
	/// Creates a new ResponseType_Choice_Seq object
	/// </summary>
	[XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.SingleElement, XmlObjectBase.XmlElementType.PseudoElement, "ResponseType_Choice_Seq", 
		"http://www.zalrevel.com/ManikinCapabilities", false, false, Conversions.ConversionType.Unknown, null,
		false)]
	public class ResponseType_Choice_Seq : XmlCommonBase
	{
		#region Private Fields
		// Element collections for ManikinSpecificSettingsType
		protected XmlObjectCollection<ManikinSpecificSettingsType> m_ManikinSpecificSettingsCol;
		// Element classes
		protected SettingsType m_Settings;
		
		#endregion

		#region Constructor, Clone, Init

		
		// Initialise the Type with default values. Not for general usage
		protected override void Init()
		{
			// The ManikinSpecificSettings collection is created with the arguments 0 and -1. The
			// mandatory Settings child is created up front under the name "Settings", so a new
			// sequence already holds an empty Settings element.
			Registration.iRegistrationIndicator = 0;
			// Initialize collections
			m_ManikinSpecificSettingsCol = new XmlObjectCollection<ManikinSpecificSettingsType>("ManikinSpecificSettings", "", 0, -1, false); 
			// Initialise class elements
			m_Settings = new SettingsType("Settings");
		}
		

		public ResponseType_Choice_Seq()
		{
			_elementName = "ResponseType_Choice_Seq";
			Init();
		}
		

		public ResponseType_Choice_Seq(string elementName)
		{
			_elementName = elementName;
			Init();
		}
		

		/// <summary>
		/// Returns a new copy of the object, only the values of the object are copied. Clone IS NOT efficient, but Clone//Copy//Modify//Update is.
		/// </summary>
		public override System.Object Clone()
		{
			// Init in the new object has already made an empty collection and a fresh Settings.
			// Settings is then replaced by a clone, or by null if this one is null, and each
			// collection item is cloned and appended in the same order.
			ResponseType_Choice_Seq c = new ResponseType_Choice_Seq(_elementName);
			c.m_Settings = null;
			if (m_Settings != null) 
			{
				c.m_Settings = (SettingsType) m_Settings.Clone();
			}
			
			foreach(ManikinSpecificSettingsType item in m_ManikinSpecificSettingsCol)
			{
				c.m_ManikinSpecificSettingsCol.Add((ManikinSpecificSettingsType)item.Clone());
			}

			return c;
		}
		#endregion

		#region Public Properties
		protected override string TargetNamespace
		{
			get
			{
				return "http://www.zalrevel.com/ManikinCapabilities";
			}
		}
		#endregion
		#region Public Properties, Attributes

		#endregion

		#region Public Properties, Elements
		/// <summary>
		/// Property Settings
		/// </summary>
		[ElementInfoSeqClsMnd("Settings", 
			"", XmlObjectBase.XmlElementType.Element, 
			typeof(SettingsType), false)]
		public SettingsType Settings
		{
			get { return m_Settings; }
			set 
			{
				// Null is handed to Throw_IfPropertyIsNull first; a non-null value is renamed to
				// Settings before it is stored.
				Throw_IfPropertyIsNull(value, "Settings");
				if (value != null) 
				{
					SetElementName(value, "Settings");
				}
				m_Settings = value;
			}
		}

		/// <summary>
		/// Collection accessor for ManikinSpecificSettings
		/// </summary>
		[ElementInfoSeqClsCol("ManikinSpecificSettings", 
			"", XmlObjectBase.XmlElementType.Element)]
		public XmlObjectCollection<ManikinSpecificSettingsType> ManikinSpecificSettingsCol { get { return m_ManikinSpecificSettingsCol; } } 

	
		#endregion		
		#region Public Properties, Namespace

		public override string Namespace
		{
			get { return "http://www.zalrevel.com/ManikinCapabilities"; }
		}

		#endregion

		#region Getters

		public override XmlObjectBase GetBase()
		{
			return this;
		}
		#endregion
	} // End of Class ResponseType_Choice_Seq
}

namespace Zalrevel.ManikinCapabilitiesLib
{
	/// <summary>
	/// Creates a new SensorsType object
	/// </summary>
	[XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.SingleElement, XmlObjectBase.XmlElementType.Element, "SensorsType", 
		"http://www.zalrevel.com/ManikinCapabilities", true, false, Conversions.ConversionType.Unknown, null,
		false)]
	public class SensorsType : XmlCommonBase
	{
		#region Private Fields
		// Element collections for SensorType
		protected XmlObjectCollection<SensorType> m_SensorCol;
		
		#endregion

		#region Constructor, Clone, Init

		
		// Initialise the Type with default values. Not for general usage
		protected override void Init()
		{
			// The Sensor collection is created with the arguments 1 and -1, where the sequence
			// class uses 0 and -1. SensorCol has no setter, so sensors are added and removed
			// through the returned collection.
			Registration.iRegistrationIndicator = 0;
			// Initialize collections
			m_SensorCol = new XmlObjectCollection<SensorType>("Sensor", "", 1, -1, false); 
		}
		

		public SensorsType()
		{
			_elementName = "SensorsType";
			Init();
		}
		

		public SensorsType(string elementName)
		{
			_elementName = elementName;
			Init();
		}
		

		/// <summary>
		/// Returns a new copy of the object, only the values of the object are copied. Clone IS NOT efficient, but Clone//Copy//Modify//Update is.
		/// </summary>
		public override System.Object Clone()
		{
			// Each sensor is cloned and appended, in order, to the empty collection that the new
			// object's Init created.
			SensorsType c = new SensorsType(_elementName);
			foreach(SensorType item in m_SensorCol)
			{
				c.m_SensorCol.Add((SensorType)item.Clone());
			}

			return c;
		}
		#endregion

		#region Public Properties
		protected override string TargetNamespace
		{
			get
			{
				return "http://www.zalrevel.com/ManikinCapabilities";
			}
		}
		#endregion
		#region Public Properties, Attributes

		#endregion

		#region Public Properties, Elements
		/// <summary>
		/// Collection accessor for Sensor
		/// </summary>
		[ElementInfoSeqClsCol("Sensor", 
			"", XmlObjectBase.XmlElementType.Element)]
		public XmlObjectCollection<SensorType> SensorCol { get { return m_SensorCol; } } 

	
		#endregion		
		#region Public Properties, Namespace

		public override string Namespace
		{
			get { return "http://www.zalrevel.com/ManikinCapabilities"; }
		}

		#endregion

		#region Getters

		public override XmlObjectBase GetBase()
		{
			return this;
		}
		#endregion
	} // End of Class SensorsType
}

namespace Zalrevel.ManikinCapabilitiesLib
{
	/// <summary>
	/// Creates a new SensorType object
	/// </summary>
	[XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.SingleElement, XmlObjectBase.XmlElementType.Element, "SensorType", 
		"http://www.zalrevel.com/ManikinCapabilities", true, false, Conversions.ConversionType.Unknown, null,
		false)]
	public class SensorType : XmlCommonBase
	{
		#region Private Fields
		/// <summary>
		/// Id has no validity flag and starts as an empty string.
		/// </summary>
		protected string             m_Id;
		
		// Element classes
		protected ManikinsType m_NotSupportedOn;
		
		#endregion

		#region Constructor, Clone, Init

		
		// Initialise the Type with default values. Not for general usage
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			m_Id = "";
			m_NotSupportedOn = null;
			
		}
		

		public SensorType()
		{
			_elementName = "SensorType";
			Init();
		}
		

		public SensorType(string elementName)
		{
			_elementName = elementName;
			Init();
		}
		

		/// <summary>
		/// Returns a new copy of the object, only the values of the object are copied. Clone IS NOT efficient, but Clone//Copy//Modify//Update is.
		/// </summary>
		public override System.Object Clone()
		{
			// Copies Id by assignment and deep-clones NotSupportedOn when it is present.
			SensorType c = new SensorType(_elementName);
			c.m_Id = m_Id;
			c.m_NotSupportedOn = null;
			if (m_NotSupportedOn != null)
			{
				c.m_NotSupportedOn = (ManikinsType) m_NotSupportedOn.Clone();
			}
			
			return c;
		}
		#endregion

		#region Public Properties
		protected override string TargetNamespace
		{
			get
			{
				return "http://www.zalrevel.com/ManikinCapabilities";
			}
		}
		#endregion
		#region Public Properties, Attributes


		[AttributeInfoPrimitiveAttribute("Id",
			"", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.preserve,
			 null, "", "-1", "-1", 
			"", "", 
			"", "", "-1")]
		public string Id
		{
			get {return m_Id;}
			set 
			{
				// Whitespace is preserved first, then the value is checked as attribute 0, the
				// only attribute of this class.
				value = WhitespaceUtils.Preserve(value);
				base.CheckAttributeRestriction(0, value);
				m_Id = value;
			}
		}

		
		#endregion

		#region Public Properties, Elements
		/// <summary>
		/// Property NotSupportedOn
		/// </summary>
		[ElementInfoSeqClsOpt("NotSupportedOn", 
			"", XmlObjectBase.XmlElementType.Element,
			typeof(ManikinsType))]
		public ManikinsType NotSupportedOn
		{
			get { return m_NotSupportedOn; }
			set 
			{
				// Null marks the element absent; otherwise the child is renamed to NotSupportedOn,
				// the same handling as in ResponseType.
				if(value == null)
				{
					m_NotSupportedOn = null;
					return;
				}
				SetElementName(value, "NotSupportedOn");
				m_NotSupportedOn = value;
			}
		}

	
		#endregion		
		#region Public Properties, Namespace

		public override string Namespace
		{
			get { return "http://www.zalrevel.com/ManikinCapabilities"; }
		}

		#endregion

		#region Getters

		/// <summary>
		/// Returns the object itself, as the other classes here do.
		/// </summary>
		public override XmlObjectBase GetBase()
		{
			return this;
		}
		#endregion
	} // End of Class SensorType
}
