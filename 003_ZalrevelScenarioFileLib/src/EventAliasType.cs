/*
 * Maps a scenario event id to an optional alias and an optional definition, each written as a
 * child element rather than an attribute. ZalrevelEventId is mandatory and has no validity flag.
 * Alias and Definition follow the flag pattern: the getter throws LtInvalidStateException until a
 * value is set, and toggling the flag resets the text to "". Setters validate through
 * CheckElementRestriction with indices 0 to 2 and raise NotifyPropertyChanged, and Clone copies
 * all five fields.
 */
using Zalrevel.ScenarioFile;

namespace Zalrevel.ScenarioFileLib {
	[LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.NotOne, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Sequence, "EventAliasType", "http://www.zalrevel.com/Scenario", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.None, null, false)]
	public class EventAliasType : Zalrevel.ScenarioFile.XmlCommonBase {
		/// <summary>
		/// Starts as "" and is readable at any time, even before it is assigned.
		/// </summary>
		protected string m_ZalrevelEventId;
		protected bool m_IsValidAlias;
		protected string m_Alias;
		protected bool m_IsValidDefinition;
		protected string m_Definition;
        
		public EventAliasType() {
			_elementName = "EventAliasType";
			Init();
		}
		public EventAliasType(string elementName) {
			_elementName = elementName;
			Init();
		}        

		/// <summary>
		/// Only the two optional fields start invalid, so reading Alias or Definition on a fresh
		/// object throws.
		/// </summary>
		protected override void Init() {
			Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
			m_ZalrevelEventId = "";
			m_Alias = "";
			m_IsValidAlias = false;
			m_Definition = "";
			m_IsValidDefinition = false;
		}
        
		public override object Clone() {
			// The clone is built with the same element name, and every field is a string or a
			// boolean, so direct assignment leaves the two objects independent.
			EventAliasType clone = new EventAliasType(_elementName);
			clone.m_ZalrevelEventId = m_ZalrevelEventId;
			clone.m_Alias = m_Alias;
			clone.m_IsValidAlias = m_IsValidAlias;
			clone.m_Definition = m_Definition;
			clone.m_IsValidDefinition = m_IsValidDefinition;
			return clone;
		}
		protected override string TargetNamespace {
			get {
				return "http://www.zalrevel.com/Scenario";
			}
		}
		#region Elements

		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimMndAttribute("ZalrevelEventId", "", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, "", "-1", "-1", "", "", "", "", "-1")]
		public string ZalrevelEventId {
			get { return m_ZalrevelEventId; }
			// Whitespace handling runs before the element restriction check here, whereas Alias
			// and Definition check the raw value first.
			set { value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
						CheckElementRestriction(0, value);
				m_ZalrevelEventId = value;
				NotifyPropertyChanged("ZalrevelEventId");}
		}

		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOptAttribute("Alias", "", "IsValidAlias", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, "", "-1", "-1", "", "", "", "", "-1")]
		public string Alias {
			get { if(!m_IsValidAlias) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Alias is not valid. Set AliasValid = true");
							return m_Alias;
			}
			set {
				CheckElementRestriction(1, value);
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				m_IsValidAlias = true;
				m_Alias = value;
				NotifyPropertyChanged("Alias");}
		}
		/// <summary>
		/// A change assigns Alias = "" before storing the flag. true→false discards the old text
		/// and leaves the flag false; false→true gives a readable empty Alias; an unchanged value
		/// does nothing.
		/// </summary>
		public bool IsValidAlias {
			get { return m_IsValidAlias; }
			set { if (value != m_IsValidAlias) { Alias = ""; m_IsValidAlias = value; } }
		}

		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOptAttribute("Definition", "", "IsValidDefinition", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, "", "-1", "-1", "", "", "", "", "-1")]
		public string Definition {
			get { if(!m_IsValidDefinition) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Definition is not valid. Set DefinitionValid = true");
							return m_Definition;
			}
			set {
				CheckElementRestriction(2, value);
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				m_IsValidDefinition = true;
				m_Definition = value;
				NotifyPropertyChanged("Definition");}
		}
		/// <summary>
		/// Same reset rule as IsValidAlias, applied through Definition = "" and restriction index
		/// 2.
		/// </summary>
		public bool IsValidDefinition {
			get { return m_IsValidDefinition; }
			set { if (value != m_IsValidDefinition) { Definition = ""; m_IsValidDefinition = value; } }
		}
		#endregion
		public override string Namespace
		{get {return "http://www.zalrevel.com/Scenario";}}

		public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
		{return this;}
	}

}
