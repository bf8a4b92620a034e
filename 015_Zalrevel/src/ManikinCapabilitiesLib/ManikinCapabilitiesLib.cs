/*
 * Models the elements of one XML namespace as classes, each describing through attributes how its
 * properties map to XML. ManikinCapabilities is the root and holds a schema version, a data
 * version, manikin groups, and optional weights, responses, sensors and events. Every constructor
 * first sets the element name and then calls Init, which puts each field into its empty or default
 * state. Clone builds a fresh instance under the same element name and clones nested objects, so a
 * copy never shares a child with its source. Optional values pair a field with an IsValid flag:
 * reading an unset value throws, and assigning one marks it present.
 */
using System;

using LiquidTechnologies.Runtime.Net40;
using Zalrevel.ManikinCapabilities;

namespace Zalrevel.ManikinCapabilitiesLib
{
// Lt_Name: EnumRangeType; Element; InheritanceChild
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.SequenceElement, XmlObjectBase.XmlElementType.Element, "EnumRangeType", "http://www.zalrevel.com/ManikinCapabilities", true, false, Conversions.ConversionType.Unknown, null, false)]
  public class EnumRangeType : XmlCommonBase
  {
    /// <summary>
    /// Holds the string values. Init creates it, so it is not null after construction, and the
    /// property has no setter that could replace it.
    /// </summary>
    protected XmlSimpleTypeCollection<string> m_ValidEnumValueCol;


    /// <summary>
    /// The parameterless constructor uses the type's own name as the element name. The string
    /// overload lets a parent hold this type under a different tag.
    /// </summary>
    public EnumRangeType()
    {
       _elementName = "EnumRangeType";
       Init();
    }

    public EnumRangeType(string elementName)
    {
      _elementName = elementName;
      Init();
    }


    /// <summary>
    /// Both constructors call this after _elementName is set. It builds a new empty collection, so
    /// calling it again would drop any values already added.
    /// </summary>
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      m_ValidEnumValueCol
= new XmlSimpleTypeCollection<string>("ValidEnumValue", "", Conversions.ConversionType.String, 1, -1, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", "-1", "-1", "", "", "", "", "-1"));

    }



    /// <summary>
    /// Strings are immutable, so adding each item to the clone's own new collection gives an
    /// independent list. The clone keeps this object's element name.
    /// </summary>
    public override object Clone()
    {
      EnumRangeType objClone = new EnumRangeType(_elementName);
      foreach (string item in m_ValidEnumValueCol)
      {
        objClone.m_ValidEnumValueCol
.Add(item);
      }


      return objClone;
    }

    protected override string TargetNamespace
    {
      get
      {
        return "http://www.zalrevel.com/ManikinCapabilities";
      }
    }

    [ElementInfoSeqPrimCol("ValidEnumValue", "")]
    public XmlSimpleTypeCollection<string> ValidEnumValueCol
    {
      get
      {
        return m_ValidEnumValueCol
;
      }

    }


    public override string Namespace
    {
      get
      {
        return "http://www.zalrevel.com/ManikinCapabilities";
      }
    }

    public override XmlObjectBase GetBase()
    {
      return this;
    }
  }


// Lt_Name: EventsType; Element; InheritanceChild
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.SequenceElement, XmlObjectBase.XmlElementType.Element, "EventsType", "http://www.zalrevel.com/ManikinCapabilities", true, false, Conversions.ConversionType.Unknown, null, false)]
  public class EventsType : XmlCommonBase
  {
    /// <summary>
    /// Unlike the string list in EnumRangeType, each item here is a mutable EventType object.
    /// </summary>
    protected XmlObjectCollection<EventType> m_EventCol;


    public EventsType()
    {
       _elementName = "EventsType";
       Init();
    }

    public EventsType(string elementName)
    {
      _elementName = elementName;
      Init();
    }


    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      m_EventCol
= new XmlObjectCollection<EventType>("Event", "", 1, -1, false);

    }



    /// <summary>
    /// Each event is cloned rather than shared, so editing an event in the copy leaves the original
    /// alone. EventType.Clone in turn clones its Platforms child.
    /// </summary>
    public override object Clone()
    {
      EventsType objClone = new EventsType(_elementName);
      foreach (EventType item in m_EventCol)
      {
        objClone.m_EventCol
.Add((EventType)(item.Clone()));
      }


      return objClone;
    }

    protected override string TargetNamespace
    {
      get
      {
        return "http://www.zalrevel.com/ManikinCapabilities";
      }
    }

    [ElementInfoSeqClsCol("Event", "", XmlObjectBase.XmlElementType.Element)]
    public XmlObjectCollection<EventType> EventCol
    {
      get
      {
        return m_EventCol
;
      }

    }


    public override string Namespace
    {
      get
      {
        return "http://www.zalrevel.com/ManikinCapabilities";
      }
    }

    public override XmlObjectBase GetBase()
    {
      return this;
    }
  }


// Lt_Name: EventType; Element; InheritanceChild
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.SequenceElement, XmlObjectBase.XmlElementType.Element, "EventType", "http://www.zalrevel.com/ManikinCapabilities", true, false, Conversions.ConversionType.Unknown, null, false)]
  public class EventType : XmlCommonBase
  {
    protected string m_Id;
    protected string m_Type;
    /// <summary>
    /// Presence flag for IsNegatedEvent. The value can only be read through the property while this
    /// flag is true.
    /// </summary>
    protected bool m_IsValidIsNegatedEvent;
    protected bool m_IsNegatedEvent;
    protected PlatformsType m_Platforms;
    /// <summary>
    /// Presence flag for TriggeredAlsoBySensorId. It works the same way as m_IsValidIsNegatedEvent.
    /// </summary>
    protected bool m_IsValidTriggeredAlsoBySensorId;
    protected string m_TriggeredAlsoBySensorId;


    public EventType()
    {
       _elementName = "EventType";
       Init();
    }

    public EventType(string elementName)
    {
      _elementName = elementName;
      Init();
    }


    /// <summary>
    /// Leaves Id and Type empty, Platforms null, and both optional values marked absent. A new
    /// event therefore throws on reading IsNegatedEvent or TriggeredAlsoBySensorId until one of
    /// them is assigned.
    /// </summary>
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      m_Id
= "";
      m_Type
= "";
      m_IsNegatedEvent
= false;
      m_IsValidIsNegatedEvent
= false;
      m_Platforms
= null;
      m_TriggeredAlsoBySensorId = "";
      m_IsValidTriggeredAlsoBySensorId = false;
    }



    /// <summary>
    /// Strings and bools are copied as they are. Platforms is set to null first and cloned only
    /// when present, so a clone never shares the Platforms object with its source.
    /// </summary>
    public override object Clone()
    {
      EventType objClone = new EventType(_elementName);
      objClone.m_Id = m_Id;
      objClone.m_Type = m_Type;
      objClone.m_IsNegatedEvent = m_IsNegatedEvent;
      objClone.m_IsValidIsNegatedEvent = m_IsValidIsNegatedEvent;
      objClone.m_Platforms = null;
      if (m_Platforms != null)
      {
        objClone.m_Platforms = (PlatformsType) (m_Platforms.Clone());
      }
      objClone.m_TriggeredAlsoBySensorId = m_TriggeredAlsoBySensorId;
      objClone.m_IsValidTriggeredAlsoBySensorId = m_IsValidTriggeredAlsoBySensorId;

      return objClone;
    }

    protected override string TargetNamespace
    {
      get
      {
        return "http://www.zalrevel.com/ManikinCapabilities";
      }
    }

    [AttributeInfoPrimitive("Id", "", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
    public string Id
    {
      get
      {
        
        
        return m_Id;
      }
      set
      {
        // Whitespace handling runs before the restriction check, so the check sees the value that
        // will be stored. The index passed to CheckAttributeRestriction follows the order of the
        // attributes: 0 for Id, 1 for Type, 2 for IsNegatedEvent.
        value = WhitespaceUtils.Preserve(value);
         CheckAttributeRestriction(0, value);
        
        m_Id = value;
      }
    }

    [AttributeInfoPrimitive("Type", "", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
    public string Type
    {
      get
      {
        
        
        return m_Type;
      }
      set
      {
        value = WhitespaceUtils.Preserve(value);
         CheckAttributeRestriction(1, value);
        
        m_Type = value;
      }
    }

    [AttributeInfoPrimitive("IsNegatedEvent", "", "IsValidIsNegatedEvent", Conversions.ConversionType.Bool, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1")]
    public bool IsNegatedEvent
    {
      get
      {
        // This is where an unset optional attribute shows up. For example, a fresh EventType
        // throws here until IsNegatedEvent is assigned or IsValidIsNegatedEvent is set to true.
        if (!m_IsValidIsNegatedEvent)
        {
          throw new LtInvalidStateException("The Property IsNegatedEvent is not valid. Set IsNegatedEventValid = true");
        }
        
        return m_IsNegatedEvent;
      }
      set
      {
        CheckAttributeRestriction(2, value);
        
        // Assigning any value, false included, marks the attribute present.
        m_IsValidIsNegatedEvent = true;
        m_IsNegatedEvent = value;
      }
    }

    public bool IsValidIsNegatedEvent
    {
      get
      {
        return m_IsValidIsNegatedEvent;
      }
      set
      {
        // Trace from absent to present: the flag is false and true is passed. The inner assignment
        // stores false and sets the flag, then the flag is set to true, so the result is present
        // with value false. From present to absent, the value is reset to false and the flag ends
        // false. Passing the current state does nothing.
        if (value != m_IsValidIsNegatedEvent)
        {
          IsNegatedEvent = false;
          m_IsValidIsNegatedEvent = value;
        }
      }
    }


    [ElementInfoSeqClsOpt("Platforms", "", XmlObjectBase.XmlElementType.Element, typeof(PlatformsType))]
    public PlatformsType Platforms
    {
      get
      {
      
      
        return m_Platforms;
      }
      set
      {
        // A null value clears the child and returns before SetElementName, so removing Platforms
        // never passes null to the rename.
        if (value == null)
        {
          m_Platforms
 = null;
          return;
        }
        // Whatever element name the assigned object had is replaced with Platforms, so the child
        // sits under this tag. The object itself is stored, not a copy, so later changes made by
        // the caller are visible here.
        SetElementName(value, "Platforms");

      
        m_Platforms
 = value;
      }
    }

    [ElementInfoSeqPrimOpt("TriggeredAlsoBySensorId", "", "IsValidTriggeredAlsoBySensorId", null, Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, "", "-1", "-1", "", "", "", "", "-1")]
    public string TriggeredAlsoBySensorId
    {
      get
      {
        if (!m_IsValidTriggeredAlsoBySensorId)
        {
          throw new LtInvalidStateException("The Property TriggeredAlsoBySensorId is not valid. Set TriggeredAlsoBySensorIdValid = true");
        }
      
        
        return m_TriggeredAlsoBySensorId;
      }
      set
      {
         CheckElementRestriction(1, value);
        value = WhitespaceUtils.Preserve(value);
        
        // As with IsNegatedEvent, assigning any value, even an empty string, marks the element
        // present.
        m_IsValidTriggeredAlsoBySensorId = true;
        m_TriggeredAlsoBySensorId = value;
      }
    }

    public bool IsValidTriggeredAlsoBySensorId
    {
      get
      {
        return m_IsValidTriggeredAlsoBySensorId;
      }
      set
      {
        // This follows the same trace as IsValidIsNegatedEvent. Switching the flag in either
        // direction first stores an empty string, then leaves the flag at the requested value.
        if (value != m_IsValidTriggeredAlsoBySensorId)
        {
          TriggeredAlsoBySensorId = "";
          m_IsValidTriggeredAlsoBySensorId = value;
        }
      }
    }


    public override string Namespace
    {
      get
      {
        return "http://www.zalrevel.com/ManikinCapabilities";
      }
    }

    public override XmlObjectBase GetBase()
    {
      return this;
    }
  }


// Lt_Name: ManikinCapabilities; Element; InheritanceChild
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.SequenceElement, XmlObjectBase.XmlElementType.Element, "ManikinCapabilities", "http://www.zalrevel.com/ManikinCapabilities", true, false, Conversions.ConversionType.Unknown, null, false)]
  public class ManikinCapabilities : XmlCommonBase
  {
    /// <summary>
    /// Starts true in Init, and the public IsValidSchemaVersion setter cannot clear it.
    /// </summary>
    protected bool m_IsValidSchemaVersion;
    protected uint m_SchemaVersion;
    protected string m_DataVersion;
    /// <summary>
    /// Holds the ManikinGroup children. Init passes 0 where EventsType passes 1 for its collection.
    /// </summary>
    protected XmlObjectCollection<ManikinGroupType> m_ManikinGroupCol;
    protected ManikinWeightsType m_ManikinWeights;
    protected ResponsesType m_Responses;
    protected SensorsType m_Sensors;
    protected EventsType m_Events;


    public ManikinCapabilities()
    {
       _elementName = "ManikinCapabilities";
       Init();
    }

    public ManikinCapabilities(string elementName)
    {
      _elementName = elementName;
      Init();
    }


    /// <summary>
    /// Parses the text "1" through the UI4 conversion with collapsed whitespace, so a new root has
    /// SchemaVersion 1, already valid. DataVersion starts empty and every optional child starts
    /// null.
    /// </summary>
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      m_SchemaVersion
= Conversions.ui4FromString("1", WhitespaceUtils.WhitespaceRule.Collapse);
      m_IsValidSchemaVersion = true;
      m_DataVersion = "";
      m_ManikinGroupCol
= new XmlObjectCollection<ManikinGroupType>("ManikinGroup", "", 0, -1, false);
      m_ManikinWeights
= null;
      m_Responses
= null;
      m_Sensors
= null;
      m_Events
= null;
    }



    /// <summary>
    /// Produces a full deep copy. Each group is cloned, and each optional child is nulled and then
    /// cloned only when present, so no nested object is shared between the original and the clone.
    /// </summary>
    public override object Clone()
    {
      ManikinCapabilities objClone = new ManikinCapabilities(_elementName);
      objClone.m_SchemaVersion = m_SchemaVersion;
      objClone.m_IsValidSchemaVersion = m_IsValidSchemaVersion;
      objClone.m_DataVersion = m_DataVersion;
      foreach (ManikinGroupType item in m_ManikinGroupCol)
      {
        objClone.m_ManikinGroupCol
.Add((ManikinGroupType)(item.Clone()));
      }

      objClone.m_ManikinWeights = null;
      if (m_ManikinWeights != null)
      {
        objClone.m_ManikinWeights = (ManikinWeightsType) (m_ManikinWeights.Clone());
      }
      objClone.m_Responses = null;
      if (m_Responses != null)
      {
        objClone.m_Responses = (ResponsesType) (m_Responses.Clone());
      }
      objClone.m_Sensors = null;
      if (m_Sensors != null)
      {
        objClone.m_Sensors = (SensorsType) (m_Sensors.Clone());
      }
      objClone.m_Events = null;
      if (m_Events != null)
      {
        objClone.m_Events = (EventsType) (m_Events.Clone());
      }


      return objClone;
    }

    protected override string TargetNamespace
    {
      get
      {
        return "http://www.zalrevel.com/ManikinCapabilities";
      }
    }

    [AttributeInfoPrimitive("SchemaVersion", "", "IsValidSchemaVersion", Conversions.ConversionType.UI4, null, WhitespaceUtils.WhitespaceRule.Collapse, "1", "", "-1", "-1", "", "", "", "", "-1")]
    public uint SchemaVersion
    {
      get
      {
        // Init sets the flag and the public setter cannot clear it, so this throw can only be
        // reached if a derived class clears the protected field.
        if (!m_IsValidSchemaVersion)
        {
          throw new LtInvalidStateException("The Property SchemaVersion is not valid. Set SchemaVersionValid = true");
        }
        
        return m_SchemaVersion;
      }
      set
      {
        // Index 0 is used because SchemaVersion is the first attribute here; DataVersion uses 1.
        CheckAttributeRestriction(0, value);
        
        m_IsValidSchemaVersion = true;
        m_SchemaVersion = value;
      }
    }

    public bool IsValidSchemaVersion
    {
      get
      {
        return m_IsValidSchemaVersion;
      }
      set
      {
        // Passing false always throws. Passing true changes nothing because the flag is already
        // true, so SchemaVersion always has a value.
        if (!value)
        {
          throw new LtInvalidStateException("The Property SchemaVersion has a a default value, and is an attribute, because of this it can not be removed from the schema");
        }
      }
    }

    [AttributeInfoPrimitive("DataVersion", "", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
    public string DataVersion
    {
      get
      {
        
        
        return m_DataVersion;
      }
      set
      {
        // Whitespace handling runs before the restriction check, as with the other string
        // attributes.
        value = WhitespaceUtils.Preserve(value);
         CheckAttributeRestriction(1, value);
        
        m_DataVersion = value;
      }
    }

    [ElementInfoSeqClsCol("ManikinGroup", "", XmlObjectBase.XmlElementType.Element)]
    public XmlObjectCollection<ManikinGroupType> ManikinGroupCol
    {
      get
      {
        return m_ManikinGroupCol
;
      }

    }
    /// <summary>
    /// ManikinWeights, Responses, Sensors and Events share one pattern. Null removes the child, and
    /// any other value is renamed to the property's element name and then stored by reference.
    /// </summary>
    [ElementInfoSeqClsOpt("ManikinWeights", "", XmlObjectBase.XmlElementType.Element, typeof(ManikinWeightsType))]
    public ManikinWeightsType ManikinWeights
    {
      get
      {
      
      
        return m_ManikinWeights;
      }
      set
      {
        if (value == null)
        {
          m_ManikinWeights
 = null;
          return;
        }
        // After this rename, an object first built under another element name is held as
        // ManikinWeights.
        SetElementName(value, "ManikinWeights");

      
        m_ManikinWeights
 = value;
      }
    }

    [ElementInfoSeqClsOpt("Responses", "", XmlObjectBase.XmlElementType.Element, typeof(ResponsesType))]
    public ResponsesType Responses
    {
      get
      {
      
      
        return m_Responses;
      }
      set
      {
        if (value == null)
        {
          m_Responses
 = null;
          return;
        }
        // Renames the assigned object so it sits under the Responses tag.
        SetElementName(value, "Responses");

      
        m_Responses
 = value;
      }
    }

    [ElementInfoSeqClsOpt("Sensors", "", XmlObjectBase.XmlElementType.Element, typeof(SensorsType))]
    public SensorsType Sensors
    {
      get
      {
      
      
        return m_Sensors;
      }
      set
      {
        if (value == null)
        {
          m_Sensors
 = null;
          return;
        }
        // Renames the assigned object so it sits under the Sensors tag.
        SetElementName(value, "Sensors");

      
        m_Sensors
 = value;
      }
    }

    [ElementInfoSeqClsOpt("Events", "", XmlObjectBase.XmlElementType.Element, typeof(EventsType))]
    public EventsType Events
    {
      get
      {
      
      
        return m_Events;
      }
      set
      {
        if (value == null)
        {
          m_Events
 = null;
          return;
        }
        // Renames the assigned object so it sits under the Events tag. The EventsType passed in is
        // stored itself, not cloned.
        SetElementName(value, "Events");

      
        m_Events
 = value;
      }
    }


    public override string Namespace
    {
      get
      {
        return "http://www.zalrevel.com/ManikinCapabilities";
      }
    }

    public override XmlObjectBase GetBase()
    {
      return this;
    }
  }


// Lt_Name: ManikinGroupType; Element; InheritanceChild
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.SequenceElement, XmlObjectBase.XmlElementType.Element, "ManikinGroupType", "http://www.zalrevel.com/ManikinCapabilities", true, false, Conversions.ConversionType.Unknown, null, false)]
  public class ManikinGroupType : XmlCommonBase
  {
    protected string m_Name;
    /// <summary>
    /// The items are enumeration values rather than strings or objects.
    /// </summary>
    protected XmlEnumTypeCollection<Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum> m_ManikinCol;


    public ManikinGroupType()
    {
       _elementName = "ManikinGroupType";
       Init();
    }

    public ManikinGroupType(string elementName)
    {
      _elementName = elementName;
      Init();
    }


    /// <summary>
    /// The collection is given the Enumerations type plus the names of its two conversion methods
    /// as strings. The compiler does not check those names, so renaming either method is not caught
    /// at build time.
    /// </summary>
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      m_Name = "";
      m_ManikinCol
= new XmlEnumTypeCollection<Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum>("Manikin", "", 1, -1, typeof(Zalrevel.ManikinCapabilitiesLib.Enumerations), "ManikinNameEnumFromString", "ManikinNameEnumToString");

    }



    /// <summary>
    /// Enumeration items are values, so adding them to the clone's new collection copies them. Name
    /// is an immutable string, so the copy is independent.
    /// </summary>
    public override object Clone()
    {
      ManikinGroupType objClone = new ManikinGroupType(_elementName);
      objClone.m_Name = m_Name;
      foreach (Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum item in m_ManikinCol)
      {
        objClone.m_ManikinCol
.Add(item);
      }


      return objClone;
    }

    protected override string TargetNamespace
    {
      get
      {
        return "http://www.zalrevel.com/ManikinCapabilities";
      }
    }

    [AttributeInfoPrimitive("Name", "", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
    public string Name
    {
      get
      {
        
        
        return m_Name;
      }
      set
      {
        value = WhitespaceUtils.Preserve(value);
         // Runs the restriction check at index 0, the only attribute of this class.
         CheckAttributeRestriction(0, value);
        
        m_Name = value;
      }
    }
    [ElementInfoSeqEnumCol("Manikin", "")]
    public XmlEnumTypeCollection<Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum> ManikinCol
    {
      get
      {
        return m_ManikinCol
;
      }

    }


    public override string Namespace
    {
      get
      {
        return "http://www.zalrevel.com/ManikinCapabilities";
      }
    }

    public override XmlObjectBase GetBase()
    {
      return this;
    }
  }


// Lt_Name: ManikinSpecificSettingsType; Element; InheritanceChild
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.SequenceElement, XmlObjectBase.XmlElementType.Element, "ManikinSpecificSettingsType", "http://www.zalrevel.com/ManikinCapabilities", true, false, Conversions.ConversionType.Unknown, null, false)]
  public class ManikinSpecificSettingsType : XmlCommonBase
  {
    protected string m_Manikin;
    /// <summary>
    /// Holds the mandatory child. Unlike the optional children elsewhere, Init fills it.
    /// </summary>
    protected SettingsType m_Settings;


    public ManikinSpecificSettingsType()
    {
       _elementName = "ManikinSpecificSettingsType";
       Init();
    }

    public ManikinSpecificSettingsType(string elementName)
    {
      _elementName = elementName;
      Init();
    }


    /// <summary>
    /// Settings starts as a new SettingsType already named Settings, so a fresh object has this
    /// child without any assignment.
    /// </summary>
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      m_Manikin
= "";
      m_Settings
= new SettingsType("Settings");

    }



    /// <summary>
    /// Settings is checked for null before it is cloned, so a null field gives a null copy instead
    /// of an exception.
    /// </summary>
    public override object Clone()
    {
      ManikinSpecificSettingsType objClone = new ManikinSpecificSettingsType(_elementName);
      objClone.m_Manikin = m_Manikin;
      objClone.m_Settings = null;
      if (m_Settings != null)
      {
        objClone.m_Settings = (SettingsType) (m_Settings.Clone());
      }


      return objClone;
    }

    protected override string TargetNamespace
    {
      get
      {
        return "http://www.zalrevel.com/ManikinCapabilities";
      }
    }

    [AttributeInfoPrimitive("Manikin", "", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
    public string Manikin
    {
      get
      {
        
        
        return m_Manikin;
      }
      set
      {
        value = WhitespaceUtils.Preserve(value);
         CheckAttributeRestriction(0, value);
        
        m_Manikin = value;
      }
    }

    [ElementInfoSeqClsMnd("Settings", "", XmlObjectBase.XmlElementType.Element, typeof(SettingsType), false)]
    public SettingsType Settings
    {
      get
      {
      
      
        return m_Settings;
      }
      set
      {
        // Throw_IfPropertyIsNull is called before the rename. The rename only runs for a non-null
        // value, so any non-null Settings stored here carries the element name Settings.
        Throw_IfPropertyIsNull(value, "Settings");
        if (value != null)
        {
          SetElementName(value, "Settings");
        }

      
        m_Settings
 = value;
      }
    }


    public override string Namespace
    {
      get
      {
        return "http://www.zalrevel.com/ManikinCapabilities";
      }
    }

    public override XmlObjectBase GetBase()
    {
      return this;
    }
  }


// Lt_Name: ManikinsType; Element; InheritanceChild
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.SequenceElement, XmlObjectBase.XmlElementType.Element, "ManikinsType", "http://www.zalrevel.com/ManikinCapabilities", true, false, Conversions.ConversionType.Unknown, null, false)]
  public class ManikinsType : XmlCommonBase
  {
    protected XmlObjectCollection<ManikinType> m_ManikinCol;


    public ManikinsType()
    {
       _elementName = "ManikinsType";
       Init();
    }

    public ManikinsType(string elementName)
    {
      _elementName = elementName;
      Init();
    }


    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      // Like ManikinGroupCol, this collection is built with 0 as its first bound argument, whereas
      // EventsType uses 1.
      m_ManikinCol
= new XmlObjectCollection<ManikinType>("Manikin", "", 0, -1, false);

    }



    /// <summary>
    /// Each ManikinType is cloned, so the copy's list and items are independent of the original.
    /// </summary>
    public override object Clone()
    {
      ManikinsType objClone = new ManikinsType(_elementName);
      foreach (ManikinType item in m_ManikinCol)
      {
        objClone.m_ManikinCol
.Add((ManikinType)(item.Clone()));
      }


      return objClone;
    }

    protected override string TargetNamespace
    {
      get
      {
        return "http://www.zalrevel.com/ManikinCapabilities";
      }
    }

    [ElementInfoSeqClsCol("Manikin", "", XmlObjectBase.XmlElementType.Element)]
    public XmlObjectCollection<ManikinType> ManikinCol
    {
      get
      {
        return m_ManikinCol
;
      }

    }


    public override string Namespace
    {
      get
      {
        return "http://www.zalrevel.com/ManikinCapabilities";
      }
    }

    public override XmlObjectBase GetBase()
    {
      return this;
    }
  }


// Lt_Name: ManikinType; Element; InheritanceChild
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.SequenceElement, XmlObjectBase.XmlElementType.Element, "ManikinType", "http://www.zalrevel.com/ManikinCapabilities", true, false, Conversions.ConversionType.Unknown, null, false)]
  public class ManikinType : XmlCommonBase
  {
    protected string m_Name;


    public ManikinType()
    {
       _elementName = "ManikinType";
       Init();
    }

    public ManikinType(string elementName)
    {
      _elementName = elementName;
      Init();
    }


    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      // Name starts as an empty string, not null, so reading it on a new object gives "".
      m_Name
= "";

    }



    /// <summary>
    /// Copying Name alone gives an independent copy, because it is the only field and strings are
    /// immutable.
    /// </summary>
    public override object Clone()
    {
      ManikinType objClone = new ManikinType(_elementName);
      objClone.m_Name = m_Name;


      return objClone;
    }

    protected override string TargetNamespace
    {
      get
      {
        return "http://www.zalrevel.com/ManikinCapabilities";
      }
    }

    [AttributeInfoPrimitive("Name", "", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
    public string Name
    {
      get
      {
        
        
        return m_Name;
      }
      set
      {
        value = WhitespaceUtils.Preserve(value);
         // Whitespace handling runs before the restriction check, so the stored value is the one
         // that was checked.
         CheckAttributeRestriction(0, value);
        
        m_Name = value;
      }
    }

    /// <summary>
    /// Repeats the namespace literal also used by TargetNamespace and by the XmlObjectInfo
    /// attribute on the class. Changing one without the others leaves them disagreeing.
    /// </summary>
    public override string Namespace
    {
      get
      {
        return "http://www.zalrevel.com/ManikinCapabilities";
      }
    }

    /// <summary>
    /// In every class here GetBase returns the object itself.
    /// </summary>
    public override XmlObjectBase GetBase()
    {
      return this;
    }
  }
}
