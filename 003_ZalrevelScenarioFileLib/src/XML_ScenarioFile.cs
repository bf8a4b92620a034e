/*
 * Maps three elements of the scenario XML schema onto classes built on the Liquid Technologies
 * runtime: a string-valued event, a timeout condition and a list of timer variable responses. In
 * each class, both constructors store the element name and then call Init, which sets every field
 * to its schema default. Clone builds a fresh object through the named constructor, copies the
 * scalar fields and deep-clones each child object that is present. An optional attribute is held
 * as a value field plus an m_IsValid flag: the setter stores the value and raises the flag, the
 * getter throws LtInvalidStateException while the flag is down, and the IsValid property resets
 * the value before changing the flag. Child elements are stored by reference after being given
 * their element name, and each value setter ends with NotifyPropertyChanged. Every Init also
 * writes zero into the static Registration.iRegistrationIndicator, which is shared by all
 * instances.
 */
using System;
using LiquidTechnologies.Runtime.Net40;
using LiquidTechnologies.Runtime.Net40.Validation;

namespace Zalrevel.ScenarioFileLib
{
   ///////////////////////////////////////////////////////////////////////////
   //
   // Object:  StringEventType
   //
   ///////////////////////////////////////////////////////////////////////////
   // 
   /// <summary>
   /// object __StringEventType__ 
   /// </summary>
   [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.NONE, 
                     XmlObjectBase.XmlElementType.NOT_MIXED, 
                     "StringEventType", 
                     "http://www.zalrevel.com/Scenario", 
                     true,
                     true)]
   
   public class StringEventType : Zalrevel.ScenarioFile.XmlCommonBase, IValueEventType, IViewItemType
   {
      ///////////////////////////////////////////////////////////////////////////
      #region Constructors

      /// <summary>
      /// Default constructor
      /// </summary>
      public StringEventType()
      {
         // The default element name is the type name; it is stored before Init runs so that Clone
         // can later pass the same name to the named constructor.
         _elementName  = "StringEventType";
         // Init runs last, so all fields start from their defaults whichever constructor was used.
         Init();
      }
      /// <summary>
      /// Named constructor
      /// </summary>
      /// <param name="elementName">The element name for <code>this</code></param>
      public StringEventType(string elementName)
      {
         // Clone calls this constructor with the source's _elementName, so a copy keeps the
         // element name of the object it was cloned from.
         _elementName  = elementName;
         // Init runs after the name is stored, exactly as in the default constructor.
         Init();
      }
      #endregion

      ///////////////////////////////////////////////////////////////////////////
      #region Init
      ///
      /// <summary>
      /// Sets all member variables to their default values
      /// </summary>
      protected override void Init() 
      { 
         // Every Init in these classes resets this static indicator, so constructing or cloning
         // any of these objects changes state shared across the whole process.
         Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
            // Id has no validity flag: it starts as the empty string and can always be read.
            m_Id = "";
            m_Alias = "";
            // Optional string attributes start empty and flagged invalid. Reading Alias, Lang,
            // Description, FilterTag, Unit or PreselectedValue before a value is assigned
            // therefore throws rather than returning "".
            m_IsValidAlias = false;
            m_Lang = "";
            m_IsValidLang = false;
            m_Description = "";
            m_IsValidDescription = false;
            // Key starts at 0, but because its flag is false it cannot be read until a value is
            // assigned.
            m_Key = 0;
            m_IsValidKey = false;
            // Optional child elements start as null, which is how absence is represented; the
            // setters and Clone both treat null as "element not present".
            m_Keywords = null;
            m_Roles = null;
            m_InstructorProperties = null;
            m_LogMessage = null;
            m_FilterTag = "";
            m_IsValidFilterTag = false;
            // The default comes from parsing the schema default text "false" with whitespace
            // collapsed, which gives false.
            m_AllowReportWithoutValue = Conversions.booleanFromString("false",WhitespaceUtils.WhitespaceRule.COLLAPSE);
            // Unlike the other optional attributes, this one starts flagged valid because it has a
            // schema default, so it can be read straight after construction.
            m_IsValidAllowReportWithoutValue = true;
            m_Unit = "";
            m_IsValidUnit = false;
            m_UnsetEvent = null;
            m_PreselectedValue = "";
            m_IsValidPreselectedValue = false;
      }
      #endregion

      ///////////////////////////////////////////////////////////////////////////
      #region Clone
      ///
      /// <summary>
      /// Deep copies <code>this</code> into a new object.
      /// </summary>
         /// <returns>The deep copy</returns>
      /// 
      public override Object Clone()
      {
         // The named constructor runs Init, so the copy starts at its defaults and each field is
         // overwritten below; a field left out of this list would keep its Init default instead of
         // the source's value.
         StringEventType _newobj = new StringEventType(_elementName);
            // String references are copied directly, since strings are immutable. Each validity
            // flag is copied along with its value, so the copy throws on exactly the same unset
            // properties as the source.
            _newobj.m_Id = m_Id;
            _newobj.m_Alias = m_Alias;
            _newobj.m_IsValidAlias = m_IsValidAlias;
            _newobj.m_Lang = m_Lang;
            _newobj.m_IsValidLang = m_IsValidLang;
            _newobj.m_Description = m_Description;
            _newobj.m_IsValidDescription = m_IsValidDescription;
            _newobj.m_Key = m_Key;
            _newobj.m_IsValidKey = m_IsValidKey;
            // Each child is first reset to null and then cloned only when the source has one. As a
            // result the copy never shares a child object with the source, and editing the copy's
            // Keywords leaves this object's Keywords unchanged.
            _newobj.m_Keywords = null;
            if (m_Keywords != null) _newobj.m_Keywords = (KeywordsType)this.m_Keywords.Clone();
            _newobj.m_Roles = null;
            if (m_Roles != null) _newobj.m_Roles = (RolesType)this.m_Roles.Clone();
            _newobj.m_InstructorProperties = null;
            if (m_InstructorProperties != null) _newobj.m_InstructorProperties = (InstructorPropertiesType)this.m_InstructorProperties.Clone();
            _newobj.m_LogMessage = null;
            if (m_LogMessage != null) _newobj.m_LogMessage = (TranslatableStringType)this.m_LogMessage.Clone();
            _newobj.m_FilterTag = m_FilterTag;
            _newobj.m_IsValidFilterTag = m_IsValidFilterTag;
            _newobj.m_AllowReportWithoutValue = m_AllowReportWithoutValue;
            _newobj.m_IsValidAllowReportWithoutValue = m_IsValidAllowReportWithoutValue;
            _newobj.m_Unit = m_Unit;
            _newobj.m_IsValidUnit = m_IsValidUnit;
            _newobj.m_UnsetEvent = null;
            if (m_UnsetEvent != null) _newobj.m_UnsetEvent = (UnsetEventType)this.m_UnsetEvent.Clone();
            _newobj.m_PreselectedValue = m_PreselectedValue;
            _newobj.m_IsValidPreselectedValue = m_IsValidPreselectedValue;
         return _newobj;
      }
      #endregion

      ///////////////////////////////////////////////////////////////////////////
      #region Property identifiers

      ///
      /// <summary>
      /// Property name for <code>Id</code>
      /// </summary>
         public const int Id_ID             
            = 0;
      ///
      /// <summary>
      /// Property name for <code>Alias</code>
      /// </summary>
         public const int Alias_ID          
            = 1;
      ///
      /// <summary>
      /// Property name for <code>Lang</code>
      /// </summary>
         public const int Lang_ID           
            = 2;
      ///
      /// <summary>
      /// Property name for <code>Description</code>
      /// </summary>
         public const int Description_ID    
            = 3;
      ///
      /// <summary>
      /// Property name for <code>Key</code>
      /// </summary>
         public const int Key_ID            
            = 4;
      ///
      /// <summary>
      /// Property name for <code>FilterTag</code>
      /// </summary>
         public const int FilterTag_ID      
            = 5;
      ///
      /// <summary>
      /// Property name for <code>AllowReportWithoutValue</code>
      /// </summary>
         public const int AllowReportWithoutValue_ID  
            = 6;
      ///
      /// <summary>
      /// Property name for <code>Unit</code>
      /// </summary>
         public const int Unit_ID           
            = 7;
      ///
      /// <summary>
      /// Property name for <code>PreselectedValue</code>
      /// </summary>
         public const int PreselectedValue_ID
            = 8;
       #endregion
      ///////////////////////////////////////////////////////////////////////////
      #region Properties
     #region Id : String

      /// <summary>
      /// Gets or sets the property <code>Id</code>
      /// </summary>
      [AttributeInfoPrimitive( "Id", 
         "http://www.zalrevel.com/Scenario", 
         Conversions.ConversionType.STRING, 
         null, 
         WhitespaceUtils.WhitespaceRule.PRESERVE, 
         null, 
         "", 
         "-1", 
         "-1", 
         "", 
         "", 
         "", 
         "", 
         "-1")]
      public string Id
      {
         // Returns the stored value without any presence check; an unassigned Id reads as "".
         get { return m_Id; }
         set 
         {
            // The value passes the PRESERVE whitespace rule and is then checked against the
            // restriction for Id_ID. If that check throws, m_Id keeps its old value and no
            // notification is raised.
            value = WhitespaceUtils.Preserve( value);
            CheckAttributeRestriction(Id_ID, value);
            m_Id = value; 
            NotifyPropertyChanged( "Id");
         }
      }
      #endregion

     #region Alias : String

      /// <summary>
      /// Gets or sets the property <code>Alias</code>
      /// </summary>
      [AttributeInfoPrimitive( "Alias", 
         "", "IsValidAlias",
         Conversions.ConversionType.STRING, 
         null, 
         WhitespaceUtils.WhitespaceRule.PRESERVE, 
         null, 
         "", 
         "-1", 
         "-1", 
         "", 
         "", 
         "", 
         "", 
         "-1")]
      public string Alias
      {
         // Throws if Alias has never been set, or if IsValidAlias was set to false; the stored ""
         // is not returned in either case.
         get { if (!m_IsValidAlias) throw new LtInvalidStateException("The Property " + "Alias" + " is not valid. Set " + "AliasValid" + " = true"); return m_Alias; }
         set 
         {
            // The restriction check runs before anything is stored, so a throw leaves both m_Alias
            // and the validity flag unchanged.
            CheckAttributeRestriction(Alias_ID, value);
            value = WhitespaceUtils.Preserve( value);
            // Assigning any value, including "", marks the attribute as present.
            m_IsValidAlias = true;
            m_Alias = value; 
            NotifyPropertyChanged( "Alias");
         }
      }
      public bool IsValidAlias
      {
         get {return m_IsValidAlias;}
         // Changing the flag first assigns "" through the Alias setter, which checks the
         // restriction, raises the flag and notifies, and then stores the requested flag. For
         // example, with the flag true, IsValidAlias = false sets m_Alias to "" and then the flag
         // to false, so later reads throw. With the flag false, IsValidAlias = true leaves Alias
         // readable as "". Assigning the current flag value again does nothing.
         set {if (value != m_IsValidAlias) { Alias = ""; m_IsValidAlias = value;}}
      }         
      #endregion

     #region Lang : String

      /// <summary>
      /// Gets or sets the property <code>Lang</code>
      /// </summary>
      [AttributeInfoPrimitive( "Lang", 
         "", "IsValidLang",
         Conversions.ConversionType.STRING, 
         null, 
         WhitespaceUtils.WhitespaceRule.PRESERVE, 
         null, 
         "", 
         "-1", 
         "-1", 
         "", 
         "", 
         "", 
         "", 
         "-1")]
      public string Lang
      {
         // Throws until Lang is assigned, or after IsValidLang has been set to false.
         get { if (!m_IsValidLang) throw new LtInvalidStateException("The Property " + "Lang" + " is not valid. Set " + "LangValid" + " = true"); return m_Lang; }
         set 
         {
            // A throwing restriction check leaves the previous Lang and its flag as they were.
            CheckAttributeRestriction(Lang_ID, value);
            value = WhitespaceUtils.Preserve( value);
            m_IsValidLang = true;
            m_Lang = value; 
            NotifyPropertyChanged( "Lang");
         }
      }
      public bool IsValidLang
      {
         get {return m_IsValidLang;}
         // Same pattern as IsValidAlias: an actual change routes "" through the Lang setter, then
         // stores the requested flag.
         set {if (value != m_IsValidLang) { Lang = ""; m_IsValidLang = value;}}
      }         
      #endregion

     #region Description : String

      /// <summary>
      /// Gets or sets the property <code>Description</code>
      /// </summary>
      [AttributeInfoPrimitive( "Description", 
         "", "IsValidDescription",
         Conversions.ConversionType.STRING, 
         null, 
         WhitespaceUtils.WhitespaceRule.PRESERVE, 
         null, 
         "", 
         "-1", 
         "-1", 
         "", 
         "", 
         "", 
         "", 
         "-1")]
      public string Description
      {
         // Throws while the Description flag is down, which is the state right after Init.
         get { if (!m_IsValidDescription) throw new LtInvalidStateException("The Property " + "Description" + " is not valid. Set " + "DescriptionValid" + " = true"); return m_Description; }
         set 
         {
            // Checked before storing, so a rejected value changes nothing.
            CheckAttributeRestriction(Description_ID, value);
            value = WhitespaceUtils.Preserve( value);
            m_IsValidDescription = true;
            m_Description = value; 
            NotifyPropertyChanged( "Description");
         }
      }
      public bool IsValidDescription
      {
         get {return m_IsValidDescription;}
         // Clearing the flag blanks Description through its setter first, so a later
         // IsValidDescription = true exposes "", not the earlier text.
         set {if (value != m_IsValidDescription) { Description = ""; m_IsValidDescription = value;}}
      }         
      #endregion

     #region Key : UInt32

      /// <summary>
      /// Gets or sets the property <code>Key</code>
      /// </summary>
      [AttributeInfoPrimitive( "Key", 
         "", "IsValidKey",
         Conversions.ConversionType.UI4, 
         null, 
         WhitespaceUtils.WhitespaceRule.COLLAPSE, 
         null, 
         "", 
         "-1", 
         "-1", 
         "", 
         "", 
         "", 
         "", 
         "-1")]
      public uint Key
      {
         // Throws until a value is assigned, even though the field already holds 0.
         get { if (!m_IsValidKey) throw new LtInvalidStateException("The Property " + "Key" + " is not valid. Set " + "KeyValid" + " = true"); return m_Key; }
         set 
         {
            // Key skips the whitespace step because it is held as a uint; only the restriction for
            // Key_ID is checked.
            CheckAttributeRestriction(Key_ID, value);
            m_IsValidKey = true;
            m_Key = value; 
            NotifyPropertyChanged( "Key");
         }
      }
      public bool IsValidKey
      {
         get {return m_IsValidKey;}
         // The reset assigns 0 through the Key setter. If CheckAttributeRestriction rejects 0, the
         // call throws before the flag changes.
         set {if (value != m_IsValidKey) { Key = 0; m_IsValidKey = value;}}
      }         
      #endregion

     #region Keywords : KeywordsType

      /// <summary>
      /// Gets or sets the Sequence type element <code>Keywords</code>.
      /// The obejct might be null if no Keywords element exists
      /// </summary>
      [ElementInfoSeqClsOpt(
                           "Keywords", 
                           "",
                           XmlObjectBase.XmlElementType.NOT_MIXED, typeof(KeywordsType))]
      public KeywordsType Keywords
      {
         // Returns null when the Keywords element is absent; child elements have no validity flag.
         get { return m_Keywords; }
         set 
         {
            // Assigning null removes the element. Any other object is tagged with the element name
            // Keywords, whatever name it was created with, and then stored.
            if ( value == null)
            {
               m_Keywords = null;
            }
            else
            {
               // The object is stored by reference, not copied, so later changes made through the
               // caller's reference appear here too. Pass a Clone when an independent child is
               // needed.
               SetElementName( value, "Keywords");
               m_Keywords = value; 
            }
            // A notification is raised for both removal and assignment, even when the same object
            // is assigned again.
            NotifyPropertyChanged( "Keywords");
         }
      }
      #endregion

     #region Roles : RolesType

      /// <summary>
      /// Gets or sets the Sequence type element <code>Roles</code>.
      /// The obejct might be null if no Roles element exists
      /// </summary>
      [ElementInfoSeqClsOpt(
                           "Roles", 
                           "",
                           XmlObjectBase.XmlElementType.NOT_MIXED, typeof(RolesType))]
      public RolesType Roles
      {
         get { return m_Roles; }
         set 
         {
            // Null clears Roles; otherwise the object is renamed to Roles and kept by reference.
            if ( value == null)
            {
               m_Roles = null;
            }
            else
            {
               SetElementName( value, "Roles");
               m_Roles = value; 
            }
            NotifyPropertyChanged( "Roles");
         }
      }
      #endregion

     #region InstructorProperties : InstructorPropertiesType

      /// <summary>
      /// Gets or sets the Sequence type element <code>InstructorProperties</code>.
      /// The obejct might be null if no InstructorProperties element exists
      /// </summary>
      [ElementInfoSeqClsOpt(
                           "InstructorProperties", 
                           "",
                           XmlObjectBase.XmlElementType.NOT_MIXED, typeof(InstructorPropertiesType))]
      public InstructorPropertiesType InstructorProperties
      {
         get { return m_InstructorProperties; }
         set 
         {
            // Null clears InstructorProperties; any other object is stored after being given that
            // element name.
            if ( value == null)
            {
               m_InstructorProperties = null;
            }
            else
            {
               SetElementName( value, "InstructorProperties");
               m_InstructorProperties = value; 
            }
            NotifyPropertyChanged( "InstructorProperties");
         }
      }
      #endregion

     #region LogMessage : TranslatableStringType

      /// <summary>
      /// Gets or sets the Sequence type element <code>LogMessage</code>.
      /// The obejct might be null if no LogMessage element exists
      /// </summary>
      [ElementInfoSeqClsOpt(
                           "LogMessage", 
                           "",
                           XmlObjectBase.XmlElementType.NOT_MIXED, typeof(TranslatableStringType))]
      public TranslatableStringType LogMessage
      {
         get { return m_LogMessage; }
         set 
         {
            if ( value == null)
            {
               m_LogMessage = null;
            }
            else
            {
               // The TranslatableStringType is renamed to LogMessage before storing, so the same
               // kind of object can serve under different element names.
               SetElementName( value, "LogMessage");
               m_LogMessage = value; 
            }
            NotifyPropertyChanged( "LogMessage");
         }
      }
      #endregion

     #region FilterTag : String

      /// <summary>
      /// Gets or sets the property <code>FilterTag</code>
      /// </summary>
      [AttributeInfoPrimitive( "FilterTag", 
         "", "IsValidFilterTag",
         Conversions.ConversionType.STRING, 
         null, 
         WhitespaceUtils.WhitespaceRule.PRESERVE, 
         null, 
         "", 
         "-1", 
         "-1", 
         "", 
         "", 
         "", 
         "", 
         "-1")]
      public string FilterTag
      {
         // Throws while the FilterTag flag is down, which is its state after Init.
         get { if (!m_IsValidFilterTag) throw new LtInvalidStateException("The Property " + "FilterTag" + " is not valid. Set " + "FilterTagValid" + " = true"); return m_FilterTag; }
         set 
         {
            // The restriction for FilterTag_ID is checked before the flag or the value changes.
            CheckAttributeRestriction(FilterTag_ID, value);
            value = WhitespaceUtils.Preserve( value);
            m_IsValidFilterTag = true;
            m_FilterTag = value; 
            NotifyPropertyChanged( "FilterTag");
         }
      }
      public bool IsValidFilterTag
      {
         get {return m_IsValidFilterTag;}
         // An actual change to the flag blanks FilterTag through its setter first, then stores the
         // requested flag.
         set {if (value != m_IsValidFilterTag) { FilterTag = ""; m_IsValidFilterTag = value;}}
      }         
      #endregion

     #region AllowReportWithoutValue : bool

      /// <summary>
      /// Gets or sets the property <code>AllowReportWithoutValue</code>
      /// </summary>
      [AttributeInfoPrimitive( "AllowReportWithoutValue", 
         "", "IsValidAllowReportWithoutValue",
         Conversions.ConversionType.BOOLEAN, 
         null, 
         WhitespaceUtils.WhitespaceRule.COLLAPSE, 
         "false", 
         "", 
         "-1", 
         "-1", 
         "", 
         "", 
         "", 
         "", 
         "-1")]
      public bool AllowReportWithoutValue
      {
         // Within this class the flag is raised in Init and never lowered, so this check can only
         // fail if a subclass clears the protected field.
         get { if (!m_IsValidAllowReportWithoutValue) throw new LtInvalidStateException("The Property " + "AllowReportWithoutValue" + " is not valid. Set " + "AllowReportWithoutValueValid" + " = true"); return m_AllowReportWithoutValue; }
         set 
         {
            // The bool is checked against the restriction for AllowReportWithoutValue_ID before it
            // is stored.
            CheckAttributeRestriction(AllowReportWithoutValue_ID, value);
            m_IsValidAllowReportWithoutValue = true;
            m_AllowReportWithoutValue = value; 
            NotifyPropertyChanged( "AllowReportWithoutValue");
         }
      }
      public bool IsValidAllowReportWithoutValue
      {
         get {return m_IsValidAllowReportWithoutValue;}
         // Because the attribute has a schema default, it cannot be marked absent. Setting false
         // throws LtInvalidStateException, while setting true does nothing and leaves the current
         // value, not the default, in place.
         set {if (value != true){ throw new LtInvalidStateException("The Property " + "AllowReportWithoutValue" + " has a a default value, and is an attribute, because of this it can not be removed from the schema"); };}
      }   
      #endregion

     #region Unit : String

      /// <summary>
      /// Gets or sets the property <code>Unit</code>
      /// </summary>
      [AttributeInfoPrimitive( "Unit", 
         "", "IsValidUnit",
         Conversions.ConversionType.STRING, 
         null, 
         WhitespaceUtils.WhitespaceRule.PRESERVE, 
         null, 
         "", 
         "-1", 
         "-1", 
         "", 
         "", 
         "", 
         "", 
         "-1")]
      public string Unit
      {
         // Throws until Unit is assigned.
         get { if (!m_IsValidUnit) throw new LtInvalidStateException("The Property " + "Unit" + " is not valid. Set " + "UnitValid" + " = true"); return m_Unit; }
         set 
         {
            // A throwing restriction check leaves Unit and its flag unchanged.
            CheckAttributeRestriction(Unit_ID, value);
            value = WhitespaceUtils.Preserve( value);
            m_IsValidUnit = true;
            m_Unit = value; 
            NotifyPropertyChanged( "Unit");
         }
      }
      public bool IsValidUnit
      {
         get {return m_IsValidUnit;}
         // Dropping Unit first resets it to "" through the setter, so re-enabling later yields "".
         set {if (value != m_IsValidUnit) { Unit = ""; m_IsValidUnit = value;}}
      }         
      #endregion

     #region UnsetEvent : UnsetEventType

      /// <summary>
      /// Gets or sets the Sequence type element <code>UnsetEvent</code>.
      /// The obejct might be null if no UnsetEvent element exists
      /// </summary>
      [ElementInfoSeqClsOpt(
                           "UnsetEvent", 
                           "",
                           XmlObjectBase.XmlElementType.NOT_MIXED, typeof(UnsetEventType))]
      public UnsetEventType UnsetEvent
      {
         get { return m_UnsetEvent; }
         set 
         {
            // Null removes UnsetEvent; otherwise the child is given the element name UnsetEvent
            // and stored by reference.
            if ( value == null)
            {
               m_UnsetEvent = null;
            }
            else
            {
               SetElementName( value, "UnsetEvent");
               m_UnsetEvent = value; 
            }
            NotifyPropertyChanged( "UnsetEvent");
         }
      }
      #endregion

     #region PreselectedValue : String

      /// <summary>
      /// Gets or sets the property <code>PreselectedValue</code>
      /// </summary>
      [AttributeInfoPrimitive( "PreselectedValue", 
         "", "IsValidPreselectedValue",
         Conversions.ConversionType.STRING, 
         null, 
         WhitespaceUtils.WhitespaceRule.PRESERVE, 
         null, 
         "", 
         "-1", 
         "-1", 
         "", 
         "", 
         "", 
         "", 
         "-1")]
      public string PreselectedValue
      {
         // Throws while PreselectedValue is unset, which is its state after Init.
         get { if (!m_IsValidPreselectedValue) throw new LtInvalidStateException("The Property " + "PreselectedValue" + " is not valid. Set " + "PreselectedValueValid" + " = true"); return m_PreselectedValue; }
         set 
         {
            // The restriction is checked before the value is stored and before the flag is raised.
            CheckAttributeRestriction(PreselectedValue_ID, value);
            value = WhitespaceUtils.Preserve( value);
            m_IsValidPreselectedValue = true;
            m_PreselectedValue = value; 
            NotifyPropertyChanged( "PreselectedValue");
         }
      }
      public bool IsValidPreselectedValue
      {
         get {return m_IsValidPreselectedValue;}
         // Same flag pattern as IsValidAlias, resetting PreselectedValue to "" on each actual
         // change.
         set {if (value != m_IsValidPreselectedValue) { PreselectedValue = ""; m_IsValidPreselectedValue = value;}}
      }         
      #endregion


      #endregion

      ///////////////////////////////////////////////////////////////////////////
      #region Data

      /// <summary>
      /// Property data for <code>Id</code>
      /// </summary>
      protected string m_Id;

      /// <summary>
      /// Property data for <code>Alias</code>
      /// </summary>
      protected string m_Alias;
      /// <summary>
      /// Presence flag for Alias; false means the attribute is absent and the getter throws.
      /// </summary>
      protected bool m_IsValidAlias;

      /// <summary>
      /// Property data for <code>Lang</code>
      /// </summary>
      protected string m_Lang;
      /// <summary>
      /// Presence flag for Lang.
      /// </summary>
      protected bool m_IsValidLang;

      /// <summary>
      /// Property data for <code>Description</code>
      /// </summary>
      protected string m_Description;
      /// <summary>
      /// Presence flag for Description.
      /// </summary>
      protected bool m_IsValidDescription;

      /// <summary>
      /// Property data for <code>Key</code>
      /// </summary>
      protected uint m_Key;
      /// <summary>
      /// Presence flag for Key, kept apart from m_Key so that 0 can be a real value.
      /// </summary>
      protected bool m_IsValidKey;

      /// <summary>
      /// Property data for <code>Keywords</code>
      /// </summary>
      protected KeywordsType m_Keywords;

      /// <summary>
      /// Property data for <code>Roles</code>
      /// </summary>
      protected RolesType m_Roles;

      /// <summary>
      /// Property data for <code>InstructorProperties</code>
      /// </summary>
      protected InstructorPropertiesType m_InstructorProperties;

      /// <summary>
      /// Property data for <code>LogMessage</code>
      /// </summary>
      protected TranslatableStringType m_LogMessage;

      /// <summary>
      /// Property data for <code>FilterTag</code>
      /// </summary>
      protected string m_FilterTag;
      /// <summary>
      /// Presence flag for FilterTag.
      /// </summary>
      protected bool m_IsValidFilterTag;

      /// <summary>
      /// Property data for <code>AllowReportWithoutValue</code>
      /// </summary>
      protected bool m_AllowReportWithoutValue;
      /// <summary>
      /// True after Init and never lowered by this class; see IsValidAllowReportWithoutValue.
      /// </summary>
      protected bool m_IsValidAllowReportWithoutValue;

      /// <summary>
      /// Property data for <code>Unit</code>
      /// </summary>
      protected string m_Unit;
      /// <summary>
      /// Presence flag for Unit.
      /// </summary>
      protected bool m_IsValidUnit;

      /// <summary>
      /// Property data for <code>UnsetEvent</code>
      /// </summary>
      protected UnsetEventType m_UnsetEvent;

      /// <summary>
      /// Property data for <code>PreselectedValue</code>
      /// </summary>
      protected string m_PreselectedValue;
      /// <summary>
      /// Presence flag for PreselectedValue.
      /// </summary>
      protected bool m_IsValidPreselectedValue;

      #endregion
      ///////////////////////////////////////////////////////////////////////////
      #region Schema Objects
        ///
        /// <summary>
        /// The target namespace of '__StringEventType__'
        /// </summary>
        protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }


      #endregion
      ///////////////////////////////////////////////////////////////////////////
      #region Run-Time Support
      ///
      /// <summary>
      /// Gets the XML namespace associated with <code>this</code>
      /// </summary>
      public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }
      /// 
      /// <summary>
      /// Gets the base object of <code>this</code>
      /// </summary>
      public override XmlObjectBase GetBase()   
      {                                  
         // The object is its own base, so runtime code that calls GetBase works on this instance
         // directly.
         return this;                
      }                                  
      

      #endregion
   }
/////////////////////////////////////////////////////////////////////////////
//
// Object: TimeoutConditionType
//
/////////////////////////////////////////////////////////////////////////////
// 
/// <summary>
/// object __TimeoutConditionType__ 
/// </summary>
[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.NONE, XmlObjectBase.XmlElementType.NOT_MIXED, "TimeoutConditionType", "http://www.zalrevel.com/Scenario", true, true)]
   
public class TimeoutConditionType : Zalrevel.ScenarioFile.XmlCommonBase, IConditionType
{
   /// <summary>
   /// Default constructor
   /// </summary>
   public TimeoutConditionType()
   {
      // Default element name, stored before Init so that Clone can reuse it.
      _elementName = "TimeoutConditionType";
      Init();
   }
   /// <summary>
   /// Named constructor
   /// </summary>
   /// <param name="elementName">The element name for <code>this</code></param>
   public TimeoutConditionType(string elementName)
   {
      // Clone passes the source's element name here, so copies keep it.
      _elementName = elementName;
      Init();
   }

/////////////////////////////////////////////////////////////////////////////
#region Init
   /// <summary>
   /// Sets all member variables to their default values
   /// </summary>
   protected override void Init() 
   { 
      // Resets the same shared static indicator as the other classes here, on construction and on
      // Clone.
      Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
      // Transition and NextExecutionElementStorageId start flagged valid because both attributes
      // have schema defaults, NONE and "0".
      m_Transition = Enumerations.TransitionEnum.NONE;
      m_IsValidTransition = true;
      // Parsing the default text "0" with collapsed whitespace gives 0.
      m_NextExecutionElementStorageId = Conversions.ui4FromString("0",WhitespaceUtils.WhitespaceRule.COLLAPSE);
      m_IsValidNextExecutionElementStorageId = true;
      // Description and Response start null, meaning the elements are absent.
      m_Description = null;
      m_Response = null;
      // TypeOfTimeout and Seconds have no validity flags, so they can always be read, starting at
      // NONE and 0.
      m_TypeOfTimeout = Enumerations.TimeoutEnum.NONE;
      m_TimerId = "";
      m_IsValidTimerId = false;
      m_Seconds = 0;
      // TestOperator holds LESS_EQUAL but is flagged invalid, so reading it throws until a value
      // is set; LESS_EQUAL is also the value IsValidTestOperator resets to.
      m_TestOperator = Enumerations.TimeoutOperatorEnum.LESS_EQUAL;
      m_IsValidTestOperator = false;
   }
#endregion
 ///////////////////////////////////////////////////////////////////////////
#region Clone
   /// <summary>
   /// Deep copies <code>this</code> into a new object.
   /// </summary>
      /// <returns>The deep copy</returns>
   /// 
   public override Object Clone()
   {
      // Init has already set defaults on the copy, and each field below overwrites them with this
      // object's value.
      TimeoutConditionType _newobj = new TimeoutConditionType(_elementName);
      _newobj.m_Transition = m_Transition;
      _newobj.m_IsValidTransition = m_IsValidTransition;
      _newobj.m_NextExecutionElementStorageId = m_NextExecutionElementStorageId;
      _newobj.m_IsValidNextExecutionElementStorageId = m_IsValidNextExecutionElementStorageId;
      // Description and Response are deep-cloned only when present, so the copy never shares them
      // with the source.
      _newobj.m_Description = null;
      if (m_Description != null) _newobj.m_Description = (TranslatableStringType)this.m_Description.Clone();
      _newobj.m_Response = null;
      if (m_Response != null) _newobj.m_Response = (ResponseGroupType)this.m_Response.Clone();
      _newobj.m_TypeOfTimeout = m_TypeOfTimeout;
      _newobj.m_TimerId = m_TimerId;
      _newobj.m_IsValidTimerId = m_IsValidTimerId;
      _newobj.m_Seconds = m_Seconds;
      _newobj.m_TestOperator = m_TestOperator;
      _newobj.m_IsValidTestOperator = m_IsValidTestOperator;
      return _newobj;
   }
   #endregion

    /////////////////////////////////////////////////////////////////////////////
    #region Property identifiers

    /// <summary>
    /// Property name for <code>NextExecutionElementStorageId</code>
    /// </summary>
       public const int NextExecutionElementStorageId_ID  
          = 1;
    /// <summary>
    /// Property name for <code>TimerId</code>
    /// </summary>
       public const int TimerId_ID        
          = 3;
    /// <summary>
    /// Property name for <code>Seconds</code>
    /// </summary>
       public const int Seconds_ID        
          = 4;
     #endregion
    /////////////////////////////////////////////////////////////////////////////
    #region Properties
   #region Transition : Enumerations.TransitionEnum

    /// <summary>
    /// Gets or sets the property <code>Transition</code>
    /// </summary>
    [AttributeInfoEnum( "Transition", 
       "", "IsValidTransition",
       typeof(Enumerations), 
       "TransitionEnumFromString", 
       "TransitionEnumToString", 
       "NONE")]
    public Enumerations.TransitionEnum Transition
    {
       // Throws only after IsValidTransition has been set to false, since both Init and the setter
       // raise the flag.
       get { if (!m_IsValidTransition) throw new LtInvalidStateException("The Property " + "Transition" + " is not valid. Set " + "TransitionValid" + " = true"); return m_Transition; }
       set 
       {
          // Enum setters store the value and raise the flag without calling
          // CheckAttributeRestriction; Transition has no entry among the property identifiers.
          m_Transition = value;
          m_IsValidTransition = true;
          NotifyPropertyChanged( "Transition");
       }
    }
    public bool IsValidTransition
    {
       get {return m_IsValidTransition;}
       // Unlike NextExecutionElementStorageId, Transition can be dropped. Setting the flag false
       // resets the value to NONE through the setter and then lowers the flag. Setting it true
       // from false leaves NONE in place.
       set {if (value != m_IsValidTransition) { Transition = Enumerations.TransitionEnum.NONE; m_IsValidTransition = value;}}
    }         
    #endregion

   #region NextExecutionElementStorageId : UInt32

    /// <summary>
    /// Gets or sets the property <code>NextExecutionElementStorageId</code>
    /// </summary>
    [AttributeInfoPrimitive( "NextExecutionElementStorageId", 
       "", "IsValidNextExecutionElementStorageId",
       Conversions.ConversionType.UI4, 
       null, 
       WhitespaceUtils.WhitespaceRule.COLLAPSE, 
       "0", 
       "", 
       "-1", 
       "-1", 
       "", 
       "", 
       "", 
       "", 
       "-1")]
    public uint NextExecutionElementStorageId
    {
       // Init raises the flag and nothing in this class lowers it, so a read returns 0 until
       // another value is set.
       get { if (!m_IsValidNextExecutionElementStorageId) throw new LtInvalidStateException("The Property " + "NextExecutionElementStorageId" + " is not valid. Set " + "NextExecutionElementStorageIdValid" + " = true"); return m_NextExecutionElementStorageId; }
       set 
       {
          // Checked against the restriction identified by NextExecutionElementStorageId_ID (1); if
          // the check throws, the old value stays in place.
          CheckAttributeRestriction(NextExecutionElementStorageId_ID, value);
          m_IsValidNextExecutionElementStorageId = true;
          m_NextExecutionElementStorageId = value; 
          NotifyPropertyChanged( "NextExecutionElementStorageId");
       }
    }
    public bool IsValidNextExecutionElementStorageId
    {
       get {return m_IsValidNextExecutionElementStorageId;}
       // The attribute has a default, so setting false throws and setting true does nothing.
       set {if (value != true){ throw new LtInvalidStateException("The Property " + "NextExecutionElementStorageId" + " has a a default value, and is an attribute, because of this it can not be removed from the schema"); };}
    }   
    #endregion

   #region Description : TranslatableStringType

    /// <summary>
    /// Gets or sets the Sequence type element <code>Description</code>.
    /// The obejct might be null if no Description element exists
    /// </summary>
    [ElementInfoSeqClsOpt(
                         "Description", 
                         "",
                         XmlObjectBase.XmlElementType.NOT_MIXED, typeof(TranslatableStringType))]
    public TranslatableStringType Description
    {
       // Returns null when there is no Description element.
       get { return m_Description; }
       set 
       {
          // Null removes Description; any other TranslatableStringType is renamed to Description
          // and stored by reference.
          if ( value == null)
          {
             m_Description = null;
          }
          else
          {
             SetElementName( value, "Description");
             m_Description = value; 
          }
          // Raised whether the element was removed or replaced.
          NotifyPropertyChanged( "Description");
       }
    }
    #endregion

   #region Response : ResponseGroupType

    /// <summary>
    /// Gets or sets the Sequence type element <code>Response</code>.
    /// The obejct might be null if no Response element exists
    /// </summary>
    [ElementInfoSeqClsOpt(
                         "Response", 
                         "",
                         XmlObjectBase.XmlElementType.NOT_MIXED, typeof(ResponseGroupType))]
    public ResponseGroupType Response
    {
       // Returns null when there is no Response element.
       get { return m_Response; }
       set 
       {
          if ( value == null)
          {
             m_Response = null;
          }
          else
          {
             // The ResponseGroupType is tagged with the element name Response and kept by
             // reference, not copied.
             SetElementName( value, "Response");
             m_Response = value; 
          }
          NotifyPropertyChanged( "Response");
       }
    }
    #endregion

   #region TypeOfTimeout : Enumerations.TimeoutEnum

    /// <summary>
    /// Gets or sets the property <code>TypeOfTimeout</code>
    /// </summary>
    [AttributeInfoEnum( "TypeOfTimeout", 
       "", 
       typeof(Enumerations), 
       "TimeoutEnumFromString", 
       "TimeoutEnumToString", 
       null)]
    public Enumerations.TimeoutEnum TypeOfTimeout
    {
       // No presence flag: the value can always be read and starts at NONE.
       get { return m_TypeOfTimeout; }
       set 
       {
          // Stored with no restriction check and no flag, unlike the optional enum attributes.
          m_TypeOfTimeout = value;
          NotifyPropertyChanged( "TypeOfTimeout");
       }
    }
    #endregion

   #region TimerId : String

    /// <summary>
    /// Gets or sets the property <code>TimerId</code>
    /// </summary>
    [AttributeInfoPrimitive( "TimerId", 
       "", "IsValidTimerId",
       Conversions.ConversionType.STRING, 
       null, 
       WhitespaceUtils.WhitespaceRule.PRESERVE, 
       null, 
       "", 
       "-1", 
       "-1", 
       "", 
       "", 
       "", 
       "", 
       "-1")]
    public string TimerId
    {
       // Throws until TimerId is assigned, because Init leaves its flag down.
       get { if (!m_IsValidTimerId) throw new LtInvalidStateException("The Property " + "TimerId" + " is not valid. Set " + "TimerIdValid" + " = true"); return m_TimerId; }
       set 
       {
          // Checked against the restriction for TimerId_ID (3) before anything changes.
          CheckAttributeRestriction(TimerId_ID, value);
          value = WhitespaceUtils.Preserve( value);
          m_IsValidTimerId = true;
          m_TimerId = value; 
          NotifyPropertyChanged( "TimerId");
       }
    }
    public bool IsValidTimerId
    {
       get {return m_IsValidTimerId;}
       // An actual flag change routes "" through the TimerId setter, then stores the requested
       // flag.
       set {if (value != m_IsValidTimerId) { TimerId = ""; m_IsValidTimerId = value;}}
    }         
    #endregion

   #region Seconds : UInt32

    /// <summary>
    /// Gets or sets the property <code>Seconds</code>
    /// </summary>
    [AttributeInfoPrimitive( "Seconds", 
       "", 
       Conversions.ConversionType.UI4, 
       null, 
       WhitespaceUtils.WhitespaceRule.COLLAPSE, 
       null, 
       "", 
       "-1", 
       "-1", 
       "", 
       "", 
       "", 
       "", 
       "-1")]
    public uint Seconds
    {
       // Seconds has no presence flag and reads 0 after Init.
       get { return m_Seconds; }
       set 
       {
          // Even without a flag, the setter checks the restriction for Seconds_ID (4); if the
          // check throws, the old count is kept.
          CheckAttributeRestriction(Seconds_ID, value);
          m_Seconds = value;
          NotifyPropertyChanged( "Seconds");
       }
    }
    #endregion

   #region TestOperator : Enumerations.TimeoutOperatorEnum

    /// <summary>
    /// Gets or sets the property <code>TestOperator</code>
    /// </summary>
    [AttributeInfoEnum( "TestOperator", 
       "", "IsValidTestOperator",
       typeof(Enumerations), 
       "TimeoutOperatorEnumFromString", 
       "TimeoutOperatorEnumToString", 
       null)]
    public Enumerations.TimeoutOperatorEnum TestOperator
    {
       // Throws until a value is assigned, because Init leaves the flag down.
       get { if (!m_IsValidTestOperator) throw new LtInvalidStateException("The Property " + "TestOperator" + " is not valid. Set " + "TestOperatorValid" + " = true"); return m_TestOperator; }
       set 
       {
          // Stored without a restriction check; the flag is raised so that later reads succeed.
          m_TestOperator = value;
          m_IsValidTestOperator = true;
          NotifyPropertyChanged( "TestOperator");
       }
    }
    public bool IsValidTestOperator
    {
       get {return m_IsValidTestOperator;}
       // Changing the flag assigns LESS_EQUAL through the setter, which raises the flag and
       // notifies, and then stores the requested flag. So IsValidTestOperator = true on an unset
       // object makes LESS_EQUAL readable.
       set {if (value != m_IsValidTestOperator) { TestOperator = Enumerations.TimeoutOperatorEnum.LESS_EQUAL; m_IsValidTestOperator = value;}}
    }         
    #endregion

   #endregion

    /////////////////////////////////////////////////////////////////////////////
    #region Data
   /// <summary>
   /// Property data for <code>Transition</code>
   /// </summary>
    protected Enumerations.TransitionEnum m_Transition;
    /// <summary>
    /// Presence flag for Transition; true after Init.
    /// </summary>
    protected bool m_IsValidTransition;

   /// <summary>
   /// Property data for <code>NextExecutionElementStorageId</code>
   /// </summary>
    protected uint m_NextExecutionElementStorageId;
    /// <summary>
    /// True after Init and never lowered by this class.
    /// </summary>
    protected bool m_IsValidNextExecutionElementStorageId;

   /// <summary>
   /// Property data for <code>Description</code>
   /// </summary>
    protected TranslatableStringType m_Description;

   /// <summary>
   /// Property data for <code>Response</code>
   /// </summary>
    protected ResponseGroupType m_Response;

   /// <summary>
   /// Property data for <code>TypeOfTimeout</code>
   /// </summary>
    protected Enumerations.TimeoutEnum m_TypeOfTimeout;

   /// <summary>
   /// Property data for <code>TimerId</code>
   /// </summary>
    protected string m_TimerId;
    /// <summary>
    /// Presence flag for TimerId.
    /// </summary>
    protected bool m_IsValidTimerId;

   /// <summary>
   /// Property data for <code>Seconds</code>
   /// </summary>
    protected uint m_Seconds;

   /// <summary>
   /// Property data for <code>TestOperator</code>
   /// </summary>
    protected Enumerations.TimeoutOperatorEnum m_TestOperator;
    /// <summary>
    /// Presence flag for TestOperator; false after Init.
    /// </summary>
    protected bool m_IsValidTestOperator;

      #endregion
    /////////////////////////////////////////////////////////////////////////////
    #region Schema Objects
      /// <summary>
      /// The target namespace of '__TimeoutConditionType__'
      /// </summary>
      protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }


      #endregion
    /////////////////////////////////////////////////////////////////////////////
    #region Run-Time Support
    /// <summary>
    /// Gets the XML namespace associated with <code>this</code>
    /// </summary>
    public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }
    /// 
    /// <summary>
    /// Gets the base object of <code>this</code>
    /// </summary>
    public override XmlObjectBase GetBase()   
    {                                  
       // Returns this object itself as its base for the runtime.
       return this;                
    }                                  
    

    #endregion
 }
/////////////////////////////////////////////////////////////////////////////
//
// Object: TimerVariableResponsesType
//
/////////////////////////////////////////////////////////////////////////////
// 
/// <summary>
/// object __TimerVariableResponsesType__ 
/// </summary>
[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.NONE, XmlObjectBase.XmlElementType.NOT_MIXED, "TimerVariableResponsesType", "http://www.zalrevel.com/Scenario", true, false)]
   
public class TimerVariableResponsesType : Zalrevel.ScenarioFile.XmlCommonBase
{
   /// <summary>
   /// Default constructor
   /// </summary>
   public TimerVariableResponsesType()
   {
      // Default element name, kept so that Clone can recreate it.
      _elementName = "TimerVariableResponsesType";
      Init();
   }
   /// <summary>
   /// Named constructor
   /// </summary>
   /// <param name="elementName">The element name for <code>this</code></param>
   public TimerVariableResponsesType(string elementName)
   {
      // Used by Clone with the source's element name.
      _elementName = elementName;
      Init();
   }

/////////////////////////////////////////////////////////////////////////////
#region Init
   /// <summary>
   /// Sets all member variables to their default values
   /// </summary>
   protected override void Init() 
   { 
      // The same shared static reset as in the other two classes.
      Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
      // The collection is created here once and exposed through a get-only property, so it is
      // never replaced. Callers add and remove items instead, and each item is held under the
      // element name TimerVariableResponse.
      m_TimerVariableResponseCol = new Zalrevel.ScenarioFile.XmlObjectCollection<TimerVariableResponseType>("TimerVariableResponse", "", 1, -1, false);
   }
#endregion
 ///////////////////////////////////////////////////////////////////////////
#region Clone
   /// <summary>
   /// Deep copies <code>this</code> into a new object.
   /// </summary>
      /// <returns>The deep copy</returns>
   /// 
   public override Object Clone()
   {
      // The new object already holds an empty collection from Init.
      TimerVariableResponsesType _newobj = new TimerVariableResponsesType(_elementName);
      // Each item is cloned and added in source order, so the copy keeps the order but shares no
      // item with the source.
      foreach (TimerVariableResponseType _existingObj in this.m_TimerVariableResponseCol)
            _newobj.m_TimerVariableResponseCol.Add((TimerVariableResponseType)_existingObj.Clone());
      return _newobj;
   }
   #endregion

    /////////////////////////////////////////////////////////////////////////////
    #region Properties
   #region TimerVariableResponseCol : TimerVariableResponseType

    /// <summary>
    /// Gets or sets the sequence type element <code>TimerVariableResponse</code>.
    /// </summary>
    [ElementInfoSeqClsCol("TimerVariableResponse", 
                     "", 
                     XmlObjectBase.XmlElementType.NOT_MIXED)]
    public Zalrevel.ScenarioFile.XmlObjectCollection<TimerVariableResponseType> TimerVariableResponseCol
    { 
       // Get-only, so outside code can change the items but cannot swap the collection for another
       // one or for null.
       get { return m_TimerVariableResponseCol; }
    }
    #endregion

   #endregion

    /////////////////////////////////////////////////////////////////////////////
    #region Data
   /// <summary>
   /// Property data for <code>TimerVariableResponseCol</code>
   /// </summary>
    protected Zalrevel.ScenarioFile.XmlObjectCollection<TimerVariableResponseType> m_TimerVariableResponseCol;

      #endregion
    /////////////////////////////////////////////////////////////////////////////
    #region Schema Objects
      /// <summary>
      /// The target namespace of '__TimerVariableResponsesType__'
      /// </summary>
      protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }


      #endregion
    /////////////////////////////////////////////////////////////////////////////
    #region Run-Time Support
    /// <summary>
    /// Gets the XML namespace associated with <code>this</code>
    /// </summary>
    public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }
    /// 
    /// <summary>
    /// Gets the base object of <code>this</code>
    /// </summary>
    public override XmlObjectBase GetBase()   
    {                                  
       // The object is its own base, as in the other two classes.
       return this;                
    }                                  
    

    #endregion
 }
}
