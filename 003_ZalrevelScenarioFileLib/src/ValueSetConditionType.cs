/*
 * Holds one value-set condition from a scenario XML document as a mutable object, which the
 * LiquidTechnologies runtime maps to and from XML using the attributes on the class and its
 * properties. Both constructors set the element name and then run Init, which puts every field at
 * its schema default. Clone builds a fresh instance the same way, copies the values over and
 * clones the two child elements. Most scalar attributes pair a value field with an m_IsValid flag:
 * the getter throws LtInvalidStateException while the flag is false, and any write through the
 * setter sets it true. Each setter ends with NotifyPropertyChanged and the property name, so
 * listeners hear of a change only after the new value is stored.
 */
using System;
using Zalrevel.ScenarioFile;

namespace Zalrevel.ScenarioFileLib
{

  [LiquidTechnologies.Runtime.Net40.XmlObjectInfo(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.SequenceEl, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.ClassElement, "ValueSetConditionType", "http://www.zalrevel.com/Scenario", true, true, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.NoConversion, null, false)]
  public class ValueSetConditionType : XmlCommonBase, ISimpleConditionType
  {
    protected Enumerations.TransitionEnum m_Transition;
    /// <summary>
    /// Each validity flag marks whether its paired attribute is present. Init sets all of them true
    /// except m_IsValidTimerId.
    /// </summary>
    protected bool m_IsValidTransition;
    protected bool m_IsValidNextExecutionElementStorageId;
    protected UInt32 m_NextExecutionElementStorageId;
    protected TranslatableStringType m_Description;
    protected ResponseGroupType m_Response;
    /// <summary>
    /// m_IdToTest, m_TrueWhen and m_StringValue have no flag. They are always present, start as the
    /// empty string or WHEN_TRUE, and their getters never throw.
    /// </summary>
    protected string m_IdToTest;
    protected Enumerations.TrueWhenEnum m_TrueWhen;
    protected bool m_IsValidMustBeTrueFor_Seconds;
    protected UInt32 m_MustBeTrueFor_Seconds;
    protected bool m_IsValidTimeout_Seconds;
    protected UInt32 m_Timeout_Seconds;
    protected Enumerations.TimeoutEnum m_TypeOfTimeout;
    protected bool m_IsValidTypeOfTimeout;
    protected bool m_IsValidTimerId;
    protected string m_TimerId;
    protected string m_StringValue;
    protected bool m_IsValidTestIfContains;
    protected bool m_TestIfContains;
    protected Enumerations.ConditionOperatorEnum m_TestOperator;
    protected bool m_IsValidTestOperator;

    public ValueSetConditionType() : base() 
    {
      _elementName = "ValueSetConditionType";
      Init();
    }

    /// <summary>
    /// Lets a parent serialize this type under an element name other than the type name. As in the
    /// default constructor, Init runs only after the name is set.
    /// </summary>
    public ValueSetConditionType(string elementName) : base() 
    {
      _elementName = elementName;
      Init();
    }

    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      m_Transition = Enumerations.TransitionEnum.NONE;
      m_IsValidTransition = true;
      // ui4FromString on "0" with whitespace collapse yields the unsigned 32-bit value 0, the
      // schema default for this attribute. MustBeTrueFor_Seconds and Timeout_Seconds use the same
      // default.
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
      // TimerId is the only optional attribute here that starts absent. Reading TimerId on a new
      // object throws until it is assigned or IsValidTimerId is set true.
      m_IsValidTimerId = false;
      m_StringValue = "";
      // booleanFromString on "true" gives true, so TestIfContains defaults to true and is marked
      // present.
      m_TestIfContains = LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("true", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse);
      m_IsValidTestIfContains = true;
      m_TestOperator = Enumerations.ConditionOperatorEnum.EQUAL;
      m_IsValidTestOperator = true;
    }

    public override object Clone()
    {
       // The element-name constructor runs Init first, so every field below overwrites an Init
       // default. A field added to the class must also be copied here, or the clone keeps its Init
       // value.
       ValueSetConditionType c = new ValueSetConditionType(_elementName);
       c.m_Transition = m_Transition;
       c.m_IsValidTransition = m_IsValidTransition;
       c.m_NextExecutionElementStorageId = m_NextExecutionElementStorageId;
       c.m_IsValidNextExecutionElementStorageId = m_IsValidNextExecutionElementStorageId;
       // Child elements are cloned rather than shared, so editing the clone's Description or
       // Response leaves this object's children untouched. A null child stays null.
       c.m_Description = null;
       if (m_Description != null) c.m_Description = (TranslatableStringType)m_Description.Clone();
       c.m_Response = null;
       if (m_Response != null) c.m_Response = (ResponseGroupType)m_Response.Clone();
       // Strings are immutable in .NET, so assigning the reference keeps the two objects
       // independent.
       c.m_IdToTest = m_IdToTest;
       c.m_TrueWhen = m_TrueWhen;
       c.m_MustBeTrueFor_Seconds = m_MustBeTrueFor_Seconds;
       c.m_IsValidMustBeTrueFor_Seconds = m_IsValidMustBeTrueFor_Seconds;
       c.m_Timeout_Seconds = m_Timeout_Seconds;
       c.m_IsValidTimeout_Seconds = m_IsValidTimeout_Seconds;
       c.m_TypeOfTimeout = m_TypeOfTimeout;
       c.m_IsValidTypeOfTimeout = m_IsValidTypeOfTimeout;
       c.m_TimerId = m_TimerId;
       c.m_IsValidTimerId = m_IsValidTimerId;
       c.m_StringValue = m_StringValue;
       c.m_TestIfContains = m_TestIfContains;
       c.m_IsValidTestIfContains = m_IsValidTestIfContains;
       c.m_TestOperator = m_TestOperator;
       c.m_IsValidTestOperator = m_IsValidTestOperator;
       return c;
    }

    protected override string TargetNamespace
    { get { return "http://www.zalrevel.com/Scenario";}}

    [LiquidTechnologies.Runtime.Net40.AttributeInfoEnum("Transition", "", "IsValidTransition", typeof(Enumerations), "TransitionEnumFromString", "TransitionEnumToString", "NONE")]
    public Enumerations.TransitionEnum Transition 
    {
      get 
      {
        // While the attribute is absent, reading it throws instead of returning the stale
        // m_Transition. Check IsValidTransition first when the attribute may be missing.
        if (!m_IsValidTransition) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Transition is not valid. Set TransitionValid = true");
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
        // Only a change of flag does anything. Either way, NONE is first assigned through the
        // Transition setter, which marks the value present and raises a notification; then the
        // flag is overwritten. For example, setting false on a present Transition leaves
        // m_Transition at NONE and the getter throwing. Setting true on an absent one makes it
        // present with NONE.
        if (value != m_IsValidTransition)
        {
          Transition = Enumerations.TransitionEnum.NONE;
          m_IsValidTransition = value;
        }
      }
    }


    [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("NextExecutionElementStorageId", "", "IsValidNextExecutionElementStorageId", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.UInt32, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1")]
    public System.UInt32 NextExecutionElementStorageId 
    {
      // Through this class's members the flag cannot become false after Init sets it, because
      // IsValidNextExecutionElementStorageId accepts only true.
      get 
      {   if (!m_IsValidNextExecutionElementStorageId) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property NextExecutionElementStorageId is not valid. Set NextExecutionElementStorageIdValid = true");
        return m_NextExecutionElementStorageId;
      }
      set 
      {
        // The restriction index 1 matches this attribute's place in declaration order, counting
        // Transition as 0. The other attribute setters follow the same pattern: 2 for IdToTest up
        // to 9 for TestIfContains. The check runs before any field is written.
        CheckAttributeRestriction(1, value);
        m_IsValidNextExecutionElementStorageId = true;
        m_NextExecutionElementStorageId = value;
        NotifyPropertyChanged("NextExecutionElementStorageId");
      }
    }

    /// <summary>
    /// Setting true is accepted and changes nothing. Setting false throws, because this attribute
    /// has a schema default and cannot be removed. MustBeTrueFor_Seconds, Timeout_Seconds and
    /// TestIfContains follow the same rule.
    /// </summary>
    public bool IsValidNextExecutionElementStorageId { get { return m_IsValidNextExecutionElementStorageId; } set { if (!value) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property NextExecutionElementStorageId has a a default value, and is an attribute, because of this it can not be removed from the schema"); }}

    [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOpt("Description", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.ClassElement, typeof(TranslatableStringType))]   public TranslatableStringType Description
    {
      get { return m_Description; }
      set 
      { 
		    // Assigning null removes the optional child. A non-null object is passed to
		    // SetElementName with "Description" and then stored by reference, not copied, so later
		    // edits to it show up here.
		    if (value == null) m_Description = null;
        else
        {
          SetElementName(value, "Description");
          m_Description = value;
        }
        NotifyPropertyChanged("Description");
      }
    }

    [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOpt("Response", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.ClassElement, typeof(ResponseGroupType))]   public ResponseGroupType Response
    {
      get { return m_Response; }
      set 
      { 
		    // Same pattern as Description, with the element name "Response".
		    if (value == null) m_Response = null;
        else
        {
          SetElementName(value, "Response");
          m_Response = value;
        }
        NotifyPropertyChanged("Response");
      }
    }

    [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("IdToTest", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
    public string IdToTest 
    {
      get {return m_IdToTest; }
      set 
      {
        // The whitespace rule is applied before the restriction check, so the check sees the
        // preserved value. StringValue does the same, while TimerId checks first.
        value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
        CheckAttributeRestriction(2, value);
        m_IdToTest = value;
        NotifyPropertyChanged("IdToTest");
      }
    }

    [LiquidTechnologies.Runtime.Net40.AttributeInfoEnum("TrueWhen", "", typeof(Enumerations), "TrueWhenEnumFromString", "TrueWhenEnumToString", null)]
    public Enumerations.TrueWhenEnum TrueWhen 
    {
      // TrueWhen has no validity flag, so it is always readable; Init starts it at WHEN_TRUE.
      get {return m_TrueWhen; }
      set 
      {
        
        m_TrueWhen = value;
        NotifyPropertyChanged("TrueWhen");
      }
    }

    [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("MustBeTrueFor_Seconds", "", "IsValidMustBeTrueFor_Seconds", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.UInt32, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1")]
    public System.UInt32 MustBeTrueFor_Seconds 
    {
      get 
      {   if (!m_IsValidMustBeTrueFor_Seconds) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property MustBeTrueFor_Seconds is not valid. Set MustBeTrueFor_SecondsValid = true");
        return m_MustBeTrueFor_Seconds;
      }
      set 
      {
        CheckAttributeRestriction(4, value);
        m_IsValidMustBeTrueFor_Seconds = true;
        m_MustBeTrueFor_Seconds = value;
        NotifyPropertyChanged("MustBeTrueFor_Seconds");
      }
    }

    public bool IsValidMustBeTrueFor_Seconds { get { return m_IsValidMustBeTrueFor_Seconds; } set { if (!value) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property MustBeTrueFor_Seconds has a a default value, and is an attribute, because of this it can not be removed from the schema"); }}

    [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("Timeout_Seconds", "", "IsValidTimeout_Seconds", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.UInt32, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1")]
    public System.UInt32 Timeout_Seconds 
    {
      get 
      {   if (!m_IsValidTimeout_Seconds) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Timeout_Seconds is not valid. Set Timeout_SecondsValid = true");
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

    public bool IsValidTimeout_Seconds { get { return m_IsValidTimeout_Seconds; } set { if (!value) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Timeout_Seconds has a a default value, and is an attribute, because of this it can not be removed from the schema"); }}

    [LiquidTechnologies.Runtime.Net40.AttributeInfoEnum("TypeOfTimeout", "", "IsValidTypeOfTimeout", typeof(Enumerations), "TimeoutEnumFromString", "TimeoutEnumToString", "NONE")]
    public Enumerations.TimeoutEnum TypeOfTimeout 
    {
      get 
      {
        // Same present/absent rule as Transition. Init starts it present with TimeoutEnum.NONE.
        if (!m_IsValidTypeOfTimeout) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property TypeOfTimeout is not valid. Set TypeOfTimeoutValid = true");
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
        // Same toggling as IsValidTransition: TimeoutEnum.NONE is written through the setter
        // before the flag takes its new value.
        if (value != m_IsValidTypeOfTimeout)
        {
          TypeOfTimeout = Enumerations.TimeoutEnum.NONE;
          m_IsValidTypeOfTimeout = value;
        }
      }
    }


    [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("TimerId", "", "IsValidTimerId", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
    public string TimerId 
    {
      get 
      {
        if (!m_IsValidTimerId) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property TimerId is not valid. Set TimerIdValid = true");
        return m_TimerId;
      }
      set 
      {
        // The restriction check sees the raw value, before WhitespaceUtils.Preserve is applied.
        // This is the reverse of the order in IdToTest and StringValue.
        CheckAttributeRestriction(7, value);
        value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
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
        // Toggling writes "" through the TimerId setter, so the empty string also goes through
        // CheckAttributeRestriction(7, ...) and raises a notification before the flag takes its
        // new value.
        if (value != m_IsValidTimerId)
        {
          TimerId = "";
          m_IsValidTimerId = value;
        }
      }
    }


    [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("StringValue", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
    public string StringValue 
    {
      get {return m_StringValue; }
      set 
      {
        value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
        CheckAttributeRestriction(8, value);
        m_StringValue = value;
        NotifyPropertyChanged("StringValue");
      }
    }

    [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("TestIfContains", "", "IsValidTestIfContains", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Boolean, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "true", "", "-1", "-1", "", "", "", "", "-1")]
    public System.Boolean TestIfContains 
    {
      get 
      {   if (!m_IsValidTestIfContains) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property TestIfContains is not valid. Set TestIfContainsValid = true");
        return m_TestIfContains;
      }
      set 
      {
        CheckAttributeRestriction(9, value);
        m_IsValidTestIfContains = true;
        m_TestIfContains = value;
        NotifyPropertyChanged("TestIfContains");
      }
    }

    public bool IsValidTestIfContains { get { return m_IsValidTestIfContains; } set { if (!value) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property TestIfContains has a a default value, and is an attribute, because of this it can not be removed from the schema"); }}

    [LiquidTechnologies.Runtime.Net40.AttributeInfoEnum("TestOperator", "", "IsValidTestOperator", typeof(Enumerations), "ConditionOperatorEnumFromString", "ConditionOperatorEnumToString", "EQUAL")]
    public Enumerations.ConditionOperatorEnum TestOperator 
    {
      get 
      {
        if (!m_IsValidTestOperator) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property TestOperator is not valid. Set TestOperatorValid = true");
        return m_TestOperator;
      }
      set 
      {
        m_TestOperator = value;
        m_IsValidTestOperator = true;
        NotifyPropertyChanged("TestOperator");
      }
    }

    public bool IsValidTestOperator
    {
      get
      {
        return m_IsValidTestOperator;
      }
      set
      {
        // Resets to EQUAL, the default named in the attribute above, and then stores the requested
        // flag.
        if (value != m_IsValidTestOperator)
        {
          TestOperator = Enumerations.ConditionOperatorEnum.EQUAL;
          m_IsValidTestOperator = value;
        }
      }
    }

    /// <summary>
    /// Returns the same scenario namespace as TargetNamespace.
    /// </summary>
    public override string Namespace
    {
      get
      {
        return "http://www.zalrevel.com/Scenario";
      }
    }

    /// <summary>
    /// The object serves as its own runtime base object.
    /// </summary>
    public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
    {
      return this;
    }
  }
}
