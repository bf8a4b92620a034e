/*
 * Maps the root ScenarioFile element of a scenario XML document onto typed properties, with the
 * LiquidTechnologies runtime attributes describing how each member serializes. Each attribute
 * keeps a value plus an IsValid flag, and its getter throws LtInvalidStateException while the flag
 * is false. Child elements are plain references where null means absent. Both constructors run
 * Init to set schema defaults, and Clone builds a fresh instance and then overwrites every field.
 * Setters run a restriction check by index before storing, and end with NotifyPropertyChanged.
 */
namespace Zalrevel.ScenarioFileLib
{
using LiquidTechnologies.Runtime.Net40;

/// <summary>
/// Declares the type as a sequence-based class bound to element "ScenarioFile" in the scenario
/// namespace, which must match TargetNamespace and Namespace below.
/// </summary>
[XmlObjectInfo( XmlObjectBase.XmlElementGroupType.Seq, XmlObjectBase.XmlElementType.Cls, "ScenarioFile", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]
public class ScenarioFile : Zalrevel.ScenarioFile.XmlCommonBase
{
public ScenarioFile() : base()
{
	_elementName = "ScenarioFile";
	Init();
}

/// <summary>
/// Lets the same type serve under another element name; Clone uses this overload so the copy keeps
/// the source's name.
/// </summary>
public ScenarioFile( string elementName) : base()
{
	_elementName = elementName;
	Init();
}

/// <summary>
/// Every construction also sets the static Registration.iRegistrationIndicator to 0, so creating
/// any ScenarioFile resets that shared value.
/// </summary>
protected override void Init()
{
	Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
	// Version, AutoPerfusionHandling, UsingStrictLegacyConversion, AutoAirwayHandling and
	// UseNewPulseLogic start valid with the defaults declared in their attributes ("4", "true",
	// "false"...).
	m_Version = 4u;
	m_IsValidVersion = true;
	m_MonitorLayout = "";
	// MonitorLayout has no default, so it starts invalid and its getter throws until a value is
	// assigned.
	m_IsValidMonitorLayout = false;
	m_AutoPerfusionHandling = true;
	m_IsValidAutoPerfusionHandling = true;
	m_UsingStrictLegacyConversion = false;
	m_IsValidUsingStrictLegacyConversion = true;
	m_AutoAirwayHandling = false;
	m_IsValidAutoAirwayHandling = true;
	m_UseNewPulseLogic = false;
	m_IsValidUseNewPulseLogic = true;
	// The required element has no validity flag and reads 0 until set.
	m_StartExecutionElementStorageId = 0u;
	// Null child elements are treated as absent.
	m_Handlers = null;
	m_EventViews = null;
	m_UserDefinedVariables = null;
	m_DesignerLayout = null;
	m_InitialEventValues = null;
}

/// <summary>
/// The constructor runs Init first, then every default it set is overwritten from this instance,
/// including the validity flags.
/// </summary>
public override object Clone()
{
	ScenarioFile outObj = new ScenarioFile( this._elementName);

	outObj.m_Version = this.m_Version;
	outObj.m_IsValidVersion = this.m_IsValidVersion;

	outObj.m_MonitorLayout = this.m_MonitorLayout;
	outObj.m_IsValidMonitorLayout = this.m_IsValidMonitorLayout;

	outObj.m_AutoPerfusionHandling = this.m_AutoPerfusionHandling;
	outObj.m_IsValidAutoPerfusionHandling = this.m_IsValidAutoPerfusionHandling;

	outObj.m_UsingStrictLegacyConversion = this.m_UsingStrictLegacyConversion;
	outObj.m_IsValidUsingStrictLegacyConversion = this.m_IsValidUsingStrictLegacyConversion;

	outObj.m_AutoAirwayHandling = this.m_AutoAirwayHandling;
	outObj.m_IsValidAutoAirwayHandling = this.m_IsValidAutoAirwayHandling;

	outObj.m_UseNewPulseLogic = this.m_UseNewPulseLogic;
	outObj.m_IsValidUseNewPulseLogic = this.m_IsValidUseNewPulseLogic;

	outObj.m_StartExecutionElementStorageId = this.m_StartExecutionElementStorageId;
	// Each child is set to null and then replaced by the source child's Clone result, cast back
	// from object; an absent child stays absent.
	outObj.m_Handlers = null;
	if( m_Handlers != null) outObj.m_Handlers = ( HandlersType)m_Handlers.Clone();
	outObj.m_EventViews = null;
	if( m_EventViews != null) outObj.m_EventViews = ( EventViewsType)m_EventViews.Clone();
	outObj.m_UserDefinedVariables = null;
	if( m_UserDefinedVariables != null) outObj.m_UserDefinedVariables = ( VariableDefinitionsType)m_UserDefinedVariables.Clone();
	outObj.m_DesignerLayout = null;
	if( m_DesignerLayout != null) outObj.m_DesignerLayout = ( ElementLayoutsType)m_DesignerLayout.Clone();
	outObj.m_InitialEventValues = null;
	if( m_InitialEventValues != null) outObj.m_InitialEventValues = ( InitialEventValuesType)m_InitialEventValues.Clone();

	return outObj;
}

/// <summary>
/// Same namespace string as the class attribute and Namespace; changing one without the others
/// would leave them disagreeing.
/// </summary>
protected override string TargetNamespace
{
get
{
	return "http://www.zalrevel.com/Scenario";
}
}

#region Attribute  property list
/// <summary type="uint" belongsTo="Schema" use="not specified" >
/// </summary>
[AttributeInfoPrimitive("Version", "", "IsValidVersion", Conversions.ConversionType.ui4, null, WhitespaceUtils.WhitespaceRule.Preserve, "4", "", "-1", "-1", "", "", "", "", "-1")]
public uint Version
{
	get
	{
		// A validity flag of false means the attribute is absent, so reading throws instead of
		// returning the backing default.
		if( m_IsValidVersion == false)
			throw new LtInvalidStateException("The Property Version is not valid. Set VersionValid = true");
		return m_Version;
	}
	set
	{
		// Index 0 is the first attribute in declaration order (Version 0 through UseNewPulseLogic
		// 5). The check runs before any field changes, so if it throws, the old value and flag
		// remain.
		CheckAttributeRestriction(0, value);
		m_IsValidVersion = true;
		m_Version = value;
		NotifyPropertyChanged("Version");
	}
}

public bool IsValidVersion
{
	get
	{
		return m_IsValidVersion;
	}
		// Setting true is accepted and does nothing; setting false throws because an attribute
		// with a default cannot be removed.
		set
		{
			if( value != true)
				throw new LtInvalidStateException("The Property Version has a a default value, and is an attribute, because of this it can not be removed from the schema");
		}
}

/// <summary type="string" belongsTo="Schema" use="optional" >
/// </summary>
[AttributeInfoPrimitive("MonitorLayout", "", "IsValidMonitorLayout", Conversions.ConversionType.token, null, WhitespaceUtils.WhitespaceRule.CollapseAndTrim, null, "", "-1", "-1", "", "", "", "", "-1")]
public string MonitorLayout
{
	get
	{
		if( m_IsValidMonitorLayout == false)
			throw new LtInvalidStateException("The Property MonitorLayout is not valid. Set MonitorLayoutValid = true");
		return m_MonitorLayout;
	}
	set
	{
		// The restriction is checked on the raw value, before whitespace is collapsed, and the
		// collapsed string is what gets stored.
		CheckAttributeRestriction(1, value);
		value = WhitespaceUtils.Collapse( value );
		m_IsValidMonitorLayout = true;
		m_MonitorLayout = value;
		NotifyPropertyChanged("MonitorLayout");
	}
}

public bool IsValidMonitorLayout
{
	get
	{
		return m_IsValidMonitorLayout;
	}
	// Acts only when the flag actually changes. It goes through the MonitorLayout setter, which
	// checks "", sets the flag true and notifies, then assigns the requested flag. Clearing a
	// valid layout leaves "" with flag false, so the getter throws. Enabling an invalid one leaves
	// "" with flag true.
	set
	{
		if( value != m_IsValidMonitorLayout)
		{
			MonitorLayout = "";
			m_IsValidMonitorLayout = value;
		}
	}
}

/// <summary type="bool" belongsTo="Schema" use="not specified" >
/// </summary>
[AttributeInfoPrimitive("AutoPerfusionHandling", "", "IsValidAutoPerfusionHandling", Conversions.ConversionType.boolean, null, WhitespaceUtils.WhitespaceRule.Preserve, "true", "", "-1", "-1", "", "", "", "", "-1")]
public bool AutoPerfusionHandling
{
	get
	{
		if( m_IsValidAutoPerfusionHandling == false)
			throw new LtInvalidStateException("The Property AutoPerfusionHandling is not valid. Set AutoPerfusionHandlingValid = true");
		return m_AutoPerfusionHandling;
	}
	set
	{
		// Index 2 in the attribute restriction list; the flag turns true on every successful set.
		CheckAttributeRestriction(2, value);
		m_IsValidAutoPerfusionHandling = true;
		m_AutoPerfusionHandling = value;
		NotifyPropertyChanged("AutoPerfusionHandling");
	}
}

public bool IsValidAutoPerfusionHandling
{
	get
	{
		return m_IsValidAutoPerfusionHandling;
	}
		// As with Version, only true is accepted, because the attribute has a default of "true".
		set
		{
			if( value != true)
				throw new LtInvalidStateException("The Property AutoPerfusionHandling has a a default value, and is an attribute, because of this it can not be removed from the schema");
		}
}

/// <summary type="bool" belongsTo="Schema" use="not specified" >
/// </summary>
[AttributeInfoPrimitive("UsingStrictLegacyConversion", "", "IsValidUsingStrictLegacyConversion", Conversions.ConversionType.boolean, null, WhitespaceUtils.WhitespaceRule.Preserve, "false", "", "-1", "-1", "", "", "", "", "-1")]
public bool UsingStrictLegacyConversion
{
	get
	{
		if( m_IsValidUsingStrictLegacyConversion == false)
			throw new LtInvalidStateException("The Property UsingStrictLegacyConversion is not valid. Set UsingStrictLegacyConversionValid = true");
		return m_UsingStrictLegacyConversion;
	}
	set
	{
		// Index 3; the value becomes valid as soon as it is assigned.
		CheckAttributeRestriction(3, value);
		m_IsValidUsingStrictLegacyConversion = true;
		m_UsingStrictLegacyConversion = value;
		NotifyPropertyChanged("UsingStrictLegacyConversion");
	}
}

public bool IsValidUsingStrictLegacyConversion
{
	get
	{
		return m_IsValidUsingStrictLegacyConversion;
	}
		set
		{
			if( value != true)
				throw new LtInvalidStateException("The Property UsingStrictLegacyConversion has a a default value, and is an attribute, because of this it can not be removed from the schema");
		}
}

/// <summary type="bool" belongsTo="Schema" use="not specified" >
/// </summary>
[AttributeInfoPrimitive("AutoAirwayHandling", "", "IsValidAutoAirwayHandling", Conversions.ConversionType.boolean, null, WhitespaceUtils.WhitespaceRule.Preserve, "false", "", "-1", "-1", "", "", "", "", "-1")]
public bool AutoAirwayHandling
{
	get
	{
		if( m_IsValidAutoAirwayHandling == false)
			throw new LtInvalidStateException("The Property AutoAirwayHandling is not valid. Set AutoAirwayHandlingValid = true");
		return m_AutoAirwayHandling;
	}
	set
	{
		// Index 4; follows the same check, validate, store, notify order as the other attributes.
		CheckAttributeRestriction(4, value);
		m_IsValidAutoAirwayHandling = true;
		m_AutoAirwayHandling = value;
		NotifyPropertyChanged("AutoAirwayHandling");
	}
}

public bool IsValidAutoAirwayHandling
{
	get
	{
		return m_IsValidAutoAirwayHandling;
	}
		set
		{
			if( value != true)
				throw new LtInvalidStateException("The Property AutoAirwayHandling has a a default value, and is an attribute, because of this it can not be removed from the schema");
		}
}

/// <summary type="bool" belongsTo="Schema" use="not specified" >
/// </summary>
[AttributeInfoPrimitive("UseNewPulseLogic", "", "IsValidUseNewPulseLogic", Conversions.ConversionType.boolean, null, WhitespaceUtils.WhitespaceRule.Preserve, "false", "", "-1", "-1", "", "", "", "", "-1")]
public bool UseNewPulseLogic
{
	get
	{
		if( m_IsValidUseNewPulseLogic == false)
			throw new LtInvalidStateException("The Property UseNewPulseLogic is not valid. Set UseNewPulseLogicValid = true");
		return m_UseNewPulseLogic;
	}
	set
	{
		// Index 5, the last attribute restriction.
		CheckAttributeRestriction(5, value);
		m_IsValidUseNewPulseLogic = true;
		m_UseNewPulseLogic = value;
		NotifyPropertyChanged("UseNewPulseLogic");
	}
}

public bool IsValidUseNewPulseLogic
{
	get
	{
		return m_IsValidUseNewPulseLogic;
	}
		set
		{
			if( value != true)
				throw new LtInvalidStateException("The Property UseNewPulseLogic has a a default value, and is an attribute, because of this it can not be removed from the schema");
		}
}

#endregion

#region Element property list
/// <summary type="uint" belongsTo="StartExecutionElementStorageId" use="required" >
/// </summary>
[ElementInfoSeqPrimMnd("StartExecutionElementStorageId", "", null, Conversions.ConversionType.ui4, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, "", "-1", "-1", "", "", "", "", "-1")]
public uint StartExecutionElementStorageId
{
	// There is no validity flag here, so the getter never throws and returns 0 when the value was
	// never set.
	get
	{
		return m_StartExecutionElementStorageId;
	}
	set
	{
		// Element restrictions have their own index series, so 0 here is separate from attribute
		// index 0.
		CheckElementRestriction(0, value);
		m_StartExecutionElementStorageId = value;
		NotifyPropertyChanged("StartExecutionElementStorageId");
	}
}

/// <summary type="HandlersType" belongsTo="Handlers" use="optional" >
/// </summary>
[ElementInfoSeqClsOpt("Handlers", "", XmlElementType.Cls, typeof(HandlersType))]
public HandlersType Handlers
{
	get
	{
		return m_Handlers;
	}
	
	set
	{	
		// Assigning null removes the optional element. Otherwise SetElementName gives the object
		// the element name "Handlers", so it serializes under that name whatever it had before.
		// The same object is stored, not a copy.
		if( value == null)
			m_Handlers = null;
		else
		{
			SetElementName( value, "Handlers");		
			m_Handlers = value;
		}
		NotifyPropertyChanged("Handlers");
	}
}

/// <summary type="EventViewsType" belongsTo="EventViews" use="optional" >
/// </summary>
[ElementInfoSeqClsOpt("EventViews", "", XmlElementType.Cls, typeof(EventViewsType))]
public EventViewsType EventViews
{
	get
	{
		return m_EventViews;
	}
	
	set
	{	
		// Same null-removes rule; a non-null value is renamed "EventViews" before being stored by
		// reference.
		if( value == null)
			m_EventViews = null;
		else
		{
			SetElementName( value, "EventViews");		
			m_EventViews = value;
		}
		NotifyPropertyChanged("EventViews");
	}
}

/// <summary type="VariableDefinitionsType" belongsTo="UserDefinedVariables" use="optional" >
/// </summary>
[ElementInfoSeqClsOpt("UserDefinedVariables", "", XmlElementType.Cls, typeof(VariableDefinitionsType))]
public VariableDefinitionsType UserDefinedVariables
{
	get
	{
		return m_UserDefinedVariables;
	}
	
	set
	{	
		// A non-null value is renamed "UserDefinedVariables" even though its type is
		// VariableDefinitionsType.
		if( value == null)
			m_UserDefinedVariables = null;
		else
		{
			SetElementName( value, "UserDefinedVariables");		
			m_UserDefinedVariables = value;
		}
		NotifyPropertyChanged("UserDefinedVariables");
	}
}

/// <summary type="ElementLayoutsType" belongsTo="DesignerLayout" use="optional" >
/// </summary>
[ElementInfoSeqClsOpt("DesignerLayout", "", XmlElementType.Cls, typeof(ElementLayoutsType))]
public ElementLayoutsType DesignerLayout
{
	get
	{
		return m_DesignerLayout;
	}
	
	set
	{	
		// A non-null value is renamed "DesignerLayout", the element name for this
		// ElementLayoutsType slot.
		if( value == null)
			m_DesignerLayout = null;
		else
		{
			SetElementName( value, "DesignerLayout");		
			m_DesignerLayout = value;
		}
		NotifyPropertyChanged("DesignerLayout");
	}
}

/// <summary type="InitialEventValuesType" belongsTo="InitialEventValues" use="optional" >
/// </summary>
[ElementInfoSeqClsOpt("InitialEventValues", "", XmlElementType.Cls, typeof(InitialEventValuesType))]
public InitialEventValuesType InitialEventValues
{
	get
	{
		return m_InitialEventValues;
	}
	
	set
	{	
		// A non-null value is renamed "InitialEventValues" before storage; null clears the
		// element.
		if( value == null)
			m_InitialEventValues = null;
		else
		{
			SetElementName( value, "InitialEventValues");		
			m_InitialEventValues = value;
		}
		NotifyPropertyChanged("InitialEventValues");
	}
}

#endregion

#region Base Properties
/// <summary>
/// Must match the namespace in the class attribute and TargetNamespace.
/// </summary>
public override string Namespace { get { return  "http://www.zalrevel.com/Scenario"; } }
/// <summary>
/// Returns this same instance as its XmlObjectBase.
/// </summary>
public override XmlObjectBase GetBase() {return this;}
#endregion
#region Attribute backing variables
/// <summary>
/// Each attribute has a flag and value pair; the flag decides whether the getter returns the value
/// or throws.
/// </summary>
protected bool m_IsValidVersion;		//@attribute
protected uint m_Version;		//@attribute
protected bool m_IsValidMonitorLayout;		//@attribute
/// <summary>
/// Holds the collapsed token string, or "" when absent or cleared.
/// </summary>
protected string m_MonitorLayout;		//@attribute
protected bool m_IsValidAutoPerfusionHandling;		//@attribute
protected bool m_AutoPerfusionHandling;		//@attribute
protected bool m_IsValidUsingStrictLegacyConversion;		//@attribute
protected bool m_UsingStrictLegacyConversion;		//@attribute
protected bool m_IsValidAutoAirwayHandling;		//@attribute
protected bool m_AutoAirwayHandling;		//@attribute
protected bool m_IsValidUseNewPulseLogic;		//@attribute
protected bool m_UseNewPulseLogic;		//@attribute 
#endregion
#region Element backing variables
		//@element
protected uint m_StartExecutionElementStorageId;
		//@element, array=False
protected HandlersType m_Handlers;
		//@element, array=False
protected EventViewsType m_EventViews;
		//@element, array=False
protected VariableDefinitionsType m_UserDefinedVariables;
		//@element, array=False
protected ElementLayoutsType m_DesignerLayout;
		//@element, array=False
protected InitialEventValuesType m_InitialEventValues; 
#endregion
 }
}
