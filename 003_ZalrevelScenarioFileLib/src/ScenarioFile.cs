/*
 * Holds three in-memory objects that are read and written as elements of one scenario XML
 * namespace: a pattern with an Id, an enum Type, an optional Description and lists of phases and
 * parameters; a phase with two integer durations and its own parameter list; and a numeric event
 * with a value range, a step size and many optional attributes and child elements. Each
 * constructor sets the element name and then calls Init, which puts every field back to its
 * default. Optional attributes are a value field paired with an IsValid flag, and the getter
 * throws while the flag is false. Setters pass the value and the attribute's index to the base
 * class check, store it, then raise NotifyPropertyChanged. Clone builds a fresh instance through
 * the named constructor and copies fields, cloning each child object.
 */
namespace Zalrevel.ScenarioFileLib {
        /// <summary>
        /// Reference to an XML Schema element
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.Sequence, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, "CtgPatternType", "http://www.zalrevel.com/Scenario", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_none, null, false)]
        public class CtgPatternType : Zalrevel.ScenarioFile.XmlCommonBase

        {
        
            /// <summary>
            /// Required Id text with no presence flag, so its getter never throws; Init sets it to
            /// an empty string.
            /// </summary>
            protected string m_Id;
        
            /// <summary>
            /// Enum attribute Type; Init sets it to FHR, and its setter stores any enum value
            /// without a restriction check.
            /// </summary>
            protected Enumerations.CtgPatternEnum m_Type;
        
            /// <summary>
            /// Presence flag for Description; false after Init, so reading Description on a new
            /// object throws until a value is assigned or this flag is set to true.
            /// </summary>
            protected bool m_IsValidDescription;
        
            protected string m_Description;
        
            /// <summary>
            /// Phase children; created once in Init and only read through PhaseCol, which has no
            /// setter, so callers add and remove items on this same instance.
            /// </summary>
            protected Zalrevel.ScenarioFile.XmlObjectCollection<CtgPhase> m_PhaseCol;
        
            /// <summary>
            /// Param children directly under the pattern, separate from the Param lists that each
            /// CtgPhase keeps.
            /// </summary>
            protected Zalrevel.ScenarioFile.XmlObjectCollection<CtgParam> m_ParamCol;
            
            
            /// <summary>
            /// Default constructor.  Creates the element using the default element name, that is, the name given in the schema (CtgPatternType).
            /// </summary>
            public CtgPatternType() : base()
            {
                // The element name is stored before Init runs; Clone passes it on, so a copy keeps
                // a name that was given through the other constructor.
                _elementName = "CtgPatternType";
                Init();
            }
        
            
            /// <summary>
            /// Creates the element using the given element name.  It is used, for example, when
            /// a schema defines an element by reference.  E.g. a global element is
            /// defined and another element refers to this global element with its own element name.
            /// </summary>
            /// <param name="elementName">The element name to give to this element</param>
            public CtgPatternType(string elementName) : base()
            {
                // Same setup as the default constructor except the element name comes from the
                // caller, for an element that is written under a name other than CtgPatternType.
                _elementName = elementName;
                Init();
            
            }
        


            /// <summary>
            /// Resets every field to its default and creates new, empty collections; it is called
            /// from both constructors, so each new object starts with no phases, no params and an
            /// invalid Description.
            /// </summary>
            protected override void Init()
            {
                // Writes 0 to the static Registration.iRegistrationIndicator; the field is shared,
                // so every construction of any class here sets it again.
                Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
                
                m_Id = "";
                
                m_Type = Zalrevel.ScenarioFileLib.Enumerations.CtgPatternEnum.FHR;
                
                m_Description =  "";
                m_IsValidDescription = false;
            
                // The only difference from the Param collection below is the third argument, 1
                // here and 0 there; both are built with an empty namespace and false as the last
                // value.
                m_PhaseCol = new Zalrevel.ScenarioFile.XmlObjectCollection<CtgPhase>("Phase", "", 1, -1, false );
                m_ParamCol = new Zalrevel.ScenarioFile.XmlObjectCollection<CtgParam>("Param", "", 0, -1, false );
                
            }
            
            

            /// <summary>
            /// Copies this pattern into a new object; scalar fields are copied directly and each
            /// child in both collections is replaced by what that child's own Clone returns.
            /// </summary>
            public override object Clone()
            {

                // Going through the constructor runs Init first, so the target already has empty
                // collections and the Add calls below append to a list that starts empty.
                Zalrevel.ScenarioFileLib.CtgPatternType target = new CtgPatternType(_elementName);
                
                // Strings are immutable in .NET, so sharing the same string between source and
                // copy is enough.
                target.m_Id = m_Id;
                
                target.m_Type = m_Type;
                
                target.m_Description = m_Description;
                // The flag is copied together with the text, so a Description that is absent in
                // the source stays absent in the copy and its getter still throws.
                target.m_IsValidDescription = m_IsValidDescription;
                
                foreach( Zalrevel.ScenarioFileLib.CtgPhase item in m_PhaseCol)
                {
                
                    // Each item is cast to XmlObjectBase to call Clone and the result is cast back
                    // to CtgPhase; items keep the order of the source collection.
                    target.m_PhaseCol.Add( (CtgPhase ) ((LiquidTechnologies.Runtime.Net40.XmlObjectBase)item).Clone() );
    
                }
                // Same pass for the Param collection, run after the phases have been copied.
                foreach( Zalrevel.ScenarioFileLib.CtgParam item in m_ParamCol)
                {
                
                    target.m_ParamCol.Add( (CtgParam ) ((LiquidTechnologies.Runtime.Net40.XmlObjectBase)item).Clone() );
    
                }
                
                return  target; 
            }
            

            /// <summary>
            /// Returns the same schema namespace string as Namespace below and as the class
            /// attribute.
            /// </summary>
            protected override string TargetNamespace
            {
                get 
                {
                    return "http://www.zalrevel.com/Scenario";
                }
            }
            
        

            
            /// <summary>
            /// Gets/Sets a value of type string associated with the Id attribute.<br></br>
            /// 
            /// </summary>
            [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Id", "",  LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_string, null,LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
            public string Id
            {
                get
                {
                    return m_Id;
                }
                set 
                {
                    // Whitespace handling is applied before the restriction check at index 0, so
                    // the check sees the value that will be stored.
                    value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
                    // Index 0 is Id's place among this class's attribute properties; if the check
                    // throws, m_Id keeps its old value and no change is notified.
                    CheckAttributeRestriction(0,(object) value);
                    m_Id = value;
                    // The notification is raised only after the field holds the new value, so
                    // handlers that read Id get the updated text.
                    NotifyPropertyChanged("Id");
                }
            }
            
            
            
            
            /// <summary>
            /// Get/Sets the value of the Type attribute, using the enumerated type Enumerations.CtgPatternEnum<br></br>
            /// 
            /// </summary>
            [LiquidTechnologies.Runtime.Net40.AttributeInfoEnumAttribute("Type", "", typeof(Zalrevel.ScenarioFileLib.Enumerations), "CtgPatternEnumFromString", "CtgPatternEnumToString", null)]
            public Zalrevel.ScenarioFileLib.Enumerations.CtgPatternEnum Type
            {
                get
                {
                    return m_Type;
                }
                set 
                {
                    // No restriction check runs for Type; any enum value, including one outside
                    // the declared members, is stored as given.
                    m_Type = value;
                    NotifyPropertyChanged("Type");
                }
            }
            
            
            
            
            /// <summary>
            /// Gets/Sets a value of type string associated with the Description attribute
            /// </summary>
            [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Description", "", "IsValidDescription",  LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_string, null,LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
            public string Description 
            {
                get
                {
                    if( m_IsValidDescription == false)
                    {
                        // Reading an absent Description is an error rather than returning the
                        // empty default; check IsValidDescription first to avoid this exception.
                        throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
                    }
                
                    return m_Description;
                }
                set
                {
                    // Here the restriction check at index 2 runs before whitespace handling, the
                    // reverse of Id's order; index 1 belongs to Type, which has no check.
                    CheckAttributeRestriction(2,(object) value);
				    value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
                    // Any assignment, even an empty string, marks Description as present, so it
                    // will be written as an attribute.
                    m_IsValidDescription = true;
                    m_Description = value;
                    NotifyPropertyChanged("Description");
                }
            }
            /// <summary>
            /// Indicates whether a Description attribute is present
            /// </summary>
            
            public bool IsValidDescription
            {
                get
                {
                    return m_IsValidDescription;
                }
                set
                {
                    // Nothing happens when the flag already has the requested value, so repeated
                    // assignments raise no notifications.
                    if( value != m_IsValidDescription) 
                    { 
                        
                        // Clears the text through the Description setter, which also sets the flag
                        // to true and raises a change notification; e.g. setting false on "abc"
                        // yields text "", one Description notification, then the flag forced to
                        // false below.
                        Description = "";
                        
                        // This assignment overrides the true left by the setter call above;
                        // setting true on an absent Description leaves it present with an empty
                        // string.
                        m_IsValidDescription = value;
                    }
                }
            }

            
        
            /// <summary>
            /// Gets the collection of Phase elements
            /// </summary>
            [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsColAttribute("Phase", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element)]
            public Zalrevel.ScenarioFile.XmlObjectCollection<CtgPhase> PhaseCol
            {
                get
                {
                    // Returns the live collection created in Init, not a copy, so changes made by
                    // the caller are part of this object.
                    return m_PhaseCol;
                }
            }
            
            
            
        
            /// <summary>
            /// Gets the collection of Param elements
            /// </summary>
            [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsColAttribute("Param", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element)]
            public Zalrevel.ScenarioFile.XmlObjectCollection<CtgParam> ParamCol
            {
                get
                {
                    return m_ParamCol;
                }
            }
            
            
            

            /// <summary>
            /// Public namespace of the element, the same string that TargetNamespace returns.
            /// </summary>
            public override string Namespace
            {
                get {
                    return "http://www.zalrevel.com/Scenario";
                }
            }



            /// <summary>
            /// This function is used when casting a derived type to its base type
            /// </summary>
            public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
            {
                // Returns the object itself typed as XmlObjectBase; no new object is created.
                return this;
            }



        
        }
}
namespace Zalrevel.ScenarioFileLib {
        /// <summary>
        /// Reference to an XML Schema element
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.Sequence, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, "CtgPhase", "http://www.zalrevel.com/Scenario", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_none, null, false)]
        public class CtgPhase : Zalrevel.ScenarioFile.XmlCommonBase

        {
        
            /// <summary>
            /// Integer duration bound, 0 after Init; nothing in this class compares it with
            /// m_MaxDuration.
            /// </summary>
            protected int m_MinDuration;
        
            /// <summary>
            /// Upper duration bound, also 0 after Init, so a new phase has both bounds equal.
            /// </summary>
            protected int m_MaxDuration;
        
            /// <summary>
            /// Param children of this phase, created in Init and exposed only through the getter,
            /// so callers fill the same instance.
            /// </summary>
            protected Zalrevel.ScenarioFile.XmlObjectCollection<CtgParam> m_ParamCol;
            
            
            /// <summary>
            /// Default constructor.  Creates the element using the default element name, that is, the name given in the schema (CtgPhase).
            /// </summary>
            public CtgPhase() : base()
            {
                // Element name is set before Init, and Clone reuses it for the copy.
                _elementName = "CtgPhase";
                Init();
            }
        
            
            /// <summary>
            /// Creates the element using the given element name.  It is used, for example, when
            /// a schema defines an element by reference.  E.g. a global element is
            /// defined and another element refers to this global element with its own element name.
            /// </summary>
            /// <param name="elementName">The element name to give to this element</param>
            public CtgPhase(string elementName) : base()
            {
                // Used when a phase is written under a different element name; otherwise the same
                // as the default constructor.
                _elementName = elementName;
                Init();
            
            }
        


            /// <summary>
            /// Puts both durations back to 0 and makes a new empty Param collection; it runs in
            /// each constructor, before any caller can set values.
            /// </summary>
            protected override void Init()
            {
                // Same static write as in the other classes here; every new phase sets the shared
                // field to 0 again.
                Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
            
                m_MinDuration = 0;
                
                m_MaxDuration = 0;
            
                // Built with 1 as the third argument, as the pattern's Phase collection is, unlike
                // the pattern's own Param collection, which uses 0.
                m_ParamCol = new Zalrevel.ScenarioFile.XmlObjectCollection<CtgParam>("Param", "", 1, -1, false );
                
            }
            
            

            /// <summary>
            /// Copies both durations and appends what each Param's Clone returns to the new phase's
            /// collection, which Init has just left empty.
            /// </summary>
            public override object Clone()
            {

                // The named constructor keeps a nondefault element name on the copy and runs Init,
                // so the target's collection is fresh and not shared with this phase.
                Zalrevel.ScenarioFileLib.CtgPhase target = new CtgPhase(_elementName);
                
                target.m_MinDuration = m_MinDuration;
                
                target.m_MaxDuration = m_MaxDuration;
                
                foreach( Zalrevel.ScenarioFileLib.CtgParam item in m_ParamCol)
                {
                
                    // Items are added in the source order; each one is cast to XmlObjectBase for
                    // Clone and back to CtgParam.
                    target.m_ParamCol.Add( (CtgParam ) ((LiquidTechnologies.Runtime.Net40.XmlObjectBase)item).Clone() );
    
                }
                
                return  target; 
            }
            

            /// <summary>
            /// Returns the same namespace string as the Namespace property.
            /// </summary>
            protected override string TargetNamespace
            {
                get 
                {
                    return "http://www.zalrevel.com/Scenario";
                }
            }
            
        

            
            /// <summary>
            /// Gets/Sets a value of type int associated with the MinDuration attribute.<br></br>
            /// 
            /// </summary>
            [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("MinDuration", "",  LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_i4, null,LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1")]
            public int MinDuration
            {
                get
                {
                    return m_MinDuration;
                }
                set 
                {
                    // Index 0 is MinDuration's place among the attributes; if the check throws,
                    // the old duration stays and no notification is raised.
                    CheckAttributeRestriction(0,(object) value);
                    m_MinDuration = value;
                    NotifyPropertyChanged("MinDuration");
                }
            }
            
            
            
        
            /// <summary>
            /// Gets/Sets a value of type int associated with the MaxDuration attribute.<br></br>
            /// 
            /// </summary>
            [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("MaxDuration", "",  LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_i4, null,LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1")]
            public int MaxDuration
            {
                get
                {
                    return m_MaxDuration;
                }
                set 
                {
                    // Index 1 for MaxDuration; the check receives only this value, so no setter
                    // here makes sure MaxDuration is at least MinDuration.
                    CheckAttributeRestriction(1,(object) value);
                    m_MaxDuration = value;
                    NotifyPropertyChanged("MaxDuration");
                }
            }
            
            
            
        
            /// <summary>
            /// Gets the collection of Param elements
            /// </summary>
            [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsColAttribute("Param", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element)]
            public Zalrevel.ScenarioFile.XmlObjectCollection<CtgParam> ParamCol
            {
                get
                {
                    // No setter exists, so a phase always keeps the collection that Init created.
                    return m_ParamCol;
                }
            }
            
            
            

            public override string Namespace
            {
                get {
                    // Same namespace string as TargetNamespace.
                    return "http://www.zalrevel.com/Scenario";
                }
            }



            /// <summary>
            /// This function is used when casting a derived type to its base type
            /// </summary>
            public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
            {
                // Returns this phase itself typed as the base object.
                return this;
            }



        
        }
}
namespace Zalrevel.ScenarioFileLib {
        /// <summary>
        /// Reference to an XML Schema element
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.Sequence, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, "DoubleEventType", "http://www.zalrevel.com/Scenario", true, true, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_none, null, false)]
        public class DoubleEventType : Zalrevel.ScenarioFile.XmlCommonBase, Zalrevel.ScenarioFileLib.IValueEventType

        {
        
            /// <summary>
            /// Required Id with no presence flag; its metadata names the schema namespace, while
            /// every other attribute here uses an empty namespace.
            /// </summary>
            protected string m_Id;
        
            /// <summary>
            /// Each m_IsValid field below marks whether the value beside it is present; getters of
            /// those values throw while the flag is false.
            /// </summary>
            protected bool m_IsValidAlias;
        
            protected string m_Alias;
        
            protected bool m_IsValidLang;
        
            protected string m_Lang;
        
            protected bool m_IsValidDescription;
        
            protected string m_Description;
        
            protected bool m_IsValidKey;
        
            /// <summary>
            /// Unsigned key, 0 while absent; the value is only readable once m_IsValidKey is true.
            /// </summary>
            protected uint m_Key;
        
            /// <summary>
            /// Optional child elements use null for absent instead of a flag; Init sets all five to
            /// null.
            /// </summary>
            protected KeywordsType m_Keywords;
        
            protected RolesType m_Roles;
        
            protected InstructorPropertiesType m_InstructorProperties;
        
            protected TranslatableStringType m_LogMessage;
        
            protected bool m_IsValidFilterTag;
        
            protected string m_FilterTag;
        
            /// <summary>
            /// Unlike most flags, this one starts true, because the attribute has a default value
            /// and cannot be removed.
            /// </summary>
            protected bool m_IsValidAllowReportWithoutValue;
        
            protected bool m_AllowReportWithoutValue;
        
            protected bool m_IsValidUnit;
        
            protected string m_Unit;
        
            protected Zalrevel.ScenarioFileLib.UnsetEventType m_UnsetEvent;
        
            protected bool m_IsValidPreselectedValue;
        
            /// <summary>
            /// Optional starting value; its flag starts false, and it is stored independently of
            /// m_MinValue and m_MaxValue.
            /// </summary>
            protected double m_PreselectedValue;
        
            /// <summary>
            /// Required range ends with no presence flags; both start at 0, so a new event has an
            /// empty range until they are set.
            /// </summary>
            protected double m_MaxValue;
        
            protected double m_MinValue;
        
            /// <summary>
            /// Like the AllowReportWithoutValue flag, this starts true and its setter refuses
            /// false, so StepSize is always present.
            /// </summary>
            protected bool m_IsValidStepSize;
        
            protected double m_StepSize;
            
            
            /// <summary>
            /// Default constructor.  Creates the element using the default element name, that is, the name given in the schema (DoubleEventType).
            /// </summary>
            public DoubleEventType() : base()
            {
                // Element name is set first, then Init gives every field its default.
                _elementName = "DoubleEventType";
                Init();
            }
        
            
            /// <summary>
            /// Creates the element using the given element name.  It is used, for example, when
            /// a schema defines an element by reference.  E.g. a global element is
            /// defined and another element refers to this global element with its own element name.
            /// </summary>
            /// <param name="elementName">The element name to give to this element</param>
            public DoubleEventType(string elementName) : base()
            {
                // Lets the event be written under a caller-chosen element name; Clone passes this
                // name on to copies.
                _elementName = elementName;
                Init();
            
            }
        


            /// <summary>
            /// Sets every attribute to its default and clears every child element; afterwards only
            /// Id, MaxValue, MinValue, AllowReportWithoutValue and StepSize can be read without an
            /// exception.
            /// </summary>
            protected override void Init()
            {
                // Same shared static write as in the other classes here, repeated on each
                // construction.
                Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
                
                m_Id = "";
                
                m_Alias =  "";
                m_IsValidAlias = false;
                
                m_Lang =  "";
                m_IsValidLang = false;
                
                m_Description =  "";
                m_IsValidDescription = false;
                
                // Key starts at 0 and marked absent, so the Key getter throws until a key is
                // assigned.
                m_Key = 0;
                m_IsValidKey = false;
            
                m_Keywords = null;
            
                m_Roles = null;
            
                m_InstructorProperties = null;
            
                m_LogMessage = null;
                
                m_FilterTag =  "";
                m_IsValidFilterTag = false;
                
                // Parses the text "false" with the Collapse rule, giving false; the flag beside it
                // is true, so the attribute counts as present from the start.
                m_AllowReportWithoutValue = LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse);
                m_IsValidAllowReportWithoutValue = true;
                
                m_Unit =  "";
                m_IsValidUnit = false;
            
                m_UnsetEvent = null;
                
                // PreselectedValue starts at 0 but absent; the flag is set on the following line.
                m_PreselectedValue = 0;
                
                m_IsValidPreselectedValue = false;
                
                m_MaxValue = 0;
                
                m_MinValue = 0;
                
                // Parses the text "1" as a double, giving 1.0, and marks it present, matching the
                // default "1" in the StepSize metadata.
                m_StepSize = LiquidTechnologies.Runtime.Net40.Conversions.r8FromString("1", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse);
                m_IsValidStepSize = true;
                
            }
            
            

            /// <summary>
            /// Copies every attribute together with its flag and replaces each non-null child
            /// element with what that child's own Clone returns; null children stay null.
            /// </summary>
            public override object Clone()
            {

                // Constructing through the named constructor runs Init, so the target starts from
                // defaults before each field below is overwritten.
                Zalrevel.ScenarioFileLib.DoubleEventType target = new DoubleEventType(_elementName);
                
                target.m_Id = m_Id;
                
                target.m_Alias = m_Alias;
                target.m_IsValidAlias = m_IsValidAlias;
                
                target.m_Lang = m_Lang;
                target.m_IsValidLang = m_IsValidLang;
                
                target.m_Description = m_Description;
                target.m_IsValidDescription = m_IsValidDescription;
                
                target.m_Key = m_Key;
                target.m_IsValidKey = m_IsValidKey;
                
                // The target field is set to null first, then filled only when this object has
                // Keywords, so absence carries over to the copy.
                target.m_Keywords = null;
                if( m_Keywords != null)
                {
                    // Cast to XmlObjectBase to reach Clone, then back to KeywordsType; the same
                    // pattern repeats for Roles, InstructorProperties, LogMessage and UnsetEvent.
                    target.m_Keywords = (KeywordsType ) ((LiquidTechnologies.Runtime.Net40.XmlObjectBase)m_Keywords).Clone();
                }
                
                target.m_Roles = null;
                if( m_Roles != null)
                {
                    target.m_Roles = (RolesType ) ((LiquidTechnologies.Runtime.Net40.XmlObjectBase)m_Roles).Clone();
                }
                
                target.m_InstructorProperties = null;
                if( m_InstructorProperties != null)
                {
                    target.m_InstructorProperties = (InstructorPropertiesType ) ((LiquidTechnologies.Runtime.Net40.XmlObjectBase)m_InstructorProperties).Clone();
                }
                
                target.m_LogMessage = null;
                if( m_LogMessage != null)
                {
                    target.m_LogMessage = (TranslatableStringType ) ((LiquidTechnologies.Runtime.Net40.XmlObjectBase)m_LogMessage).Clone();
                }
                
                // Value and flag are copied as a pair, so absent attributes stay absent and their
                // getters throw on the copy too.
                target.m_FilterTag = m_FilterTag;
                target.m_IsValidFilterTag = m_IsValidFilterTag;
                
                // This flag is always true here, since nothing in this class sets it to false.
                target.m_AllowReportWithoutValue = m_AllowReportWithoutValue;
                target.m_IsValidAllowReportWithoutValue = m_IsValidAllowReportWithoutValue;
                
                target.m_Unit = m_Unit;
                target.m_IsValidUnit = m_IsValidUnit;
            
                target.m_UnsetEvent = null;
                // UnsetEvent is handled like the other optional children: null stays null,
                // otherwise the clone of the child is stored.
                if( m_UnsetEvent != null)
                {
                    target.m_UnsetEvent = (UnsetEventType ) ((LiquidTechnologies.Runtime.Net40.XmlObjectBase)m_UnsetEvent).Clone();
                }
                
                target.m_PreselectedValue = m_PreselectedValue;
                target.m_IsValidPreselectedValue = m_IsValidPreselectedValue;
                
                // MaxValue and MinValue have no flags, so only their values are copied.
                target.m_MaxValue = m_MaxValue;
                
                target.m_MinValue = m_MinValue;
                
                // StepSize and its flag are copied; the flag is true in any object of this class.
                target.m_StepSize = m_StepSize;
                target.m_IsValidStepSize = m_IsValidStepSize;
                
                return  target; 
            }
            

            protected override string TargetNamespace
            {
                get 
                {
                    return "http://www.zalrevel.com/Scenario";
                }
            }
            
        

            
            /// <summary>
            /// Gets/Sets a value of type string associated with the Id attribute.<br></br>
            /// 
            /// </summary>
            [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Id", "http://www.zalrevel.com/Scenario",  LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_string, null,LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
            public string Id
            {
                get
                {
                    return m_Id;
                }
                set 
                {
                    // Whitespace handling runs before the check at index 0, so the stored text is
                    // what the check saw.
                    value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
                    CheckAttributeRestriction(0,(object) value);
                    m_Id = value;
                    // The notification follows the store, so listeners read the new Id.
                    NotifyPropertyChanged("Id");
                }
            }
            
            
            
            
            /// <summary>
            /// Gets/Sets a value of type string associated with the Alias attribute.<br></br>
            /// 
            /// </summary>
            [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Alias", "", "IsValidAlias",  LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_string, null,LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
            public string Alias
            {
                get
                {
                    if( m_IsValidAlias == false)
                    {
                        // Reading an absent Alias throws; test IsValidAlias before reading.
                        throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Alias is not valid. Set AliasValid = true");
                    }
                
                    return m_Alias;
                }
                set 
                {
                    // Check at index 1 runs before whitespace handling; a throw leaves Alias and
                    // its flag unchanged.
                    CheckAttributeRestriction(1,(object) value);
                    value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
                    // Any assignment, including an empty string, makes Alias present.
                    m_IsValidAlias = true;
                    m_Alias = value;
                    NotifyPropertyChanged("Alias");
                }
            }
            
            
            
            /// <summary>
            /// Indicates whether a Alias attribute is present
            /// </summary>
            
            public bool IsValidAlias
            {
                get
                {
                    return m_IsValidAlias;
                }
                set
                {
                    // Only a change of state does anything; assigning the current flag value
                    // raises no notifications.
                    if( value != m_IsValidAlias) 
                    { 
                        
                        // Goes through the Alias setter, which sets the flag to true and notifies;
                        // e.g. disabling "x" leaves text "", one Alias notification, then the flag
                        // set to false below.
                        Alias = "";
                        
                        // Overrides the true left by the setter above, so disabling really removes
                        // the attribute and enabling leaves an empty Alias.
                        m_IsValidAlias = value;
                    }
                }
            }

            
        
            /// <summary>
            /// Gets/Sets a value of type string associated with the Lang attribute.<br></br>
            /// 
            /// </summary>
            [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Lang", "", "IsValidLang",  LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_string, null,LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
            public string Lang
            {
                get
                {
                    if( m_IsValidLang == false)
                    {
                        throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Lang is not valid. Set LangValid = true");
                    }
                
                    return m_Lang;
                }
                set 
                {
                    // Index 2 for Lang; checked before whitespace handling, then the attribute is
                    // marked present.
                    CheckAttributeRestriction(2,(object) value);
                    value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
                    m_IsValidLang = true;
                    m_Lang = value;
                    NotifyPropertyChanged("Lang");
                }
            }
            
            
            
            /// <summary>
            /// Indicates whether a Lang attribute is present
            /// </summary>
            
            public bool IsValidLang
            {
                get
                {
                    return m_IsValidLang;
                }
                set
                {
                    // Same toggle as IsValidAlias: the text is reset to "" through the setter,
                    // then the flag takes the requested value.
                    if( value != m_IsValidLang) 
                    { 
                        
                        Lang = "";
                        
                        m_IsValidLang = value;
                    }
                }
            }

            
        
            /// <summary>
            /// Gets/Sets a value of type string associated with the Description attribute.<br></br>
            /// 
            /// </summary>
            [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Description", "", "IsValidDescription",  LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_string, null,LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
            public string Description
            {
                get
                {
                    if( m_IsValidDescription == false)
                    {
                        // Reading an absent Description throws the same kind of exception as the
                        // other optional attributes.
                        throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
                    }
                
                    return m_Description;
                }
                set 
                {
                    // Index 3 for Description, whose place follows Id, Alias and Lang.
                    CheckAttributeRestriction(3,(object) value);
                    value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
                    m_IsValidDescription = true;
                    m_Description = value;
                    NotifyPropertyChanged("Description");
                }
            }
            
            
            
            /// <summary>
            /// Indicates whether a Description attribute is present
            /// </summary>
            
            public bool IsValidDescription
            {
                get
                {
                    return m_IsValidDescription;
                }
                set
                {
                    // Disabling leaves Description as "" with the flag false; enabling leaves it
                    // present and empty.
                    if( value != m_IsValidDescription) 
                    { 
                        
                        Description = "";
                        
                        m_IsValidDescription = value;
                    }
                }
            }

            
        
            /// <summary>
            /// Gets/Sets a value of type uint associated with the Key attribute.<br></br>
            /// 
            /// </summary>
            [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Key", "", "IsValidKey",  LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_ui4, null,LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1")]
            public uint Key
            {
                get
                {
                    if( m_IsValidKey == false)
                    {
                        // The getter throws while Key is absent, so a Key of 0 can be read only
                        // after it has been set.
                        throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Key is not valid. Set KeyValid = true");
                    }
                
                    return m_Key;
                }
                set 
                {
                    // Index 4; a uint needs no whitespace step, so only the check runs before the
                    // store.
                    CheckAttributeRestriction(4,(object) value);
                    m_IsValidKey = true;
                    m_Key = value;
                    NotifyPropertyChanged("Key");
                }
            }
            
            
            
            /// <summary>
            /// Indicates whether a Key attribute is present
            /// </summary>
            
            public bool IsValidKey
            {
                get
                {
                    return m_IsValidKey;
                }
                set
                {
                    // Toggling assigns Key = 0 through the setter, so the check at index 4 also
                    // runs with 0; if it throws, the flag is not changed.
                    if( value != m_IsValidKey) 
                    { 
                        
                        // After this call the flag is true; the next line then sets the requested
                        // state.
                        Key = 0;
                        
                        m_IsValidKey = value;
                    }
                }
            }

            
        
            /// <summary>
            /// Gets/Sets the child element Keywords
            /// </summary>
            [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("Keywords", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, typeof(KeywordsType))]
        
            public KeywordsType Keywords
            {
                get
                {
                    return m_Keywords;
                }
                set 
                { 
                    // Null removes the child; the notification below is raised in both branches.
                    if( value == null)
                    {
                        m_Keywords = null;
                    }
                    else
                    {
                        // Renames the given object so it is written as Keywords; the caller's
                        // object itself is stored, not a copy, so later changes to it show up
                        // here.
                        SetElementName(value, "Keywords");
                        m_Keywords = value;
                    }
                    
                    NotifyPropertyChanged("Keywords");
                }
            }
            
            
            
        
            /// <summary>
            /// Gets/Sets the child element Roles
            /// </summary>
            [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("Roles", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, typeof(RolesType))]
        
            public RolesType Roles
            {
                get
                {
                    return m_Roles;
                }
                set 
                { 
                    // Same pattern as Keywords: null clears, otherwise the object is renamed to
                    // Roles and stored by reference.
                    if( value == null)
                    {
                        m_Roles = null;
                    }
                    else
                    {
                        SetElementName(value, "Roles");
                        m_Roles = value;
                    }
                    
                    NotifyPropertyChanged("Roles");
                }
            }
            
            
            
        
            /// <summary>
            /// Gets/Sets the child element InstructorProperties
            /// </summary>
            [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("InstructorProperties", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, typeof(InstructorPropertiesType))]
        
            public InstructorPropertiesType InstructorProperties
            {
                get
                {
                    return m_InstructorProperties;
                }
                set 
                { 
                    // Null removes InstructorProperties; a non-null value is renamed and stored as
                    // it is.
                    if( value == null)
                    {
                        m_InstructorProperties = null;
                    }
                    else
                    {
                        SetElementName(value, "InstructorProperties");
                        m_InstructorProperties = value;
                    }
                    
                    NotifyPropertyChanged("InstructorProperties");
                }
            }
            
            
            
        
            /// <summary>
            /// Gets/Sets the child element LogMessage
            /// </summary>
            [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("LogMessage", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, typeof(TranslatableStringType))]
        
            public TranslatableStringType LogMessage
            {
                get
                {
                    return m_LogMessage;
                }
                set 
                { 
                    // Null removes LogMessage; otherwise the object is renamed LogMessage and kept
                    // by reference.
                    if( value == null)
                    {
                        m_LogMessage = null;
                    }
                    else
                    {
                        SetElementName(value, "LogMessage");
                        m_LogMessage = value;
                    }
                    
                    NotifyPropertyChanged("LogMessage");
                }
            }
            
            
            
            
            /// <summary>
            /// Gets/Sets a value of type string associated with the FilterTag attribute.<br></br>
            /// 
            /// </summary>
            [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("FilterTag", "", "IsValidFilterTag",  LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_string, null,LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
            public string FilterTag
            {
                get
                {
                    if( m_IsValidFilterTag == false)
                    {
                        throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property FilterTag is not valid. Set FilterTagValid = true");
                    }
                
                    return m_FilterTag;
                }
                set 
                {
                    // Index 5 for FilterTag; check, whitespace handling, flag set to true, store,
                    // then notify.
                    CheckAttributeRestriction(5,(object) value);
                    value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
                    m_IsValidFilterTag = true;
                    m_FilterTag = value;
                    NotifyPropertyChanged("FilterTag");
                }
            }
            
            
            
            /// <summary>
            /// Indicates whether a FilterTag attribute is present
            /// </summary>
            
            public bool IsValidFilterTag
            {
                get
                {
                    return m_IsValidFilterTag;
                }
                set
                {
                    // Toggling goes through the FilterTag setter with "", then forces the flag to
                    // the requested value.
                    if( value != m_IsValidFilterTag) 
                    { 
                        
                        FilterTag = "";
                        
                        m_IsValidFilterTag = value;
                    }
                }
            }

            
        
            /// <summary>
            /// Gets/Sets a value of type bool associated with the AllowReportWithoutValue attribute.<br></br>
            /// 
            /// </summary>
            [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("AllowReportWithoutValue", "", "IsValidAllowReportWithoutValue",  LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_boolean, null,LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "false", "", "-1", "-1", "", "", "", "", "-1")]
            public bool AllowReportWithoutValue
            {
                get
                {
                    // The flag is true from Init and cannot be set false here, so this getter
                    // returns the stored value.
                    if( m_IsValidAllowReportWithoutValue == false)
                    {
                        throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property AllowReportWithoutValue is not valid. Set AllowReportWithoutValueValid = true");
                    }
                
                    return m_AllowReportWithoutValue;
                }
                set 
                {
                    // Index 6; the check runs before the flag and value change, so a throw leaves
                    // both as they were.
                    CheckAttributeRestriction(6,(object) value);
                    m_IsValidAllowReportWithoutValue = true;
                    m_AllowReportWithoutValue = value;
                    NotifyPropertyChanged("AllowReportWithoutValue");
                }
            }
            
            
            
            /// <summary>
            /// Indicates whether a AllowReportWithoutValue attribute is present
            /// </summary>
            
            public bool IsValidAllowReportWithoutValue
            {
                get
                {
                    return m_IsValidAllowReportWithoutValue;
                }
                set
                {
                    // Only false is handled, and it throws; assigning true does nothing because
                    // the flag is already true.
                    if( value == false) 
                    {                         
                        throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property AllowReportWithoutValue has a a default value, and is an attribute, because of this it can not be removed from the schema");
                    }
                }
            }

            
        
            /// <summary>
            /// Gets/Sets a value of type string associated with the Unit attribute.<br></br>
            /// 
            /// </summary>
            [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Unit", "", "IsValidUnit",  LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_string, null,LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
            public string Unit
            {
                get
                {
                    if( m_IsValidUnit == false)
                    {
                        throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Unit is not valid. Set UnitValid = true");
                    }
                
                    return m_Unit;
                }
                set 
                {
                    // Index 7 for Unit, following the same order of steps as the other string
                    // attributes.
                    CheckAttributeRestriction(7,(object) value);
                    value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
                    m_IsValidUnit = true;
                    m_Unit = value;
                    NotifyPropertyChanged("Unit");
                }
            }
            
            
            
            /// <summary>
            /// Indicates whether a Unit attribute is present
            /// </summary>
            
            public bool IsValidUnit
            {
                get
                {
                    return m_IsValidUnit;
                }
                set
                {
                    // Disabling leaves Unit as "" and absent; enabling leaves it present and
                    // empty.
                    if( value != m_IsValidUnit) 
                    { 
                        
                        Unit = "";
                        
                        m_IsValidUnit = value;
                    }
                }
            }

            
        
            /// <summary>
            /// Gets/Sets the child element UnsetEvent
            /// </summary>
            [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("UnsetEvent", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, typeof(UnsetEventType))]
        
            public UnsetEventType UnsetEvent
            {
                get
                {
                    return m_UnsetEvent;
                }
                set 
                { 
                    // Null removes UnsetEvent; otherwise the object is renamed UnsetEvent and
                    // stored without copying.
                    if( value == null)
                    {
                        m_UnsetEvent = null;
                    }
                    else
                    {
                        SetElementName(value, "UnsetEvent");
                        m_UnsetEvent = value;
                    }
                    
                    NotifyPropertyChanged("UnsetEvent");
                }
            }
            
            
            
        
            /// <summary>
            /// Gets/Sets a value of type double associated with the PreselectedValue attribute.<br></br>
            /// 
            /// </summary>
            [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("PreselectedValue", "", "IsValidPreselectedValue",  LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_r8, null,LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1")]
            public double PreselectedValue
            {
                get
                {
                    // Throws while PreselectedValue is absent, which is its state after Init.
                    if( m_IsValidPreselectedValue == false)
                    {
                        throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property PreselectedValue is not valid. Set PreselectedValueValid = true");
                    }
                
                    return m_PreselectedValue;
                }
                set 
                {
                    // Index 8; any double is stored once the check passes, whether or not it lies
                    // between MinValue and MaxValue.
                    CheckAttributeRestriction(8,(object) value);
                    m_IsValidPreselectedValue = true;
                    m_PreselectedValue = value;
                    NotifyPropertyChanged("PreselectedValue");
                }
            }
            
            
            
            /// <summary>
            /// Indicates whether a PreselectedValue attribute is present
            /// </summary>
            
            public bool IsValidPreselectedValue
            {
                get
                {
                    return m_IsValidPreselectedValue;
                }
                set
                {
                    // Toggling assigns 0 through the setter, which runs the check at index 8 and
                    // marks the value present, then the flag takes the requested value.
                    if( value != m_IsValidPreselectedValue) 
                    { 
                        
                        PreselectedValue = 0;
                        
                        m_IsValidPreselectedValue = value;
                    }
                }
            }

            
        
            /// <summary>
            /// Gets/Sets a value of type double associated with the MaxValue attribute.<br></br>
            /// 
            /// </summary>
            [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("MaxValue", "",  LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_r8, null,LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1")]
            public double MaxValue
            {
                get
                {
                    return m_MaxValue;
                }
                set 
                {
                    // Index 9; MaxValue is required and has no flag, so the getter above never
                    // throws.
                    CheckAttributeRestriction(9,(object) value);
                    m_MaxValue = value;
                    NotifyPropertyChanged("MaxValue");
                }
            }
            
            
            
        
            /// <summary>
            /// Gets/Sets a value of type double associated with the MinValue attribute.<br></br>
            /// 
            /// </summary>
            [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("MinValue", "",  LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_r8, null,LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1")]
            public double MinValue
            {
                get
                {
                    return m_MinValue;
                }
                set 
                {
                    // Index 10; stored without comparison to MaxValue, so both ends of the range
                    // are kept as given.
                    CheckAttributeRestriction(10,(object) value);
                    m_MinValue = value;
                    NotifyPropertyChanged("MinValue");
                }
            }
            
            
            
        
            /// <summary>
            /// Gets/Sets a value of type double associated with the StepSize attribute.<br></br>
            /// 
            /// </summary>
            [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("StepSize", "", "IsValidStepSize",  LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.type_r8, null,LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "1", "", "-1", "-1", "", "", "", "", "-1")]
            public double StepSize
            {
                get
                {
                    // Nothing in this class sets the flag to false, so this throw is not reached
                    // through its own setters.
                    if( m_IsValidStepSize == false)
                    {
                        throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property StepSize is not valid. Set StepSizeValid = true");
                    }
                
                    return m_StepSize;
                }
                set 
                {
                    // Index 11, the last attribute; any double that passes the check is stored,
                    // including 0 or negative values.
                    CheckAttributeRestriction(11,(object) value);
                    m_IsValidStepSize = true;
                    m_StepSize = value;
                    NotifyPropertyChanged("StepSize");
                }
            }
            
            
            
            /// <summary>
            /// Indicates whether a StepSize attribute is present
            /// </summary>
            
            public bool IsValidStepSize
            {
                get
                {
                    return m_IsValidStepSize;
                }
                set
                {
                    // A StepSize cannot be removed because it has a default; assigning false
                    // throws and assigning true changes nothing.
                    if( value == false) 
                    {                         
                        throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property StepSize has a a default value, and is an attribute, because of this it can not be removed from the schema");
                    }
                }
            }

            
            

            public override string Namespace
            {
                get {
                    // The same namespace string as TargetNamespace and the class attribute.
                    return "http://www.zalrevel.com/Scenario";
                }
            }



            /// <summary>
            /// This function is used when casting a derived type to its base type
            /// </summary>
            public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
            {
                // Returns this event itself as the base object; no copy is made.
                return this;
            }



        
        }
}
