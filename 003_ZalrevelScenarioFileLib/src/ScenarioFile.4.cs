/*
 * Maps complex types of a scenario XML schema onto objects: an integer-valued event with optional
 * attributes, optional child elements and a value range, plus four wrappers that each hold one
 * repeated element as a collection of strings or objects. Each constructor stores the element name
 * and then calls Init, which puts every field back to its schema default. Clone builds a fresh
 * instance through the element-name constructor and copies the fields over, cloning child objects
 * and collection items. Optional attributes pair a value field with a validity flag: setters run
 * CheckAttributeRestriction, raise the flag, store the value and call NotifyPropertyChanged, while
 * getters throw when the flag is down. Child-element setters give the child its element name
 * through SetElementName before storing it.
 */
namespace Zalrevel.ScenarioFileLib {
  using System;
  using System.ComponentModel;
  using System.Xml;
  using System.Xml.Schema;
  using LiquidTechnologies.Runtime.Net40;

  /// <summary>
  /// XmlSchemaName: IntEventType
  /// Xml Target Namespace: http://www.zalrevel.com/Scenario
  /// </summary>
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Reserved, XmlObjectBase.XmlElementType.ComplexType, "IntEventType", "http://www.zalrevel.com/Scenario", true, true, Conversions.ConversionType.Reserved, null, false)]
  public class IntEventType : Zalrevel.ScenarioFile.XmlCommonBase, IValueEventType, IEventType, IViewItemType, LiquidTechnologies.Runtime.Net40.XmlObjectInterface, ICloneable {
    #region Class Data

    /// <summary>
    /// Id is a required attribute, so it has no validity flag and its getter returns the field
    /// without any check; it starts as an empty string after Init.
    /// </summary>
    protected string m_Id;
    /// <summary>
    /// Each m_IsValidX flag records whether the optional attribute X is present; while it is false
    /// the matching getter throws LtInvalidStateException and the stored value is only a
    /// placeholder.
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
    /// Child element fields use null for an absent element instead of a flag, and their getters
    /// return null rather than throwing.
    /// </summary>
    protected KeywordsType m_Keywords;
    protected RolesType m_Roles;
    protected InstructorPropertiesType m_InstructorProperties;
    protected TranslatableStringType m_LogMessage;
    protected bool m_IsValidFilterTag;
    protected string m_FilterTag;
    /// <summary>
    /// This flag starts true in Init and its public setter refuses false, so the attribute counts
    /// as present from construction on.
    /// </summary>
    protected bool m_IsValidAllowReportWithoutValue;
    protected bool m_AllowReportWithoutValue;
    protected bool m_IsValidUnit;
    protected string m_Unit;
    protected UnsetEventType m_UnsetEvent;
    protected bool m_IsValidPreselectedValue;
    protected int m_PreselectedValue;
    /// <summary>
    /// MaxValue and MinValue have no validity flag, so they read as 0 until set; their setters
    /// store each one on its own, and nothing in this class keeps MinValue at or below MaxValue or
    /// PreselectedValue between them.
    /// </summary>
    protected int m_MaxValue;
    protected int m_MinValue;
    /// <summary>
    /// Like AllowReportWithoutValue, StepSize has a schema default and a flag that starts true and
    /// cannot be lowered through IsValidStepSize.
    /// </summary>
    protected bool m_IsValidStepSize;
    protected int m_StepSize;
    #endregion

    #region Class Methods

    /// <summary> 
    /// Constructor
    /// </summary>
    public IntEventType() : base() {
      // The schema type name serves as the element name; use the other constructor when the object
      // sits under a different tag.
      _elementName = "IntEventType";
      Init();
    }

    /// <summary> 
    /// Constructor
    /// </summary>
    public IntEventType(string elementName) : base() {
      // The stored tag is what Clone reads to give its copy the same element name.
      _elementName = elementName;
      Init();
    }

    /// <summary>
    /// Initialize the object
    /// </summary>
    protected override void Init() {
      // Writes a static field shared by every class in this file; each Init of each instance sets
      // it to 0, so it holds no per-object state.
      Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
      // Strings start as empty strings rather than null, so a value read right after its flag is
      // raised is "" and not null.
      this.m_Id = "";
      this.m_Alias = "";
      this.m_IsValidAlias = false;
      this.m_Lang = "";
      this.m_IsValidLang = false;
      this.m_Description = "";
      this.m_IsValidDescription = false;
      // Key and PreselectedValue start at 0 with their flags down; the IsValid setters reset them
      // to the same 0 whenever the flag is toggled.
      this.m_Key = 0;
      this.m_IsValidKey = false;
      this.m_Keywords = null;
      this.m_Roles = null;
      this.m_InstructorProperties = null;
      this.m_LogMessage = null;
      this.m_FilterTag = "";
      this.m_IsValidFilterTag = false;
      // The default comes from parsing the schema literal "false" under the collapse whitespace
      // rule, giving false; the flag is raised at once because a defaulted attribute is treated as
      // present.
      this.m_AllowReportWithoutValue = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse);
      this.m_IsValidAllowReportWithoutValue = true;
      this.m_Unit = "";
      this.m_IsValidUnit = false;
      this.m_UnsetEvent = null;
      this.m_PreselectedValue = 0;
      this.m_IsValidPreselectedValue = false;
      this.m_MaxValue = 0;
      this.m_MinValue = 0;
      // Parsing the default literal "1" as a 32-bit integer gives a step size of 1, again with its
      // flag raised right away.
      this.m_StepSize = Conversions.i4FromString("1", WhitespaceUtils.WhitespaceRule.Collapse);
      this.m_IsValidStepSize = true;
    }

    /// <summary>
    /// Copes construct members from another - see <see href="http://www.ltsllc.com/products.shtml?product=XmlObjects.NET#member_copy_construct">Object Cloning</see>
    /// </summary>
    public override Object Clone() {
      // The element-name constructor runs Init first, so every assignment below overwrites a
      // default; a field left out of this list would keep its default in the copy rather than the
      // source's value.
      IntEventType clone = new IntEventType(this._elementName);
      clone.m_Id = this.m_Id;
      clone.m_Alias = this.m_Alias;
      clone.m_IsValidAlias = this.m_IsValidAlias;
      clone.m_Lang = this.m_Lang;
      clone.m_IsValidLang = this.m_IsValidLang;
      clone.m_Description = this.m_Description;
      clone.m_IsValidDescription = this.m_IsValidDescription;
      clone.m_Key = this.m_Key;
      clone.m_IsValidKey = this.m_IsValidKey;
      // Each child starts null in the copy and is cloned only when the source has one; Clone
      // returns Object, hence the cast, and the copy ends up owning its own child instead of
      // sharing the source's.
      clone.m_Keywords = null;
      if (this.m_Keywords != null)
        clone.m_Keywords = (KeywordsType)(this.m_Keywords.Clone());
      clone.m_Roles = null;
      if (this.m_Roles != null)
        clone.m_Roles = (RolesType)(this.m_Roles.Clone());
      clone.m_InstructorProperties = null;
      if (this.m_InstructorProperties != null)
        clone.m_InstructorProperties = (InstructorPropertiesType)(this.m_InstructorProperties.Clone());
      clone.m_LogMessage = null;
      if (this.m_LogMessage != null)
        clone.m_LogMessage = (TranslatableStringType)(this.m_LogMessage.Clone());
      // Value fields and their flags are copied as pairs so the copy reports the same attributes
      // as present; strings are immutable, so sharing their references between source and copy is
      // harmless.
      clone.m_FilterTag = this.m_FilterTag;
      clone.m_IsValidFilterTag = this.m_IsValidFilterTag;
      clone.m_AllowReportWithoutValue = this.m_AllowReportWithoutValue;
      clone.m_IsValidAllowReportWithoutValue = this.m_IsValidAllowReportWithoutValue;
      clone.m_Unit = this.m_Unit;
      clone.m_IsValidUnit = this.m_IsValidUnit;
      clone.m_UnsetEvent = null;
      if (this.m_UnsetEvent != null)
        clone.m_UnsetEvent = (UnsetEventType)(this.m_UnsetEvent.Clone());
      clone.m_PreselectedValue = this.m_PreselectedValue;
      clone.m_IsValidPreselectedValue = this.m_IsValidPreselectedValue;
      clone.m_MaxValue = this.m_MaxValue;
      clone.m_MinValue = this.m_MinValue;
      clone.m_StepSize = this.m_StepSize;
      clone.m_IsValidStepSize = this.m_IsValidStepSize;
      return clone;
    }

    /// <summary>
    /// Resolves through the Namespace property, so both report the same namespace constant.
    /// </summary>
    protected override string TargetNamespace {
      get {
        return this.Namespace;
      }
    }

    /// <summary>
    /// XmlSchemaName: Id
    /// </summary>
    [AttributeInfoPrimitive("Id", "http://www.zalrevel.com/Scenario", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
    public string Id {
      get {
        return this.m_Id;
      }
      set {
        // Unlike the optional attributes, Id applies the whitespace rule before
        // CheckAttributeRestriction, so the check sees the processed value; 0 is this attribute's
        // slot, with the other attributes taking 1 to 11 in declaration order.
        value = WhitespaceUtils.Preserve(value);
        CheckAttributeRestriction(0, value);
        this.m_Id = value;
        // The notice goes out only after the field is stored, so listeners reading Id see the new
        // value.
        this.NotifyPropertyChanged("Id");
      }
    }

    /// <summary>
    /// XmlSchemaName: Alias
    /// </summary>
    [AttributeInfoPrimitive("Alias", "", "IsValidAlias", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
    public string Alias {
      get {
        // Reading an absent optional attribute is an error rather than a default; callers should
        // test IsValidAlias first.
        if (!this.m_IsValidAlias)
          throw new LtInvalidStateException("The Property Alias is not valid. Set AliasValid = true");
        return this.m_Alias;
      }
      set {
        // If CheckAttributeRestriction throws, none of the lines below run, so the flag and the
        // old value stay as they were.
        CheckAttributeRestriction(1, value);
        value = WhitespaceUtils.Preserve(value);
        // Any assignment, even "", marks the attribute present; the only way to drop it again is
        // IsValidAlias = false.
        this.m_IsValidAlias = true;
        this.m_Alias = value;
        this.NotifyPropertyChanged("Alias");
      }
    }
    # region IsValidAlias property

    public bool IsValidAlias {
      get {
        return m_IsValidAlias;
      }
      // Set Changed to clear data
      set {
        // Clear the string else Empty String will pass a '' value.
        if (value != m_IsValidAlias) {
          // A change of flag first writes "" through the Alias setter, which raises the flag and
          // sends a notice, and only then stores the requested flag. Trace true to false: Alias
          // becomes "", the flag is briefly true, then false, so the old text is gone. Trace false
          // to true: Alias becomes "" and the flag ends true, so the getter returns "". Assigning
          // the current flag value does nothing.
          this.Alias = "";
          m_IsValidAlias = value;
        }
      }
    }
    #endregion

    /// <summary>
    /// XmlSchemaName: Lang
    /// </summary>
    [AttributeInfoPrimitive("Lang", "", "IsValidLang", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
    public string Lang {
      get {
        if (!this.m_IsValidLang)
          throw new LtInvalidStateException("The Property Lang is not valid. Set LangValid = true");
        return this.m_Lang;
      }
      set {
        // Same order as Alias: the restriction check sees the raw value, then the whitespace rule,
        // flag, value and notice follow.
        CheckAttributeRestriction(2, value);
        value = WhitespaceUtils.Preserve(value);
        this.m_IsValidLang = true;
        this.m_Lang = value;
        this.NotifyPropertyChanged("Lang");
      }
    }
    # region IsValidLang property

    public bool IsValidLang {
      get {
        return m_IsValidLang;
      }
      // Set Changed to clear data
      set {
        // Clear the string else Empty String will pass a '' value.
        if (value != m_IsValidLang) {
          // Toggling clears Lang to "" through its setter before storing the flag, as IsValidAlias
          // does for Alias.
          this.Lang = "";
          m_IsValidLang = value;
        }
      }
    }
    #endregion

    /// <summary>
    /// XmlSchemaName: Description
    /// </summary>
    [AttributeInfoPrimitive("Description", "", "IsValidDescription", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
    public string Description {
      get {
        if (!this.m_IsValidDescription)
          throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
        return this.m_Description;
      }
      set {
        // Restriction slot 3; a rejected value leaves Description and its flag untouched.
        CheckAttributeRestriction(3, value);
        value = WhitespaceUtils.Preserve(value);
        this.m_IsValidDescription = true;
        this.m_Description = value;
        this.NotifyPropertyChanged("Description");
      }
    }
    # region IsValidDescription property

    public bool IsValidDescription {
      get {
        return m_IsValidDescription;
      }
      // Set Changed to clear data
      set {
        // Clear the string else Empty String will pass a '' value.
        if (value != m_IsValidDescription) {
          // Toggling wipes the old description, so turning the flag back on yields "" rather than
          // the earlier text.
          this.Description = "";
          m_IsValidDescription = value;
        }
      }
    }
    #endregion

    /// <summary>
    /// XmlSchemaName: Key
    /// </summary>
    [AttributeInfoPrimitive("Key", "", "IsValidKey", Conversions.ConversionType.UI4, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1")]
    public uint Key {
      get {
        if (!this.m_IsValidKey)
          throw new LtInvalidStateException("The Property Key is not valid. Set KeyValid = true");
        return this.m_Key;
      }
      set {
        // Key is numeric, so there is no whitespace step; restriction slot 4.
        CheckAttributeRestriction(4, value);
        this.m_IsValidKey = true;
        this.m_Key = value;
        this.NotifyPropertyChanged("Key");
      }
    }
    # region IsValidKey property

    public bool IsValidKey {
      get {
        return m_IsValidKey;
      }
      // Set Changed to clear data
      set {
        if (value != m_IsValidKey) {
          // Toggling resets Key to 0 through its setter, so re-enabling the flag gives 0 rather
          // than the old number.
          this.Key = 0;
          m_IsValidKey = value;
        }
      }
    }
    #endregion

    /// <summary>
    /// XmlSchemaName: Keywords
    /// </summary>
    [ElementInfoSeqClsOpt("Keywords", "", XmlObjectBase.XmlElementType.ComplexType, typeof(KeywordsType))]
    public KeywordsType Keywords {
      get {
        return this.m_Keywords;
      }
      set {
        // Assigning null removes the element; a change notice is raised in both branches.
        if (value == null)
          this.m_Keywords = null;
        else {
          // Gives the child the element name Keywords before storing it, whatever name it was
          // constructed with; the object itself is stored, not a copy, so later edits to it show
          // through this property.
          this.SetElementName(value, "Keywords");
          this.m_Keywords = value;
        }
        this.NotifyPropertyChanged("Keywords");
      }
    }


    /// <summary>
    /// XmlSchemaName: Roles
    /// </summary>
    [ElementInfoSeqClsOpt("Roles", "", XmlObjectBase.XmlElementType.ComplexType, typeof(RolesType))]
    public RolesType Roles {
      get {
        return this.m_Roles;
      }
      set {
        if (value == null)
          this.m_Roles = null;
        else {
          // As with Keywords, the child is renamed to Roles and stored by reference.
          this.SetElementName(value, "Roles");
          this.m_Roles = value;
        }
        this.NotifyPropertyChanged("Roles");
      }
    }


    /// <summary>
    /// XmlSchemaName: InstructorProperties
    /// </summary>
    [ElementInfoSeqClsOpt("InstructorProperties", "", XmlObjectBase.XmlElementType.ComplexType, typeof(InstructorPropertiesType))]
    public InstructorPropertiesType InstructorProperties {
      get {
        return this.m_InstructorProperties;
      }
      set {
        if (value == null)
          this.m_InstructorProperties = null;
        else {
          // The child is renamed to InstructorProperties and stored by reference.
          this.SetElementName(value, "InstructorProperties");
          this.m_InstructorProperties = value;
        }
        this.NotifyPropertyChanged("InstructorProperties");
      }
    }


    /// <summary>
    /// XmlSchemaName: LogMessage
    /// </summary>
    [ElementInfoSeqClsOpt("LogMessage", "", XmlObjectBase.XmlElementType.ComplexType, typeof(TranslatableStringType))]
    public TranslatableStringType LogMessage {
      get {
        return this.m_LogMessage;
      }
      set {
        if (value == null)
          this.m_LogMessage = null;
        else {
          // The TranslatableStringType is renamed to LogMessage here; the same type is used for
          // learning objectives under a different name.
          this.SetElementName(value, "LogMessage");
          this.m_LogMessage = value;
        }
        this.NotifyPropertyChanged("LogMessage");
      }
    }


    /// <summary>
    /// XmlSchemaName: FilterTag
    /// </summary>
    [AttributeInfoPrimitive("FilterTag", "", "IsValidFilterTag", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
    public string FilterTag {
      get {
        if (!this.m_IsValidFilterTag)
          throw new LtInvalidStateException("The Property FilterTag is not valid. Set FilterTagValid = true");
        return this.m_FilterTag;
      }
      set {
        // Restriction slot 5, checked on the raw value before the whitespace rule.
        CheckAttributeRestriction(5, value);
        value = WhitespaceUtils.Preserve(value);
        this.m_IsValidFilterTag = true;
        this.m_FilterTag = value;
        this.NotifyPropertyChanged("FilterTag");
      }
    }
    # region IsValidFilterTag property

    public bool IsValidFilterTag {
      get {
        return m_IsValidFilterTag;
      }
      // Set Changed to clear data
      set {
        // Clear the string else Empty String will pass a '' value.
        if (value != m_IsValidFilterTag) {
          // Toggling clears FilterTag to "" before storing the flag, so no stale tag survives a
          // remove and re-add.
          this.FilterTag = "";
          m_IsValidFilterTag = value;
        }
      }
    }
    #endregion

    /// <summary>
    /// XmlSchemaName: AllowReportWithoutValue
    /// </summary>
    [AttributeInfoPrimitive("AllowReportWithoutValue", "", "IsValidAllowReportWithoutValue", Conversions.ConversionType.Boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, "false", "", "-1", "-1", "", "", "", "", "-1")]
    public bool AllowReportWithoutValue {
      get {
        if (!this.m_IsValidAllowReportWithoutValue)
          throw new LtInvalidStateException("The Property AllowReportWithoutValue is not valid. Set AllowReportWithoutValueValid = true");
        return this.m_AllowReportWithoutValue;
      }
      set {
        // Assigning either true or false keeps the flag raised; only the value changes.
        CheckAttributeRestriction(6, value);
        this.m_IsValidAllowReportWithoutValue = true;
        this.m_AllowReportWithoutValue = value;
        this.NotifyPropertyChanged("AllowReportWithoutValue");
      }
    }
    # region IsValidAllowReportWithoutValue property

    public bool IsValidAllowReportWithoutValue {
      get {
        return m_IsValidAllowReportWithoutValue;
      }
      // Default Value (Cannot be Deleted) so No Need To clear data
      set {
        // Only false is rejected; true is accepted and changes nothing, since the flag is already
        // true from Init.
        if (!value)
          throw new LtInvalidStateException("The Property AllowReportWithoutValue has a a default value, and is an attribute, because of this it can not be removed from the schema");
      }
    }
    #endregion

    /// <summary>
    /// XmlSchemaName: Unit
    /// </summary>
    [AttributeInfoPrimitive("Unit", "", "IsValidUnit", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
    public string Unit {
      get {
        if (!this.m_IsValidUnit)
          throw new LtInvalidStateException("The Property Unit is not valid. Set UnitValid = true");
        return this.m_Unit;
      }
      set {
        // Restriction slot 7, checked before the whitespace rule runs.
        CheckAttributeRestriction(7, value);
        value = WhitespaceUtils.Preserve(value);
        this.m_IsValidUnit = true;
        this.m_Unit = value;
        this.NotifyPropertyChanged("Unit");
      }
    }
    # region IsValidUnit property

    public bool IsValidUnit {
      get {
        return m_IsValidUnit;
      }
      // Set Changed to clear data
      set {
        // Clear the string else Empty String will pass a '' value.
        if (value != m_IsValidUnit) {
          // Toggling clears Unit to "" through its setter before storing the flag.
          this.Unit = "";
          m_IsValidUnit = value;
        }
      }
    }
    #endregion

    /// <summary>
    /// XmlSchemaName: UnsetEvent
    /// </summary>
    [ElementInfoSeqClsOpt("UnsetEvent", "", XmlObjectBase.XmlElementType.ComplexType, typeof(UnsetEventType))]
    public UnsetEventType UnsetEvent {
      get {
        return this.m_UnsetEvent;
      }
      set {
        if (value == null)
          this.m_UnsetEvent = null;
        else {
          // The child is renamed to UnsetEvent and stored by reference.
          this.SetElementName(value, "UnsetEvent");
          this.m_UnsetEvent = value;
        }
        this.NotifyPropertyChanged("UnsetEvent");
      }
    }


    /// <summary>
    /// XmlSchemaName: PreselectedValue
    /// </summary>
    [AttributeInfoPrimitive("PreselectedValue", "", "IsValidPreselectedValue", Conversions.ConversionType.I4, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1")]
    public int PreselectedValue {
      get {
        if (!this.m_IsValidPreselectedValue)
          throw new LtInvalidStateException("The Property PreselectedValue is not valid. Set PreselectedValueValid = true");
        return this.m_PreselectedValue;
      }
      set {
        // Stored without any comparison against MinValue, MaxValue or StepSize; restriction slot
        // 8.
        CheckAttributeRestriction(8, value);
        this.m_IsValidPreselectedValue = true;
        this.m_PreselectedValue = value;
        this.NotifyPropertyChanged("PreselectedValue");
      }
    }
    # region IsValidPreselectedValue property

    public bool IsValidPreselectedValue {
      get {
        return m_IsValidPreselectedValue;
      }
      // Set Changed to clear data
      set {
        if (value != m_IsValidPreselectedValue) {
          // Toggling sets the value to 0 through its setter, which raises the flag, and then
          // stores the requested flag.
          this.PreselectedValue = 0;
          m_IsValidPreselectedValue = value;
        }
      }
    }
    #endregion

    /// <summary>
    /// XmlSchemaName: MaxValue
    /// </summary>
    [AttributeInfoPrimitive("MaxValue", "", Conversions.ConversionType.I4, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1")]
    public int MaxValue {
      get {
        return this.m_MaxValue;
      }
      set {
        // Required attribute: no flag, so the setter only checks restriction slot 9 and stores.
        CheckAttributeRestriction(9, value);
        this.m_MaxValue = value;
        this.NotifyPropertyChanged("MaxValue");
      }
    }


    /// <summary>
    /// XmlSchemaName: MinValue
    /// </summary>
    [AttributeInfoPrimitive("MinValue", "", Conversions.ConversionType.I4, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1")]
    public int MinValue {
      get {
        return this.m_MinValue;
      }
      set {
        // Restriction slot 10; the value is not compared with MaxValue.
        CheckAttributeRestriction(10, value);
        this.m_MinValue = value;
        this.NotifyPropertyChanged("MinValue");
      }
    }


    /// <summary>
    /// XmlSchemaName: StepSize
    /// </summary>
    [AttributeInfoPrimitive("StepSize", "", "IsValidStepSize", Conversions.ConversionType.I4, null, WhitespaceUtils.WhitespaceRule.Collapse, "1", "", "-1", "-1", "", "", "", "", "-1")]
    public int StepSize {
      get {
        if (!this.m_IsValidStepSize)
          throw new LtInvalidStateException("The Property StepSize is not valid. Set StepSizeValid = true");
        return this.m_StepSize;
      }
      set {
        // Any int passes this setter apart from what CheckAttributeRestriction rejects for slot
        // 11.
        CheckAttributeRestriction(11, value);
        this.m_IsValidStepSize = true;
        this.m_StepSize = value;
        this.NotifyPropertyChanged("StepSize");
      }
    }
    # region IsValidStepSize property

    public bool IsValidStepSize {
      get {
        return m_IsValidStepSize;
      }
      // Default Value (Cannot be Deleted) so No Need To clear data
      set {
        // Lowering the flag throws; raising it is a no-op because the flag is already true.
        if (!value)
          throw new LtInvalidStateException("The Property StepSize has a a default value, and is an attribute, because of this it can not be removed from the schema");
      }
    }
    #endregion

    /// <summary>
    /// A fixed namespace constant; TargetNamespace reads it.
    /// </summary>
    public override string Namespace {
      get {
        return "http://www.zalrevel.com/Scenario";
      }
    }

    /// <summary>
    /// Returns the object itself as its base view.
    /// </summary>
    public override XmlObjectBase GetBase() {
      return this;
    }
    #endregion

  }

  /// <summary>
  /// XmlSchemaName: KeywordsType
  /// Xml Target Namespace: http://www.zalrevel.com/Scenario
  /// </summary>
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Reserved, XmlObjectBase.XmlElementType.ComplexType, "KeywordsType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.Reserved, null, false)]
  public class KeywordsType : Zalrevel.ScenarioFile.XmlCommonBase {
    #region Class Data

    /// <summary>
    /// Holds one string per Keyword element; Init creates it and no setter replaces it, so callers
    /// edit it in place through KeywordCol.
    /// </summary>
    protected Zalrevel.ScenarioFile.XmlSimpleTypeCollection<System.String> m_KeywordCol;
    #endregion

    #region Class Methods

    /// <summary> 
    /// Constructor
    /// </summary>
    public KeywordsType() : base() {
      _elementName = "KeywordsType";
      Init();
    }

    /// <summary> 
    /// Constructor
    /// </summary>
    public KeywordsType(string elementName) : base() {
      _elementName = elementName;
      Init();
    }

    /// <summary>
    /// Initialize the object
    /// </summary>
    protected override void Init() {
      Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
      // Keyword elements are unqualified (empty namespace) and keep their whitespace; this list
      // passes 1 as its first count argument where the equipment list passes 0.
      this.m_KeywordCol = new Zalrevel.ScenarioFile.XmlSimpleTypeCollection<System.String>("Keyword", "", Conversions.ConversionType.String, 1, -1, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", "-1", "-1", "", "", "", "", "-1"));
    }

    /// <summary>
    /// Copes construct members from another - see <see href="http://www.ltsllc.com/products.shtml?product=XmlObjects.NET#member_copy_construct">Object Cloning</see>
    /// </summary>
    public override Object Clone() {
      KeywordsType clone = new KeywordsType(this._elementName);
      // Strings are immutable, so adding the same references gives the copy its own list with
      // equal contents; the target is the fresh collection from the copy's Init.
      foreach (System.String obj in this.m_KeywordCol) {
        clone.m_KeywordCol.Add((obj));
      }
      return clone;
    }

    protected override string TargetNamespace {
      get {
        return this.Namespace;
      }
    }

    /// <summary>
    /// XmlSchemaName: Keyword
    /// </summary>
    [ElementInfoSeqPrimCol("Keyword", "")]
    public Zalrevel.ScenarioFile.XmlSimpleTypeCollection<System.String> KeywordCol {
      // Read-only: the list is mutable but cannot be swapped, so the instance made by Init stays
      // in use for the object's lifetime.
      get {
        return this.m_KeywordCol;
      }
    }


    public override string Namespace {
      get {
        return "http://www.zalrevel.com/Scenario";
      }
    }

    public override XmlObjectBase GetBase() {
      return this;
    }
    #endregion

  }

  /// <summary>
  /// XmlSchemaName: ZalrevelEquipmentType
  /// Xml Target Namespace: http://www.zalrevel.com/Scenario
  /// </summary>
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Reserved, XmlObjectBase.XmlElementType.ComplexType, "ZalrevelEquipmentType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.Reserved, null, false)]
  public class ZalrevelEquipmentType : Zalrevel.ScenarioFile.XmlCommonBase {
    #region Class Data

    /// <summary>
    /// Holds one string per ZalrevelEquipmentNeeded element, created by Init and edited in place
    /// through the property.
    /// </summary>
    protected Zalrevel.ScenarioFile.XmlSimpleTypeCollection<System.String> m_ZalrevelEquipmentNeededCol;
    #endregion

    #region Class Methods

    /// <summary> 
    /// Constructor
    /// </summary>
    public ZalrevelEquipmentType() : base() {
      _elementName = "ZalrevelEquipmentType";
      Init();
    }

    /// <summary> 
    /// Constructor
    /// </summary>
    public ZalrevelEquipmentType(string elementName) : base() {
      _elementName = elementName;
      Init();
    }

    /// <summary>
    /// Initialize the object
    /// </summary>
    protected override void Init() {
      Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
      // Unlike Keyword, these elements are qualified with the scenario namespace, and the first
      // count argument is 0.
      this.m_ZalrevelEquipmentNeededCol = new Zalrevel.ScenarioFile.XmlSimpleTypeCollection<System.String>("ZalrevelEquipmentNeeded", "http://www.zalrevel.com/Scenario", Conversions.ConversionType.String, 0, -1, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", "-1", "-1", "", "", "", "", "-1"));
    }

    /// <summary>
    /// Copes construct members from another - see <see href="http://www.ltsllc.com/products.shtml?product=XmlObjects.NET#member_copy_construct">Object Cloning</see>
    /// </summary>
    public override Object Clone() {
      ZalrevelEquipmentType clone = new ZalrevelEquipmentType(this._elementName);
      // Copies the string references into the copy's fresh collection; the two lists can then
      // change independently.
      foreach (System.String obj in this.m_ZalrevelEquipmentNeededCol) {
        clone.m_ZalrevelEquipmentNeededCol.Add((obj));
      }
      return clone;
    }

    protected override string TargetNamespace {
      get {
        return this.Namespace;
      }
    }

    /// <summary>
    /// XmlSchemaName: ZalrevelEquipmentNeeded
    /// </summary>
    [ElementInfoSeqPrimCol("ZalrevelEquipmentNeeded", "http://www.zalrevel.com/Scenario")]
    public Zalrevel.ScenarioFile.XmlSimpleTypeCollection<System.String> ZalrevelEquipmentNeededCol {
      // Read-only property; add or remove entries on the returned collection itself.
      get {
        return this.m_ZalrevelEquipmentNeededCol;
      }
    }


    public override string Namespace {
      get {
        return "http://www.zalrevel.com/Scenario";
      }
    }

    public override XmlObjectBase GetBase() {
      return this;
    }
    #endregion

  }

  /// <summary>
  /// XmlSchemaName: LearningObjectivesType
  /// Xml Target Namespace: http://www.zalrevel.com/Scenario
  /// </summary>
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Reserved, XmlObjectBase.XmlElementType.ComplexType, "LearningObjectivesType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.Reserved, null, false)]
  public class LearningObjectivesType : Zalrevel.ScenarioFile.XmlCommonBase {
    #region Class Data

    /// <summary>
    /// Holds TranslatableStringType objects rather than strings, so Clone has to copy each item.
    /// </summary>
    protected Zalrevel.ScenarioFile.XmlObjectCollection<TranslatableStringType> m_LearningObjectiveCol;
    #endregion

    #region Class Methods

    /// <summary> 
    /// Constructor
    /// </summary>
    public LearningObjectivesType() : base() {
      _elementName = "LearningObjectivesType";
      Init();
    }

    /// <summary> 
    /// Constructor
    /// </summary>
    public LearningObjectivesType(string elementName) : base() {
      _elementName = elementName;
      Init();
    }

    /// <summary>
    /// Initialize the object
    /// </summary>
    protected override void Init() {
      Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
      // Qualified with the scenario namespace; the count arguments match the equipment list, 0 and
      // -1.
      this.m_LearningObjectiveCol = new Zalrevel.ScenarioFile.XmlObjectCollection<TranslatableStringType>("LearningObjective", "http://www.zalrevel.com/Scenario", 0, -1, false);
    }

    /// <summary>
    /// Copes construct members from another - see <see href="http://www.ltsllc.com/products.shtml?product=XmlObjects.NET#member_copy_construct">Object Cloning</see>
    /// </summary>
    public override Object Clone() {
      LearningObjectivesType clone = new LearningObjectivesType(this._elementName);
      foreach (TranslatableStringType obj in this.m_LearningObjectiveCol) {
        // Each item is cloned, so editing a learning objective in the copy leaves the source
        // untouched; adding obj itself would share it between both lists.
        clone.m_LearningObjectiveCol.Add((TranslatableStringType)obj.Clone());
      }
      return clone;
    }

    protected override string TargetNamespace {
      get {
        return this.Namespace;
      }
    }

    /// <summary>
    /// XmlSchemaName: LearningObjective
    /// </summary>
    [ElementInfoSeqClsCol("LearningObjective", "http://www.zalrevel.com/Scenario", XmlObjectBase.XmlElementType.ComplexType)]
    public Zalrevel.ScenarioFile.XmlObjectCollection<TranslatableStringType> LearningObjectiveCol {
      // Read-only property; the collection is edited in place.
      get {
        return this.m_LearningObjectiveCol;
      }
    }


    public override string Namespace {
      get {
        return "http://www.zalrevel.com/Scenario";
      }
    }

    public override XmlObjectBase GetBase() {
      return this;
    }
    #endregion

  }

  /// <summary>
  /// XmlSchemaName: MediaResponsesType
  /// Xml Target Namespace: http://www.zalrevel.com/Scenario
  /// </summary>
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Reserved, XmlObjectBase.XmlElementType.ComplexType, "MediaResponsesType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.Reserved, null, false)]
  public class MediaResponsesType : Zalrevel.ScenarioFile.XmlCommonBase {
    #region Class Data

    /// <summary>
    /// Holds the MediaResponse child objects.
    /// </summary>
    protected Zalrevel.ScenarioFile.XmlObjectCollection<MediaResponseType> m_MediaResponseCol;
    #endregion

    #region Class Methods

    /// <summary> 
    /// Constructor
    /// </summary>
    public MediaResponsesType() : base() {
      _elementName = "MediaResponsesType";
      Init();
    }

    /// <summary> 
    /// Constructor
    /// </summary>
    public MediaResponsesType(string elementName) : base() {
      _elementName = elementName;
      Init();
    }

    /// <summary>
    /// Initialize the object
    /// </summary>
    protected override void Init() {
      Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
      // MediaResponse elements are unqualified, and the first count argument is 1, as for Keyword.
      this.m_MediaResponseCol = new Zalrevel.ScenarioFile.XmlObjectCollection<MediaResponseType>("MediaResponse", "", 1, -1, false);
    }

    /// <summary>
    /// Copes construct members from another - see <see href="http://www.ltsllc.com/products.shtml?product=XmlObjects.NET#member_copy_construct">Object Cloning</see>
    /// </summary>
    public override Object Clone() {
      MediaResponsesType clone = new MediaResponsesType(this._elementName);
      foreach (MediaResponseType obj in this.m_MediaResponseCol) {
        // Each MediaResponseType is cloned, so the copy owns every response it holds.
        clone.m_MediaResponseCol.Add((MediaResponseType)obj.Clone());
      }
      return clone;
    }

    protected override string TargetNamespace {
      get {
        return this.Namespace;
      }
    }

    /// <summary>
    /// XmlSchemaName: MediaResponse
    /// </summary>
    [ElementInfoSeqClsCol("MediaResponse", "", XmlObjectBase.XmlElementType.ComplexType)]
    public Zalrevel.ScenarioFile.XmlObjectCollection<MediaResponseType> MediaResponseCol {
      // Read-only property; the collection made by Init is edited in place.
      get {
        return this.m_MediaResponseCol;
      }
    }


    public override string Namespace {
      get {
        return "http://www.zalrevel.com/Scenario";
      }
    }

    public override XmlObjectBase GetBase() {
      return this;
    }
    #endregion

  }
}
