/*
 * Holds one value event of a scenario document as an XML-bound object: an Id, seven optional
 * attributes and five optional child elements, each read and written through a property. Every
 * optional attribute except AllowReportWithoutValue is a pair of a value field and an IsValid
 * flag. The getter throws until the flag is set, and assigning a value turns the flag on. Child
 * elements are plain references where null means the element is absent, and assigning one renames
 * it to its XML element name through SetElementName. Both constructors call Init to put every
 * field into its absent state, Clone builds a new instance that way before copying state across,
 * and every property setter ends with NotifyPropertyChanged for the property it changed.
 */
using System;

namespace Zalrevel.ScenarioFileLib
{
	/// <summary>
	/// Class that represents a value event that can be modified by an instructor and sent to the simulator
	/// </summary>
	[LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.SequenceElement, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.ComplexElement, "ValueEventType", "http://www.zalrevel.com/Scenario", true, true, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.unknown, null, false)]
	public class ValueEventType : Zalrevel.ScenarioFile.XmlCommonBase, IValueEventType, IEventType, IViewItemType, LiquidTechnologies.Runtime.Net40.XmlObjectInterface, System.ICloneable { 
	/// <summary>
	/// Id has no validity flag, so it is always readable and starts as an empty string after Init.
	/// </summary>
	protected string m_Id;
	/// <summary>
	/// Each m_IsValid flag says whether the matching attribute is present; while it is false the
	/// value field is ignored and the matching getter throws LtInvalidStateException.
	/// </summary>
	protected bool m_IsValidAlias;
	protected string m_Alias;
	protected bool m_IsValidLang;
	protected string m_Lang;
	protected bool m_IsValidDescription;
	protected string m_Description;
	protected bool m_IsValidKey;
	/// <summary>
	/// Key is unsigned, matching its nonNegativeInteger conversion, so a negative key cannot be
	/// stored.
	/// </summary>
	protected uint m_Key;
	/// <summary>
	/// Child element fields have no flag: null stands for an absent element.
	/// </summary>
	protected KeywordsType m_Keywords;
	protected RolesType m_Roles;
	protected InstructorPropertiesType m_InstructorProperties;
	protected TranslatableStringType m_LogMessage;
	protected bool m_IsValidFilterTag;
	protected string m_FilterTag;
	protected bool m_IsValidAllowReportWithoutValue;
	protected bool m_AllowReportWithoutValue;
	protected bool m_IsValidUnit;
	protected string m_Unit;
	protected UnsetEventType m_UnsetEvent;


	/// <summary>
	/// Default constructor
	/// </summary>
	public ValueEventType()
	{
		// The default element name matches the type name; Clone instead passes the source
		// instance's own name to the other constructor.
		_elementName = "ValueEventType";
		Init();
	}


	/// <summary>
	/// Constructor that allows XML element name to be set
	/// </summary>
	/// <param name="elementName">Sets XML Element name</param>
	public ValueEventType(string elementName)
	{
		_elementName = elementName;
		Init();
	}

	protected override void Init()
	{
		// Sets a shared registration indicator on every construction, before any field of this
		// instance is reset.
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
		// AllowReportWithoutValue is the one attribute with a schema default, so Init parses that
		// default text, giving false, and marks it valid at once; after construction it reads
		// false without ever being set.
		m_AllowReportWithoutValue = LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.collapse);
		m_IsValidAllowReportWithoutValue = true;
		m_Unit = "";
		m_IsValidUnit = false;
		m_UnsetEvent = null;
	}

	/// <summary>
	/// Returns a clone of the instance
	/// </summary>
	/// <returns>Cloned instance</returns>
	public override object Clone()
	{
		// Built with the source's element name, so the copy keeps it; the constructor's Init runs
		// first and every field is then overwritten below.
		ValueEventType m = new ValueEventType(_elementName);
		m.m_Id = m_Id;
		m.m_Alias = m_Alias;
		m.m_IsValidAlias = m_IsValidAlias;
		m.m_Lang = m_Lang;
		m.m_IsValidLang = m_IsValidLang;
		m.m_Description = m_Description;
		m.m_IsValidDescription = m_IsValidDescription;
		m.m_Key = m_Key;
		m.m_IsValidKey = m_IsValidKey;
		m.m_Keywords = null;
		// Each non-null child element goes through its own Clone instead of being assigned
		// directly; a null child stays null in the copy.
		if(m_Keywords != null) m.m_Keywords = (KeywordsType) m_Keywords.Clone();
		m.m_Roles = null;
		if(m_Roles != null) m.m_Roles = (RolesType) m_Roles.Clone();
		m.m_InstructorProperties = null;
		if(m_InstructorProperties != null) m.m_InstructorProperties = (InstructorPropertiesType) m_InstructorProperties.Clone();
		m.m_LogMessage = null;
		if(m_LogMessage != null) m.m_LogMessage = (TranslatableStringType) m_LogMessage.Clone();
		m.m_FilterTag = m_FilterTag;
		m.m_IsValidFilterTag = m_IsValidFilterTag;
		m.m_AllowReportWithoutValue = m_AllowReportWithoutValue;
		m.m_IsValidAllowReportWithoutValue = m_IsValidAllowReportWithoutValue;
		m.m_Unit = m_Unit;
		m.m_IsValidUnit = m_IsValidUnit;
		m.m_UnsetEvent = null;
		if(m_UnsetEvent != null) m.m_UnsetEvent = (UnsetEventType) m_UnsetEvent.Clone();
		return m;
	}


	/// <summary>
	/// TargetNamespace and Namespace both return the same fixed scenario namespace, whatever way
	/// the instance was read or created.
	/// </summary>
	protected override string TargetNamespace
	{
		get {
			return "http://www.zalrevel.com/Scenario";
		}
	}

	/// <summary>
	/// A simulator ID for the event
	/// </summary>
	[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Id", "http://www.zalrevel.com/Scenario", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.token, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
	public string Id { 
		get { 
		return m_Id; 
		} 
		set {
			// Id normalizes whitespace before the restriction check, so the check sees the
			// processed value; the optional attributes below run the check on the value as passed
			// in, then normalize it.
			value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
			// Each attribute setter passes its own index to CheckAttributeRestriction, 0 for Id
			// through 7 for Unit, in declaration order.
			CheckAttributeRestriction(0, value);
			m_Id = value;
			NotifyPropertyChanged("Id");
		}
	}

	/// <summary>
	/// Alias ID
	/// </summary>
	[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Alias", "", "IsValidAlias", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.token, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
	public string Alias { 
		get { 
			// Reading an absent Alias throws rather than returning the empty string held in the
			// field.
			if (!m_IsValidAlias) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Alias is not valid. Set AliasValid = true");
		return m_Alias; 
		} 
		set {
			CheckAttributeRestriction(1, value);
			value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
			// Assigning any value, including an empty string, makes the attribute present.
			m_IsValidAlias = true;
			m_Alias = value;
			NotifyPropertyChanged("Alias");
		}
	}
	public bool IsValidAlias
	{
	  get { return m_IsValidAlias; }
	  set {
		  // Only a change of state does anything; setting the flag to its current value leaves the
		  // stored value alone.
		  if (!(value == m_IsValidAlias))
		  {
				// Going through the Alias property clears the value and raises a change
				// notification for Alias. It also sets the flag to true, which is why the
				// requested state is written to the flag afterwards. Example: with the flag true,
				// setting false gives value "" and flag false; with the flag false, setting true
				// gives value "" and flag true, so the getter now returns an empty string.
				Alias = "";
				m_IsValidAlias = value;
		  }
		}
	}

	/// <summary>
	/// Simulator Language setting (&apos;en&apos; is english for example)
	/// </summary>
	[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Lang", "", "IsValidLang", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.token, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
	public string Lang { 
		get { 
			if (!m_IsValidLang) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Lang is not valid. Set LangValid = true");
		return m_Lang; 
		} 
		set {
			CheckAttributeRestriction(2, value);
			value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
			m_IsValidLang = true;
			m_Lang = value;
			NotifyPropertyChanged("Lang");
		}
	}
	public bool IsValidLang
	{
	  get { return m_IsValidLang; }
	  set {
		  if (!(value == m_IsValidLang))
		  {
				// Same reset pattern as IsValidAlias: the Lang setter clears the value and turns
				// the flag on, then the requested state is applied.
				Lang = "";
				m_IsValidLang = value;
		  }
		}
	}

	/// <summary>
	/// An English description of the event within the simulator
	/// </summary>
	[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Description", "", "IsValidDescription", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.token, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
	public string Description { 
		get { 
			if (!m_IsValidDescription) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
		return m_Description; 
		} 
		set {
			CheckAttributeRestriction(3, value);
			value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
			m_IsValidDescription = true;
			m_Description = value;
			NotifyPropertyChanged("Description");
		}
	}
	public bool IsValidDescription
	{
	  get { return m_IsValidDescription; }
	  set {
		  if (!(value == m_IsValidDescription))
		  {
				Description = "";
				m_IsValidDescription = value;
		  }
		}
	}

	/// <summary>
	/// Key skips the whitespace step because it is numeric; its value is checked with index 4
	/// before it is stored.
	/// </summary>
	[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Key", "", "IsValidKey", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.nonNegativeInteger, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.collapse, null, "", "-1", "-1", "", "", "", "", "-1")]
	public uint Key { 
		get { 
			if (!m_IsValidKey) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Key is not valid. Set KeyValid = true");
		return m_Key; 
		} 
		set {
			CheckAttributeRestriction(4, value);
			m_IsValidKey = true;
			m_Key = value;
			NotifyPropertyChanged("Key");
		}
	}
	public bool IsValidKey
	{
	  get { return m_IsValidKey; }
	  set {
		  if (!(value == m_IsValidKey))
		  {
				// Turning the flag on or off resets Key to 0, so after being re-enabled it reads 0
				// rather than any earlier key.
				Key = 0;
				m_IsValidKey = value;
		  }
		}
	}

	/// <summary>
	/// A list of keywords used to categorize the LifeCycleEvents which can be monitored and triggered by an instructor
	/// </summary>
	 	[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("Keywords", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.ComplexElement, typeof(KeywordsType))]
	public KeywordsType Keywords { 
		get { 
		return m_Keywords; 
		} 
		set {
		  // Assigning null removes the element; the change notification below still fires in that
		  // case.
		  if (value == null) m_Keywords = null;
		  else{
		      // The passed object itself is renamed to Keywords before being stored, so an object
		      // taken from elsewhere takes on this element name.
		      SetElementName(value, "Keywords");
		      m_Keywords = value;
		  }
		  NotifyPropertyChanged("Keywords");
		}
	}

	/// <summary>
	/// A list of roles used by classification system to determine which instructors can view the configured LifeCycleEvent events
	/// </summary>
	 	[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("Roles", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.ComplexElement, typeof(RolesType))]
	public RolesType Roles { 
		get { 
		return m_Roles; 
		} 
		set {
		  if (value == null) m_Roles = null;
		  else{
		      SetElementName(value, "Roles");
		      m_Roles = value;
		  }
		  NotifyPropertyChanged("Roles");
		}
	}

	/// <summary>
	/// A list of properties used to configure how a specific event type will be displayed within the MetiView
	/// </summary>
	 	[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("InstructorProperties", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.ComplexElement, typeof(InstructorPropertiesType))]
	public InstructorPropertiesType InstructorProperties { 
		get { 
		return m_InstructorProperties; 
		} 
		set {
		  // Same pattern as Keywords: null removes the element, and otherwise the object is
		  // renamed to InstructorProperties and then stored.
		  if (value == null) m_InstructorProperties = null;
		  else{
		      SetElementName(value, "InstructorProperties");
		      m_InstructorProperties = value;
		  }
		  NotifyPropertyChanged("InstructorProperties");
		}
	}

	/// <summary>
	/// Determines if this EventType should be logged by the Event Logger
	/// </summary>
	 	[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("LogMessage", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.ComplexElement, typeof(TranslatableStringType))]
	public TranslatableStringType LogMessage { 
		get { 
		return m_LogMessage; 
		} 
		set {
		  if (value == null) m_LogMessage = null;
		  else{
		      SetElementName(value, "LogMessage");
		      m_LogMessage = value;
		  }
		  NotifyPropertyChanged("LogMessage");
		}
	}

	/// <summary>
	/// Used to build custom workspaces inside EDGE for specific sub-groups of instructors
	/// </summary>
	[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("FilterTag", "", "IsValidFilterTag", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.token, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
	public string FilterTag { 
		get { 
			if (!m_IsValidFilterTag) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property FilterTag is not valid. Set FilterTagValid = true");
		return m_FilterTag; 
		} 
		set {
			CheckAttributeRestriction(5, value);
			value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
			m_IsValidFilterTag = true;
			m_FilterTag = value;
			NotifyPropertyChanged("FilterTag");
		}
	}
	public bool IsValidFilterTag
	{
	  get { return m_IsValidFilterTag; }
	  set {
		  if (!(value == m_IsValidFilterTag))
		  {
				FilterTag = "";
				m_IsValidFilterTag = value;
		  }
		}
	}

	/// <summary>
	/// Are the recorders allowed to report this event while the value is not set
	/// </summary>
	[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("AllowReportWithoutValue", "", "IsValidAllowReportWithoutValue", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.boolean, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.collapse, @"false", "", "-1", "-1", "", "", "", "", "-1")]
	public bool AllowReportWithoutValue { 
		get { 
			// Init sets this flag true and no member in this class clears it, so for instances
			// built by these constructors this check does not fire.
			if (!m_IsValidAllowReportWithoutValue) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property AllowReportWithoutValue is not valid. Set AllowReportWithoutValueValid = true");
		return m_AllowReportWithoutValue; 
		} 
		set {
			// No whitespace step here because the value is a bool; it is checked with index 6
			// before it is stored.
			CheckAttributeRestriction(6, value);
			m_IsValidAllowReportWithoutValue = true;
			m_AllowReportWithoutValue = value;
			NotifyPropertyChanged("AllowReportWithoutValue");
		}
	}
	public bool IsValidAllowReportWithoutValue
	{
	  get { return m_IsValidAllowReportWithoutValue; }
	  set {
		  // The flag cannot be cleared because the attribute has a default; passing false throws,
		  // and passing true changes nothing since the flag is already true.
		  if (!value)
		  throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property AllowReportWithoutValue has a a default value, and is an attribute, because of this it can not be removed from the schema");
		}
	}

	/// <summary>
	/// Determines what is shown in brackets after the value of the instrument in MetiViews (for example &apos;%&apos;,&apos;mmHg&apos;,&apos;L/min&apos;,&apos;C&apos;, etc.)
	/// </summary>
	[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Unit", "", "IsValidUnit", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.token, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
	public string Unit { 
		get { 
			if (!m_IsValidUnit) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Unit is not valid. Set UnitValid = true");
		return m_Unit; 
		} 
		set {
			CheckAttributeRestriction(7, value);
			value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
			m_IsValidUnit = true;
			m_Unit = value;
			NotifyPropertyChanged("Unit");
		}
	}
	public bool IsValidUnit
	{
	  get { return m_IsValidUnit; }
	  set {
		  // Like the other flag setters, a state change clears Unit through its setter and then
		  // applies the requested flag.
		  if (!(value == m_IsValidUnit))
		  {
				Unit = "";
				m_IsValidUnit = value;
		  }
		}
	}

	/// <summary>
	/// Specific value for this event type that can be used when the event duration expires
	/// </summary>
	 	[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("UnsetEvent", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.ComplexElement, typeof(UnsetEventType))]
	public UnsetEventType UnsetEvent { 
		get { 
		return m_UnsetEvent; 
		} 
		set {
		  // UnsetEvent follows the same pattern as the other child elements: null removes it, and
		  // otherwise it is renamed to UnsetEvent before being stored.
		  if (value == null) m_UnsetEvent = null;
		  else{
		      SetElementName(value, "UnsetEvent");
		      m_UnsetEvent = value;
		  }
		  NotifyPropertyChanged("UnsetEvent");
		}
	}
	/// <summary>
	/// Gets Namespace for the instance based on xml reading or if instance is created
	/// </summary>
	public override string Namespace
	{
		get {
			return "http://www.zalrevel.com/Scenario";
		}
	}

     /// <summary>
     /// Returns this same instance typed as XmlObjectBase, not a new object.
     /// </summary>
     public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
     {
        return (LiquidTechnologies.Runtime.Net40.XmlObjectBase)this;
     }
}
}
