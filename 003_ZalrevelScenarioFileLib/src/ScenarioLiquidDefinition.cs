/*
 * Holds four XML-bound data classes for a scenario schema: a boolean event with optional
 * attributes and optional child elements, a list of categories, a single category, and a list of
 * comment responses. Each constructor sets the element name and then calls Init, which puts every
 * field into its absent or default state. Each optional attribute pairs a value field with an
 * IsValid flag, so a missing attribute can be told apart from one set to an empty or zero value.
 * Setters run a base restriction check, mark the value present and raise a change notification.
 * Clone builds a new object through the same constructor and deep-copies child objects, so the
 * copy and the original share no mutable children. CategoriesType holds CategoryType items, and
 * each of those holds a DisplayName and a list of ViewItems.
 */
using Zalrevel.ScenarioFile;
using WhitespaceUtils = LiquidTechnologies.Runtime.Net40.WhitespaceUtils;

namespace Zalrevel.ScenarioFileLib {
  /// <summary>
  /// A boolean event element with ten attributes and five optional child elements. Attributes are
  /// value-plus-flag pairs, and children are references where null means absent.
  /// </summary>
  [LiquidTechnologies.Runtime.Net40.XmlObjectInfo(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.Sequence, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, "BoolEventType", "http://www.zalrevel.com/Scenario", true, true, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_none, null, false)]
  public class BoolEventType : XmlCommonBase, IValueEventType, IEventType, IViewItemType, LiquidTechnologies.Runtime.Net40.XmlObjectInterface, System.ICloneable {
    /// <summary>
    /// Id has no validity flag, unlike the other string attributes, so a new object reads it as the
    /// empty string that Init assigns rather than throwing.
    /// </summary>
    protected string m_Id;
    /// <summary>
    /// Each m_IsValidX flag records whether its attribute is present. The matching getter throws
    /// while the flag is false, and any call to the matching setter turns it on.
    /// </summary>
    protected bool m_IsValidAlias;
    protected string m_Alias;
    protected bool m_IsValidLang;
    protected string m_Lang;
    protected bool m_IsValidDescription;
    protected string m_Description;
    protected bool m_IsValidKey;
    protected uint m_Key;
    /// <summary>
    /// Optional child elements need no flag, because a null reference is how absence is recorded.
    /// </summary>
    protected KeywordsType m_Keywords;
    protected RolesType m_Roles;
    protected InstructorPropertiesType m_InstructorProperties;
    protected TranslatableStringType m_LogMessage;
    protected bool m_IsValidFilterTag;
    protected string m_FilterTag;
    /// <summary>
    /// This is the only attribute whose flag Init starts at true, because the schema gives it a
    /// default value.
    /// </summary>
    protected bool m_IsValidAllowReportWithoutValue;
    protected bool m_AllowReportWithoutValue;
    protected bool m_IsValidUnit;
    protected string m_Unit;
    protected UnsetEventType m_UnsetEvent;
    protected bool m_IsValidPreselectedValue;
    protected bool m_PreselectedValue;
    protected bool m_IsValidAutoSetTo;
    protected bool m_AutoSetTo;

    /// <summary>
    /// The default element name is the type name. Parent setters later rename instances to their
    /// own element names through SetElementName.
    /// </summary>
    public BoolEventType() {
      
      _elementName = "BoolEventType";
      Init();
    }

    public BoolEventType(string elementName) {
      
      _elementName = elementName;
      Init();
    }

    /// <summary>
    /// Both constructors call this, and Clone relies on it to build an object whose fields it then
    /// overwrites. Any field added to the class needs a reset here and a copy in Clone.
    /// </summary>
    protected override void  Init() {
      // Each Init in this file writes zero to this static field, which all these types share,
      // before resetting its own fields.
      Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
      
      m_Id = "";
      m_Alias = "";
      m_IsValidAlias = false;
      m_Lang = "";
      m_IsValidLang = false;
      m_Description = "";
      m_IsValidDescription = false;
      m_Key = 0;
      m_IsValidKey = false;
      m_Keywords = null;
      m_Roles = null;
      m_InstructorProperties = null;
      m_LogMessage = null;
      m_FilterTag = "";
      m_IsValidFilterTag = false;
      // Parses the schema default text under the collapse rule, which gives false. Together with
      // the next line, this makes the attribute present from construction.
      m_AllowReportWithoutValue = LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse);
      m_IsValidAllowReportWithoutValue = true;
      m_Unit = "";
      m_IsValidUnit = false;
      m_UnsetEvent = null;
      // The two remaining booleans start absent, so PreselectedValue and AutoSetTo throw on read
      // until they are assigned.
      m_PreselectedValue = false;
      m_IsValidPreselectedValue = false;
      m_AutoSetTo = false;
      m_IsValidAutoSetTo = false;
    }

    /// <summary>
    /// Copies value fields and strings directly, since strings are immutable. Each non-null child
    /// is cloned so that edits on the copy never reach the original, and a null child stays null in
    /// the copy.
    /// </summary>
    public override object Clone() {
      // Passing the current element name keeps a name assigned by a parent setter, such as one set
      // by SetElementName, in the copy.
      BoolEventType newClone = new BoolEventType(_elementName);
      newClone.m_Id = m_Id;
      newClone.m_Alias = m_Alias;
      newClone.m_IsValidAlias = m_IsValidAlias;
      newClone.m_Lang = m_Lang;
      newClone.m_IsValidLang = m_IsValidLang;
      newClone.m_Description = m_Description;
      newClone.m_IsValidDescription = m_IsValidDescription;
      newClone.m_Key = m_Key;
      newClone.m_IsValidKey = m_IsValidKey;
      // The explicit null first, then the conditional clone, lets an absent child stay absent in
      // the copy.
      newClone.m_Keywords = null;
      if (m_Keywords != null)
        newClone.m_Keywords = (KeywordsType)this.m_Keywords.Clone();
      newClone.m_Roles = null;
      if (m_Roles != null)
        newClone.m_Roles = (RolesType)this.m_Roles.Clone();
      newClone.m_InstructorProperties = null;
      if (m_InstructorProperties != null)
        newClone.m_InstructorProperties = (InstructorPropertiesType)this.m_InstructorProperties.Clone();
      newClone.m_LogMessage = null;
      if (m_LogMessage != null)
        newClone.m_LogMessage = (TranslatableStringType)this.m_LogMessage.Clone();
      newClone.m_FilterTag = m_FilterTag;
      newClone.m_IsValidFilterTag = m_IsValidFilterTag;
      newClone.m_AllowReportWithoutValue = m_AllowReportWithoutValue;
      newClone.m_IsValidAllowReportWithoutValue = m_IsValidAllowReportWithoutValue;
      newClone.m_Unit = m_Unit;
      newClone.m_IsValidUnit = m_IsValidUnit;
      newClone.m_UnsetEvent = null;
      if (m_UnsetEvent != null)
        newClone.m_UnsetEvent = (UnsetEventType)this.m_UnsetEvent.Clone();
      newClone.m_PreselectedValue = m_PreselectedValue;
      newClone.m_IsValidPreselectedValue = m_IsValidPreselectedValue;
      newClone.m_AutoSetTo = m_AutoSetTo;
      newClone.m_IsValidAutoSetTo = m_IsValidAutoSetTo;
      
      return newClone;
    }

    /// <summary>
    /// This returns the same fixed string as the Namespace property near the end of the class.
    /// </summary>
    protected override string TargetNamespace {
      get {
        return "http://www.zalrevel.com/Scenario";
      }
    }

    
		/// <summary>
		/// Unlike the other attribute properties, this metadata names no validity property and
		/// carries the schema namespace, which matches Id having no IsValid flag.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("Id", "http://www.zalrevel.com/Scenario", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_string, null, global::LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
	public string Id
	{
		get
		{
			return m_Id;
		} 

		// Here whitespace handling runs before the restriction check with index 0, while the other
		// string setters check first and handle whitespace afterwards.
		set
		{
			// Setting pattern for Id 
			value = WhitespaceUtils.Preserve(value);
			// Check any restrictions for Id
			base.CheckAttributeRestriction(0, value);

			// There is no flag to set, so assigning the field is all that marks Id as given.
			m_Id = value;
			// Notify properties that Id has been set
			base.NotifyPropertyChanged("Id");

		} 
	}

		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("Alias", "", "IsValidAlias", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_string, null, global::LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
	public string Alias
	{
		get
		{
            // Reading an attribute that was never set, or was cleared, throws instead of returning
            // the empty placeholder.
            if (m_IsValidAlias == false)
                throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Alias is not valid. Set AliasValid = true");
		    return m_Alias;
		} 

		// Restriction index 1 is this attribute's position among the class's attribute properties
		// in declaration order, from Id at 0 to AutoSetTo at 9. Child element properties take no
		// index.
		set
		{
			// Check any restrictions for Alias
			base.CheckAttributeRestriction(1, value);
			// Setting pattern for Alias 
			value = WhitespaceUtils.Preserve(value);

			// Any successful set marks the attribute present, including an empty string.
			m_IsValidAlias = true;
			m_Alias = value;
			// Notify properties that Alias has been set
			base.NotifyPropertyChanged("Alias");

		} 
	}
	public bool IsValidAlias
	{
		get
		{
			return m_IsValidAlias;
		} 

		// Only a change does anything. Assigning Alias runs the full setter, including the
		// restriction check and the notification, and forces the flag to true, so the next line
		// must follow it to leave the requested state. For example, going from true to false first
		// sets Alias to empty and the flag to true, and then the flag to false. Going from false
		// to true leaves Alias reading as an empty string.
		set
		{
			if(value != m_IsValidAlias)
			{
				// Clear the property
				  Alias = "";
				m_IsValidAlias = value;
			}
		} 
	}

		/// <summary>
		/// Lang follows the same value-plus-flag pattern as Alias and uses restriction index 2.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("Lang", "", "IsValidLang", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_string, null, global::LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
	public string Lang
	{
		get
		{
            if (m_IsValidLang == false)
                throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Lang is not valid. Set LangValid = true");
		    return m_Lang;
		} 

		set
		{
			// Check any restrictions for Lang
			base.CheckAttributeRestriction(2, value);
			// Setting pattern for Lang 
			value = WhitespaceUtils.Preserve(value);

			m_IsValidLang = true;
			m_Lang = value;
			// Notify properties that Lang has been set
			base.NotifyPropertyChanged("Lang");

		} 
	}
	public bool IsValidLang
	{
		get
		{
			return m_IsValidLang;
		} 

		set
		{
			// Clearing or enabling resets Lang to empty through its setter before the flag takes
			// the requested value.
			if(value != m_IsValidLang)
			{
				// Clear the property
				  Lang = "";
				m_IsValidLang = value;
			}
		} 
	}

		/// <summary>
		/// Description is an optional string attribute with restriction index 3.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("Description", "", "IsValidDescription", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_string, null, global::LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
	public string Description
	{
		get
		{
            if (m_IsValidDescription == false)
                throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
		    return m_Description;
		} 

		set
		{
			// Check any restrictions for Description
			base.CheckAttributeRestriction(3, value);
			// Setting pattern for Description 
			value = WhitespaceUtils.Preserve(value);

			m_IsValidDescription = true;
			m_Description = value;
			// Notify properties that Description has been set
			base.NotifyPropertyChanged("Description");

		} 
	}
	public bool IsValidDescription
	{
		get
		{
			return m_IsValidDescription;
		} 

		set
		{
			// The same ordering as IsValidAlias applies: the setter call forces the flag to true,
			// and the next line overrides it.
			if(value != m_IsValidDescription)
			{
				// Clear the property
				  Description = "";
				m_IsValidDescription = value;
			}
		} 
	}

		/// <summary>
		/// The metadata gives Key an unsigned-int conversion with the collapse rule for its text
		/// form.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("Key", "", "IsValidKey", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_unsignedInt, null, global::LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1")]
	public uint Key
	{
		get
		{
            if (m_IsValidKey == false)
                throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Key is not valid. Set KeyValid = true");
		    return m_Key;
		} 

		// There is no whitespace step because the value already arrives as a uint. Restriction
		// index 4 is used.
		set
		{
			// Check any restrictions for Key
			base.CheckAttributeRestriction(4, value);

			m_IsValidKey = true;
			m_Key = value;
			// Notify properties that Key has been set
			base.NotifyPropertyChanged("Key");

		} 
	}
	public bool IsValidKey
	{
		get
		{
			return m_IsValidKey;
		} 

		set
		{
			// Key is reset to 0 here, so enabling the flag again yields 0 rather than the previous
			// key.
			if(value != m_IsValidKey)
			{
				// Clear the property
				Key = 0;
				m_IsValidKey = value;
			}
		} 
	}

		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOpt("Keywords", "", global::LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, typeof(KeywordsType))]
		public KeywordsType Keywords
		{
			get
			{
				return m_Keywords;
			} 

		// A non-null child is renamed to Keywords so it is written under that element name
		// whatever name it was built with. The reference is stored as given, so later edits
		// through the caller's reference show here. Null removes the element, and both paths raise
		// the notification.
		set
		{
			if(value == null)
			{
				m_Keywords = null;
			}
			else
			{
				// Set this element name to 'Keywords'
				base.SetElementName(value, "Keywords");

				// Finally set the value
				m_Keywords = value;
			}
			// Notify properties that Keywords has been set
			base.NotifyPropertyChanged("Keywords");

		} 
	}

		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOpt("Roles", "", global::LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, typeof(RolesType))]
		public RolesType Roles
		{
			get
			{
				return m_Roles;
			} 

		// Works the same way as Keywords: the child is renamed to Roles, or null removes it.
		set
		{
			if(value == null)
			{
				m_Roles = null;
			}
			else
			{
				// Set this element name to 'Roles'
				base.SetElementName(value, "Roles");

				// Finally set the value
				m_Roles = value;
			}
			// Notify properties that Roles has been set
			base.NotifyPropertyChanged("Roles");

		} 
	}

		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOpt("InstructorProperties", "", global::LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, typeof(InstructorPropertiesType))]
		public InstructorPropertiesType InstructorProperties
		{
			get
			{
				return m_InstructorProperties;
			} 

		// The child is renamed to InstructorProperties on assignment, and null removes it.
		set
		{
			if(value == null)
			{
				m_InstructorProperties = null;
			}
			else
			{
				// Set this element name to 'InstructorProperties'
				base.SetElementName(value, "InstructorProperties");

				// Finally set the value
				m_InstructorProperties = value;
			}
			// Notify properties that InstructorProperties has been set
			base.NotifyPropertyChanged("InstructorProperties");

		} 
	}

		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOpt("LogMessage", "", global::LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, typeof(TranslatableStringType))]
		public TranslatableStringType LogMessage
		{
			get
			{
				return m_LogMessage;
			} 

		// The assigned TranslatableStringType is renamed to LogMessage so that it does not keep
		// its type-based default name.
		set
		{
			if(value == null)
			{
				m_LogMessage = null;
			}
			else
			{
				// Set this element name to 'LogMessage'
				base.SetElementName(value, "LogMessage");

				// Finally set the value
				m_LogMessage = value;
			}
			// Notify properties that LogMessage has been set
			base.NotifyPropertyChanged("LogMessage");

		} 
	}

		/// <summary>
		/// FilterTag is an optional string attribute with restriction index 5.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("FilterTag", "", "IsValidFilterTag", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_string, null, global::LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
	public string FilterTag
	{
		get
		{
            if (m_IsValidFilterTag == false)
                throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property FilterTag is not valid. Set FilterTagValid = true");
		    return m_FilterTag;
		} 

		set
		{
			// Check any restrictions for FilterTag
			base.CheckAttributeRestriction(5, value);
			// Setting pattern for FilterTag 
			value = WhitespaceUtils.Preserve(value);

			m_IsValidFilterTag = true;
			m_FilterTag = value;
			// Notify properties that FilterTag has been set
			base.NotifyPropertyChanged("FilterTag");

		} 
	}
	public bool IsValidFilterTag
	{
		get
		{
			return m_IsValidFilterTag;
		} 

		set
		{
			// Reset to empty through the setter, then the flag takes the requested value.
			if(value != m_IsValidFilterTag)
			{
				// Clear the property
				  FilterTag = "";
				m_IsValidFilterTag = value;
			}
		} 
	}

		/// <summary>
		/// The metadata carries the schema default false, which matches the value Init parses.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("AllowReportWithoutValue", "", "IsValidAllowReportWithoutValue", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_boolean, null, global::LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "false", "", "-1", "-1", "", "", "", "", "-1")]
	public bool AllowReportWithoutValue
	{
		get
		{
            if (m_IsValidAllowReportWithoutValue == false)
                throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property AllowReportWithoutValue is not valid. Set AllowReportWithoutValueValid = true");
		    return m_AllowReportWithoutValue;
		} 

		// Restriction index 6. Setting any value keeps the flag true.
		set
		{
			// Check any restrictions for AllowReportWithoutValue
			base.CheckAttributeRestriction(6, value);

			m_IsValidAllowReportWithoutValue = true;
			m_AllowReportWithoutValue = value;
			// Notify properties that AllowReportWithoutValue has been set
			base.NotifyPropertyChanged("AllowReportWithoutValue");

		} 
	}
	public bool IsValidAllowReportWithoutValue
	{
		get
		{
			return m_IsValidAllowReportWithoutValue;
		} 

		// Only false throws. True is accepted and ignored, since the flag starts true in Init and
		// nothing in this class sets it back to false.
		set
		{
            if (value == false)
				throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property AllowReportWithoutValue has a a default value, and is an attribute, because of this it can not be removed from the schema");
		} 
	}

		/// <summary>
		/// Unit is an optional string attribute with restriction index 7.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("Unit", "", "IsValidUnit", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_string, null, global::LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
	public string Unit
	{
		get
		{
            if (m_IsValidUnit == false)
                throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Unit is not valid. Set UnitValid = true");
		    return m_Unit;
		} 

		set
		{
			// Check any restrictions for Unit
			base.CheckAttributeRestriction(7, value);
			// Setting pattern for Unit 
			value = WhitespaceUtils.Preserve(value);

			m_IsValidUnit = true;
			m_Unit = value;
			// Notify properties that Unit has been set
			base.NotifyPropertyChanged("Unit");

		} 
	}
	public bool IsValidUnit
	{
		get
		{
			return m_IsValidUnit;
		} 

		set
		{
			// Same clear-then-set order as the other string flags, so re-enabling gives an empty
			// Unit.
			if(value != m_IsValidUnit)
			{
				// Clear the property
				  Unit = "";
				m_IsValidUnit = value;
			}
		} 
	}

		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOpt("UnsetEvent", "", global::LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, typeof(UnsetEventType))]
		public UnsetEventType UnsetEvent
		{
			get
			{
				return m_UnsetEvent;
			} 

		// The child is renamed to UnsetEvent on assignment, and null removes the element.
		set
		{
			if(value == null)
			{
				m_UnsetEvent = null;
			}
			else
			{
				// Set this element name to 'UnsetEvent'
				base.SetElementName(value, "UnsetEvent");

				// Finally set the value
				m_UnsetEvent = value;
			}
			// Notify properties that UnsetEvent has been set
			base.NotifyPropertyChanged("UnsetEvent");

		} 
	}

		/// <summary>
		/// An optional boolean attribute with no schema default, so it starts absent, unlike
		/// AllowReportWithoutValue.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("PreselectedValue", "", "IsValidPreselectedValue", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_boolean, null, global::LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1")]
	public bool PreselectedValue
	{
		get
		{
            if (m_IsValidPreselectedValue == false)
                throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property PreselectedValue is not valid. Set PreselectedValueValid = true");
		    return m_PreselectedValue;
		} 

		// Restriction index 8.
		set
		{
			// Check any restrictions for PreselectedValue
			base.CheckAttributeRestriction(8, value);

			m_IsValidPreselectedValue = true;
			m_PreselectedValue = value;
			// Notify properties that PreselectedValue has been set
			base.NotifyPropertyChanged("PreselectedValue");

		} 
	}
	public bool IsValidPreselectedValue
	{
		get
		{
			return m_IsValidPreselectedValue;
		} 

		set
		{
			// The value is reset to false before the flag changes, so re-enabling reads false.
			if(value != m_IsValidPreselectedValue)
			{
				// Clear the property
				PreselectedValue = false;
				m_IsValidPreselectedValue = value;
			}
		} 
	}

		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("AutoSetTo", "", "IsValidAutoSetTo", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_boolean, null, global::LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1")]
	public bool AutoSetTo
	{
		get
		{
            if (m_IsValidAutoSetTo == false)
                throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property AutoSetTo is not valid. Set AutoSetToValid = true");
		    return m_AutoSetTo;
		} 

		// Restriction index 9, the last attribute of this class.
		set
		{
			// Check any restrictions for AutoSetTo
			base.CheckAttributeRestriction(9, value);

			m_IsValidAutoSetTo = true;
			m_AutoSetTo = value;
			// Notify properties that AutoSetTo has been set
			base.NotifyPropertyChanged("AutoSetTo");

		} 
	}
	public bool IsValidAutoSetTo
	{
		get
		{
			return m_IsValidAutoSetTo;
		} 

		set
		{
			// The value is reset to false through the setter, then the flag takes the requested
			// value.
			if(value != m_IsValidAutoSetTo)
			{
				// Clear the property
				AutoSetTo = false;
				m_IsValidAutoSetTo = value;
			}
		} 
	}

	public override string Namespace {
	  get { return "http://www.zalrevel.com/Scenario"; }
	}	
	
    /// <summary>
    /// Returns the object itself as its base view.
    /// </summary>
    public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase() {
      return this;
    }
  }
}
namespace Zalrevel.ScenarioFileLib {
  /// <summary>
  /// A container element whose only content is a list of Category children.
  /// </summary>
  [LiquidTechnologies.Runtime.Net40.XmlObjectInfo(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.Sequence, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, "CategoriesType", "http://www.zalrevel.com/Scenario", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_none, null, false)]
  public class CategoriesType : XmlCommonBase {
    /// <summary>
    /// Items are stored under the element name Category. Clone fills the instance that Init creates
    /// here.
    /// </summary>
    protected XmlObjectCollection<CategoryType> m_CategoryCol;

    public CategoriesType() {
      
      _elementName = "CategoriesType";
      Init();
    }

    public CategoriesType(string elementName) {
      
      _elementName = elementName;
      Init();
    }

    /// <summary>
    /// Init always creates a new, empty collection. CategoryCol has no setter, so this is the only
    /// place the field is assigned.
    /// </summary>
    protected override void  Init() {
      Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
      
      m_CategoryCol = new XmlObjectCollection<CategoryType>("Category", "", 1, -1, false);
    }

    /// <summary>
    /// Adds a clone of each category, in the original order, to the empty collection made by the
    /// new object's Init. An empty list gives an empty copy.
    /// </summary>
    public override object Clone() {
      CategoriesType newClone = new CategoriesType(_elementName);
      foreach (CategoryType categoryCol in m_CategoryCol)
        newClone.m_CategoryCol.Add((CategoryType)categoryCol.Clone());
      
      return newClone;
    }

    protected override string TargetNamespace {
      get {
        return "http://www.zalrevel.com/Scenario";
      }
    }

    
		/// <summary>
		/// Read-only: callers add and remove items on the returned collection instead of replacing
		/// it.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsCol("Category", "", global::LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element)]
		public XmlObjectCollection<CategoryType> CategoryCol
		{
			get
			{
				return m_CategoryCol;
			} 
		}


	public override string Namespace {
	  get { return "http://www.zalrevel.com/Scenario"; }
	}	
	
    public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase() {
      return this;
    }
  }
}
namespace Zalrevel.ScenarioFileLib {
  /// <summary>
  /// A category with optional IconId and Key attributes, a required DisplayName child and a list of
  /// ViewItems children.
  /// </summary>
  [LiquidTechnologies.Runtime.Net40.XmlObjectInfo(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.Sequence, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, "CategoryType", "http://www.zalrevel.com/Scenario", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_none, null, false)]
  public class CategoryType : XmlCommonBase {
    protected bool m_IsValidIconId;
    protected string m_IconId;
    protected bool m_IsValidKey;
    protected uint m_Key;
    protected TranslatableStringType m_DisplayName;
    protected XmlObjectCollection<ViewItemsType> m_ViewItemsCol;

    public CategoryType() {
      
      _elementName = "CategoryType";
      Init();
    }

    public CategoryType(string elementName) {
      
      _elementName = elementName;
      Init();
    }

    protected override void  Init() {
      Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
      
      m_IconId = "";
      m_IsValidIconId = false;
      m_Key = 0;
      m_IsValidKey = false;
      // DisplayName starts as a new child already named DisplayName, so the required element
      // exists on every new object.
      m_DisplayName = new TranslatableStringType("DisplayName");
      // The ViewItems list starts empty.
      m_ViewItemsCol = new XmlObjectCollection<ViewItemsType>("ViewItems", "", 0, -1, false);
    }

    /// <summary>
    /// The constructor's Init has already made a DisplayName. It is discarded and replaced by a
    /// clone of this object's, or left null if this object's is null. View items are cloned one by
    /// one, in order.
    /// </summary>
    public override object Clone() {
      CategoryType newClone = new CategoryType(_elementName);
      newClone.m_IconId = m_IconId;
      newClone.m_IsValidIconId = m_IsValidIconId;
      newClone.m_Key = m_Key;
      newClone.m_IsValidKey = m_IsValidKey;
      newClone.m_DisplayName = null;
      if (m_DisplayName != null)
        newClone.m_DisplayName = (TranslatableStringType)this.m_DisplayName.Clone();
      foreach (ViewItemsType viewItemsCol in m_ViewItemsCol)
        newClone.m_ViewItemsCol.Add((ViewItemsType)viewItemsCol.Clone());
      
      return newClone;
    }

    protected override string TargetNamespace {
      get {
        return "http://www.zalrevel.com/Scenario";
      }
    }

    
		/// <summary>
		/// Restriction indices restart for each class, so IconId uses 0 here.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("IconId", "", "IsValidIconId", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_string, null, global::LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
	public string IconId
	{
		get
		{
            if (m_IsValidIconId == false)
                throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property IconId is not valid. Set IconIdValid = true");
		    return m_IconId;
		} 

		set
		{
			// Check any restrictions for IconId
			base.CheckAttributeRestriction(0, value);
			// Setting pattern for IconId 
			value = WhitespaceUtils.Preserve(value);

			m_IsValidIconId = true;
			m_IconId = value;
			// Notify properties that IconId has been set
			base.NotifyPropertyChanged("IconId");

		} 
	}
	public bool IsValidIconId
	{
		get
		{
			return m_IsValidIconId;
		} 

		set
		{
			// Re-enabling leaves IconId empty, because the setter call runs before the flag is
			// overwritten.
			if(value != m_IsValidIconId)
			{
				// Clear the property
				  IconId = "";
				m_IsValidIconId = value;
			}
		} 
	}

		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("Key", "", "IsValidKey", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_unsignedInt, null, global::LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1")]
	public uint Key
	{
		get
		{
            if (m_IsValidKey == false)
                throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Key is not valid. Set KeyValid = true");
		    return m_Key;
		} 

		// Restriction index 1, the second attribute of this class.
		set
		{
			// Check any restrictions for Key
			base.CheckAttributeRestriction(1, value);

			m_IsValidKey = true;
			m_Key = value;
			// Notify properties that Key has been set
			base.NotifyPropertyChanged("Key");

		} 
	}
	public bool IsValidKey
	{
		get
		{
			return m_IsValidKey;
		} 

		set
		{
			// Key is reset to 0 before the flag takes the requested value.
			if(value != m_IsValidKey)
			{
				// Clear the property
				Key = 0;
				m_IsValidKey = value;
			}
		} 
	}

		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsMnd("DisplayName", "", global::LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, typeof(TranslatableStringType), false)]
		public TranslatableStringType DisplayName
		{
			get
			{
				return m_DisplayName;
			} 

		// The base null check runs before the field is written, so if it rejects the value the
		// previous DisplayName stays in place. An accepted child is renamed to DisplayName.
		set
		{
      // IsMandatory... Make sure the property is not null
      base.Throw_IfPropertyIsNull(value, "DisplayName");

			if(value != null)
			{
				// Set this element name to 'DisplayName'
				base.SetElementName(value, "DisplayName");
			}
			// Finally set the value
			m_DisplayName = value;
			// Notify properties that DisplayName has been set
			base.NotifyPropertyChanged("DisplayName");

		} 
	}

		/// <summary>
		/// Get-only. The list may be empty, and items are added directly to it.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsCol("ViewItems", "", global::LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element)]
		public XmlObjectCollection<ViewItemsType> ViewItemsCol
		{
			get
			{
				return m_ViewItemsCol;
			} 
		}


	public override string Namespace {
	  get { return "http://www.zalrevel.com/Scenario"; }
	}	
	
    public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase() {
      return this;
    }
  }
}
namespace Zalrevel.ScenarioFileLib {
  /// <summary>
  /// A container element whose only content is a list of CommentResponse children.
  /// </summary>
  [LiquidTechnologies.Runtime.Net40.XmlObjectInfo(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.Sequence, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, "CommentResponsesType", "http://www.zalrevel.com/Scenario", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_none, null, false)]
  public class CommentResponsesType : XmlCommonBase {
    protected XmlObjectCollection<CommentResponseType> m_CommentResponseCol;

    public CommentResponsesType() {
      
      _elementName = "CommentResponsesType";
      Init();
    }

    public CommentResponsesType(string elementName) {
      
      _elementName = elementName;
      Init();
    }

    protected override void  Init() {
      Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
      
      // Created fresh on every Init, so each instance and each clone owns its own list.
      m_CommentResponseCol = new XmlObjectCollection<CommentResponseType>("CommentResponse", "", 1, -1, false);
    }

    /// <summary>
    /// Adds a clone of each response, in order, to the new object's empty list, so the copy shares
    /// no items with the original.
    /// </summary>
    public override object Clone() {
      CommentResponsesType newClone = new CommentResponsesType(_elementName);
      foreach (CommentResponseType commentResponseCol in m_CommentResponseCol)
        newClone.m_CommentResponseCol.Add((CommentResponseType)commentResponseCol.Clone());
      
      return newClone;
    }

    protected override string TargetNamespace {
      get {
        return "http://www.zalrevel.com/Scenario";
      }
    }

    
		/// <summary>
		/// Read-only: callers change the contents of the collection rather than the reference.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsCol("CommentResponse", "", global::LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element)]
		public XmlObjectCollection<CommentResponseType> CommentResponseCol
		{
			get
			{
				return m_CommentResponseCol;
			} 
		}


	public override string Namespace {
	  get { return "http://www.zalrevel.com/Scenario"; }
	}	
	
    public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase() {
      return this;
    }
  }
}
