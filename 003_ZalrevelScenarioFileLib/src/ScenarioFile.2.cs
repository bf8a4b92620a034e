/*
 * Maps two complex types of a scenario XML schema onto objects that a shared runtime can read,
 * write and copy: one describes how a drug is given, the other a condition on a drug amount. Both
 * constructors of each class set the element name and then call Init, which puts every field at
 * its schema default. Each XML attribute and child element is a property that raises a change
 * notification, and the attributes above the properties tell the serializer names, conversions,
 * whitespace rules and defaults. Optional attributes pair a value field with an IsValid flag:
 * getters throw LtInvalidStateException while the flag is false, and setters raise it. Clone
 * builds a fresh object through the named constructor, overwrites Init's defaults and deep-copies
 * child elements.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using LiquidTechnologies.Runtime.Net40;
using Conv = LiquidTechnologies.Runtime.Net40.Conversions;
using TextReader = System.IO.TextReader;
using UTF8Encoding = System.Text.UTF8Encoding;
using System.Resources;
namespace Zalrevel.ScenarioFileLib {
        /// <summary>
        /// Holds one drug administration: a required route id, four flags with schema defaults, an
        /// optional display name, optional concentration and dose-or-rate child elements, and a
        /// list of allowed dose adjustments. The type name and namespace given here must agree with
        /// TargetNamespace and Namespace below.
        /// </summary>
        [XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.Key_XmlObject, XmlObjectBase.XmlElementType.Type_UserComplexType, "DrugAdminType", "http://www.zalrevel.com/Scenario", true, false, Conv.ConversionType.None, null, false)] 
        public class DrugAdminType : Zalrevel.ScenarioFile.XmlCommonBase
        {
            #region [XmlObject implementation]

            /// <summary>
            /// Required attribute, so there is no validity flag; it starts as an empty string and
            /// can always be read.
            /// </summary>
            protected String m_RouteEnumId;
            /// <summary>
            /// Init sets each of these flags true for attributes that have a schema default, and
            /// the public IsValid setters refuse false, so the matching getters do not throw in
            /// normal use.
            /// </summary>
            protected bool m_IsValidStopAdmin; 
            protected bool m_StopAdmin;
            protected bool m_IsValidIncludeInView; 
            protected bool m_IncludeInView;
            protected bool m_IsValidPreselectInView; 
            protected bool m_PreselectInView;
            protected bool m_IsValidShowPatientWeight; 
            protected bool m_ShowPatientWeight;
            /// <summary>
            /// Starts false, unlike the flags above, because VSIITmpDisplayName has no default;
            /// reading the property before a value is set throws.
            /// </summary>
            protected bool m_IsValidVSIITmpDisplayName; 
            protected String m_VSIITmpDisplayName;
            /// <summary>
            /// Child elements stay null until assigned, and null means the element is absent.
            /// </summary>
            protected Zalrevel.ScenarioFileLib.DrugConcentrationType m_Concentration;
            protected Zalrevel.ScenarioFileLib.DrugDoseOrRateType m_DoseOrRate;
            /// <summary>
            /// Created once in Init and never replaced; the public property only returns it, so
            /// callers and Clone fill it in place.
            /// </summary>
            protected Zalrevel.ScenarioFile.XmlEnumTypeCollection<Enumerations.DoseAdjustEnum> m_AllowAdjustingCol;


        /// <summary>
        /// Names the element after the type itself; the other constructor lets the same type appear
        /// under a different tag.
        /// </summary>
        public DrugAdminType() 
        { 
            _elementName = "DrugAdminType"; 
            Init(); 
        }

        /// <summary>
        /// The given name is kept in _elementName before Init runs; Init does not touch it.
        /// </summary>
        public DrugAdminType(String elementName) 
        { 
            _elementName = elementName;
            Init();
        }

        /// <summary>
        /// Puts every field back at its schema default. The boolean defaults are parsed from schema
        /// text with the collapse rule, so "false" gives false and "true" gives true, matching the
        /// default strings in the property metadata below.
        /// </summary>
        protected override void Init()
        {
            // Every construction writes zero to this shared static indicator before any field is
            // set.
            Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
m_RouteEnumId = ""; 
m_StopAdmin = Conv.booleanFromString("false", WhitespaceUtils.WhitespaceRule.collapse) ;
m_IsValidStopAdmin = true; 
m_IncludeInView = Conv.booleanFromString("true", WhitespaceUtils.WhitespaceRule.collapse) ;
m_IsValidIncludeInView = true; 
m_PreselectInView = Conv.booleanFromString("false", WhitespaceUtils.WhitespaceRule.collapse) ;
m_IsValidPreselectInView = true; 
m_ShowPatientWeight = Conv.booleanFromString("false", WhitespaceUtils.WhitespaceRule.collapse) ;
m_IsValidShowPatientWeight = true; 
m_VSIITmpDisplayName = ""; 
// False because this attribute has no default; IncludeInView and the others above start valid.
m_IsValidVSIITmpDisplayName = false;
m_Concentration = null; 
m_DoseOrRate = null; 
// The collection gets the element name "AllowAdjusting" and the bounds 0 and -1. The conversions
// are named as method strings on the Enumerations type, so the compiler does not catch a rename of
// DoseAdjustEnumFromString or DoseAdjustEnumToString.
m_AllowAdjustingCol = new Zalrevel.ScenarioFile.XmlEnumTypeCollection <Enumerations.DoseAdjustEnum>("AllowAdjusting" , "",  0, -1, typeof(Zalrevel.ScenarioFileLib.Enumerations), "DoseAdjustEnumFromString", "DoseAdjustEnumToString" );

        }


        /// <summary>
        /// Builds the copy through the element-name constructor so it writes out under the same
        /// tag, then overwrites the defaults Init set. Each value is copied with its validity flag,
        /// so an unset optional attribute stays unset in the copy.
        /// </summary>
        public override Object Clone()
        {
            DrugAdminType m = new DrugAdminType(this._elementName);
                m.m_RouteEnumId = m_RouteEnumId;
                m.m_StopAdmin = m_StopAdmin;
                m.m_IsValidStopAdmin = m_IsValidStopAdmin;
                m.m_IncludeInView = m_IncludeInView;
                m.m_IsValidIncludeInView = m_IsValidIncludeInView;
                m.m_PreselectInView = m_PreselectInView;
                m.m_IsValidPreselectInView = m_IsValidPreselectInView;
                m.m_ShowPatientWeight = m_ShowPatientWeight;
                m.m_IsValidShowPatientWeight = m_IsValidShowPatientWeight;
                m.m_VSIITmpDisplayName = m_VSIITmpDisplayName;
                m.m_IsValidVSIITmpDisplayName = m_IsValidVSIITmpDisplayName;
// Child elements are cloned, not shared, so editing the copy's Concentration leaves this object
// alone; a null child stays null.
m.m_Concentration = null;
            if (m_Concentration != null)
				m.m_Concentration =  (Zalrevel.ScenarioFileLib.DrugConcentrationType) m_Concentration.Clone();
            	m.m_DoseOrRate = null;
            if (m_DoseOrRate != null)
				m.m_DoseOrRate =  (Zalrevel.ScenarioFileLib.DrugDoseOrRateType) m_DoseOrRate.Clone();
                // Init gave the copy an empty collection, so entries are appended one at a time;
                // enum values are copied by value.
                foreach (Enumerations.DoseAdjustEnum i in m_AllowAdjustingCol) 
                    m.m_AllowAdjustingCol.Add(i);
            return m;
        }
        /// <summary>
        /// The same namespace string as the class metadata and Namespace below.
        /// </summary>
        protected override String TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } } 
   

        /// <summary>
        /// Metadata for the serializer: attribute name, string conversion, preserve rule and no
        /// default. The numbers passed to CheckAttributeRestriction in this class run 0 to 5 in the
        /// order the attributes are declared.
        /// </summary>
        [AttributeInfoPrimitive("RouteEnumId", "", Conv.ConversionType.TypeBaseXsdString,  null, WhitespaceUtils.WhitespaceRule.preserve,  null,"",  "-1",  "-1", "", "", "", "", "-1")] 
              public string RouteEnumId
              {
                  get { return m_RouteEnumId; } 

                  set { 
                     // Preserve is applied first and the restriction check then sees that value;
                     // if the check throws, the stored value is not replaced.
                     value = WhitespaceUtils.Preserve(value);
                      CheckAttributeRestriction( 0, value);
                      m_RouteEnumId = value;
                      // The name string must match the property name for change listeners to
                      // react.
                      this.NotifyPropertyChanged("RouteEnumId");
                  }
              } 
             /// <summary>
             /// The third string names the validity property the serializer consults, and "false"
             /// is the default that Init also sets. Renaming StopAdmin or IsValidStopAdmin means
             /// updating these strings and the notification name too.
             /// </summary>
             [AttributeInfoPrimitive("StopAdmin", "", "IsValidStopAdmin",  Conv.ConversionType.TypeBooleanTrueFalse91,  null, WhitespaceUtils.WhitespaceRule.collapse, "false",  "",  "-1",  "-1", "", "", "", "", "-1")] 
              public bool StopAdmin
              {
                  get { 
                      // With Init setting the flag true and IsValidStopAdmin refusing false, this
                      // guard only fires if a derived class clears the protected field.
                      if (!m_IsValidStopAdmin) 
                          throw new LtInvalidStateException("The Property StopAdmin is not valid. Set StopAdminValid = true"); 
                  return m_StopAdmin;
                  } 

                  set { 
                      CheckAttributeRestriction( 1, value);
                      // Assigning a value always marks it valid.
                      m_IsValidStopAdmin = true; 
                      m_StopAdmin = value;
                      this.NotifyPropertyChanged("StopAdmin");
                  }
              } 
             /// <summary>
             /// Accepts only true, which changes nothing; false throws, since an attribute with a
             /// default cannot be left out.
             /// </summary>
             public bool IsValidStopAdmin 
             { 
                get { 
                     return m_IsValidStopAdmin; 
                     } 
                set {   
                        if (!value )   
                            throw new LtInvalidStateException("The Property StopAdmin has a a default value, and is an attribute, because of this it can not be removed from the schema"); 
                    }  
                } 
             /// <summary>
             /// Same pattern as StopAdmin, with schema default "true" and restriction index 2.
             /// </summary>
             [AttributeInfoPrimitive("IncludeInView", "", "IsValidIncludeInView",  Conv.ConversionType.TypeBooleanTrueFalse91,  null, WhitespaceUtils.WhitespaceRule.collapse, "true",  "",  "-1",  "-1", "", "", "", "", "-1")] 
              public bool IncludeInView
              {
                  get { 
                      if (!m_IsValidIncludeInView) 
                          throw new LtInvalidStateException("The Property IncludeInView is not valid. Set IncludeInViewValid = true"); 
                  return m_IncludeInView;
                  } 

                  set { 
                      CheckAttributeRestriction( 2, value);
                      m_IsValidIncludeInView = true; 
                      m_IncludeInView = value;
                      this.NotifyPropertyChanged("IncludeInView");
                  }
              } 
             public bool IsValidIncludeInView 
             { 
                get { 
                     return m_IsValidIncludeInView; 
                     } 
                set {   
                        if (!value )   
                            throw new LtInvalidStateException("The Property IncludeInView has a a default value, and is an attribute, because of this it can not be removed from the schema"); 
                    }  
                } 
             /// <summary>
             /// Same pattern as StopAdmin, with default "false" and restriction index 3.
             /// </summary>
             [AttributeInfoPrimitive("PreselectInView", "", "IsValidPreselectInView",  Conv.ConversionType.TypeBooleanTrueFalse91,  null, WhitespaceUtils.WhitespaceRule.collapse, "false",  "",  "-1",  "-1", "", "", "", "", "-1")] 
              public bool PreselectInView
              {
                  get { 
                      if (!m_IsValidPreselectInView) 
                          throw new LtInvalidStateException("The Property PreselectInView is not valid. Set PreselectInViewValid = true"); 
                  return m_PreselectInView;
                  } 

                  set { 
                      CheckAttributeRestriction( 3, value);
                      m_IsValidPreselectInView = true; 
                      m_PreselectInView = value;
                      this.NotifyPropertyChanged("PreselectInView");
                  }
              } 
             public bool IsValidPreselectInView 
             { 
                get { 
                     return m_IsValidPreselectInView; 
                     } 
                set {   
                        if (!value )   
                            throw new LtInvalidStateException("The Property PreselectInView has a a default value, and is an attribute, because of this it can not be removed from the schema"); 
                    }  
                } 
             /// <summary>
             /// Same pattern as StopAdmin, with default "false" and restriction index 4.
             /// </summary>
             [AttributeInfoPrimitive("ShowPatientWeight", "", "IsValidShowPatientWeight",  Conv.ConversionType.TypeBooleanTrueFalse91,  null, WhitespaceUtils.WhitespaceRule.collapse, "false",  "",  "-1",  "-1", "", "", "", "", "-1")] 
              public bool ShowPatientWeight
              {
                  get { 
                      if (!m_IsValidShowPatientWeight) 
                          throw new LtInvalidStateException("The Property ShowPatientWeight is not valid. Set ShowPatientWeightValid = true"); 
                  return m_ShowPatientWeight;
                  } 

                  set { 
                      CheckAttributeRestriction( 4, value);
                      m_IsValidShowPatientWeight = true; 
                      m_ShowPatientWeight = value;
                      this.NotifyPropertyChanged("ShowPatientWeight");
                  }
              } 
             public bool IsValidShowPatientWeight 
             { 
                get { 
                     return m_IsValidShowPatientWeight; 
                     } 
                set {   
                        if (!value )   
                            throw new LtInvalidStateException("The Property ShowPatientWeight has a a default value, and is an attribute, because of this it can not be removed from the schema"); 
                    }  
                } 
             /// <summary>
             /// Optional attribute with no default: its flag starts false, so the getter throws
             /// until a value is assigned or the flag is set true.
             /// </summary>
             [AttributeInfoPrimitive("VSIITmpDisplayName", "", "IsValidVSIITmpDisplayName",  Conv.ConversionType.TypeBaseXsdString,  null, WhitespaceUtils.WhitespaceRule.preserve,  null,"",  "-1",  "-1", "", "", "", "", "-1")] 
              public string VSIITmpDisplayName
              {
                  get { 
                   if (!m_IsValidVSIITmpDisplayName) 
                          throw new LtInvalidStateException("The Property VSIITmpDisplayName is not valid. Set VSIITmpDisplayNameValid = true"); 
                  return m_VSIITmpDisplayName;
                  } 

                  set { 
                      // The check with index 5 runs on the value as passed, and Preserve is
                      // applied just before the value is stored.
                      CheckAttributeRestriction( 5, value);
                  value = WhitespaceUtils.Preserve(value);
                      m_IsValidVSIITmpDisplayName = true; 
                      m_VSIITmpDisplayName = value;
                      this.NotifyPropertyChanged("VSIITmpDisplayName");
                  }
              } 
             public bool IsValidVSIITmpDisplayName 
             { 
                get { 
                     return m_IsValidVSIITmpDisplayName; 
                     } 
                // Acts only on a change. Going from true to false first assigns "" through the
                // public setter, which notifies and sets the flag true, then stores false. Going
                // from false to true leaves the value "" and readable. Setting the same flag again
                // does nothing.
                set {   
                        if (value != m_IsValidVSIITmpDisplayName )  
                        { 
                            VSIITmpDisplayName = ""; 
                            m_IsValidVSIITmpDisplayName = value; 
                        } 

                    }  
                }
              /// <summary>
              /// Optional child element in the sequence, typed as DrugConcentrationType.
              /// </summary>
              [ElementInfoSeqClsOpt ("Concentration","", XmlObjectBase.XmlElementType.Type_UserComplexType, typeof(Zalrevel.ScenarioFileLib.DrugConcentrationType))] 
            public Zalrevel.ScenarioFileLib.DrugConcentrationType  Concentration 
             {
                get { 
                            return m_Concentration; 
                } 

                set {   
                    // Null removes the element. A non-null value is renamed to "Concentration", so
                    // an object built with the no-argument constructor writes out under this tag.
                    // The notification fires in both cases.
                    if (value == null) 
                        m_Concentration = null; 
                    else 
                    { 
                        SetElementName( value, "Concentration"); 
                        m_Concentration = value;
                    }
                     NotifyPropertyChanged("Concentration");
                    }  
             } 
              /// <summary>
              /// Optional child element, handled like Concentration.
              /// </summary>
              [ElementInfoSeqClsOpt ("DoseOrRate","", XmlObjectBase.XmlElementType.Type_UserComplexType, typeof(Zalrevel.ScenarioFileLib.DrugDoseOrRateType))] 
            public Zalrevel.ScenarioFileLib.DrugDoseOrRateType  DoseOrRate 
             {
                get { 
                            return m_DoseOrRate; 
                } 

                set {   
                    if (value == null) 
                        m_DoseOrRate = null; 
                    else 
                    { 
                        // Renames the assigned object so it writes out as "DoseOrRate" whatever
                        // name it was built with.
                        SetElementName( value, "DoseOrRate"); 
                        m_DoseOrRate = value;
                    }
                     NotifyPropertyChanged("DoseOrRate");
                    }  
             } 
             /// <summary>
             /// Read-only reference: the list itself cannot be replaced, only its entries edited.
             /// </summary>
             [ElementInfoSeqEnumCol ("AllowAdjusting","")] 
			 public Zalrevel.ScenarioFile.XmlEnumTypeCollection <Enumerations.DoseAdjustEnum> AllowAdjustingCol 
			 { 
				get {return m_AllowAdjustingCol;} 
			 } 

        /// <summary>
        /// Namespace reported when this element is written.
        /// </summary>
        public override String Namespace { get { return "http://www.zalrevel.com/Scenario"; } } 

        /// <summary>
        /// Returns this same instance as the runtime base object.
        /// </summary>
        public override XmlObjectBase GetBase() { return this; } 

        #endregion 
        }

        /// <summary>
        /// Condition on a drug amount that can be used through the shared condition interfaces. It
        /// carries a transition and next-element id, optional description and response children,
        /// the id to test with a TrueWhen sense, duration and timeout settings, an optional timer
        /// id and route id, and optional amount and concentration children.
        /// </summary>
        [XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.Key_XmlObject, XmlObjectBase.XmlElementType.Type_UserComplexType, "DrugAmountConditionType", "http://www.zalrevel.com/Scenario", true, true, Conv.ConversionType.None, null, false)] 
        public class DrugAmountConditionType : Zalrevel.ScenarioFile.XmlCommonBase, IDrugConditionType, ISimpleConditionType, IConditionType, XmlObjectInterface, ICloneable
        {
            #region [XmlObject implementation]

            /// <summary>
            /// Enum attribute with default NONE; unlike the numeric defaulted attributes, its
            /// validity flag can be cleared.
            /// </summary>
            protected Enumerations.TransitionEnum m_Transition;
            protected bool m_IsValidTransition; 
            protected bool m_IsValidNextExecutionElementStorageId; 
            protected uint m_NextExecutionElementStorageId;
            protected Zalrevel.ScenarioFileLib.TranslatableStringType m_Description;
            protected Zalrevel.ScenarioFileLib.ResponseGroupType m_Response;
            /// <summary>
            /// IdToTest and TrueWhen are required attributes with no validity flags, so they can
            /// always be read.
            /// </summary>
            protected String m_IdToTest;
            protected Enumerations.TrueWhenEnum m_TrueWhen;
            protected bool m_IsValidMustBeTrueFor_Seconds; 
            protected uint m_MustBeTrueFor_Seconds;
            protected bool m_IsValidTimeout_Seconds; 
            protected uint m_Timeout_Seconds;
            /// <summary>
            /// Like Transition, this enum attribute defaults to NONE and its flag can be cleared.
            /// </summary>
            protected Enumerations.TimeoutEnum m_TypeOfTimeout;
            protected bool m_IsValidTypeOfTimeout; 
            /// <summary>
            /// TimerId and RouteEnumId start invalid because they have no schema default.
            /// </summary>
            protected bool m_IsValidTimerId; 
            protected String m_TimerId;
            protected bool m_IsValidRouteEnumId; 
            protected String m_RouteEnumId;
            protected Zalrevel.ScenarioFileLib.DrugAmountType m_Amount;
            protected Zalrevel.ScenarioFileLib.DrugConcentrationType m_Concentration;


        public DrugAmountConditionType() 
        { 
            _elementName = "DrugAmountConditionType"; 
            Init(); 
        }

        public DrugAmountConditionType(String elementName) 
        { 
            _elementName = elementName;
            Init();
        }

        protected override void Init()
        {
            Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
// NONE matches the default named in the Transition metadata.
m_Transition = Enumerations.TransitionEnum.NONE ;
m_IsValidTransition = true; 
// "0" parses to 0 under the collapse rule; the two duration attributes below get the same default.
m_NextExecutionElementStorageId = Conv.ui4FromString("0", WhitespaceUtils.WhitespaceRule.collapse) ;
m_IsValidNextExecutionElementStorageId = true; 
m_Description = null; 
m_Response = null; 
m_IdToTest = ""; 
// TrueWhen names no default in its metadata, but Init still gives it WHEN_TRUE so the getter
// always returns a defined value.
m_TrueWhen = Enumerations.TrueWhenEnum.WHEN_TRUE;
m_MustBeTrueFor_Seconds = Conv.ui4FromString("0", WhitespaceUtils.WhitespaceRule.collapse) ;
m_IsValidMustBeTrueFor_Seconds = true; 
m_Timeout_Seconds = Conv.ui4FromString("0", WhitespaceUtils.WhitespaceRule.collapse) ;
m_IsValidTimeout_Seconds = true; 
m_TypeOfTimeout = Enumerations.TimeoutEnum.NONE ;
m_IsValidTypeOfTimeout = true; 
m_TimerId = ""; 
// Both optional strings start empty and invalid; their getters throw until a value or a true flag
// is set.
m_IsValidTimerId = false;
m_RouteEnumId = ""; 
m_IsValidRouteEnumId = false;
m_Amount = null; 
m_Concentration = null; 

        }


        /// <summary>
        /// Uses the same scheme as DrugAdminType.Clone: each value is copied with its flag, and
        /// Description, Response, Amount and Concentration are cloned or left null.
        /// </summary>
        public override Object Clone()
        {
            DrugAmountConditionType m = new DrugAmountConditionType(this._elementName);
                m.m_Transition = m_Transition;
                m.m_IsValidTransition = m_IsValidTransition;
                m.m_NextExecutionElementStorageId = m_NextExecutionElementStorageId;
                m.m_IsValidNextExecutionElementStorageId = m_IsValidNextExecutionElementStorageId;
            m.m_Description = null;
            if (m_Description != null)
				m.m_Description =  (Zalrevel.ScenarioFileLib.TranslatableStringType) m_Description.Clone();
            	m.m_Response = null;
            if (m_Response != null)
				m.m_Response =  (Zalrevel.ScenarioFileLib.ResponseGroupType) m_Response.Clone();
                m.m_IdToTest = m_IdToTest;
                m.m_TrueWhen = m_TrueWhen;
                m.m_MustBeTrueFor_Seconds = m_MustBeTrueFor_Seconds;
                m.m_IsValidMustBeTrueFor_Seconds = m_IsValidMustBeTrueFor_Seconds;
                m.m_Timeout_Seconds = m_Timeout_Seconds;
                m.m_IsValidTimeout_Seconds = m_IsValidTimeout_Seconds;
                m.m_TypeOfTimeout = m_TypeOfTimeout;
                m.m_IsValidTypeOfTimeout = m_IsValidTypeOfTimeout;
                m.m_TimerId = m_TimerId;
                m.m_IsValidTimerId = m_IsValidTimerId;
                m.m_RouteEnumId = m_RouteEnumId;
                m.m_IsValidRouteEnumId = m_IsValidRouteEnumId;
            m.m_Amount = null;
            if (m_Amount != null)
				m.m_Amount =  (Zalrevel.ScenarioFileLib.DrugAmountType) m_Amount.Clone();
            	m.m_Concentration = null;
            if (m_Concentration != null)
				m.m_Concentration =  (Zalrevel.ScenarioFileLib.DrugConcentrationType) m_Concentration.Clone();
            return m;
        }
        protected override String TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } } 
   

        /// <summary>
        /// Enum attribute whose conversions are named on Enumerations, with default "NONE". The
        /// primitive setters use restriction indices 1, 2, 4, 5, 7 and 8; the three enum attributes
        /// take 0, 3 and 6 and make no check call.
        /// </summary>
        [AttributeInfoEnum("Transition",  "", "IsValidTransition", typeof(Zalrevel.ScenarioFileLib.Enumerations), "TransitionEnumFromString", "TransitionEnumToString", "NONE" )]  
             public Enumerations.TransitionEnum Transition
              {
                  get { 
                      if (!m_IsValidTransition) 
                          throw new LtInvalidStateException("The Property Transition is not valid. Set TransitionValid = true"); 
					return m_Transition;
                  } 

                  // The value is stored before the flag is raised; an enum value gets no
                  // restriction check.
                  set { 
                      m_Transition = value;
                      m_IsValidTransition = true; 
                      this.NotifyPropertyChanged("Transition");
                  }
              } 
             public bool IsValidTransition 
             { 
                get { 
                     return m_IsValidTransition; 
                     } 
                // Allows clearing. On a change it resets Transition to NONE through the setter,
                // which notifies and sets the flag true, and then stores the requested flag. So
                // after setting false the value is NONE and the getter throws; setting true again
                // makes the getter return NONE.
                set {   
                        if (value != m_IsValidTransition )  
                        { 
                            Transition = Enumerations.TransitionEnum.NONE; 
                            m_IsValidTransition = value; 
                    }  }
                } 
             /// <summary>
             /// Unsigned attribute with default "0" and restriction index 1; the flag cannot be
             /// cleared.
             /// </summary>
             [AttributeInfoPrimitive("NextExecutionElementStorageId", "", "IsValidNextExecutionElementStorageId",  Conv.ConversionType.TypeUI4,  null, WhitespaceUtils.WhitespaceRule.collapse,"0",  "",  "-1",  "-1", "", "", "", "", "-1")] 
              public uint NextExecutionElementStorageId
              {
                  get { 
                      if (!m_IsValidNextExecutionElementStorageId) 
                          throw new LtInvalidStateException("The Property NextExecutionElementStorageId is not valid. Set NextExecutionElementStorageIdValid = true"); 
                  return m_NextExecutionElementStorageId;
                  } 

                  set { 
                      CheckAttributeRestriction( 1, value);
                      m_IsValidNextExecutionElementStorageId = true; 
                      m_NextExecutionElementStorageId = value;
                      this.NotifyPropertyChanged("NextExecutionElementStorageId");
                  }
              } 
             public bool IsValidNextExecutionElementStorageId 
             { 
                get { 
                     return m_IsValidNextExecutionElementStorageId; 
                     } 
                set {   
                        // Only true is accepted; false throws because the attribute has a default.
                        if (!value )   
                            throw new LtInvalidStateException("The Property NextExecutionElementStorageId has a a default value, and is an attribute, because of this it can not be removed from the schema"); 
                    }  
                } 
              /// <summary>
              /// Optional child; null means absent, and an assigned object is renamed to
              /// "Description".
              /// </summary>
              [ElementInfoSeqClsOpt ("Description","", XmlObjectBase.XmlElementType.Type_UserComplexType, typeof(Zalrevel.ScenarioFileLib.TranslatableStringType))] 
            public Zalrevel.ScenarioFileLib.TranslatableStringType  Description 
             {
                get { 
                            return m_Description; 
                } 

                set {   
                    if (value == null) 
                        m_Description = null; 
                    else 
                    { 
                        SetElementName( value, "Description"); 
                        m_Description = value;
                    }
                     NotifyPropertyChanged("Description");
                    }  
             } 
              /// <summary>
              /// Optional child, renamed to "Response" on assignment.
              /// </summary>
              [ElementInfoSeqClsOpt ("Response","", XmlObjectBase.XmlElementType.Type_UserComplexType, typeof(Zalrevel.ScenarioFileLib.ResponseGroupType))] 
            public Zalrevel.ScenarioFileLib.ResponseGroupType  Response 
             {
                get { 
                            return m_Response; 
                } 

                set {   
                    if (value == null) 
                        m_Response = null; 
                    else 
                    { 
                        SetElementName( value, "Response"); 
                        m_Response = value;
                    }
                     NotifyPropertyChanged("Response");
                    }  
             } 
             /// <summary>
             /// Required string attribute with no validity flag and an empty default; whitespace is
             /// preserved before the check with index 2.
             /// </summary>
             [AttributeInfoPrimitive("IdToTest", "",  Conv.ConversionType.TypeBaseXsdString,  null, WhitespaceUtils.WhitespaceRule.preserve,  null,"",  "-1",  "-1", "", "", "", "", "-1")] 
              public string IdToTest
              {
                  get { 
                      return m_IdToTest;
                  } 

                  set { 
                     value = WhitespaceUtils.Preserve(value);
                      CheckAttributeRestriction( 2, value);
                      m_IdToTest = value;
                      this.NotifyPropertyChanged("IdToTest");
                  }
              } 
             /// <summary>
             /// Required enum attribute with no metadata default and no validity flag; its setter
             /// makes no restriction check.
             /// </summary>
             [AttributeInfoEnum("TrueWhen",  "", typeof(Zalrevel.ScenarioFileLib.Enumerations), "TrueWhenEnumFromString", "TrueWhenEnumToString",null )]  
             public Enumerations.TrueWhenEnum TrueWhen
              {
                  get { 
                      return m_TrueWhen;
                  } 

                  set { 
                      m_TrueWhen = value;
                      this.NotifyPropertyChanged("TrueWhen");
                  }
              } 
             /// <summary>
             /// Defaulted unsigned attribute, 0 unless set; the uint type keeps negative values out
             /// at compile time. Uses restriction index 4.
             /// </summary>
             [AttributeInfoPrimitive("MustBeTrueFor_Seconds", "", "IsValidMustBeTrueFor_Seconds",  Conv.ConversionType.TypeUI4,  null, WhitespaceUtils.WhitespaceRule.collapse,"0",  "",  "-1",  "-1", "", "", "", "", "-1")] 
              public uint MustBeTrueFor_Seconds
              {
                  get { 
                      if (!m_IsValidMustBeTrueFor_Seconds) 
                          throw new LtInvalidStateException("The Property MustBeTrueFor_Seconds is not valid. Set MustBeTrueFor_SecondsValid = true"); 
                  return m_MustBeTrueFor_Seconds;
                  } 

                  set { 
                      CheckAttributeRestriction( 4, value);
                      m_IsValidMustBeTrueFor_Seconds = true; 
                      m_MustBeTrueFor_Seconds = value;
                      this.NotifyPropertyChanged("MustBeTrueFor_Seconds");
                  }
              } 
             public bool IsValidMustBeTrueFor_Seconds 
             { 
                get { 
                     return m_IsValidMustBeTrueFor_Seconds; 
                     } 
                set {   
                        if (!value )   
                            throw new LtInvalidStateException("The Property MustBeTrueFor_Seconds has a a default value, and is an attribute, because of this it can not be removed from the schema"); 
                    }  
                } 
             /// <summary>
             /// Same pattern as MustBeTrueFor_Seconds, with restriction index 5.
             /// </summary>
             [AttributeInfoPrimitive("Timeout_Seconds", "", "IsValidTimeout_Seconds",  Conv.ConversionType.TypeUI4,  null, WhitespaceUtils.WhitespaceRule.collapse,"0",  "",  "-1",  "-1", "", "", "", "", "-1")] 
              public uint Timeout_Seconds
              {
                  get { 
                      if (!m_IsValidTimeout_Seconds) 
                          throw new LtInvalidStateException("The Property Timeout_Seconds is not valid. Set Timeout_SecondsValid = true"); 
                  return m_Timeout_Seconds;
                  } 

                  set { 
                      CheckAttributeRestriction( 5, value);
                      m_IsValidTimeout_Seconds = true; 
                      m_Timeout_Seconds = value;
                      this.NotifyPropertyChanged("Timeout_Seconds");
                  }
              } 
             public bool IsValidTimeout_Seconds 
             { 
                get { 
                     return m_IsValidTimeout_Seconds; 
                     } 
                set {   
                        if (!value )   
                            throw new LtInvalidStateException("The Property Timeout_Seconds has a a default value, and is an attribute, because of this it can not be removed from the schema"); 
                    }  
                } 
             /// <summary>
             /// Same clearing behaviour as Transition: clearing resets the value to NONE and makes
             /// the getter throw.
             /// </summary>
             [AttributeInfoEnum("TypeOfTimeout",  "", "IsValidTypeOfTimeout", typeof(Zalrevel.ScenarioFileLib.Enumerations), "TimeoutEnumFromString", "TimeoutEnumToString", "NONE" )]  
             public Enumerations.TimeoutEnum TypeOfTimeout
              {
                  get { 
                      if (!m_IsValidTypeOfTimeout) 
                          throw new LtInvalidStateException("The Property TypeOfTimeout is not valid. Set TypeOfTimeoutValid = true"); 
					return m_TypeOfTimeout;
                  } 

                  set { 
                      m_TypeOfTimeout = value;
                      m_IsValidTypeOfTimeout = true; 
                      this.NotifyPropertyChanged("TypeOfTimeout");
                  }
              } 
             public bool IsValidTypeOfTimeout 
             { 
                get { 
                     return m_IsValidTypeOfTimeout; 
                     } 
                set {   
                        // On a change it resets TypeOfTimeout to NONE through its setter before
                        // storing the requested flag.
                        if (value != m_IsValidTypeOfTimeout )  
                        { 
                            TypeOfTimeout = Enumerations.TimeoutEnum.NONE; 
                            m_IsValidTypeOfTimeout = value; 
                    }  }
                } 
             /// <summary>
             /// Optional string attribute with restriction index 7; it starts unset.
             /// </summary>
             [AttributeInfoPrimitive("TimerId", "", "IsValidTimerId",  Conv.ConversionType.TypeBaseXsdString,  null, WhitespaceUtils.WhitespaceRule.preserve,  null,"",  "-1",  "-1", "", "", "", "", "-1")] 
              public string TimerId
              {
                  get { 
                   if (!m_IsValidTimerId) 
                          throw new LtInvalidStateException("The Property TimerId is not valid. Set TimerIdValid = true"); 
                  return m_TimerId;
                  } 

                  set { 
                      CheckAttributeRestriction( 7, value);
                  value = WhitespaceUtils.Preserve(value);
                      m_IsValidTimerId = true; 
                      m_TimerId = value;
                      this.NotifyPropertyChanged("TimerId");
                  }
              } 
             public bool IsValidTimerId 
             { 
                get { 
                     return m_IsValidTimerId; 
                     } 
                set {   
                        // Same toggle as VSIITmpDisplayName: clearing leaves the value "" and
                        // unreadable, while setting true makes "" readable.
                        if (value != m_IsValidTimerId )  
                        { 
                            TimerId = ""; 
                            m_IsValidTimerId = value; 
                        } 

                    }  
                } 
             /// <summary>
             /// Optional string attribute with restriction index 8, separate from DrugAdminType's
             /// required RouteEnumId.
             /// </summary>
             [AttributeInfoPrimitive("RouteEnumId", "", "IsValidRouteEnumId",  Conv.ConversionType.TypeBaseXsdString,  null, WhitespaceUtils.WhitespaceRule.preserve,  null,"",  "-1",  "-1", "", "", "", "", "-1")] 
              public string RouteEnumId
              {
                  get { 
                   if (!m_IsValidRouteEnumId) 
                          throw new LtInvalidStateException("The Property RouteEnumId is not valid. Set RouteEnumIdValid = true"); 
                  return m_RouteEnumId;
                  } 

                  set { 
                      CheckAttributeRestriction( 8, value);
                  value = WhitespaceUtils.Preserve(value);
                      m_IsValidRouteEnumId = true; 
                      m_RouteEnumId = value;
                      this.NotifyPropertyChanged("RouteEnumId");
                  }
              } 
             public bool IsValidRouteEnumId 
             { 
                get { 
                     return m_IsValidRouteEnumId; 
                     } 
                set {   
                        // Clearing routes "" through the setter and then stores the requested
                        // flag.
                        if (value != m_IsValidRouteEnumId )  
                        { 
                            RouteEnumId = ""; 
                            m_IsValidRouteEnumId = value; 
                        } 

                    }  
                }
              /// <summary>
              /// Optional child, renamed to "Amount" on assignment; null removes it.
              /// </summary>
              [ElementInfoSeqClsOpt ("Amount","", XmlObjectBase.XmlElementType.Type_UserComplexType, typeof(Zalrevel.ScenarioFileLib.DrugAmountType))] 
            public Zalrevel.ScenarioFileLib.DrugAmountType  Amount 
             {
                get { 
                            return m_Amount; 
                } 

                set {   
                    if (value == null) 
                        m_Amount = null; 
                    else 
                    { 
                        SetElementName( value, "Amount"); 
                        m_Amount = value;
                    }
                     NotifyPropertyChanged("Amount");
                    }  
             } 
              /// <summary>
              /// Optional child, handled like DrugAdminType.Concentration.
              /// </summary>
              [ElementInfoSeqClsOpt ("Concentration","", XmlObjectBase.XmlElementType.Type_UserComplexType, typeof(Zalrevel.ScenarioFileLib.DrugConcentrationType))] 
            public Zalrevel.ScenarioFileLib.DrugConcentrationType  Concentration 
             {
                get { 
                            return m_Concentration; 
                } 

                set {   
                    if (value == null) 
                        m_Concentration = null; 
                    else 
                    { 
                        SetElementName( value, "Concentration"); 
                        m_Concentration = value;
                    }
                     NotifyPropertyChanged("Concentration");
                    }  
             } 

        /// <summary>
        /// Namespace reported when this condition is written; it matches TargetNamespace.
        /// </summary>
        public override String Namespace { get { return "http://www.zalrevel.com/Scenario"; } } 

        /// <summary>
        /// Returns this same instance as the runtime base object.
        /// </summary>
        public override XmlObjectBase GetBase() { return this; } 

        #endregion 
        }
} // namespace
