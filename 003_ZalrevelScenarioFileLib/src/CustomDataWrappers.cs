/*
 * Wrapper classes that map scenario XML elements onto objects. ViewItemType holds a view item's
 * attributes and optional child elements, VocalSoundResponsesType holds a collection of
 * VocalSoundResponseType entries, and each entry carries delay, file, repeat, interval and volume
 * attributes. Both constructors of each class call Init, which puts every field into its starting
 * state. Most optional attributes pair a value with an IsValid flag: assigning the value sets the
 * flag, reading while the flag is false throws LtInvalidStateException, and the metadata attribute
 * on each property names its flag. Clone builds a new instance with the same element name, copies
 * values and flags directly, and clones child objects.
 */
namespace Zalrevel.ScenarioFileLib
{
  using System;
  using System.Xml.XPath;
  using LiquidTechnologies.Runtime.Net40;
  using Zalrevel.ScenarioFile;
  
  /// <summary>
  /// An abstract representation of an item on a view, for example, button, option group or slider control.
  /// </summary>
    [XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.Sequence,
   XmlObjectBase.XmlElementType.Class, @"ViewItemType", @"http://www.zalrevel.com/Scenario", true, true,
   Conversions.ConversionType.SchemaString, null, false)]
  public class ViewItemType : XmlCommonBase, IViewItemType
  {
    /// <summary>
    /// m_Id has no validity flag, so Id counts as always present and its getter never throws.
    /// </summary>
    protected string m_Id;
    protected bool m_IsValidAlias;
    protected string m_Alias;
    protected bool m_IsValidLang;
    protected string m_Lang;
    protected bool m_IsValidDescription;
    protected string m_Description;
    protected bool m_IsValidKey;
    protected uint m_Key;
    protected KeywordsType m_Keywords;
    protected RolesType m_Roles;
    protected InstructorPropertiesType m_InstructorProperties;

    /// <summary>
    /// The parameterless constructor uses the type name as the element name, while the other
    /// constructor lets a parent or Clone supply a different name.
    /// </summary>
    public ViewItemType()
    {
      _elementName = @"ViewItemType";
      Init();
    }
    
    public ViewItemType(String elementName)
    {
      _elementName = elementName;
      Init();
    }
  
    /// <summary>
    /// Every optional attribute starts with an empty or zero value and its flag false, and every
    /// child element starts null, so a new instance has only Id present, holding an empty string.
    /// </summary>
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      m_Id = @"";
      m_Alias = @"";
      m_IsValidAlias = false;
      m_Lang = @"";
      m_IsValidLang = false;
      m_Description = @"";
      m_IsValidDescription = false;
      m_Key = 0;
      m_IsValidKey = false;
      m_Keywords = null;
      m_Roles = null;
      m_InstructorProperties = null;
    }

    #region IViewItemType Members
    
    [AttributeInfoPrimitiveAttribute(@"Id", @"http://www.zalrevel.com/Scenario", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, @"", @"-1", @"-1", @"", @"", @"", @"", @"-1")]
    public string Id
    {
      get { return m_Id; }
      set { 
      // The first argument to CheckAttributeRestriction runs 0 to 4 across Id, Alias, Lang,
      // Description and Key in that order.
      value = WhitespaceUtils.Preserve(value); CheckAttributeRestriction(0, value);
      m_Id = value; 
      // The notification is raised only after the field has been stored, so listeners that read Id
      // see the new value.
      NotifyPropertyChanged("Id");
      }
    }

    [AttributeInfoPrimitiveAttribute(@"Alias", @"", @"IsValidAlias", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, @"", @"-1", @"-1", @"", @"", @"", @"", @"-1")]
    public string Alias
    {
      get {
        // Reading Alias before anything has assigned it throws, even though m_Alias already holds
        // an empty string from Init.
        if (!IsValidAlias)
        throw new LtInvalidStateException("The Property Alias is not valid. Set AliasValid = true");
        return m_Alias; }
      set { CheckAttributeRestriction(1, value);
      value = WhitespaceUtils.Preserve(value);
      // Assigning any value, even an empty string, marks Alias as present.
      m_IsValidAlias = true;
      m_Alias = value; 
      NotifyPropertyChanged("Alias");
      }
    }
    
    public bool IsValidAlias
    {
      get { return m_IsValidAlias; }
      // Only a real change of the flag does anything. It first assigns an empty string through
      // Alias, which sets the flag to true and raises a notification, and then stores the
      // requested flag. Example: flag true, set false, gives Alias "" with the flag false. Flag
      // false, set true, gives Alias "" with the flag true, so the attribute becomes present with
      // an empty value.
      set { if ((value != m_IsValidAlias)) 
      {
        Alias = @"";
        m_IsValidAlias = value;
      }}
    }

    [AttributeInfoPrimitiveAttribute(@"Lang", @"", @"IsValidLang", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, @"", @"-1", @"-1", @"", @"", @"", @"", @"-1")]
    public string Lang
    {
      get {
        if (!IsValidLang)
        throw new LtInvalidStateException("The Property Lang is not valid. Set LangValid = true");
        return m_Lang; }
      set { CheckAttributeRestriction(2, value);
      value = WhitespaceUtils.Preserve(value);
      m_IsValidLang = true;
      m_Lang = value; 
      NotifyPropertyChanged("Lang");
      }
    }
    
    public bool IsValidLang
    {
      get { return m_IsValidLang; }
      // This works the same way as IsValidAlias: a change resets Lang to "" through its setter,
      // and then the requested flag is stored.
      set { if ((value != m_IsValidLang)) 
      {
        Lang = @"";
        m_IsValidLang = value;
      }}
    }

    [AttributeInfoPrimitiveAttribute(@"Description", @"", @"IsValidDescription", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, @"", @"-1", @"-1", @"", @"", @"", @"", @"-1")]
    public string Description
    {
      get {
        if (!IsValidDescription)
        throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
        return m_Description; }
      set { CheckAttributeRestriction(3, value);
      value = WhitespaceUtils.Preserve(value);
      m_IsValidDescription = true;
      m_Description = value; 
      NotifyPropertyChanged("Description");
      }
    }
    
    public bool IsValidDescription
    {
      get { return m_IsValidDescription; }
      // This works the same way as IsValidAlias: a change resets Description to "" through its
      // setter, and then the requested flag is stored.
      set { if ((value != m_IsValidDescription)) 
      {
        Description = @"";
        m_IsValidDescription = value;
      }}
    }

    /// <summary>
    /// Key is described as type_ui4 with the Collapse rule. Its setter has no whitespace step
    /// because the value is numeric.
    /// </summary>
    [AttributeInfoPrimitiveAttribute(@"Key", @"", @"IsValidKey", Conversions.ConversionType.type_ui4, null, WhitespaceUtils.WhitespaceRule.Collapse, null, @"", @"-1", @"-1", @"", @"", @"", @"", @"-1")]
    public uint Key
    {
      get {
        if (!IsValidKey)
        throw new LtInvalidStateException("The Property Key is not valid. Set KeyValid = true");
        return m_Key; }
      set { CheckAttributeRestriction(4, value);
      m_IsValidKey = true;
      m_Key = value; 
      NotifyPropertyChanged("Key");
      }
    }
    
    public bool IsValidKey
    {
      get { return m_IsValidKey; }
      set { if ((value != m_IsValidKey)) 
      {
        // Zero is the reset value. Because it goes through the Key setter,
        // CheckAttributeRestriction(4, 0) runs and a notification is raised before the flag is
        // stored.
        Key = 0;
        m_IsValidKey = value;
      }}
    }

    [ElementInfoSeqClsOptAttribute(@"Keywords", @"", XmlObjectBase.XmlElementType.Class, typeof(KeywordsType))]
    public KeywordsType Keywords
    {
      get { return m_Keywords; }
      set { 
      // Assigning null removes the child element. A non-null object first has its element name set
      // to "Keywords", so the name of the slot it fills goes with it. The notification is raised
      // in both cases.
      if (value == null)
      m_Keywords = null;
      else
      {
        SetElementName(value, "Keywords");
        m_Keywords = value;
      }
      NotifyPropertyChanged("Keywords");
      }
    }

    [ElementInfoSeqClsOptAttribute(@"Roles", @"", XmlObjectBase.XmlElementType.Class, typeof(RolesType))]
    public RolesType Roles
    {
      get { return m_Roles; }
      set { 
      if (value == null)
      m_Roles = null;
      else
      {
        // As with Keywords, the assigned object is given the element name "Roles" before it is
        // stored.
        SetElementName(value, "Roles");
        m_Roles = value;
      }
      NotifyPropertyChanged("Roles");
      }
    }

    [ElementInfoSeqClsOptAttribute(@"InstructorProperties", @"", XmlObjectBase.XmlElementType.Class, typeof(InstructorPropertiesType))]
    public InstructorPropertiesType InstructorProperties
    {
      get { return m_InstructorProperties; }
      set { 
      if (value == null)
      m_InstructorProperties = null;
      else
      {
        // As with Keywords, the assigned object is given the element name "InstructorProperties"
        // before it is stored.
        SetElementName(value, "InstructorProperties");
        m_InstructorProperties = value;
      }
      NotifyPropertyChanged("InstructorProperties");
      }
    }
    

    
    #endregion

    
    /// <summary>
    /// Clones a ViewItemType object
    /// </summary>
    /// <returns>An object of type ViewItemType</returns>
    public override System.Object Clone()
    {
      // Passing _elementName keeps the copy's element name equal to the original's, including a
      // name set by a parent. The fields are copied directly rather than through the setters, so
      // no restriction checks or notifications run and each validity flag carries over as it is.
      Zalrevel.ScenarioFileLib.ViewItemType retValue = new ViewItemType(_elementName);
      retValue.m_Id = this.m_Id;
      
      retValue.m_Alias = this.m_Alias;
      retValue.m_IsValidAlias = m_IsValidAlias;
      
      retValue.m_Lang = this.m_Lang;
      retValue.m_IsValidLang = m_IsValidLang;
      
      retValue.m_Description = this.m_Description;
      retValue.m_IsValidDescription = m_IsValidDescription;
      
      retValue.m_Key = this.m_Key;
      retValue.m_IsValidKey = m_IsValidKey;
      
      // Each child is cloned rather than shared, so changing a child of the copy leaves the
      // original untouched. A null child stays null.
      retValue.m_Keywords = null;
      if (m_Keywords != null)
          retValue.m_Keywords = (Zalrevel.ScenarioFileLib.KeywordsType) m_Keywords.Clone();
      
      retValue.m_Roles = null;
      if (m_Roles != null)
          retValue.m_Roles = (Zalrevel.ScenarioFileLib.RolesType) m_Roles.Clone();
      
      retValue.m_InstructorProperties = null;
      if (m_InstructorProperties != null)
          retValue.m_InstructorProperties = (Zalrevel.ScenarioFileLib.InstructorPropertiesType) m_InstructorProperties.Clone();
      
      return retValue;
    }

    protected override string TargetNamespace
    {
      get { return @"http://www.zalrevel.com/Scenario"; }
    }

    public override string Namespace
    {
      get { return @"http://www.zalrevel.com/Scenario"; }
    }

    /// <summary>
    /// The object returns itself as its XmlObjectBase.
    /// </summary>
    public override XmlObjectBase GetBase()
    {
      return this;
    }

  }
  
  /// <summary>
  /// Represents a collection of vocal sounds
  /// </summary>
    [XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.Sequence,
   XmlObjectBase.XmlElementType.Class, @"VocalSoundResponsesType", @"http://www.zalrevel.com/Scenario", true, false,
   Conversions.ConversionType.SchemaString, null, false)]
  public class VocalSoundResponsesType : XmlCommonBase
  {
    /// <summary>
    /// The collection has no validity flag. Its contents are the items it holds, and it is never
    /// replaced after Init.
    /// </summary>
    protected Zalrevel.ScenarioFile.XmlObjectCollection<VocalSoundResponseType> m_VocalSoundResponseCol;

    public VocalSoundResponsesType()
    {
      _elementName = @"VocalSoundResponsesType";
      Init();
    }
    
    public VocalSoundResponsesType(String elementName)
    {
      _elementName = elementName;
      Init();
    }
  
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      // Init creates a new collection, so each instance, including a clone, owns a separate
      // collection for the "VocalSoundResponse" elements.
      m_VocalSoundResponseCol = new Zalrevel.ScenarioFile.XmlObjectCollection<Zalrevel.ScenarioFileLib.VocalSoundResponseType>(@"VocalSoundResponse", @"", 1, -1, false);
    }

    /// <summary>
    /// The property has only a getter. Callers change the items in the returned collection rather
    /// than assigning a new one.
    /// </summary>
    [ElementInfoSeqClsColAttribute(@"VocalSoundResponse", @"", XmlObjectBase.XmlElementType.Class)]
    public Zalrevel.ScenarioFile.XmlObjectCollection<VocalSoundResponseType> VocalSoundResponseCol
    {
      get { return m_VocalSoundResponseCol; }
    }
    

    
    /// <summary>
    /// Clones a VocalSoundResponsesType object
    /// </summary>
    /// <returns>An object of type VocalSoundResponsesType</returns>
    public override System.Object Clone()
    {
      Zalrevel.ScenarioFileLib.VocalSoundResponsesType retValue = new VocalSoundResponsesType(_elementName);
      // Each response is cloned before it is added, so the copy and the original share no response
      // objects. An empty collection gives an empty copy.
      foreach (Zalrevel.ScenarioFileLib.VocalSoundResponseType child in m_VocalSoundResponseCol)
      {
        retValue.m_VocalSoundResponseCol.Add((Zalrevel.ScenarioFileLib.VocalSoundResponseType) child.Clone());
      }
      
      return retValue;
    }

    protected override string TargetNamespace
    {
      get { return @"http://www.zalrevel.com/Scenario"; }
    }

    public override string Namespace
    {
      get { return @"http://www.zalrevel.com/Scenario"; }
    }

    public override XmlObjectBase GetBase()
    {
      return this;
    }

  }
  
  /// <summary>
  /// Represents a single vocal sound response
  /// </summary>
    [XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.Sequence,
   XmlObjectBase.XmlElementType.Class, @"VocalSoundResponseType", @"http://www.zalrevel.com/Scenario", true, true,
   Conversions.ConversionType.SchemaString, null, false)]
  public class VocalSoundResponseType : XmlCommonBase, IResponseType
  {
    /// <summary>
    /// Delay, interval and volume keep validity flags, but those flags start true and cannot be
    /// cleared. Repeat has no flag at all.
    /// </summary>
    protected bool m_IsValidDelay_Seconds;
    protected uint m_Delay_Seconds;
    protected bool m_IsValidFileName;
    protected string m_FileName;
    protected int m_Repeat;
    protected bool m_IsValidInterval_Seconds;
    protected uint m_Interval_Seconds;
    protected bool m_IsValidVolume_Percent;
    protected uint m_Volume_Percent;

    public VocalSoundResponseType()
    {
      _elementName = @"VocalSoundResponseType";
      Init();
    }
    
    public VocalSoundResponseType(String elementName)
    {
      _elementName = elementName;
      Init();
    }
  
    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      // The defaults are parsed from text with the same ui4 conversion and Collapse rule that the
      // attribute metadata declares. This gives 0 seconds for delay and interval and 100 for
      // volume.
      m_Delay_Seconds = Conversions.ui4FromString(@"0", WhitespaceUtils.WhitespaceRule.Collapse);
      // Delay_Seconds has a schema default, populate it with the default value
      m_IsValidDelay_Seconds = true;
      m_FileName = @"";
      m_IsValidFileName = false;
      // Repeat starts at 0 and needs no flag, because it is always treated as present.
      m_Repeat = 0;
      m_Interval_Seconds = Conversions.ui4FromString(@"0", WhitespaceUtils.WhitespaceRule.Collapse);
      // Interval_Seconds has a schema default, populate it with the default value
      m_IsValidInterval_Seconds = true;
      m_Volume_Percent = Conversions.ui4FromString(@"100", WhitespaceUtils.WhitespaceRule.Collapse);
      // Volume_Percent has a schema default, populate it with the default value
      m_IsValidVolume_Percent = true;
    }

    #region IResponseType Members
    
    [AttributeInfoPrimitiveAttribute(@"Delay_Seconds", @"", @"IsValidDelay_Seconds", Conversions.ConversionType.type_ui4, null, WhitespaceUtils.WhitespaceRule.Collapse, @"0", @"", @"-1", @"-1", @"", @"", @"", @"", @"-1")]
    public uint Delay_Seconds
    {
      get { 
        if (!IsValidDelay_Seconds)
        throw new LtInvalidStateException("The Property Delay_Seconds is not valid. Set Delay_SecondsValid = true");
       return m_Delay_Seconds; }
      // The flag is already true from Init and cannot be cleared, so this assignment only keeps
      // that rule.
      set { CheckAttributeRestriction(0, value);
      // Delay_Seconds has a schema default, treat this attribute as if it is always set
      m_IsValidDelay_Seconds = true;
      m_Delay_Seconds = value; 
      NotifyPropertyChanged("Delay_Seconds");
      }
    }
    
    public bool IsValidDelay_Seconds
    {
      get { return m_IsValidDelay_Seconds; }
      // Setting false throws, and setting true does nothing. Because of this, the attribute always
      // holds a value, 0 unless something else has been assigned.
      set { if (value == false) throw new LtInvalidStateException("The Property Delay_Seconds has a a default value, and is an attribute, because of this it can not be removed from the schema"); }
    }
    

    #endregion
    [AttributeInfoPrimitiveAttribute(@"FileName", @"", @"IsValidFileName", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, @"", @"-1", @"-1", @"", @"", @"", @"", @"-1")]
    public string FileName
    {
      get {
        if (!IsValidFileName)
        throw new LtInvalidStateException("The Property FileName is not valid. Set FileNameValid = true");
        return m_FileName; }
      set { CheckAttributeRestriction(1, value);
      value = WhitespaceUtils.Preserve(value);
      m_IsValidFileName = true;
      m_FileName = value; 
      NotifyPropertyChanged("FileName");
      }
    }
    
    public bool IsValidFileName
    {
      get { return m_IsValidFileName; }
      set { if ((value != m_IsValidFileName)) 
      {
        // A change of the flag resets FileName to "" through its setter before the requested flag
        // is stored, as with the optional attributes of ViewItemType.
        FileName = @"";
        m_IsValidFileName = value;
      }}
    }

    /// <summary>
    /// Repeat is a signed 32-bit value (type_i4) with no flag, so its getter never throws and any
    /// int value reaches CheckAttributeRestriction(2, value).
    /// </summary>
    [AttributeInfoPrimitiveAttribute(@"Repeat", @"", Conversions.ConversionType.type_i4, null, WhitespaceUtils.WhitespaceRule.Collapse, null, @"", @"-1", @"-1", @"", @"", @"", @"", @"-1")]
    public int Repeat
    {
      get { return m_Repeat; }
      set { CheckAttributeRestriction(2, value);
      m_Repeat = value; 
      NotifyPropertyChanged("Repeat");
      }
    }

    [AttributeInfoPrimitiveAttribute(@"Interval_Seconds", @"", @"IsValidInterval_Seconds", Conversions.ConversionType.type_ui4, null, WhitespaceUtils.WhitespaceRule.Collapse, @"0", @"", @"-1", @"-1", @"", @"", @"", @"", @"-1")]
    public uint Interval_Seconds
    {
      get { 
        if (!IsValidInterval_Seconds)
        throw new LtInvalidStateException("The Property Interval_Seconds is not valid. Set Interval_SecondsValid = true");
       return m_Interval_Seconds; }
      // The numbering continues from FileName (1) and Repeat (2), so Interval_Seconds is checked
      // as index 3 and Volume_Percent as index 4.
      set { CheckAttributeRestriction(3, value);
      // Interval_Seconds has a schema default, treat this attribute as if it is always set
      m_IsValidInterval_Seconds = true;
      m_Interval_Seconds = value; 
      NotifyPropertyChanged("Interval_Seconds");
      }
    }
    
    public bool IsValidInterval_Seconds
    {
      get { return m_IsValidInterval_Seconds; }
      // As with Delay_Seconds, setting false throws and setting true has no effect.
      set { if (value == false) throw new LtInvalidStateException("The Property Interval_Seconds has a a default value, and is an attribute, because of this it can not be removed from the schema"); }
    }

    [AttributeInfoPrimitiveAttribute(@"Volume_Percent", @"", @"IsValidVolume_Percent", Conversions.ConversionType.type_ui4, null, WhitespaceUtils.WhitespaceRule.Collapse, @"100", @"", @"-1", @"-1", @"", @"", @"", @"", @"-1")]
    public uint Volume_Percent
    {
      get { 
        if (!IsValidVolume_Percent)
        throw new LtInvalidStateException("The Property Volume_Percent is not valid. Set Volume_PercentValid = true");
       return m_Volume_Percent; }
      set { CheckAttributeRestriction(4, value);
      // Volume_Percent has a schema default, treat this attribute as if it is always set
      m_IsValidVolume_Percent = true;
      m_Volume_Percent = value; 
      NotifyPropertyChanged("Volume_Percent");
      }
    }
    
    public bool IsValidVolume_Percent
    {
      get { return m_IsValidVolume_Percent; }
      // As with Delay_Seconds, setting false throws and setting true has no effect. Volume
      // therefore stays present, at 100 unless something else has been assigned.
      set { if (value == false) throw new LtInvalidStateException("The Property Volume_Percent has a a default value, and is an attribute, because of this it can not be removed from the schema"); }
    }

    
    /// <summary>
    /// Clones a VocalSoundResponseType object
    /// </summary>
    /// <returns>An object of type VocalSoundResponseType</returns>
    public override System.Object Clone()
    {
      // This type has no child elements, so Clone only copies the five attribute values and the
      // four flags, bypassing the setters and their restriction checks.
      Zalrevel.ScenarioFileLib.VocalSoundResponseType retValue = new VocalSoundResponseType(_elementName);
      retValue.m_Delay_Seconds = this.m_Delay_Seconds;
      retValue.m_IsValidDelay_Seconds = m_IsValidDelay_Seconds;
      
      retValue.m_FileName = this.m_FileName;
      retValue.m_IsValidFileName = m_IsValidFileName;
      
      retValue.m_Repeat = this.m_Repeat;
      retValue.m_Interval_Seconds = this.m_Interval_Seconds;
      retValue.m_IsValidInterval_Seconds = m_IsValidInterval_Seconds;
      
      retValue.m_Volume_Percent = this.m_Volume_Percent;
      retValue.m_IsValidVolume_Percent = m_IsValidVolume_Percent;
      
      return retValue;
    }

    protected override string TargetNamespace
    {
      get { return @"http://www.zalrevel.com/Scenario"; }
    }

    public override string Namespace
    {
      get { return @"http://www.zalrevel.com/Scenario"; }
    }

    public override XmlObjectBase GetBase()
    {
      return this;
    }

  }
}
