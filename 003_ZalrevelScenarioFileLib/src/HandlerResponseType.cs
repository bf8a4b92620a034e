/*
 * Holds the data classes for the Scenario XML namespace, each derived from XmlCommonBase. A
 * constructor records the element name and then calls Init, which sets every field to its default
 * and creates any child collections or child objects. Clone builds a new instance with the same
 * element name, copies value fields and clones child objects and collection items one by one.
 * Attributes on the classes and properties tell the LiquidTechnologies runtime how each property
 * maps to an XML attribute or child element: its conversion, whitespace rule, default and, where
 * there is one, the IsValid property that tracks whether it is present. Property setters run the
 * base restriction check where one is declared, store the value and then raise a property-changed
 * notification.
 */
using LiquidTechnologies.Runtime.Net40;
using Zalrevel.ScenarioFile;
using System;

namespace Zalrevel.ScenarioFileLib {				
    [XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element,
      "HandlerResponseType",
      "http://www.zalrevel.com/Scenario",
      true, false, Conversions.ConversionType.None, null, false)]
  public class HandlerResponseType : XmlCommonBase
  {
    /// <summary>
    /// Presence flag for StopAllOther, read by the getter. Init and the setter set it to true, and
    /// IsValidStopAllOther rejects false, so nothing in this class clears it.
    /// </summary>
    protected bool                   m_IsValidStopAllOther;
    protected Boolean                m_StopAllOther;
    protected XmlObjectCollection< HandlerType > m_HandlerCol;

    public HandlerResponseType() 
    {
      // The element name set here is the one Clone passes on, so a copy keeps its tag.
      _elementName = "HandlerResponseType";
      Init();
    }
    /// <summary>
    /// Lets a parent create this type under a different element name; Clone relies on this overload
    /// to keep a renamed element's name.
    /// </summary>
    public HandlerResponseType( string elementName ) 
    {
      _elementName = elementName;
      Init();
    }		
		
    protected override void Init() 
    {
      Registration.iRegistrationIndicator = 0;
      // Parses the same "false" text that is declared as the attribute default below, with the
      // collapse rule, so a new object starts out false.
      m_StopAllOther = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.WhiteSpaceCollapse);
      m_IsValidStopAllOther = true;
      // Starts empty; HandlersType builds its own "Handler" collection with 1 in the position
      // where this one passes 0.
      m_HandlerCol = new XmlObjectCollection<HandlerType>("Handler", "", 0, -1, false);
    }

    /// <summary>
    /// Deep copy: each HandlerType is cloned rather than shared, so editing a handler in the copy
    /// leaves the original untouched.
    /// </summary>
    public override object Clone() 
    {
      HandlerResponseType newObject = new HandlerResponseType(_elementName);
      newObject.m_StopAllOther = m_StopAllOther;
      newObject.m_IsValidStopAllOther = m_IsValidStopAllOther;
      foreach ( HandlerType item in m_HandlerCol )
      {
        newObject.m_HandlerCol.Add((HandlerType)item.Clone());
      }
      return newObject;
    }

    protected override string TargetNamespace {get {return "http://www.zalrevel.com/Scenario"; }}

    /// <summary>
    /// Maps StopAllOther to a boolean XML attribute with the default "false" and names
    /// IsValidStopAllOther as its presence flag.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("StopAllOther",
      "", "IsValidStopAllOther",
      Conversions.ConversionType.ConvBoolean,
      null,
      WhitespaceUtils.WhitespaceRule.WhiteSpaceCollapse,
      "false", "",
      "-1","-1",
      "","","","",
      "-1")]
    public Boolean StopAllOther
    {
      get
      {
        // Guards reads of a value that has not been marked valid; the message names
        // StopAllOtherValid, but the flag property is IsValidStopAllOther.
        if (!m_IsValidStopAllOther)
          throw new LtInvalidStateException("The Property StopAllOther is not valid. Set StopAllOtherValid = true");

        return m_StopAllOther; 
      }
      set
      {
        // In this file the index passed to CheckAttributeRestriction follows the property's
        // position among the class's attribute properties, counting from 0.
        base.CheckAttributeRestriction(0, value);
        // Assigning a value also marks it present, so a read after any set never throws.
        m_IsValidStopAllOther = true;
        m_StopAllOther = value;
        NotifyPropertyChanged("StopAllOther");
      }
    }

    public bool IsValidStopAllOther
    {
      get { return m_IsValidStopAllOther; }
      set
      {
        // Setting true does nothing and setting false throws, because an attribute with a default
        // cannot be removed.
        if (!value) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property StopAllOther has a a default value, and is an attribute, because of this it can not be removed from the schema");
      }
    }


    /// <summary>
    /// Binds the collection to repeated Handler child elements inside this type's sequence.
    /// </summary>
    [ElementInfoSeqClsColAttribute("Handler", "", XmlObjectBase.XmlElementType.Element)]
    public XmlObjectCollection< HandlerType > HandlerCol { get {return m_HandlerCol; } }

    public override string   Namespace { get {  return "http://www.zalrevel.com/Scenario"; } }

    /// <summary>
    /// Returns this instance itself as the XmlObjectBase.
    /// </summary>
    public override XmlObjectBase GetBase() { return this; }
  };

    [XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element,
      "HandlersType",
      "http://www.zalrevel.com/Scenario",
      true, false, Conversions.ConversionType.None, null, false)]
  public class HandlersType : XmlCommonBase
  {
    /// <summary>
    /// Holds HandlerExecutionElementsType items under the same "Handler" element name that
    /// HandlerResponseType uses for HandlerType items.
    /// </summary>
    protected XmlObjectCollection< HandlerExecutionElementsType > m_HandlerCol;

    public HandlersType() 
    {
      _elementName = "HandlersType";
      Init();
    }
    public HandlersType( string elementName ) 
    {
      _elementName = elementName;
      Init();
    }		
		
    protected override void Init() 
    {
      Registration.iRegistrationIndicator = 0;
      // Passes 1 where HandlerResponseType and InitialEventValuesType pass 0; the upper value is
      // -1 in both.
      m_HandlerCol = new XmlObjectCollection<HandlerExecutionElementsType>("Handler", "", 1, -1, false);
    }

    public override object Clone() 
    {
      HandlersType newObject = new HandlersType(_elementName);
      foreach ( HandlerExecutionElementsType item in m_HandlerCol )
      {
        // Items are cloned, so the copy owns separate handler objects.
        newObject.m_HandlerCol.Add((HandlerExecutionElementsType)item.Clone());
      }
      return newObject;
    }

    protected override string TargetNamespace {get {return "http://www.zalrevel.com/Scenario"; }}

    [ElementInfoSeqClsColAttribute("Handler", "", XmlObjectBase.XmlElementType.Element)]
    public XmlObjectCollection< HandlerExecutionElementsType > HandlerCol { get {return m_HandlerCol; } }

    public override string   Namespace { get {  return "http://www.zalrevel.com/Scenario"; } }

    public override XmlObjectBase GetBase() { return this; }
  };

    [XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element,
      "HandlerType",
      "http://www.zalrevel.com/Scenario",
      true, true, Conversions.ConversionType.None, null, false)]
  public class HandlerType : XmlCommonBase, IResponseType
  {
    /// <summary>
    /// Delay_Seconds has a presence flag and a default, like StopAllOther above; Name and NewState
    /// have no flag and always hold a value.
    /// </summary>
    protected bool                   m_IsValidDelay_Seconds;
    protected uint                   m_Delay_Seconds;
    protected string                 m_Name;
    protected Enumerations.OnOffEnum m_NewState;

    public HandlerType() 
    {
      _elementName = "HandlerType";
      Init();
    }
    public HandlerType( string elementName ) 
    {
      _elementName = elementName;
      Init();
    }		
		
    protected override void Init() 
    {
      Registration.iRegistrationIndicator = 0;
      // Parsing "0" gives a starting delay of 0, matching the declared attribute default "0".
      m_Delay_Seconds = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.WhiteSpaceCollapse);
      m_IsValidDelay_Seconds = true;
      // Name starts as an empty string rather than null.
      m_Name = "";
      // NewState starts as ON.
      m_NewState = Enumerations.OnOffEnum.ON;
    }

    /// <summary>
    /// All four fields are values or strings, so copying them field by field gives an independent
    /// object.
    /// </summary>
    public override object Clone() 
    {
      HandlerType newObject = new HandlerType(_elementName);
      newObject.m_Delay_Seconds = m_Delay_Seconds;
      newObject.m_IsValidDelay_Seconds = m_IsValidDelay_Seconds;
      newObject.m_Name = m_Name;
      newObject.m_NewState = m_NewState;
      return newObject;
    }

    protected override string TargetNamespace {get {return "http://www.zalrevel.com/Scenario"; }}

    [AttributeInfoPrimitiveAttribute("Delay_Seconds",
      "", "IsValidDelay_Seconds",
      Conversions.ConversionType.ConvUi4,
      null,
      WhitespaceUtils.WhitespaceRule.WhiteSpaceCollapse,
      "0", "",
      "-1","-1",
      "","","","",
      "-1")]
    public uint Delay_Seconds
    {
      get
      {
        // Throws only if the flag is false, which nothing in this class can cause.
        if (!m_IsValidDelay_Seconds)
          throw new LtInvalidStateException("The Property Delay_Seconds is not valid. Set Delay_SecondsValid = true");

        return m_Delay_Seconds; 
      }
      set
      {
        // Index 0, as Delay_Seconds is this class's first attribute property.
        base.CheckAttributeRestriction(0, value);
        m_IsValidDelay_Seconds = true;
        m_Delay_Seconds = value;
        NotifyPropertyChanged("Delay_Seconds");
      }
    }

    public bool IsValidDelay_Seconds
    {
      get { return m_IsValidDelay_Seconds; }
      set
      {
        // Same rule as IsValidStopAllOther: true is ignored and false throws.
        if (!value) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Delay_Seconds has a a default value, and is an attribute, because of this it can not be removed from the schema");
      }
    }

    /// <summary>
    /// Declares no default and no presence flag, and preserves whitespace instead of collapsing it.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("Name",
      "",
      Conversions.ConversionType.ConvString,
      null,
      WhitespaceUtils.WhitespaceRule.WhiteSpacePreserve,
      null,
      "",
      "-1","-1",
      "","","","",
      "-1")]
    public string Name
    {
      get { return m_Name; }
      set
      {
        // Whitespace is handled before the restriction check, so the check sees exactly the text
        // that gets stored.
        value = WhitespaceUtils.Preserve(value);
        // Index 1, because Name comes after Delay_Seconds.
        base.CheckAttributeRestriction(1, value);
        m_Name = value;
        NotifyPropertyChanged("Name");
      }
    }

    [AttributeInfoEnumAttribute("NewState", "", typeof(Enumerations),
      "OnOffEnumFromString",
      "OnOffEnumToString",
      null)]
    public Enumerations.OnOffEnum NewState
    {
      get { return m_NewState; } 
      // Unlike the other setters there is no restriction check; the value is stored and the change
      // reported.
      set
      {
        m_NewState = value;
        NotifyPropertyChanged("NewState");
      }
    }

    public override string   Namespace { get {  return "http://www.zalrevel.com/Scenario"; } }

    public override XmlObjectBase GetBase() { return this; }
  };

    [XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element,
      "InitialEventValuesType",
      "http://www.zalrevel.com/Scenario",
      true, false, Conversions.ConversionType.None, null, false)]
  public class InitialEventValuesType : XmlCommonBase
  {
    /// <summary>
    /// Starts empty (0 in the position where HandlersType passes 1).
    /// </summary>
    protected XmlObjectCollection< InitialEventValueType > m_InitialEventValueCol;

    public InitialEventValuesType() 
    {
      _elementName = "InitialEventValuesType";
      Init();
    }
    public InitialEventValuesType( string elementName ) 
    {
      _elementName = elementName;
      Init();
    }		
		
    protected override void Init() 
    {
      Registration.iRegistrationIndicator = 0;
      // Collection of InitialEventValue child elements, built fresh by each Init.
      m_InitialEventValueCol = new XmlObjectCollection<InitialEventValueType>("InitialEventValue", "", 0, -1, false);
    }

    public override object Clone() 
    {
      InitialEventValuesType newObject = new InitialEventValuesType(_elementName);
      foreach ( InitialEventValueType item in m_InitialEventValueCol )
      {
        newObject.m_InitialEventValueCol.Add((InitialEventValueType)item.Clone());
      }
      return newObject;
    }

    protected override string TargetNamespace {get {return "http://www.zalrevel.com/Scenario"; }}

    [ElementInfoSeqClsColAttribute("InitialEventValue", "", XmlObjectBase.XmlElementType.Element)]
    public XmlObjectCollection< InitialEventValueType > InitialEventValueCol { get {return m_InitialEventValueCol; } }

    public override string   Namespace { get {  return "http://www.zalrevel.com/Scenario"; } }

    public override XmlObjectBase GetBase() { return this; }
  };

    [XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element,
      "InitialEventValueType",
      "http://www.zalrevel.com/Scenario",
      true, false, Conversions.ConversionType.None, null, false)]
  public class InitialEventValueType : XmlCommonBase
  {
    /// <summary>
    /// Id is a plain string attribute; the values themselves are kept as strings in
    /// InitialValueCol.
    /// </summary>
    protected string                           m_Id;
    protected XmlSimpleTypeCollection< string > m_InitialValueCol;

    public InitialEventValueType() 
    {
      _elementName = "InitialEventValueType";
      Init();
    }
    public InitialEventValueType( string elementName ) 
    {
      _elementName = elementName;
      Init();
    }		
		
    protected override void Init() 
    {
      Registration.iRegistrationIndicator = 0;
      m_Id = "";
      // String collection with the preserve rule; 1 and -1 sit in the same positions as in the
      // object collections above, and the restrictions hold only empty strings and -1.
      m_InitialValueCol = new XmlSimpleTypeCollection< string >("InitialValue", "", Conversions.ConversionType.ConvString, 1, -1, null, WhitespaceUtils.WhitespaceRule.WhiteSpacePreserve, new PrimitiveRestrictions("", "-1", "-1", "", "", "", "", "-1"));
    }

    public override object Clone() 
    {
      InitialEventValueType newObject = new InitialEventValueType(_elementName);
      newObject.m_Id = m_Id;
      // Strings are immutable, so adding the same instances yields an independent collection
      // without cloning.
      foreach (string item in m_InitialValueCol)
      {
        newObject.m_InitialValueCol.Add(item);
      }
      return newObject;
    }

    protected override string TargetNamespace {get {return "http://www.zalrevel.com/Scenario"; }}

    /// <summary>
    /// The only attribute in this file declared with the Scenario namespace rather than an empty
    /// string.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("Id",
      "http://www.zalrevel.com/Scenario",
      Conversions.ConversionType.ConvString,
      null,
      WhitespaceUtils.WhitespaceRule.WhiteSpacePreserve,
      null,
      "",
      "-1","-1",
      "","","","",
      "-1")]
    public string Id
    {
      get { return m_Id; }
      set
      {
        // Same order as Name: whitespace handling first, then the restriction check on that text.
        value = WhitespaceUtils.Preserve(value);
        base.CheckAttributeRestriction(0, value);
        m_Id = value;
        NotifyPropertyChanged("Id");
      }
    }

    /// <summary>
    /// A primitive-collection attribute, in contrast to the class collections bound with
    /// ElementInfoSeqClsColAttribute.
    /// </summary>
    [ElementInfoSeqPrimColAttribute("InitialValue", "")]
    public XmlSimpleTypeCollection< string > InitialValueCol { get {return m_InitialValueCol; } }

    public override string   Namespace { get {  return "http://www.zalrevel.com/Scenario"; } }

    public override XmlObjectBase GetBase() { return this; }
  };

    [XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element,
      "InstantTrendType",
      "http://www.zalrevel.com/Scenario",
      true, false, Conversions.ConversionType.None, null, false)]
  public class InstantTrendType : XmlCommonBase
  {
    protected Enumerations.TrendCurveEnum m_CurveType;
    protected uint                        m_Duration_Seconds;

    public InstantTrendType() 
    {
      _elementName = "InstantTrendType";
      Init();
    }
    public InstantTrendType( string elementName ) 
    {
      _elementName = elementName;
      Init();
    }		
		
    protected override void Init() 
    {
      Registration.iRegistrationIndicator = 0;
      // Curve type defaults to LINEAR through a direct assignment, not a parsed default string.
      m_CurveType = Enumerations.TrendCurveEnum.LINEAR;
      // Duration_Seconds has no declared default or presence flag and starts at 0.
      m_Duration_Seconds = 0;
    }

    public override object Clone() 
    {
      InstantTrendType newObject = new InstantTrendType(_elementName);
      newObject.m_CurveType = m_CurveType;
      newObject.m_Duration_Seconds = m_Duration_Seconds;
      return newObject;
    }

    protected override string TargetNamespace {get {return "http://www.zalrevel.com/Scenario"; }}

    /// <summary>
    /// Enum attribute mapped through the TrendCurveEnumFromString and TrendCurveEnumToString
    /// methods named on Enumerations.
    /// </summary>
    [AttributeInfoEnumAttribute("CurveType", "", typeof(Enumerations),
      "TrendCurveEnumFromString",
      "TrendCurveEnumToString",
      null)]
    public Enumerations.TrendCurveEnum CurveType
    {
      get { return m_CurveType; } 
      set
      {
        // No restriction check is made for the enum value.
        m_CurveType = value;
        NotifyPropertyChanged("CurveType");
      }
    }

    [AttributeInfoPrimitiveAttribute("Duration_Seconds",
      "",
      Conversions.ConversionType.ConvUi4,
      null,
      WhitespaceUtils.WhitespaceRule.WhiteSpaceCollapse,
      null,
      "",
      "-1","-1",
      "","","","",
      "-1")]
    public uint Duration_Seconds
    {
      get { return m_Duration_Seconds; }
      set
      {
        // Index 1 although this is the first primitive attribute, because CurveType takes index 0
        // in this class.
        base.CheckAttributeRestriction(1, value);
        m_Duration_Seconds = value;
        NotifyPropertyChanged("Duration_Seconds");
      }
    }

    public override string   Namespace { get {  return "http://www.zalrevel.com/Scenario"; } }

    public override XmlObjectBase GetBase() { return this; }
  };

    [XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element,
      "InstructorFeedbackResponsesType",
      "http://www.zalrevel.com/Scenario",
      true, false, Conversions.ConversionType.None, null, false)]
  public class InstructorFeedbackResponsesType : XmlCommonBase
  {
    protected XmlObjectCollection< InstructorFeedbackResponseType > m_InstructorFeedbackResponseCol;

    public InstructorFeedbackResponsesType() 
    {
      _elementName = "InstructorFeedbackResponsesType";
      Init();
    }
    public InstructorFeedbackResponsesType( string elementName ) 
    {
      _elementName = elementName;
      Init();
    }		
		
    protected override void Init() 
    {
      Registration.iRegistrationIndicator = 0;
      // Passes 1 in the same position as HandlersType.
      m_InstructorFeedbackResponseCol = new XmlObjectCollection<InstructorFeedbackResponseType>("InstructorFeedbackResponse", "", 1, -1, false);
    }

    public override object Clone() 
    {
      InstructorFeedbackResponsesType newObject = new InstructorFeedbackResponsesType(_elementName);
      foreach ( InstructorFeedbackResponseType item in m_InstructorFeedbackResponseCol )
      {
        // Each response is cloned, so a copy owns its own responses.
        newObject.m_InstructorFeedbackResponseCol.Add((InstructorFeedbackResponseType)item.Clone());
      }
      return newObject;
    }

    protected override string TargetNamespace {get {return "http://www.zalrevel.com/Scenario"; }}

    [ElementInfoSeqClsColAttribute("InstructorFeedbackResponse", "", XmlObjectBase.XmlElementType.Element)]
    public XmlObjectCollection< InstructorFeedbackResponseType > InstructorFeedbackResponseCol { get {return m_InstructorFeedbackResponseCol; } }

    public override string   Namespace { get {  return "http://www.zalrevel.com/Scenario"; } }

    public override XmlObjectBase GetBase() { return this; }
  };

    [XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element,
      "InstructorFeedbackResponseType",
      "http://www.zalrevel.com/Scenario",
      true, true, Conversions.ConversionType.None, null, false)]
  public class InstructorFeedbackResponseType : XmlCommonBase, IResponseType
  {
    /// <summary>
    /// Delay_Seconds behaves as in HandlerType; FeedbackType has a presence flag that really can be
    /// false, and Feedback is a child element.
    /// </summary>
    protected bool                           m_IsValidDelay_Seconds;
    protected uint                           m_Delay_Seconds;
    protected Enumerations.FeedbackEnum      m_FeedbackType;
    protected bool                           m_IsValidFeedbackType;
    protected TranslatableStringType         m_Feedback;

    public InstructorFeedbackResponseType() 
    {
      _elementName = "InstructorFeedbackResponseType";
      Init();
    }
    public InstructorFeedbackResponseType( string elementName ) 
    {
      _elementName = elementName;
      Init();
    }		
		
    protected override void Init() 
    {
      Registration.iRegistrationIndicator = 0;
      m_Delay_Seconds = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.WhiteSpaceCollapse);
      m_IsValidDelay_Seconds = true;
      // The stored default is LOG_ONLY, but the flag below is false, so reading FeedbackType on a
      // new object throws until it is set.
      m_FeedbackType = Enumerations.FeedbackEnum.LOG_ONLY;
      m_IsValidFeedbackType = false;
      // A new object always starts with a Feedback child named "Feedback" instead of null.
      m_Feedback = new TranslatableStringType("Feedback");
    }

    public override object Clone() 
    {
      InstructorFeedbackResponseType newObject = new InstructorFeedbackResponseType(_elementName);
      newObject.m_Delay_Seconds = m_Delay_Seconds;
      newObject.m_IsValidDelay_Seconds = m_IsValidDelay_Seconds;
      newObject.m_FeedbackType = m_FeedbackType;
      newObject.m_IsValidFeedbackType = m_IsValidFeedbackType;
      // Starts null and clones only when the source has a child, so a missing Feedback stays
      // missing in the copy.
      newObject.m_Feedback = null;
      if (m_Feedback != null)
        newObject.m_Feedback = (TranslatableStringType)m_Feedback.Clone();
      return newObject;
    }

    protected override string TargetNamespace {get {return "http://www.zalrevel.com/Scenario"; }}

    [AttributeInfoPrimitiveAttribute("Delay_Seconds",
      "", "IsValidDelay_Seconds",
      Conversions.ConversionType.ConvUi4,
      null,
      WhitespaceUtils.WhitespaceRule.WhiteSpaceCollapse,
      "0", "",
      "-1","-1",
      "","","","",
      "-1")]
    public uint Delay_Seconds
    {
      get
      {
        if (!m_IsValidDelay_Seconds)
          throw new LtInvalidStateException("The Property Delay_Seconds is not valid. Set Delay_SecondsValid = true");

        return m_Delay_Seconds; 
      }
      set
      {
        // Index 0 for Delay_Seconds, the first attribute property here.
        base.CheckAttributeRestriction(0, value);
        m_IsValidDelay_Seconds = true;
        m_Delay_Seconds = value;
        NotifyPropertyChanged("Delay_Seconds");
      }
    }

    public bool IsValidDelay_Seconds
    {
      get { return m_IsValidDelay_Seconds; }
      set
      {
        if (!value) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Delay_Seconds has a a default value, and is an attribute, because of this it can not be removed from the schema");
      }
    }

    /// <summary>
    /// Enum attribute with IsValidFeedbackType as its presence flag and no declared default.
    /// </summary>
    [AttributeInfoEnumAttribute("FeedbackType", "", "IsValidFeedbackType",
      typeof(Enumerations),
      "FeedbackEnumFromString",
      "FeedbackEnumToString",
      null)]
    public Enumerations.FeedbackEnum FeedbackType
    {
      get
      {
        // This check can fire: the flag is false after Init and again after IsValidFeedbackType is
        // set to false.
        if (!m_IsValidFeedbackType)
          throw new LtInvalidStateException("The Property FeedbackType is not valid. Set FeedbackTypeValid = true");

        return m_FeedbackType; 
      } 
      set
      {
        m_FeedbackType = value;
        // Assigning any value marks it present.
        m_IsValidFeedbackType = true;
        NotifyPropertyChanged("FeedbackType");
      }
    }

    public bool IsValidFeedbackType
    {
      get { return m_IsValidFeedbackType; }
      set
      {
        // Acts only when the flag changes. Both ways the FeedbackType setter first stores LOG_ONLY
        // and sets the flag to true, then the flag takes the requested value. Example: valid
        // WARNING with false set gives LOG_ONLY and an invalid flag; invalid with true set gives
        // LOG_ONLY and a valid flag. Because the setter runs, a FeedbackType change notification
        // is raised each time.
        if (value != m_IsValidFeedbackType)
        {
          FeedbackType = Enumerations.FeedbackEnum.LOG_ONLY;
          m_IsValidFeedbackType = value;
        }
      }
    }


    /// <summary>
    /// Binds Feedback to a mandatory child element of type TranslatableStringType.
    /// </summary>
    [ElementInfoSeqClsMndAttribute("Feedback", "", XmlObjectBase.XmlElementType.Element, typeof(TranslatableStringType), false)]
    public TranslatableStringType Feedback
    {
      get { return m_Feedback; }
      set
      {
        base.Throw_IfPropertyIsNull(value, "Feedback");
        // SetElementName is called only for a non-null value and is given "Feedback", the same
        // name Init uses for the default child.
        if (value != null)
          SetElementName(value, "Feedback");
        m_Feedback = value;
        NotifyPropertyChanged("Feedback");
      }
    }

    public override string   Namespace { get {  return "http://www.zalrevel.com/Scenario"; } }

    public override XmlObjectBase GetBase() { return this; }
  };
}
