/*
 * Holds one view entry with an optional ColorIndex and its flag, and a DisplayName child that Init
 * creates, so it exists from construction. It also has three optional children: Categories,
 * Handlers and Frames. Frames is typed by the IExecutionElementsType interface, so its setter
 * reaches the object through GetBase and Clone goes through ICloneable. The setters name children
 * via SetElementName and call NotifyPropertyChanged, and Clone copies the color value and flag and
 * clones each non-null child.
 */
using System;
using LiquidTechnologies.Runtime.Net40;
using Zalrevel.ScenarioFile;

namespace Zalrevel.ScenarioFileLib
{

	// XmlObjectInfoAttribute:
	//    groupType = sequenceChoice, type = complexType, xmlName = "EventViewType", xmlNamespace = "http://www.zalrevel.com/Scenario", isStrict = true, isMixed = false, conversionType = localTime, customValidation = false.
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.sequenceChoice, XmlObjectBase.XmlElementType.complexType, "EventViewType", "http://www.zalrevel.com/Scenario", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.localTime, null, false)]
	public class EventViewType : XmlCommonBase
	{
		
		/// <summary>
		/// Flag paired with ColorIndex; the getter throws while it is false.
		/// </summary>
		protected bool					m_IsValidColorIndex; 	
		protected UInt32				m_ColorIndex;               

		/// <summary>
		/// Init creates this under the element name DisplayName, so a fresh object already has one.
		/// </summary>
		protected TranslatableStringType	m_DisplayName;                        

		protected CategoriesType			m_Categories;    
		/// <summary>
		/// Declared by interface, so any IExecutionElementsType implementation can be stored here,
		/// for example ExecutionElementsType.
		/// </summary>
		protected IExecutionElementsType	m_Frames;    
        protected HandlersType				m_Handlers;    
		
#region Constructors

		public EventViewType()
		{
			_elementName="EventViewType";
			Init();
		}
		
		public EventViewType(string elementName)
		{
			_elementName = elementName;
			Init();
		}

#endregion

        // Init
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;

			m_ColorIndex				= 0;
			m_IsValidColorIndex			= false;

			m_DisplayName			= new TranslatableStringType("DisplayName");
			m_Categories					= null;
			m_Frames					= null;
			m_Handlers					= null;			
		}

		public override object Clone()
		{
		
			// The new object's Init already builds a DisplayName; the lines below replace it with
			// a clone of this one, or with null if this one is null.
			EventViewType newColl			= new EventViewType(_elementName);


			newColl.m_ColorIndex = m_ColorIndex;
			newColl.m_IsValidColorIndex = m_IsValidColorIndex;

			newColl.m_DisplayName = null;
			if(m_DisplayName != null)
			    newColl.m_DisplayName = (TranslatableStringType)this.m_DisplayName.Clone();
			newColl.m_Categories = null;
			if(m_Categories != null)
			    newColl.m_Categories = (CategoriesType)this.m_Categories.Clone();
			newColl.m_Frames = null;
			// The field is cast to ICloneable before Clone. The stored implementation must
			// therefore implement ICloneable, as ExecutionElementsType does, or the cast throws
			// InvalidCastException.
			if (m_Frames != null)
			    newColl.m_Frames = (IExecutionElementsType)((ICloneable)this.m_Frames).Clone();
			newColl.m_Handlers = null;
			if(m_Handlers != null)
			    newColl.m_Handlers = (HandlersType)this.m_Handlers.Clone();
			return newColl;
		}


		// gets the target namespace for the type
		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }		


		//----------------------------------------------------------------- 
		// ColorIndex
		[AttributeInfoPrimitive("ColorIndex", "", "IsValidColorIndex", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.primitiveAttributeUByte, null, WhitespaceUtils.WhitespaceRule.collapse, null,"","-1","-1","","","","","-1")]
		public UInt32 ColorIndex { 
            get { if (!m_IsValidColorIndex) throw new LtInvalidStateException("The Property ColorIndex is not valid. Set ColorIndexValid = true"); else return m_ColorIndex; }
			set 
			{ 
			    // Index 0, since ColorIndex is this type's only attribute.
			    CheckAttributeRestriction(0, value);
				m_IsValidColorIndex=true;
                m_ColorIndex = value;
				NotifyPropertyChanged("ColorIndex");
			}
		}
				
 
        // Property: IsValidColorIndex
		public bool IsValidColorIndex
		{
			get { return m_IsValidColorIndex; }
			// A change resets through the ColorIndex setter with 0 and then stores the requested
			// flag, so setting true gives a valid ColorIndex of 0.
			set  { if (value != m_IsValidColorIndex) { ColorIndex = 0; m_IsValidColorIndex=value;} }
		}		
        //----------------------------------------------------------------- 
        // DisplayName

		[ElementInfoSeqClsMnd("DisplayName", "", XmlObjectBase.XmlElementType.complexType,  typeof(TranslatableStringType), false)]
		 public TranslatableStringType DisplayName 
			{ 
			get { return m_DisplayName; } 
			// The value goes to Throw_IfPropertyIsNull before any field changes; the null test
			// after it only guards the SetElementName call.
			set { Throw_IfPropertyIsNull(value, "DisplayName");
			    if(value!=null)
                    SetElementName(value, "DisplayName");
			    m_DisplayName = value; 
			    NotifyPropertyChanged("DisplayName");
			     }
			}
		//----------------------------------------------------------------- 
        // Categories

		[ElementInfoSeqClsOpt("Categories", "", XmlObjectBase.XmlElementType.complexType,  typeof(CategoriesType))]
		 public CategoriesType Categories 
			{ 
			get { return m_Categories; } 
			set { 
			    if(value!=null)
                    SetElementName(value, "Categories");
                else m_Categories=null	;
			    m_Categories = value; 
			    NotifyPropertyChanged("Categories");
			     }
			}
		//----------------------------------------------------------------- 
        // Frames

		[ElementInfoSeqAbsClsOpt("Frames", "", XmlObjectBase.XmlElementType.complexType, typeof(ClassFactory), "IExecutionElementsTypeCreateObject")]
	    public IExecutionElementsType Frames 
			{ 
            get { return m_Frames; }
			set { 
			    // SetElementName receives value.GetBase(), the object behind the interface, rather
			    // than the interface value, and is called after the field is stored.
			    if (value == null) m_Frames = null; else
                {
                    m_Frames = value;
                    SetElementName(value.GetBase(), "Frames");
                }
			    NotifyPropertyChanged("Frames");
			     }
			}
		//----------------------------------------------------------------- 
        // Handlers

		[ElementInfoSeqClsOpt("Handlers", "", XmlObjectBase.XmlElementType.complexType,  typeof(HandlersType))]
		 public HandlersType Handlers 
			{ 
			get { return m_Handlers; } 
			set { 
			    if(value!=null)
                    SetElementName(value, "Handlers");
                else m_Handlers=null	;
			    m_Handlers = value; 
			    NotifyPropertyChanged("Handlers");
			     }
			}		
		public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }
		public override XmlObjectBase GetBase() { return this; }
		
	}
}
