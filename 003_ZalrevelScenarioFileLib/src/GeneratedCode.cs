/*
 * Maps several element types of the scenario XML schema onto C# objects that the runtime's XML
 * base class reads and writes, using the attributes on each class and property to name elements,
 * attributes and child types. Every class keeps its state in protected fields. Both constructors
 * set those fields through Init, Clone copies them, and properties expose them while normalizing
 * whitespace, running restriction checks in the base class and raising a change notification by
 * property name. Optional attributes pair a value field with a validity flag: the getter throws
 * while the flag is false, and any assignment sets it. Child objects are renamed to their element
 * name when a parent stores them, and list children are exposed read-only so callers fill them in
 * place.
 */
namespace Zalrevel.ScenarioFileLib {
    using System;
    using LiquidTechnologies.Runtime.Net40;
    using System.Collections.Generic;
    using System.Collections;
    using System.Runtime.CompilerServices;

    [LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.XMLSEQUENCEOPT, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.NESTEDELEMENT, "CompositeViewItemType", "http://www.zalrevel.com/Scenario", true, true, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.None, null, false)]
    public class CompositeViewItemType : Zalrevel.ScenarioFile.XmlCommonBase, IViewItemType {
        
        /// <summary>
        /// Id is required, so it has no validity flag and its getter never throws; an unset
        /// instance reads "".
        /// </summary>
        protected string m_Id;
        
        /// <summary>
        /// Each IsValid field, here and for Lang, Description, Key and ShowAsSimple below, records
        /// whether its paired value is present; the matching getter throws LtInvalidStateException
        /// while it is false.
        /// </summary>
        protected bool m_IsValidAlias;
        
        protected string m_Alias;
        
        protected bool m_IsValidLang;
        
        protected string m_Lang;
        
        protected bool m_IsValidDescription;
        
        protected string m_Description;
        
        protected bool m_IsValidKey;
        
        /// <summary>
        /// Stored as uint, so a Key is limited to 0 through 4294967295 and cannot be negative.
        /// </summary>
        protected uint m_Key;
        
        /// <summary>
        /// Optional nested children: null means the element is absent, and Clone copies only the
        /// ones that are set.
        /// </summary>
        protected KeywordsType m_Keywords;
        
        protected RolesType m_Roles;
        
        protected InstructorPropertiesType m_InstructorProperties;
        
        /// <summary>
        /// CompositeType has no validity flag and always holds a value, CHECKBOX after Init.
        /// </summary>
        protected Enumerations.CompositeTypeEnum m_CompositeType;
        
        protected bool m_IsValidShowAsSimple;
        
        protected bool m_ShowAsSimple;
        
        /// <summary>
        /// ViewItems is the one required child; Init gives every new instance an empty one rather
        /// than null.
        /// </summary>
        protected CompositeSubEventsType m_ViewItems;
        
        /// <summary>
        /// The default element name is the type name; a parent's setter renames the object when it
        /// stores it as a child.
        /// </summary>
        public CompositeViewItemType() : 
                base() {
            this._elementName = "CompositeViewItemType";
            this.Init();
        }
        
        /// <summary>
        /// The name is set before Init runs, and Init does not touch it, so it survives
        /// initialization.
        /// </summary>
        public CompositeViewItemType(string elementName) : 
                base() {
            this._elementName = elementName;
            this.Init();
        }
        
        /// <summary>
        /// Resets every field to the state of an empty element: strings "", the optional flags
        /// false, Key 0, children null, the enum at CHECKBOX, ShowAsSimple at its default, and a
        /// fresh ViewItems; Clone relies on this starting point before it overwrites the fields.
        /// </summary>
        protected override void Init() {
            Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
            this.m_Id = "";
            this.m_Alias = "";
            this.m_IsValidAlias = false;
            this.m_Lang = "";
            this.m_IsValidLang = false;
            this.m_Description = "";
            this.m_IsValidDescription = false;
            this.m_Key = 0;
            this.m_IsValidKey = false;
            this.m_Keywords = null;
            this.m_Roles = null;
            this.m_InstructorProperties = null;
            this.m_CompositeType = Enumerations.CompositeTypeEnum.CHECKBOX;
            // Parses the schema default "false" with whitespace replacement and marks it valid
            // right away, so a new object reads false instead of throwing.
            this.m_ShowAsSimple = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.REPLACE);
            this.m_IsValidShowAsSimple = true;
            this.m_ViewItems = new CompositeSubEventsType("ViewItems");
        }
        
        /// <summary>
        /// Deep copy: strings, flags, Key and the enum are copied by value, and each non-null child
        /// is copied through its own Clone, so changing the copy's children leaves the source
        /// untouched.
        /// </summary>
        public override object Clone() {
            CompositeViewItemType xxx_tmp = new CompositeViewItemType(this._elementName);
            xxx_tmp.m_Id = this.m_Id;
            xxx_tmp.m_Alias = this.m_Alias;
            xxx_tmp.m_IsValidAlias = this.m_IsValidAlias;
            xxx_tmp.m_Lang = this.m_Lang;
            xxx_tmp.m_IsValidLang = this.m_IsValidLang;
            xxx_tmp.m_Description = this.m_Description;
            xxx_tmp.m_IsValidDescription = this.m_IsValidDescription;
            xxx_tmp.m_Key = this.m_Key;
            xxx_tmp.m_IsValidKey = this.m_IsValidKey;
            xxx_tmp.m_Keywords = null;
            if ((this.m_Keywords != null)) {
                xxx_tmp.m_Keywords = ((KeywordsType)(this.m_Keywords.Clone()));
            }
            xxx_tmp.m_Roles = null;
            if ((this.m_Roles != null)) {
                xxx_tmp.m_Roles = ((RolesType)(this.m_Roles.Clone()));
            }
            xxx_tmp.m_InstructorProperties = null;
            if ((this.m_InstructorProperties != null)) {
                xxx_tmp.m_InstructorProperties = ((InstructorPropertiesType)(this.m_InstructorProperties.Clone()));
            }
            xxx_tmp.m_CompositeType = this.m_CompositeType;
            xxx_tmp.m_ShowAsSimple = this.m_ShowAsSimple;
            xxx_tmp.m_IsValidShowAsSimple = this.m_IsValidShowAsSimple;
            // The copy's Init already created an empty ViewItems; it is replaced here, by a clone
            // of the source's list or by null when the source has none.
            xxx_tmp.m_ViewItems = null;
            if ((this.m_ViewItems != null)) {
                xxx_tmp.m_ViewItems = ((CompositeSubEventsType)(this.m_ViewItems.Clone()));
            }
            return xxx_tmp;
        }
        
        protected override string TargetNamespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        
        /// <summary>
        /// Id is declared with the scenario namespace, while every other attribute of this class
        /// passes an empty namespace string.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Id", "http://www.zalrevel.com/Scenario", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.PRESERVE, null, "", "-1", "-1", "", "", "", "", "-1")]
        public string Id {
            get {
                return this.m_Id;
            }
            set {
                // Whitespace is normalized before the restriction check, so the check sees the
                // stored form of the string.
                value = WhitespaceUtils.Preserve(value);
                base.CheckAttributeRestriction(0, ((object)(value)));
                this.m_Id = value;
                this.NotifyPropertyChanged("Id");
            }
        }
        
        /// <summary>
        /// Reading Alias before anything is assigned throws; assigning any string, "" included,
        /// marks it present.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Alias", "", "IsValidAlias", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.PRESERVE, null, "", "-1", "-1", "", "", "", "", "-1")]
        public string Alias {
            get {
                if ((this.m_IsValidAlias == false)) {
                    throw new LtInvalidStateException("The Property Alias is not valid. Set AliasValid = true");
                }
                return this.m_Alias;
            }
            set {
                // The restriction check runs before the flag and field change, so if it throws the
                // old value and flag stay as they were.
                base.CheckAttributeRestriction(1, ((object)(value)));
                value = WhitespaceUtils.Preserve(value);
                this.m_IsValidAlias = true;
                this.m_Alias = value;
                this.NotifyPropertyChanged("Alias");
            }
        }
        
        /// <summary>
        /// Changes state only when the new flag differs from the current one. For example, with
        /// Alias "x", setting false stores "" through the setter and then clears the flag; setting
        /// true on an unset Alias leaves it readable as "".
        /// </summary>
        public bool IsValidAlias {
            get {
                return this.m_IsValidAlias;
            }
            set {
                if ((value != this.m_IsValidAlias)) {
                    // Going through the Alias setter rather than the field runs restriction index
                    // 1 on "" and raises a notification for Alias as well.
                    this.Alias = "";
                    this.m_IsValidAlias = value;
                }
            }
        }
        
        /// <summary>
        /// Lang follows the same present-or-absent pattern as Alias, using restriction index 2.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Lang", "", "IsValidLang", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.PRESERVE, null, "", "-1", "-1", "", "", "", "", "-1")]
        public string Lang {
            get {
                if ((this.m_IsValidLang == false)) {
                    throw new LtInvalidStateException("The Property Lang is not valid. Set LangValid = true");
                }
                return this.m_Lang;
            }
            set {
                base.CheckAttributeRestriction(2, ((object)(value)));
                value = WhitespaceUtils.Preserve(value);
                this.m_IsValidLang = true;
                this.m_Lang = value;
                this.NotifyPropertyChanged("Lang");
            }
        }
        
        /// <summary>
        /// Toggling resets Lang to "" through its setter before the flag takes the requested value.
        /// </summary>
        public bool IsValidLang {
            get {
                return this.m_IsValidLang;
            }
            set {
                if ((value != this.m_IsValidLang)) {
                    this.Lang = "";
                    this.m_IsValidLang = value;
                }
            }
        }
        
        /// <summary>
        /// Description follows the same pattern, using restriction index 3; here it is a plain
        /// string attribute.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Description", "", "IsValidDescription", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.PRESERVE, null, "", "-1", "-1", "", "", "", "", "-1")]
        public string Description {
            get {
                if ((this.m_IsValidDescription == false)) {
                    throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
                }
                return this.m_Description;
            }
            set {
                base.CheckAttributeRestriction(3, ((object)(value)));
                value = WhitespaceUtils.Preserve(value);
                this.m_IsValidDescription = true;
                this.m_Description = value;
                this.NotifyPropertyChanged("Description");
            }
        }
        
        /// <summary>
        /// Toggling resets Description to "" through its setter, then stores the requested flag.
        /// </summary>
        public bool IsValidDescription {
            get {
                return this.m_IsValidDescription;
            }
            set {
                if ((value != this.m_IsValidDescription)) {
                    this.Description = "";
                    this.m_IsValidDescription = value;
                }
            }
        }
        
        /// <summary>
        /// Key is parsed as an unsigned 32-bit number with whitespace replacement, and its setter
        /// checks restriction index 4.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Key", "", "IsValidKey", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Unsigned32, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.REPLACE, null, "", "-1", "-1", "", "", "", "", "-1")]
        public uint Key {
            get {
                if ((this.m_IsValidKey == false)) {
                    throw new LtInvalidStateException("The Property Key is not valid. Set KeyValid = true");
                }
                return this.m_Key;
            }
            set {
                base.CheckAttributeRestriction(4, ((object)(value)));
                this.m_IsValidKey = true;
                this.m_Key = value;
                this.NotifyPropertyChanged("Key");
            }
        }
        
        public bool IsValidKey {
            get {
                return this.m_IsValidKey;
            }
            set {
                if ((value != this.m_IsValidKey)) {
                    // Either direction stores 0 through the setter first; setting true on a fresh
                    // instance makes Key readable as 0.
                    this.Key = 0;
                    this.m_IsValidKey = value;
                }
            }
        }
        
        /// <summary>
        /// Assigning null removes the element. Any other value is renamed to "Keywords" before it
        /// is stored, so it is written under that name whatever name it was built with. Both cases
        /// raise a notification.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("Keywords", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.NESTEDELEMENT, typeof(KeywordsType))]
        public KeywordsType Keywords{
            get {
                return this.m_Keywords;
            }
            set {
                if ((value == null)) {
                    this.m_Keywords = null;
                }
                else {
                    base.SetElementName(value, "Keywords");
                    this.m_Keywords = value;
                }
                this.NotifyPropertyChanged("Keywords");
            }
        }
        
        /// <summary>
        /// Same pattern as Keywords: null removes the element, and any other value is renamed to
        /// "Roles".
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("Roles", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.NESTEDELEMENT, typeof(RolesType))]
        public RolesType Roles{
            get {
                return this.m_Roles;
            }
            set {
                if ((value == null)) {
                    this.m_Roles = null;
                }
                else {
                    base.SetElementName(value, "Roles");
                    this.m_Roles = value;
                }
                this.NotifyPropertyChanged("Roles");
            }
        }
        
        /// <summary>
        /// Same pattern again: null removes the element, and any other value is renamed to
        /// "InstructorProperties".
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("InstructorProperties", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.NESTEDELEMENT, typeof(InstructorPropertiesType))]
        public InstructorPropertiesType InstructorProperties{
            get {
                return this.m_InstructorProperties;
            }
            set {
                if ((value == null)) {
                    this.m_InstructorProperties = null;
                }
                else {
                    base.SetElementName(value, "InstructorProperties");
                    this.m_InstructorProperties = value;
                }
                this.NotifyPropertyChanged("InstructorProperties");
            }
        }
        
        /// <summary>
        /// Text conversion goes through the CompositeTypeEnumFromString and
        /// CompositeTypeEnumToString methods named in the attribute. The setter makes no
        /// restriction call.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.AttributeInfoEnumAttribute("CompositeType", "", typeof(Enumerations), "CompositeTypeEnumFromString", "CompositeTypeEnumToString", null)]
        public Enumerations.CompositeTypeEnum CompositeType {
            get {
                return this.m_CompositeType;
            }
            set {
                this.m_CompositeType = value;
                this.NotifyPropertyChanged("CompositeType");
            }
        }
        
        /// <summary>
        /// The attribute carries the default "false". The setter checks restriction index 6;
        /// CompositeType's setter makes no call, so index 5 is never passed in this class.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("ShowAsSimple", "", "IsValidShowAsSimple", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Boolean, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.REPLACE, "false", "", "-1", "-1", "", "", "", "", "-1")]
        public bool ShowAsSimple {
            get {
                if ((this.m_IsValidShowAsSimple == false)) {
                    throw new LtInvalidStateException("The Property ShowAsSimple is not valid. Set ShowAsSimpleValid = true");
                }
                return this.m_ShowAsSimple;
            }
            set {
                base.CheckAttributeRestriction(6, ((object)(value)));
                this.m_IsValidShowAsSimple = true;
                this.m_ShowAsSimple = value;
                this.NotifyPropertyChanged("ShowAsSimple");
            }
        }
        
        /// <summary>
        /// Setting false always throws and setting true does nothing. Init marks ShowAsSimple valid
        /// and nothing here clears it, so the getter never throws.
        /// </summary>
        public bool IsValidShowAsSimple {
            get {
                return this.m_IsValidShowAsSimple;
            }
            set {
                if ((value == false)) {
                    throw new LtInvalidStateException("The Property ShowAsSimple has a a default value, and is an attribute, because of this it can not be removed from the schema");
                }
            }
        }
        
        /// <summary>
        /// A required child, so the setter first hands the value to Throw_IfPropertyIsNull; the
        /// later null test only guards the rename to "ViewItems".
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsMndAttribute("ViewItems", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.NESTEDELEMENT, typeof(CompositeSubEventsType), false)]
        public CompositeSubEventsType ViewItems{
            get {
                return this.m_ViewItems;
            }
            set {
                base.Throw_IfPropertyIsNull(((object)(value)), "ViewItems");
                if ((value != null)) {
                    base.SetElementName(value, "ViewItems");
                }
                this.m_ViewItems = value;
                this.NotifyPropertyChanged("ViewItems");
            }
        }
        
        /// <summary>
        /// Returns the same namespace string as TargetNamespace.
        /// </summary>
        public override string Namespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        
        /// <summary>
        /// Returns the object itself as its XML base.
        /// </summary>
        public override XmlObjectBase GetBase() {
            return this;
        }
    }

    
    /// <summary>
    /// Wraps a list of Condition elements, each of the AnyConditionType type.
    /// </summary>
    [LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.XMLSEQUENCEOPT, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.NESTEDELEMENT, "ConditionsType", "http://www.zalrevel.com/Scenario", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.None, null, false)]
    public class ConditionsType : Zalrevel.ScenarioFile.XmlCommonBase {
        
        /// <summary>
        /// Created once in Init and never replaced; callers add and remove conditions through
        /// ConditionCol.
        /// </summary>
        protected Zalrevel.ScenarioFile.XmlObjectCollection<AnyConditionType> m_ConditionCol;
        
        public ConditionsType() : 
                base() {
            this._elementName = "ConditionsType";
            this.Init();
        }
        
        public ConditionsType(string elementName) : 
                base() {
            this._elementName = elementName;
            this.Init();
        }
        
        protected override void Init() {
            Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
            // Built with element name "Condition", an empty namespace and the numbers 1 and -1;
            // the Pattern list in CtgPatterns passes 0 and -1 instead.
            this.m_ConditionCol = new Zalrevel.ScenarioFile.XmlObjectCollection<AnyConditionType>("Condition", "", 1, -1, false);
        }
        
        /// <summary>
        /// Clones each condition in enumeration order and adds it to the new instance's list, which
        /// that instance's Init has just created empty.
        /// </summary>
        public override object Clone() {
            ConditionsType xxx_tmp = new ConditionsType(this._elementName);
            // The list is enumerated through its XmlTemplatedCollectionBase view, the same base
            // the copy loop adds through.
            System.Collections.Generic.IEnumerator<AnyConditionType> enumConditionCol = ((LiquidTechnologies.Runtime.Net40.XmlTemplatedCollectionBase<AnyConditionType>)(this.m_ConditionCol)).GetEnumerator();
            try {
                while (enumConditionCol.MoveNext()) {
                    AnyConditionType sourceConditionCol = enumConditionCol.Current;
                    ((LiquidTechnologies.Runtime.Net40.XmlTemplatedCollectionBase<AnyConditionType>)(xxx_tmp.m_ConditionCol)).Add(((AnyConditionType)(sourceConditionCol.Clone())));
                }
            }
            finally {
                // The finally block disposes the enumerator even when an item's Clone throws
                // partway through the loop.
                if ((enumConditionCol != null)) {
                    enumConditionCol.Dispose();
                }
            }
            return xxx_tmp;
        }
        
        protected override string TargetNamespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        
        /// <summary>
        /// Get-only: the list cannot be replaced or set to null, only changed in place.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsColAttribute("Condition", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.NESTEDELEMENT)]
        public Zalrevel.ScenarioFile.XmlObjectCollection<AnyConditionType> ConditionCol {
            get {
                return this.m_ConditionCol;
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
    }

    
    /// <summary>
    /// Holds one condition: a Transition, the storage id of the next execution element, an optional
    /// translatable Description and an optional Response group.
    /// </summary>
    [LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.XMLSEQUENCEOPT, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.NESTEDELEMENT, "ConditionType", "http://www.zalrevel.com/Scenario", true, true, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.None, null, false)]
    public class ConditionType : Zalrevel.ScenarioFile.XmlCommonBase, IConditionType {
        
        protected Enumerations.TransitionEnum m_Transition;
        
        protected bool m_IsValidTransition;
        
        protected bool m_IsValidNextExecutionElementStorageId;
        
        protected uint m_NextExecutionElementStorageId;
        
        protected TranslatableStringType m_Description;
        
        protected ResponseGroupType m_Response;
        
        public ConditionType() : 
                base() {
            this._elementName = "ConditionType";
            this.Init();
        }
        
        public ConditionType(string elementName) : 
                base() {
            this._elementName = elementName;
            this.Init();
        }
        
        /// <summary>
        /// Both attributes start valid at their schema defaults, Transition NONE and storage id 0,
        /// so neither getter throws on a new object.
        /// </summary>
        protected override void Init() {
            Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
            this.m_Transition = Enumerations.TransitionEnum.NONE;
            this.m_IsValidTransition = true;
            // The default is parsed from the text "0" with whitespace replacement, which gives 0.
            this.m_NextExecutionElementStorageId = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.REPLACE);
            this.m_IsValidNextExecutionElementStorageId = true;
            this.m_Description = null;
            this.m_Response = null;
        }
        
        /// <summary>
        /// Copies both attributes and their flags by value, and clones Description and Response
        /// when they are present; absent ones stay null in the copy.
        /// </summary>
        public override object Clone() {
            ConditionType xxx_tmp = new ConditionType(this._elementName);
            xxx_tmp.m_Transition = this.m_Transition;
            xxx_tmp.m_IsValidTransition = this.m_IsValidTransition;
            xxx_tmp.m_NextExecutionElementStorageId = this.m_NextExecutionElementStorageId;
            xxx_tmp.m_IsValidNextExecutionElementStorageId = this.m_IsValidNextExecutionElementStorageId;
            xxx_tmp.m_Description = null;
            if ((this.m_Description != null)) {
                xxx_tmp.m_Description = ((TranslatableStringType)(this.m_Description.Clone()));
            }
            xxx_tmp.m_Response = null;
            if ((this.m_Response != null)) {
                xxx_tmp.m_Response = ((ResponseGroupType)(this.m_Response.Clone()));
            }
            return xxx_tmp;
        }
        
        protected override string TargetNamespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        
        /// <summary>
        /// Enum attribute with the default NONE, converted through the TransitionEnumFromString and
        /// TransitionEnumToString methods.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.AttributeInfoEnumAttribute("Transition", "", "IsValidTransition", typeof(Enumerations), "TransitionEnumFromString", "TransitionEnumToString", "NONE")]
        public Enumerations.TransitionEnum Transition {
            get {
                if ((this.m_IsValidTransition == false)) {
                    throw new LtInvalidStateException("The Property Transition is not valid. Set TransitionValid = true");
                }
                return this.m_Transition;
            }
            // Any assignment, NONE included, marks Transition present; the setter makes no
            // restriction call.
            set {
                this.m_Transition = value;
                this.m_IsValidTransition = true;
                this.NotifyPropertyChanged("Transition");
            }
        }
        
        /// <summary>
        /// Unlike the storage id, Transition can be removed: setting false on a valid condition
        /// stores NONE through the setter, then clears the flag, so later reads throw.
        /// </summary>
        public bool IsValidTransition {
            get {
                return this.m_IsValidTransition;
            }
            set {
                if ((value != this.m_IsValidTransition)) {
                    this.Transition = Enumerations.TransitionEnum.NONE;
                    this.m_IsValidTransition = value;
                }
            }
        }
        
        /// <summary>
        /// Parsed as an unsigned 32-bit number with the default "0"; the setter checks restriction
        /// index 1.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("NextExecutionElementStorageId", "", "IsValidNextExecutionElementStorageId", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Unsigned32, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.REPLACE, "0", "", "-1", "-1", "", "", "", "", "-1")]
        public uint NextExecutionElementStorageId {
            get {
                if ((this.m_IsValidNextExecutionElementStorageId == false)) {
                    throw new LtInvalidStateException("The Property NextExecutionElementStorageId is not valid. Set NextExecutionElementStorageIdValid = true");
                }
                return this.m_NextExecutionElementStorageId;
            }
            set {
                base.CheckAttributeRestriction(1, ((object)(value)));
                this.m_IsValidNextExecutionElementStorageId = true;
                this.m_NextExecutionElementStorageId = value;
                this.NotifyPropertyChanged("NextExecutionElementStorageId");
            }
        }
        
        /// <summary>
        /// Setting false always throws and setting true does nothing, so the storage id stays
        /// present from Init on.
        /// </summary>
        public bool IsValidNextExecutionElementStorageId {
            get {
                return this.m_IsValidNextExecutionElementStorageId;
            }
            set {
                if ((value == false)) {
                    throw new LtInvalidStateException("The Property NextExecutionElementStorageId has a a default value, and is an attribute, because of this it can not be removed from the schema");
                }
            }
        }
        
        /// <summary>
        /// A nested TranslatableStringType element. Null removes it, and any other value is renamed
        /// to "Description" before it is stored.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("Description", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.NESTEDELEMENT, typeof(TranslatableStringType))]
        public TranslatableStringType Description{
            get {
                return this.m_Description;
            }
            set {
                if ((value == null)) {
                    this.m_Description = null;
                }
                else {
                    base.SetElementName(value, "Description");
                    this.m_Description = value;
                }
                this.NotifyPropertyChanged("Description");
            }
        }
        
        /// <summary>
        /// Same pattern: null removes the Response element, and any other value is renamed to
        /// "Response".
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("Response", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.NESTEDELEMENT, typeof(ResponseGroupType))]
        public ResponseGroupType Response{
            get {
                return this.m_Response;
            }
            set {
                if ((value == null)) {
                    this.m_Response = null;
                }
                else {
                    base.SetElementName(value, "Response");
                    this.m_Response = value;
                }
                this.NotifyPropertyChanged("Response");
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
    }

    
    /// <summary>
    /// An element whose text content is a string value, plus a required Id attribute.
    /// </summary>
    [LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.XMLSEQUENCEOPT, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.NESTEDELEMENT, "CtgParam", "http://www.zalrevel.com/Scenario", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, false)]
    public class CtgParam : Zalrevel.ScenarioFile.XmlCommonBase {
        
        protected string m_Id;
        
        /// <summary>
        /// Holds the element's text content, which the class attribute's String conversion type
        /// describes; it starts as "".
        /// </summary>
        protected string _primitiveValue;
        
        public CtgParam() : 
                base() {
            this._elementName = "CtgParam";
            this.Init();
        }
        
        public CtgParam(string elementName) : 
                base() {
            this._elementName = elementName;
            this.Init();
        }
        
        /// <summary>
        /// Only Id and the text are reset, both to "".
        /// </summary>
        protected override void Init() {
            Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
            this.m_Id = "";
            this._primitiveValue = "";
        }
        
        /// <summary>
        /// Both fields are strings, so copying the references gives an independent copy.
        /// </summary>
        public override object Clone() {
            CtgParam xxx_tmp = new CtgParam(this._elementName);
            xxx_tmp.m_Id = this.m_Id;
            xxx_tmp._primitiveValue = this._primitiveValue;
            return xxx_tmp;
        }
        
        protected override string TargetNamespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        
        /// <summary>
        /// Required attribute with no validity flag: whitespace is normalized first, then
        /// restriction index 0 is checked.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Id", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.PRESERVE, null, "", "-1", "-1", "", "", "", "", "-1")]
        public string Id {
            get {
                return this.m_Id;
            }
            set {
                value = WhitespaceUtils.Preserve(value);
                base.CheckAttributeRestriction(0, ((object)(value)));
                this.m_Id = value;
                this.NotifyPropertyChanged("Id");
            }
        }
        
        /// <summary>
        /// The setter applies whitespace preservation and runs no restriction check, so any string
        /// is accepted as the element's text.
        /// </summary>
        public string PrimitiveValue {
            get {
                return this._primitiveValue;
            }
            set {
                this._primitiveValue = WhitespaceUtils.Preserve(value);
                this.NotifyPropertyChanged("PrimitiveValue");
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
    }

    
    /// <summary>
    /// Wraps a list of Pattern elements of CtgPatternType.
    /// </summary>
    [LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.XMLSEQUENCEOPT, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.NESTEDELEMENT, "CtgPatterns", "http://www.zalrevel.com/Scenario", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.None, null, false)]
    public class CtgPatterns : Zalrevel.ScenarioFile.XmlCommonBase {
        
        /// <summary>
        /// Created once in Init and exposed only through PatternCol, so the list object stays the
        /// same for the life of the instance.
        /// </summary>
        protected Zalrevel.ScenarioFile.XmlObjectCollection<CtgPatternType> m_PatternCol;
        
        public CtgPatterns() : 
                base() {
            this._elementName = "CtgPatterns";
            this.Init();
        }
        
        public CtgPatterns(string elementName) : 
                base() {
            this._elementName = elementName;
            this.Init();
        }
        
        protected override void Init() {
            Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
            // Built with element name "Pattern", an empty namespace and the numbers 0 and -1.
            this.m_PatternCol = new Zalrevel.ScenarioFile.XmlObjectCollection<CtgPatternType>("Pattern", "", 0, -1, false);
        }
        
        /// <summary>
        /// Same copy loop as ConditionsType: each pattern is cloned in enumeration order into the
        /// new instance's list, and the enumerator is disposed in the finally block.
        /// </summary>
        public override object Clone() {
            CtgPatterns xxx_tmp = new CtgPatterns(this._elementName);
            System.Collections.Generic.IEnumerator<CtgPatternType> enumPatternCol = ((LiquidTechnologies.Runtime.Net40.XmlTemplatedCollectionBase<CtgPatternType>)(this.m_PatternCol)).GetEnumerator();
            try {
                while (enumPatternCol.MoveNext()) {
                    CtgPatternType sourcePatternCol = enumPatternCol.Current;
                    ((LiquidTechnologies.Runtime.Net40.XmlTemplatedCollectionBase<CtgPatternType>)(xxx_tmp.m_PatternCol)).Add(((CtgPatternType)(sourcePatternCol.Clone())));
                }
            }
            finally {
                if ((enumPatternCol != null)) {
                    enumPatternCol.Dispose();
                }
            }
            return xxx_tmp;
        }
        
        protected override string TargetNamespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        
        /// <summary>
        /// Get-only, like ConditionCol: patterns are added to or removed from this list directly.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsColAttribute("Pattern", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.NESTEDELEMENT)]
        public Zalrevel.ScenarioFile.XmlObjectCollection<CtgPatternType> PatternCol {
            get {
                return this.m_PatternCol;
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
    }
}
