/*
 * Holds one event record in the scenario XML model. It has an Id string with no validity flag,
 * four optional attributes (Alias, Lang, Description, Key) that each have a flag, and four
 * optional child elements that are null when absent. Init runs from both constructors and resets
 * every field to its default with every flag false. Setting an optional attribute stores it and
 * raises its flag, and reading it while the flag is false throws LtInvalidStateException. Each
 * setter then calls NotifyPropertyChanged, and Clone copies the scalar fields and clones each
 * non-null child.
 */
using System;
using LiquidTechnologies.Runtime.Net40;
using Zalrevel.ScenarioFile;

namespace Zalrevel.ScenarioFileLib
{

	// XmlObjectInfoAttribute:
	//    groupType = sequenceChoice, type = complexType, xmlName = "EventType", xmlNamespace = "http://www.zalrevel.com/Scenario", isStrict = true, isMixed = true, conversionType = localTime, customValidation = false.
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.sequenceChoice, XmlObjectBase.XmlElementType.complexType, "EventType", "http://www.zalrevel.com/Scenario", true, true, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.localTime, null, false)]
	public class EventType : XmlCommonBase, IEventType, IViewItemType, ICloneable
	{
		
		/// <summary>
		/// Has no validity flag, so an unset Id reads as the empty string that Init stores.
		/// </summary>
		protected string 				m_Id;
	
		/// <summary>
		/// Each m_IsValidX flag says whether its paired value counts as set; the paired getter
		/// throws while the flag is false, whatever the value field holds.
		/// </summary>
		protected bool					m_IsValidAlias; 	
		protected string				m_Alias;               
	
		protected bool					m_IsValidLang; 	
		protected string				m_Lang;               

		protected bool					m_IsValidDescription; 	
		protected string				m_Description;               

		protected bool					m_IsValidKey; 	
		protected UInt32				m_Key;                  

		/// <summary>
		/// Optional child elements, where null means the element is absent; Clone and the setters
		/// both treat null that way.
		/// </summary>
		protected KeywordsType			m_Keywords;    
		protected RolesType				m_Roles;    
		protected InstructorPropertiesType	m_InstructorProperties;    
		protected TranslatableStringType	m_LogMessage;    
		
#region Constructors

		/// <summary>
		/// Uses the schema type name as the element name; the other constructor lets a parent
		/// supply the element name instead.
		/// </summary>
		public EventType()
		{
			_elementName="EventType";
			Init();
		}
		
		public EventType(string elementName)
		{
			_elementName = elementName;
			Init();
		}

#endregion

        // Init
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;

			m_Id						= "";

			// Each optional value gets an empty default and a cleared flag, so a fresh object
			// reports every optional attribute as unset.
			m_Alias						= "";
			m_IsValidAlias				= false;

			m_Lang						= "";
			m_IsValidLang				= false;

			m_Description				= "";
			m_IsValidDescription		= false;

			m_Key						= 0;
			m_IsValidKey				= false;

			m_Keywords					= null;
			m_Roles					= null;
			m_InstructorProperties					= null;
			m_LogMessage					= null;			
		}

		public override object Clone()
		{
		
			// Built through the element-name constructor so the copy keeps this object's element
			// name; the copy's Init defaults are then overwritten field by field.
			EventType newColl			= new EventType(_elementName);


			newColl.m_Id	= m_Id;

			// The flag is copied along with the value, so an unset attribute stays unset in the
			// copy even though its stored value is copied too.
			newColl.m_Alias = m_Alias;
			newColl.m_IsValidAlias = m_IsValidAlias;

			newColl.m_Lang = m_Lang;
			newColl.m_IsValidLang = m_IsValidLang;

			newColl.m_Description = m_Description;
			newColl.m_IsValidDescription = m_IsValidDescription;

			newColl.m_Key = m_Key;
			newColl.m_IsValidKey = m_IsValidKey;

			// Each non-null child is replaced by the result of its own Clone rather than the same
			// reference; a null child stays null.
			newColl.m_Keywords = null;
			if(m_Keywords != null)
			    newColl.m_Keywords = (KeywordsType)this.m_Keywords.Clone();
			newColl.m_Roles = null;
			if(m_Roles != null)
			    newColl.m_Roles = (RolesType)this.m_Roles.Clone();
			newColl.m_InstructorProperties = null;
			if(m_InstructorProperties != null)
			    newColl.m_InstructorProperties = (InstructorPropertiesType)this.m_InstructorProperties.Clone();
			newColl.m_LogMessage = null;
			if(m_LogMessage != null)
			    newColl.m_LogMessage = (TranslatableStringType)this.m_LogMessage.Clone();
			return newColl;
		}


		// gets the target namespace for the type
		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }		


		//----------------------------------------------------------------- 
		// Id
		[AttributeInfoPrimitive("Id", "http://www.zalrevel.com/Scenario", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.primitiveAttributeString, null, WhitespaceUtils.WhitespaceRule.preserve, null,"","-1","-1","","","","","-1")]
		public string Id { 
            get { return m_Id; }
			set 
			{ 
                value = WhitespaceUtils.Preserve(value); 
			    // The restriction indices 0 to 4 follow the order the attributes are declared
			    // here: Id, Alias, Lang, Description, Key.
			    CheckAttributeRestriction(0, value);
                m_Id = value;
				// Passes the property's own name, so renaming the property means changing this
				// string too.
				NotifyPropertyChanged("Id");
			}
		}

		//----------------------------------------------------------------- 
		// Alias
		[AttributeInfoPrimitive("Alias", "", "IsValidAlias", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.primitiveAttributeString, null, WhitespaceUtils.WhitespaceRule.preserve, null,"","-1","-1","","","","","-1")]
		public string Alias { 
            // A freshly constructed object throws here until Alias is assigned, so callers test
            // IsValidAlias first.
            get { if (!m_IsValidAlias) throw new LtInvalidStateException("The Property Alias is not valid. Set AliasValid = true"); else return m_Alias; }
			set 
			{ 
			    // The check runs before anything is stored, so if it throws, the flag and the old
			    // value are left as they were.
			    CheckAttributeRestriction(1, value);
			    value = WhitespaceUtils.Preserve(value); 
        
				m_IsValidAlias=true;
                m_Alias = value;
				NotifyPropertyChanged("Alias");
			}
		}
				
        // Property: IsValidAlias
		public bool IsValidAlias
		{
			get { return m_IsValidAlias; }
			// Acts only when the flag changes. It first assigns "" through the Alias setter, which
			// raises the flag and sends a change notice, and then stores the requested flag.
			// Setting true therefore gives a valid empty Alias, and setting false clears the value
			// and marks it unset.
			set  { if (value != m_IsValidAlias) { Alias = ""; m_IsValidAlias=value;} }
		}
		
		//----------------------------------------------------------------- 
		// Lang
		[AttributeInfoPrimitive("Lang", "", "IsValidLang", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.primitiveAttributeString, null, WhitespaceUtils.WhitespaceRule.preserve, null,"","-1","-1","","","","","-1")]
		public string Lang { 
            get { if (!m_IsValidLang) throw new LtInvalidStateException("The Property Lang is not valid. Set LangValid = true"); else return m_Lang; }
			set 
			{ 
			    CheckAttributeRestriction(2, value);
			    value = WhitespaceUtils.Preserve(value); 
        
				m_IsValidLang=true;
                m_Lang = value;
				NotifyPropertyChanged("Lang");
			}
		}
				
        // Property: IsValidLang
		public bool IsValidLang
		{
			get { return m_IsValidLang; }
			// Same pattern as IsValidAlias: a change first resets Lang to "" through its setter,
			// then stores the requested flag.
			set  { if (value != m_IsValidLang) { Lang = ""; m_IsValidLang=value;} }
		}
		
		//----------------------------------------------------------------- 
		// Description
		[AttributeInfoPrimitive("Description", "", "IsValidDescription", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.primitiveAttributeString, null, WhitespaceUtils.WhitespaceRule.preserve, null,"","-1","-1","","","","","-1")]
		public string Description { 
            get { if (!m_IsValidDescription) throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true"); else return m_Description; }
			set 
			{ 
			    CheckAttributeRestriction(3, value);
			    value = WhitespaceUtils.Preserve(value); 
        
				m_IsValidDescription=true;
                m_Description = value;
				NotifyPropertyChanged("Description");
			}
		}
				
        // Property: IsValidDescription
		public bool IsValidDescription
		{
			get { return m_IsValidDescription; }
			set  { if (value != m_IsValidDescription) { Description = ""; m_IsValidDescription=value;} }
		}
		
		//----------------------------------------------------------------- 
		// Key
		[AttributeInfoPrimitive("Key", "", "IsValidKey", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.primitiveAttributeUByte, null, WhitespaceUtils.WhitespaceRule.collapse, null,"","-1","-1","","","","","-1")]
		public UInt32 Key { 
            get { if (!m_IsValidKey) throw new LtInvalidStateException("The Property Key is not valid. Set KeyValid = true"); else return m_Key; }
			set 
			{ 
			    // Unlike the string attributes, the number goes straight to the restriction check
			    // with no whitespace step.
			    CheckAttributeRestriction(4, value);
				m_IsValidKey=true;
                m_Key = value;
				NotifyPropertyChanged("Key");
			}
		}
				
 
        // Property: IsValidKey
		public bool IsValidKey
		{
			get { return m_IsValidKey; }
			// Resets through the Key setter with 0. Clearing the flag leaves m_Key at 0, and
			// setting it gives a valid Key of 0.
			set  { if (value != m_IsValidKey) { Key = 0; m_IsValidKey=value;} }
		}		
        //----------------------------------------------------------------- 
        // Keywords

		[ElementInfoSeqClsOpt("Keywords", "", XmlObjectBase.XmlElementType.complexType,  typeof(KeywordsType))]
		 public KeywordsType Keywords 
			{ 
			get { return m_Keywords; } 
			set { 
			    // A non-null child is passed to SetElementName with "Keywords", the name in this
			    // property's attribute, before it is stored. Null just stores null, which removes
			    // the child. Roles, InstructorProperties and LogMessage follow the same pattern.
			    if(value!=null)
                    SetElementName(value, "Keywords");
                else m_Keywords=null	;
			    m_Keywords = value; 
			    NotifyPropertyChanged("Keywords");
			     }
			}
		//----------------------------------------------------------------- 
        // Roles

		[ElementInfoSeqClsOpt("Roles", "", XmlObjectBase.XmlElementType.complexType,  typeof(RolesType))]
		 public RolesType Roles 
			{ 
			get { return m_Roles; } 
			set { 
			    if(value!=null)
                    SetElementName(value, "Roles");
                else m_Roles=null	;
			    m_Roles = value; 
			    NotifyPropertyChanged("Roles");
			     }
			}
		//----------------------------------------------------------------- 
        // InstructorProperties

		[ElementInfoSeqClsOpt("InstructorProperties", "", XmlObjectBase.XmlElementType.complexType,  typeof(InstructorPropertiesType))]
		 public InstructorPropertiesType InstructorProperties 
			{ 
			get { return m_InstructorProperties; } 
			set { 
			    if(value!=null)
                    SetElementName(value, "InstructorProperties");
                else m_InstructorProperties=null	;
			    m_InstructorProperties = value; 
			    NotifyPropertyChanged("InstructorProperties");
			     }
			}
		//----------------------------------------------------------------- 
        // LogMessage

		[ElementInfoSeqClsOpt("LogMessage", "", XmlObjectBase.XmlElementType.complexType,  typeof(TranslatableStringType))]
		 public TranslatableStringType LogMessage 
			{ 
			get { return m_LogMessage; } 
			set { 
			    if(value!=null)
                    SetElementName(value, "LogMessage");
                else m_LogMessage=null	;
			    m_LogMessage = value; 
			    NotifyPropertyChanged("LogMessage");
			     }
			}		
		public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }
		public override XmlObjectBase GetBase() { return this; }
		
	}
}
