/*
 * Models a schema element with two boolean attributes, IncludeInView and PreselectInView, and a
 * choice of at most one child element: a generic event, one of six typed events, or a composite
 * view item. Each choice setter first calls ClearChoice, which nulls all eight child fields and
 * records the chosen property name in _validElement. It then stores the value and gives it its
 * element name through SetElementName. Both constructors run Init, which sets the attribute
 * defaults and empties the choice. Clone copies the attributes, each non-null child and the
 * selection marker into a new instance with the same element name.
 */
namespace Zalrevel.ScenarioFileLib
{
// Class that implements 
// AnyViewItemType
    [LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute((LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType)1, (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, "AnyViewItemType", "http://www.zalrevel.com/Scenario", true, false, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)0, null, false)]
	public class AnyViewItemType : Zalrevel.ScenarioFile.XmlCommonBase
	{
		/// <summary>
		/// Each attribute value has a validity flag. In this class both flags start true in Init
		/// and nothing here sets them false, since the IsValid setters only throw on false.
		/// </summary>
		protected bool m_IsValidIncludeInView;
		protected bool m_IncludeInView;
		protected bool m_IsValidPreselectInView;
		protected bool m_PreselectInView;
		/// <summary>
		/// The eight fields below form one choice: the setters keep at most one of them non-null,
		/// and _validElement names the property that holds it.
		/// </summary>
		protected IEventType m_Event;
		protected DrugEventType m_DrugEvent;
		protected BoolEventType m_BoolEvent;
		protected IntEventType m_IntEvent;
		protected DoubleEventType m_DoubleEvent;
		protected EnumEventType m_EnumEvent;
		protected StringEventType m_StringEvent;
		protected CompositeViewItemType m_CompositeViewItem;

		/// <summary>
		/// Holds the property name of the chosen child, such as "DrugEvent" or "event_", or the
		/// empty string when no child is chosen.
		/// </summary>
		protected string _validElement = "";

		 /// <summary>
		 /// Uses the type's own name as the element name; the other constructor lets a parent give
		 /// this object a different element name.
		 /// </summary>
		 public AnyViewItemType()
		{
			 _elementName = "AnyViewItemType";
			Init();
		}

		 public AnyViewItemType(string elementName)
		{
			 _elementName = elementName;
			Init();
		}

		/// <summary>
		/// Resets IncludeInView to true and PreselectInView to false, parsed from the same strings
		/// the attribute metadata lists as defaults, and leaves no child chosen.
		/// </summary>
		protected override void Init()
		{
			   	Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
			m_IncludeInView = LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("true", (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3);
			m_IsValidIncludeInView = true;
			m_PreselectInView = LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3);
			m_IsValidPreselectInView = true;
			m_Event = null;
			m_DrugEvent = null;
			m_BoolEvent = null;
			m_IntEvent = null;
			m_DoubleEvent = null;
			m_EnumEvent = null;
			m_StringEvent = null;
			m_CompositeViewItem = null;
			_validElement = "";
		}
		/// <summary>
		/// Every choice setter calls this before storing its value, so setting one child drops
		/// whichever child was set before. For example, setting IntEvent after BoolEvent leaves
		/// BoolEvent null and _validElement equal to "IntEvent".
		/// </summary>
		protected void ClearChoice(string selectedElement)
		{
			m_Event = null;
			m_DrugEvent = null;
			m_BoolEvent = null;
			m_IntEvent = null;
			m_DoubleEvent = null;
			m_EnumEvent = null;
			m_StringEvent = null;
			m_CompositeViewItem = null;
			_validElement = selectedElement;
		}
		
		/// <summary>
		/// The copy is built with the current element name, so it keeps the same name. Each
		/// non-null child goes through its own Clone method rather than being assigned by
		/// reference.
		/// </summary>
		public override object Clone()
		{
			AnyViewItemType tmp = new AnyViewItemType(_elementName);
			tmp.m_IncludeInView = m_IncludeInView;
			tmp.m_IsValidIncludeInView = m_IsValidIncludeInView;
			tmp.m_PreselectInView = m_PreselectInView;
			tmp.m_IsValidPreselectInView = m_IsValidPreselectInView;
			tmp.m_Event = null;
			if (m_Event != null)
				tmp.m_Event = (IEventType)((System.ICloneable)m_Event).Clone();
			tmp.m_DrugEvent = null;
			if (m_DrugEvent != null)
				tmp.m_DrugEvent = (DrugEventType)m_DrugEvent.Clone();
			tmp.m_BoolEvent = null;
			if (m_BoolEvent != null)
				tmp.m_BoolEvent = (BoolEventType)m_BoolEvent.Clone();
			tmp.m_IntEvent = null;
			if (m_IntEvent != null)
				tmp.m_IntEvent = (IntEventType)m_IntEvent.Clone();
			tmp.m_DoubleEvent = null;
			if (m_DoubleEvent != null)
				tmp.m_DoubleEvent = (DoubleEventType)m_DoubleEvent.Clone();
			tmp.m_EnumEvent = null;
			if (m_EnumEvent != null)
				tmp.m_EnumEvent = (EnumEventType)m_EnumEvent.Clone();
			tmp.m_StringEvent = null;
			if (m_StringEvent != null)
				tmp.m_StringEvent = (StringEventType)m_StringEvent.Clone();
			tmp.m_CompositeViewItem = null;
			if (m_CompositeViewItem != null)
				tmp.m_CompositeViewItem = (CompositeViewItemType)m_CompositeViewItem.Clone();
			// Copying the marker keeps ChoiceSelectedElement on the copy in step with whichever
			// child field was cloned.
			tmp._validElement = _validElement;
			return tmp;
		}

    /// <summary>
    /// Returns the same namespace string as Namespace and the class attribute.
    /// </summary>
    protected override string TargetNamespace {
      get { return "http://www.zalrevel.com/Scenario"; }
    }
		
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("IncludeInView", "", "IsValidIncludeInView", (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)24, null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3, "true", "", "-1", "-1", "", "", "", "", "-1")]
		public bool IncludeInView
		{
			get
			{
				// Only throws if the flag has been cleared; nothing in this class clears it.
				if (!m_IsValidIncludeInView)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property IncludeInView is not valid. Set IncludeInViewValid = true");
				return m_IncludeInView;
			}
			set
			{
				// The restriction check runs before any field changes, so if it throws, the old
				// value and flag stay as they were.
				CheckAttributeRestriction(0, value);
				m_IsValidIncludeInView = true;
				m_IncludeInView = value;
				// Change notification fires on every set, even when the value is unchanged.
				NotifyPropertyChanged("IncludeInView");
			}
		}
		public bool IsValidIncludeInView
		{
			get
			{
				return m_IsValidIncludeInView;
			}
			set
			{
				// Assigning true is accepted but changes nothing. Assigning false always throws,
				// because an attribute with a default cannot be left out.
				if (!value)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property IncludeInView has a a default value, and is an attribute, because of this it can not be removed from the schema");
			}
		}
	
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("PreselectInView", "", "IsValidPreselectInView", (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)24, null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3, "false", "", "-1", "-1", "", "", "", "", "-1")]
		public bool PreselectInView
		{
			get
			{
				if (!m_IsValidPreselectInView)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property PreselectInView is not valid. Set PreselectInViewValid = true");
				return m_PreselectInView;
			}
			set
			{
				// Same order as IncludeInView: check first, then flag, value and notification.
				CheckAttributeRestriction(1, value);
				m_IsValidPreselectInView = true;
				m_PreselectInView = value;
				NotifyPropertyChanged("PreselectInView");
			}
		}
		public bool IsValidPreselectInView
		{
			get
			{
				return m_IsValidPreselectInView;
			}
			set
			{
				if (!value)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property PreselectInView has a a default value, and is an attribute, because of this it can not be removed from the schema");
			}
		}
	
		[LiquidTechnologies.Runtime.Net40.ElementInfoChoiceAbsClsOptAttribute("Event", "", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, typeof(ClassFactory), "IEventTypeCreateObject")]
		public IEventType event_
		{
			get
			{
				return m_Event;
			}
			set
			{
				// A null value passes the empty string, so setting any choice property to null
				// clears all eight children, not only this one. For example, setting event_ to
				// null while DrugEvent is set also drops DrugEvent.
				ClearChoice((value==null)? "" : "event_");
				if (value == null)
					m_Event = null;
				else
				{
					m_Event = value;
					// The field type is an interface, so the element name is set on the object
					// returned by GetBase. Here the field is assigned before the name is set,
					// while the typed setters set the name first.
					SetElementName(value.GetBase(), "Event");
				}
				NotifyPropertyChanged("event_");
			}
		}
		[LiquidTechnologies.Runtime.Net40.ElementInfoChoiceClsOptAttribute("DrugEvent", "", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, typeof(DrugEventType))]
		public DrugEventType DrugEvent
		{
			get
			{
				return m_DrugEvent;
			}
			set
			{
				ClearChoice((value==null)? "" : "DrugEvent");
				if (value == null)
					m_DrugEvent = null;
				else
				{
					// Gives the child the element name DrugEvent before storing it, whatever name
					// it was created with.
					SetElementName(value, "DrugEvent");
					m_DrugEvent = value;
				}
				NotifyPropertyChanged("DrugEvent");
			}
		}
		[LiquidTechnologies.Runtime.Net40.ElementInfoChoiceClsOptAttribute("BoolEvent", "", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, typeof(BoolEventType))]
		public BoolEventType BoolEvent
		{
			get
			{
				return m_BoolEvent;
			}
			set
			{
				ClearChoice((value==null)? "" : "BoolEvent");
				if (value == null)
					m_BoolEvent = null;
				else
				{
					// Same pattern as DrugEvent: the name is set first, then the field is stored.
					SetElementName(value, "BoolEvent");
					m_BoolEvent = value;
				}
				NotifyPropertyChanged("BoolEvent");
			}
		}
		[LiquidTechnologies.Runtime.Net40.ElementInfoChoiceClsOptAttribute("IntEvent", "", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, typeof(IntEventType))]
		public IntEventType IntEvent
		{
			get
			{
				return m_IntEvent;
			}
			set
			{
				ClearChoice((value==null)? "" : "IntEvent");
				if (value == null)
					m_IntEvent = null;
				else
				{
					SetElementName(value, "IntEvent");
					m_IntEvent = value;
				}
				NotifyPropertyChanged("IntEvent");
			}
		}
		[LiquidTechnologies.Runtime.Net40.ElementInfoChoiceClsOptAttribute("DoubleEvent", "", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, typeof(DoubleEventType))]
		public DoubleEventType DoubleEvent
		{
			get
			{
				return m_DoubleEvent;
			}
			set
			{
				ClearChoice((value==null)? "" : "DoubleEvent");
				if (value == null)
					m_DoubleEvent = null;
				else
				{
					SetElementName(value, "DoubleEvent");
					m_DoubleEvent = value;
				}
				NotifyPropertyChanged("DoubleEvent");
			}
		}
		[LiquidTechnologies.Runtime.Net40.ElementInfoChoiceClsOptAttribute("EnumEvent", "", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, typeof(EnumEventType))]
		public EnumEventType EnumEvent
		{
			get
			{
				return m_EnumEvent;
			}
			set
			{
				ClearChoice((value==null)? "" : "EnumEvent");
				if (value == null)
					m_EnumEvent = null;
				else
				{
					SetElementName(value, "EnumEvent");
					m_EnumEvent = value;
				}
				NotifyPropertyChanged("EnumEvent");
			}
		}
		[LiquidTechnologies.Runtime.Net40.ElementInfoChoiceClsOptAttribute("StringEvent", "", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, typeof(StringEventType))]
		public StringEventType StringEvent
		{
			get
			{
				return m_StringEvent;
			}
			set
			{
				ClearChoice((value==null)? "" : "StringEvent");
				if (value == null)
					m_StringEvent = null;
				else
				{
					SetElementName(value, "StringEvent");
					m_StringEvent = value;
				}
				NotifyPropertyChanged("StringEvent");
			}
		}
		[LiquidTechnologies.Runtime.Net40.ElementInfoChoiceClsOptAttribute("CompositeViewItem", "", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, typeof(CompositeViewItemType))]
		public CompositeViewItemType CompositeViewItem
		{
			get
			{
				return m_CompositeViewItem;
			}
			set
			{
				// Composite items share the same choice, so setting one discards any event that
				// was chosen.
				ClearChoice((value==null)? "" : "CompositeViewItem");
				if (value == null)
					m_CompositeViewItem = null;
				else
				{
					SetElementName(value, "CompositeViewItem");
					m_CompositeViewItem = value;
				}
				NotifyPropertyChanged("CompositeViewItem");
			}
		}		
		/// <summary>
		/// Reports the property name of the chosen child, not its element name: after setting
		/// event_ it returns "event_" even though the element is Event. It is empty when no child
		/// is set.
		/// </summary>
		public string ChoiceSelectedElement
		{
			get
			{
				return _validElement;
			}
		}
		public override string Namespace
		{
			 get
			 {
				return "http://www.zalrevel.com/Scenario";
			 }
		}

    /// <summary>
    /// Returns this instance itself rather than a separate base object.
    /// </summary>
    public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase() { return this; }
	}
}
 // end of namespace Zalrevel.ScenarioFileLib
