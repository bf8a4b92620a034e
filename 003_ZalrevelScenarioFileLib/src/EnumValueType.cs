/*
 * Holds one enumeration value: its text content in PrimitiveValue, plus two boolean attributes,
 * IncludeInView and PreselectInView, that always carry a value. Init sets their defaults to true
 * and false. Their validity flags start true and cannot be cleared. Clone copies all five fields
 * into a new instance built with the same element name.
 */
using Zalrevel.ScenarioFile;

namespace Zalrevel.ScenarioFileLib {
	[LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.NotOne, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Sequence, "EnumValueType", "http://www.zalrevel.com/Scenario", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, false)]
	public class EnumValueType : Zalrevel.ScenarioFile.XmlCommonBase {
		protected bool m_IsValidIncludeInView;
		protected bool m_IncludeInView;
		protected bool m_IsValidPreselectInView;
		protected bool m_PreselectInView;
		/// <summary>
		/// Holds the element's text content rather than an attribute; it has no validity flag and
		/// starts as "".
		/// </summary>
		protected string _primitiveValue;
        
		public EnumValueType() {
			_elementName = "EnumValueType";
			Init();
		}
		public EnumValueType(string elementName) {
			_elementName = elementName;
			Init();
		}        

		protected override void Init() {
			Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
			// Parsed from "true", the default declared on IncludeInView, so a new value is
			// included unless it is set otherwise.
			m_IncludeInView = LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("true", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse);
			m_IsValidIncludeInView = true;
			// Parsed from "false", the declared default, and valid from the start, so reading
			// PreselectInView on a fresh object never throws.
			m_PreselectInView = LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse);
			m_IsValidPreselectInView = true;
			_primitiveValue = "";
		}
        
		/// <summary>
		/// Every field is a string or a boolean, so direct assignment gives an independent copy;
		/// Init runs first through the constructor and is then overwritten.
		/// </summary>
		public override object Clone() {
			EnumValueType clone = new EnumValueType(_elementName);
			clone.m_IncludeInView = m_IncludeInView;
			clone.m_IsValidIncludeInView = m_IsValidIncludeInView;
			clone.m_PreselectInView = m_PreselectInView;
			clone.m_IsValidPreselectInView = m_IsValidPreselectInView;
			clone._primitiveValue = _primitiveValue;
			return clone;
		}
		protected override string TargetNamespace {
			get {
				return "http://www.zalrevel.com/Scenario";
			}
		}
		#region Attributes
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("IncludeInView", "", "IsValidIncludeInView", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Boolean, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "true", "", "-1", "-1", "", "", "", "", "-1")]
		public bool IncludeInView { 
			get { if(!m_IsValidIncludeInView) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property IncludeInView is not valid. Set IncludeInViewValid = true");
							return m_IncludeInView;
			}
			set {
				// Restriction index 0 belongs to IncludeInView and index 1 to PreselectInView; a
				// failing check leaves the stored value and the flag unchanged.
				CheckAttributeRestriction(0, value);
				m_IsValidIncludeInView = true;
				m_IncludeInView = value;
				NotifyPropertyChanged("IncludeInView");}
		}
		public bool IsValidIncludeInView { 
			get { return m_IsValidIncludeInView; }
			// Assigning false throws because the attribute has a default; assigning true is a
			// no-op.
			set { if (!value) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property IncludeInView has a a default value, and is an attribute, because of this it can not be removed from the schema");}
		}
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("PreselectInView", "", "IsValidPreselectInView", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Boolean, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "false", "", "-1", "-1", "", "", "", "", "-1")]
		public bool PreselectInView { 
			get { if(!m_IsValidPreselectInView) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property PreselectInView is not valid. Set PreselectInViewValid = true");
							return m_PreselectInView;
			}
			set {
				CheckAttributeRestriction(1, value);
				m_IsValidPreselectInView = true;
				m_PreselectInView = value;
				NotifyPropertyChanged("PreselectInView");}
		}
		public bool IsValidPreselectInView { 
			get { return m_IsValidPreselectInView; }
			set { if (!value) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property PreselectInView has a a default value, and is an attribute, because of this it can not be removed from the schema");}
		}
		#endregion
		#region Value
		/// <summary>
		/// The setter applies whitespace preservation but, unlike the attribute setters, runs no
		/// restriction check; it still raises a change notification.
		/// </summary>
		public string PrimitiveValue {
			get { return _primitiveValue; }
			set { _primitiveValue = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value); NotifyPropertyChanged("PrimitiveValue"); }
		}
		#endregion
		public override string Namespace
		{get {return "http://www.zalrevel.com/Scenario";}}

		public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
		{return this;}
	}

}
