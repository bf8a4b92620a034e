/*
 * Holds the attributes of one dose-or-rate element of the scenario XML as typed properties: four
 * plain doubles, a display-decimals double, a boolean that always counts as present, and an
 * optional unit string guarded by a validity flag. Each constructor stores the element name and
 * then calls Init, which resets every field. Each setter runs CheckAttributeRestriction before
 * storing and then raises NotifyPropertyChanged, so a rejected value leaves the field and
 * listeners untouched. Clone copies every field into a fresh instance that has the same element
 * name.
 */
#pragma warning disable 0219
#pragma warning disable 1591

namespace Zalrevel.ScenarioFileLib
{
	/// <summary>
	/// The attribute gives the runtime library the element name and namespace it uses when it reads
	/// and writes this type.
	/// </summary>
	[LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.xegNone, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.xetElement, "DrugDoseOrRateType", "http://www.zalrevel.com/Scenario", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ctNone, null, false)]
	public class DrugDoseOrRateType	: Zalrevel.ScenarioFile.XmlCommonBase
	{
		/// <summary>
		/// Uses the type's own name as the XML element name.
		/// </summary>
		public DrugDoseOrRateType()
		{
			_elementName = "DrugDoseOrRateType";

			Init();
		}

		/// <summary>
		/// Lets a parent store this type under a different element name; Clone uses it so the copy
		/// keeps the source's name.
		/// </summary>
		public DrugDoseOrRateType(string elementName)
		{
			_elementName = elementName;

			Init();
		}

		/// <summary>
		/// Numbers start at 0, IsRelativePatientWeight starts false (parsed from its default text)
		/// and marked valid, and InfusionRateUnit starts empty and marked not valid, so reading
		/// InfusionRateUnit before any set throws.
		/// </summary>
		protected override void Init()
		{
			Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
		
			m_DefaultValue = 0.0000000000E+000;
			m_MinValue = 0.0000000000E+000;
			m_MaxValue = 0.0000000000E+000;
		
			m_ConversionFactorToISO = 0.0000000000E+000;
		
			m_IsRelativePatientWeight = LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.wsrPreserve);
		
			m_IsValidIsRelativePatientWeight = true;
		
			m_DisplayDecimals = 0.0000000000E+000;
		
			m_InfusionRateUnit = "";
		
			m_IsValidInfusionRateUnit = false;
		}
		
		/// <summary>
		/// The copy is built through the element-name constructor, so its Init runs first and is
		/// then overwritten field by field, validity flags included; every field is a value type or
		/// a string, so a later set on either object never changes the other.
		/// </summary>
		public override object Clone()
		{
			Zalrevel.ScenarioFileLib.DrugDoseOrRateType copy = new Zalrevel.ScenarioFileLib.DrugDoseOrRateType(_elementName);
		
			copy.m_DefaultValue = m_DefaultValue;
			copy.m_MinValue = m_MinValue;
			copy.m_MaxValue = m_MaxValue;
			copy.m_ConversionFactorToISO = m_ConversionFactorToISO;
			copy.m_IsRelativePatientWeight = m_IsRelativePatientWeight;
			copy.m_IsValidIsRelativePatientWeight = m_IsValidIsRelativePatientWeight;
			copy.m_DisplayDecimals = m_DisplayDecimals;
			copy.m_InfusionRateUnit = m_InfusionRateUnit;
			copy.m_IsValidInfusionRateUnit = m_IsValidInfusionRateUnit;
		
			return copy;
		}

		protected override string TargetNamespace
		{
			get
			{
				return "http://www.zalrevel.com/Scenario";
			}
		}

		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("DefaultValue", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ctDouble, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.wsrPreserve, null, "", "-1", "-1", "", "", "", "", "-1")]
		public double DefaultValue 
		{
			get
			{
				return m_DefaultValue;
			}
        	set
			{	
		        // Index 0 here and 1 to 6 in the later setters follow the order of the attributes
		        // in this class; the check comes before the assignment, so if it throws, the old
		        // value stays and no change notice is raised.
		        this.CheckAttributeRestriction(0, value);
            	m_DefaultValue = value;
				NotifyPropertyChanged("DefaultValue");
			}
		}


		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("MinValue", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ctDouble, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.wsrPreserve, null, "", "-1", "-1", "", "", "", "", "-1")]
		public double MinValue 
		{
			get
			{
				return m_MinValue;
			}
        	set
			{	
		        this.CheckAttributeRestriction(1, value);
            	m_MinValue = value;
				NotifyPropertyChanged("MinValue");
			}
		}


		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("MaxValue", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ctDouble, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.wsrPreserve, null, "", "-1", "-1", "", "", "", "", "-1")]
		public double MaxValue 
		{
			get
			{
				return m_MaxValue;
			}
        	set
			{	
		        this.CheckAttributeRestriction(2, value);
            	m_MaxValue = value;
				NotifyPropertyChanged("MaxValue");
			}
		}


		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("ConversionFactorToISO", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ctDouble, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.wsrPreserve, null, "", "-1", "-1", "", "", "", "", "-1")]
		public double ConversionFactorToISO 
		{
			get
			{
				return m_ConversionFactorToISO;
			}
        	set
			{	
		        this.CheckAttributeRestriction(3, value);
            	m_ConversionFactorToISO = value;
				NotifyPropertyChanged("ConversionFactorToISO");
			}
		}


		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("IsRelativePatientWeight", "", "IsValidIsRelativePatientWeight", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ctBoolean, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.wsrPreserve, "false", "", "-1", "-1", "", "", "", "", "-1")]
		public bool IsRelativePatientWeight 
		{
			get
			{
				// Cannot fire after Init, since Init and the setter both leave the flag true and
				// nothing here clears it.
				if (!m_IsValidIsRelativePatientWeight)
				    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property IsRelativePatientWeight is not valid. Set IsRelativePatientWeightValid = true");	
			
				return m_IsRelativePatientWeight;
			}
        	set
			{	
		        this.CheckAttributeRestriction(4, value);
				m_IsValidIsRelativePatientWeight = true;
            	m_IsRelativePatientWeight = value;
				NotifyPropertyChanged("IsRelativePatientWeight");
			}
		}
		
		/// <summary>
		/// You cannot set this flag to false because the element has a default value. Default values can only be used on elements that are required.
		/// </summary>
		public bool IsValidIsRelativePatientWeight
		{
			get
			{
				return m_IsValidIsRelativePatientWeight;
			}
			set
			{
				// Only false is acted on, by throwing; assigning true changes nothing because the
				// flag is already true.
				if (!value)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property IsRelativePatientWeight has a a default value, and is an attribute, because of this it can not be removed from the schema");
			}
		}

		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("DisplayDecimals", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ctDouble, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.wsrPreserve, null, "", "-1", "-1", "", "", "", "", "-1")]
		public double DisplayDecimals 
		{
			get
			{
				return m_DisplayDecimals;
			}
        	set
			{	
		        this.CheckAttributeRestriction(5, value);
            	m_DisplayDecimals = value;
				NotifyPropertyChanged("DisplayDecimals");
			}
		}


		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("InfusionRateUnit", "", "IsValidInfusionRateUnit", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ctString, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.wsrCollapse, null, "", "-1", "-1", "", "", "", "", "-1")]
		public string InfusionRateUnit 
		{
			get
			{
				// Throws until a value is assigned or IsValidInfusionRateUnit is set to true,
				// because Init leaves the flag false.
				if (!m_IsValidInfusionRateUnit)
				    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property InfusionRateUnit is not valid. Set InfusionRateUnitValid = true");	
			
				return m_InfusionRateUnit;
			}
        	set
			{	
		        this.CheckAttributeRestriction(6, value);
				// The restriction check sees the caller's value before this whitespace step, while
				// the field stores the result after it.
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				m_IsValidInfusionRateUnit = true;
            	m_InfusionRateUnit = value;
				NotifyPropertyChanged("InfusionRateUnit");
			}
		}

		public bool IsValidInfusionRateUnit
		{
			get
			{
				return m_IsValidInfusionRateUnit;
			}
			set
			{
				// Only a real change acts. From true to false: the InfusionRateUnit setter stores
				// "" and sets the flag true, then the next line sets it false, so the getter
				// throws again. From false to true: "" is stored and the flag ends true, so the
				// getter returns "".
				if (value != m_IsValidInfusionRateUnit)
				{
					InfusionRateUnit = "";
					m_IsValidInfusionRateUnit = value;
				}
			}
		}

		
		protected double m_DefaultValue;
		
		protected double m_MinValue;
		
		protected double m_MaxValue;
		
		protected double m_ConversionFactorToISO;
		
		/// <summary>
		/// Each m_IsValid flag sits beside the value it guards, and Clone copies both.
		/// </summary>
		protected bool m_IsValidIsRelativePatientWeight;
		
		protected bool m_IsRelativePatientWeight;
		
		protected double m_DisplayDecimals;
		
		protected bool m_IsValidInfusionRateUnit;
		
		protected string m_InfusionRateUnit;
		

		/// <summary>
		/// Returns the same namespace string as TargetNamespace and the class attribute.
		/// </summary>
		public override string Namespace
		{
			get
			{
				return "http://www.zalrevel.com/Scenario";
			}
		}



		/// <summary>
		/// Returns this instance itself as the runtime library's base object.
		/// </summary>
		public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
		{
			return this;
		}
	}
}

#pragma warning restore 0219
#pragma warning restore 1591
