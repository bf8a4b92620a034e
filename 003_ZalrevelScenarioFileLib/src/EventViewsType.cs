/*
 * Holds the list of event views and an optional WantedSkin string attribute. Init creates the
 * EventView collection once and exposes it through a getter only, so callers add, remove and
 * iterate items on that same instance. Clone copies WantedSkin and its flag, then fills the copy's
 * own new collection with clones of each item in order.
 */
using LiquidTechnologies.Runtime.Net40;
using Zalrevel.ScenarioFile;

namespace Zalrevel.ScenarioFileLib
{
	// XmlObjectInfoAttribute:
	//    groupType = sequenceChoice, type = complexType, xmlName = "EventViewsType", xmlNamespace = "http://www.zalrevel.com/Scenario", isStrict = true, isMixed = false, conversionType = localTime, customValidation = false.
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.sequenceChoice, XmlObjectBase.XmlElementType.complexType, "EventViewsType", "http://www.zalrevel.com/Scenario", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.localTime, null, false)]
	public class EventViewsType : XmlCommonBase
	{
		
		/// <summary>
		/// Flag for WantedSkin; reading WantedSkin while it is false throws.
		/// </summary>
		protected bool					m_IsValidWantedSkin; 	
		protected string				m_WantedSkin;               
        /// <summary>
        /// Never reassigned after Init, so a reference taken from EventViewCol remains the live
        /// list.
        /// </summary>
        protected XmlObjectCollection<EventViewType> m_EventViewCol;    
		
#region Constructors

		public EventViewsType()
		{
			_elementName="EventViewsType";
			Init();
		}
		
		public EventViewsType(string elementName)
		{
			_elementName = elementName;
			Init();
		}

#endregion

        // Init
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;

			m_WantedSkin				= "";
			m_IsValidWantedSkin			= false;
			m_EventViewCol					= new XmlObjectCollection<EventViewType>("EventView", "", 1, -1, false);
		}

		public override object Clone()
		{
		
			EventViewsType newColl			= new EventViewsType(_elementName);


			newColl.m_WantedSkin = m_WantedSkin;
			newColl.m_IsValidWantedSkin = m_IsValidWantedSkin;

			// Items are cloned one by one into the collection the new object's Init made. The copy
			// keeps the same order and shares no item with this list.
			foreach(EventViewType curObj in m_EventViewCol)
				newColl.m_EventViewCol.Add((EventViewType)curObj.Clone());
			return newColl;
		}


		// gets the target namespace for the type
		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }		


		//----------------------------------------------------------------- 
		// WantedSkin
		[AttributeInfoPrimitive("WantedSkin", "", "IsValidWantedSkin", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.primitiveAttributeString, null, WhitespaceUtils.WhitespaceRule.preserve, null,"","-1","-1","","","","","-1")]
		public string WantedSkin { 
            get { if (!m_IsValidWantedSkin) throw new LtInvalidStateException("The Property WantedSkin is not valid. Set WantedSkinValid = true"); else return m_WantedSkin; }
			set 
			{ 
			    CheckAttributeRestriction(0, value);
			    value = WhitespaceUtils.Preserve(value); 
        
				m_IsValidWantedSkin=true;
                m_WantedSkin = value;
				NotifyPropertyChanged("WantedSkin");
			}
		}
				
        // Property: IsValidWantedSkin
		public bool IsValidWantedSkin
		{
			get { return m_IsValidWantedSkin; }
			// A change first assigns "" through WantedSkin, which raises the flag, and then stores
			// the requested flag. For example, setting false clears the value and marks it unset.
			set  { if (value != m_IsValidWantedSkin) { WantedSkin = ""; m_IsValidWantedSkin=value;} }
		}
		
        //----------------------------------------------------------------- 
        // EventView
		[ElementInfoSeqClsCol("EventView", "", XmlObjectBase.XmlElementType.complexType)]
		 public XmlObjectCollection<EventViewType> EventViewCol 
				{ 
				get  { return m_EventViewCol; } 
				}
		 public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }
		public override XmlObjectBase GetBase() { return this; }
		
	}
}
