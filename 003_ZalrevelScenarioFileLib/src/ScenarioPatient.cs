/*
 * Holds the patient part of a scenario document and maps each field to XML through the attributes
 * on its properties, which the XmlCommonBase machinery reads when writing and reading. Six boolean
 * display flags are XML attributes with a default of "true". Name, age, weight, height, their
 * units and sex are mandatory sequence elements. PictureFile, LearnerBrief, ShowAtStart and
 * AvailableAtSimulation are optional. Each optional primitive pairs a value field with an
 * m_IsValid flag: getters throw while the flag is false and setters set it true. Constructors run
 * Init for defaults, and Clone copies every field, giving the copy its own LearnerBrief.
 */
using System;
using LiquidTechnologies.Runtime.Net40;
using Zalrevel.ScenarioFile;
using Zalrevel.ScenarioFileLib;

namespace Zalrevel.ScenarioFileLib
{
	/// <summary>
	/// The type is declared as an element sequence in the scenario namespace, so child elements
	/// keep the order of the element properties below.
	/// </summary>
	[XmlObjectInfo(XmlElementGroupType.XMLELEMENTGROUPTYPE_SEQUENCE, XmlElementType.XMLELEMENTTYPE_NONE, "ScenarioPatient", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.CONVERT_NONE, null, false )]

	public class ScenarioPatient : XmlCommonBase
	{

		/// <summary>
		/// Each Show...InLearnerBrief value has an m_IsValid partner; Init sets all six to true and
		/// no member of this class clears them.
		/// </summary>
		protected  bool m_IsValidShowNameInLearnerBrief;
		protected  bool m_ShowNameInLearnerBrief;
		protected  bool m_IsValidShowAgeInLearnerBrief;
		protected  bool m_ShowAgeInLearnerBrief;
		protected  bool m_IsValidShowWeightInLearnerBrief;
		protected  bool m_ShowWeightInLearnerBrief;
		protected  bool m_IsValidShowHeightInLearnerBrief;
		protected  bool m_ShowHeightInLearnerBrief;
		protected  bool m_IsValidShowSexInLearnerBrief;
		protected  bool m_ShowSexInLearnerBrief;
		protected  bool m_IsValidShowPictureInLearnerBrief;
		protected  bool m_ShowPictureInLearnerBrief;
		protected  string m_Name;
		protected  int m_Age;
		protected  Enumerations.AgeUnitEnum m_AgeUnit;
		protected  double m_Weight;
		protected  Enumerations.WeightUnitEnum m_WeightUnit;
		protected  double m_Height;
		protected  Enumerations.HeightUnitEnum m_HeightUnit;
		protected  Enumerations.SexEnum m_Sex;
		/// <summary>
		/// For optional elements, the m_IsValid flag means the element is present; when it is false
		/// the paired value is ignored and its getter throws.
		/// </summary>
		protected bool m_IsValidPictureFile;	
		protected  string m_PictureFile;
		/// <summary>
		/// No validity flag here: a null reference means the LearnerBrief element is absent.
		/// </summary>
		protected  TranslatableStringType m_LearnerBrief;
		protected bool m_IsValidShowAtStart;	
		protected  bool m_ShowAtStart;
		protected bool m_IsValidAvailableAtSimulation;	
		protected  bool m_AvailableAtSimulation;


		/// <summary>
		/// Uses the schema's own element name; Init then supplies every default.
		/// </summary>
		public ScenarioPatient ()
		{
			_elementName="ScenarioPatient";	
 			Init();
		}

		/// <summary>
		/// Lets the same type appear under a different element name; Init still runs, so defaults
		/// match the parameterless constructor.
		/// </summary>
		public ScenarioPatient ( string elementName)
		{
			_elementName = elementName;  //For internal aliasing
			Init();
		}

		/// <summary>
		/// Resets every field to its schema default; Clone relies on this before it overwrites the
		/// fields.
		/// </summary>
		protected override void Init ()
		{
			Registration.iRegistrationIndicator= 0;
      
    		// Attribute flags start valid and true, matching the "true" default given in each
    		// AttributeInfoPrimitive.
    		m_ShowNameInLearnerBrief = true;
			m_IsValidShowNameInLearnerBrief = true;

	    	m_ShowAgeInLearnerBrief = true;
			m_IsValidShowAgeInLearnerBrief = true;

	    	m_ShowWeightInLearnerBrief = true;
			m_IsValidShowWeightInLearnerBrief = true;

	    	m_ShowHeightInLearnerBrief = true;
			m_IsValidShowHeightInLearnerBrief = true;

	    	m_ShowSexInLearnerBrief = true;
			m_IsValidShowSexInLearnerBrief = true;

	    	m_ShowPictureInLearnerBrief = true;
			m_IsValidShowPictureInLearnerBrief = true;

      // Mandatory elements get plain defaults (empty name, age 0 in YEAR, weight 0 KG, height 0
      // CM, MALE) because their getters have no validity check and always return a value.
      m_Name = "";

      m_Age = 0;

      m_AgeUnit = Enumerations.AgeUnitEnum.YEAR;

      m_Weight = 0;

      m_WeightUnit = Enumerations.WeightUnitEnum.KG;

      m_Height = 0;

      m_HeightUnit = Enumerations.HeightUnitEnum.CM;

      m_Sex = Enumerations.SexEnum.MALE;

			// Optional elements start absent, so a fresh object writes no PictureFile, ShowAtStart
			// or AvailableAtSimulation until a setter runs.
			m_PictureFile = "";
			m_IsValidPictureFile = false;
      
      m_LearnerBrief = null;

	    m_ShowAtStart = false;
			m_IsValidShowAtStart = false;

	    m_AvailableAtSimulation = false;
			m_IsValidAvailableAtSimulation = false;


		}

		/// <summary>
		/// Builds the copy with the same element name so an aliased instance stays aliased; its
		/// fields are then assigned directly, which skips the setters' restriction checks and
		/// change notifications.
		/// </summary>
		public override System.Object Clone()
		{
			ScenarioPatient m = new ScenarioPatient(this._elementName); 

			m.m_ShowNameInLearnerBrief = m_ShowNameInLearnerBrief;
			m.m_IsValidShowNameInLearnerBrief = m_IsValidShowNameInLearnerBrief;

			m.m_ShowAgeInLearnerBrief = m_ShowAgeInLearnerBrief;
			m.m_IsValidShowAgeInLearnerBrief = m_IsValidShowAgeInLearnerBrief;

			m.m_ShowWeightInLearnerBrief = m_ShowWeightInLearnerBrief;
			m.m_IsValidShowWeightInLearnerBrief = m_IsValidShowWeightInLearnerBrief;

			m.m_ShowHeightInLearnerBrief = m_ShowHeightInLearnerBrief;
			m.m_IsValidShowHeightInLearnerBrief = m_IsValidShowHeightInLearnerBrief;

			m.m_ShowSexInLearnerBrief = m_ShowSexInLearnerBrief;
			m.m_IsValidShowSexInLearnerBrief = m_IsValidShowSexInLearnerBrief;

			m.m_ShowPictureInLearnerBrief = m_ShowPictureInLearnerBrief;
			m.m_IsValidShowPictureInLearnerBrief = m_IsValidShowPictureInLearnerBrief;

			m.m_Name = m_Name;

			m.m_Age = m_Age;

			m.m_AgeUnit = m_AgeUnit;

			m.m_Weight = m_Weight;

			m.m_WeightUnit = m_WeightUnit;

			m.m_Height = m_Height;

			m.m_HeightUnit = m_HeightUnit;

			m.m_Sex = m_Sex;

			m.m_PictureFile = m_PictureFile;
			m.m_IsValidPictureFile = m_IsValidPictureFile;
			// The reset is needed because the copy shares no reference; without the Clone call
			// both objects would edit the same LearnerBrief.
			m.m_LearnerBrief = null;
			if(m_LearnerBrief!=null) m.m_LearnerBrief=(TranslatableStringType)(m_LearnerBrief.Clone());

			m.m_ShowAtStart = m_ShowAtStart;
			m.m_IsValidShowAtStart = m_IsValidShowAtStart;

			m.m_AvailableAtSimulation = m_AvailableAtSimulation;
			m.m_IsValidAvailableAtSimulation = m_IsValidAvailableAtSimulation;
			return (Object)m;
		}


		/// <summary>
		/// Returns the same namespace string as Namespace; both must change together if the schema
		/// namespace changes.
		/// </summary>
		protected override string TargetNamespace
		{
			get
			{
     return "http://www.zalrevel.com/Scenario";
			}
		}

			/// <summary>
			/// The "true" argument is the attribute's default value, which is why its IsValid
			/// partner cannot be set to false.
			/// </summary>
			[AttributeInfoPrimitive("ShowNameInLearnerBrief", "", "IsValidShowNameInLearnerBrief", Conversions.ConversionType.CONVERT_BOOLEAN, null, WhitespaceUtils.WhitespaceRule.WS_COLLAPSE, "true", "" , "-1", "-1", "" , "", "", "", "-1"	)]
			public  bool ShowNameInLearnerBrief
			{ 
				get
				{
					// The getter checks the flag before it returns, so a false flag throws rather
					// than returning a stale value.
					if(m_IsValidShowNameInLearnerBrief== false) 
						throw new LtInvalidStateException("The Property ShowNameInLearnerBrief is not valid. Set ShowNameInLearnerBriefValid = true");
					return m_ShowNameInLearnerBrief;					
				}			
				set
				{
					// Indices 0 to 5 select the restriction for each of the six attributes, in
					// declaration order; this one is 0.
					CheckAttributeRestriction(0, value);
					m_IsValidShowNameInLearnerBrief = true;
					m_ShowNameInLearnerBrief= value;
					NotifyPropertyChanged("ShowNameInLearnerBrief");
				}
			}
			/// <summary>
			/// Setting true does nothing and setting false throws, so the attribute stays present
			/// once Init has run.
			/// </summary>
			public bool IsValidShowNameInLearnerBrief
			{
				get
				{
					return  m_IsValidShowNameInLearnerBrief ;
				}
				set
				{
					// An attribute with a default cannot be removed, so only the value false is
					// refused.
					if(value==false) 
						throw new LtInvalidStateException("The Property ShowNameInLearnerBrief has a a default value, and is an attribute, because of this it can not be removed from the schema");
				}
			}

			[AttributeInfoPrimitive("ShowAgeInLearnerBrief", "", "IsValidShowAgeInLearnerBrief", Conversions.ConversionType.CONVERT_BOOLEAN, null, WhitespaceUtils.WhitespaceRule.WS_COLLAPSE, "true", "" , "-1", "-1", "" , "", "", "", "-1"	)]
			public  bool ShowAgeInLearnerBrief
			{ 
				get
				{
					if(m_IsValidShowAgeInLearnerBrief== false) 
						throw new LtInvalidStateException("The Property ShowAgeInLearnerBrief is not valid. Set ShowAgeInLearnerBriefValid = true");
					return m_ShowAgeInLearnerBrief;					
				}			
				set
				{
					// Index 1 is the second attribute in the list, ShowAgeInLearnerBrief.
					CheckAttributeRestriction(1, value);
					m_IsValidShowAgeInLearnerBrief = true;
					m_ShowAgeInLearnerBrief= value;
					NotifyPropertyChanged("ShowAgeInLearnerBrief");
				}
			}
			public bool IsValidShowAgeInLearnerBrief
			{
				get
				{
					return  m_IsValidShowAgeInLearnerBrief ;
				}
				set
				{
					if(value==false) 
						throw new LtInvalidStateException("The Property ShowAgeInLearnerBrief has a a default value, and is an attribute, because of this it can not be removed from the schema");
				}
			}

			[AttributeInfoPrimitive("ShowWeightInLearnerBrief", "", "IsValidShowWeightInLearnerBrief", Conversions.ConversionType.CONVERT_BOOLEAN, null, WhitespaceUtils.WhitespaceRule.WS_COLLAPSE, "true", "" , "-1", "-1", "" , "", "", "", "-1"	)]
			public  bool ShowWeightInLearnerBrief
			{ 
				get
				{
					if(m_IsValidShowWeightInLearnerBrief== false) 
						throw new LtInvalidStateException("The Property ShowWeightInLearnerBrief is not valid. Set ShowWeightInLearnerBriefValid = true");
					return m_ShowWeightInLearnerBrief;					
				}			
				set
				{
					// Restriction index 2 matches the third attribute in declaration order.
					CheckAttributeRestriction(2, value);
					m_IsValidShowWeightInLearnerBrief = true;
					m_ShowWeightInLearnerBrief= value;
					NotifyPropertyChanged("ShowWeightInLearnerBrief");
				}
			}
			public bool IsValidShowWeightInLearnerBrief
			{
				get
				{
					return  m_IsValidShowWeightInLearnerBrief ;
				}
				set
				{
					if(value==false) 
						throw new LtInvalidStateException("The Property ShowWeightInLearnerBrief has a a default value, and is an attribute, because of this it can not be removed from the schema");
				}
			}

			[AttributeInfoPrimitive("ShowHeightInLearnerBrief", "", "IsValidShowHeightInLearnerBrief", Conversions.ConversionType.CONVERT_BOOLEAN, null, WhitespaceUtils.WhitespaceRule.WS_COLLAPSE, "true", "" , "-1", "-1", "" , "", "", "", "-1"	)]
			public  bool ShowHeightInLearnerBrief
			{ 
				get
				{
					if(m_IsValidShowHeightInLearnerBrief== false) 
						throw new LtInvalidStateException("The Property ShowHeightInLearnerBrief is not valid. Set ShowHeightInLearnerBriefValid = true");
					return m_ShowHeightInLearnerBrief;					
				}			
				set
				{
					// Restriction index 3 belongs to the fourth attribute.
					CheckAttributeRestriction(3, value);
					m_IsValidShowHeightInLearnerBrief = true;
					m_ShowHeightInLearnerBrief= value;
					NotifyPropertyChanged("ShowHeightInLearnerBrief");
				}
			}
			public bool IsValidShowHeightInLearnerBrief
			{
				get
				{
					return  m_IsValidShowHeightInLearnerBrief ;
				}
				set
				{
					if(value==false) 
						throw new LtInvalidStateException("The Property ShowHeightInLearnerBrief has a a default value, and is an attribute, because of this it can not be removed from the schema");
				}
			}

			[AttributeInfoPrimitive("ShowSexInLearnerBrief", "", "IsValidShowSexInLearnerBrief", Conversions.ConversionType.CONVERT_BOOLEAN, null, WhitespaceUtils.WhitespaceRule.WS_COLLAPSE, "true", "" , "-1", "-1", "" , "", "", "", "-1"	)]
			public  bool ShowSexInLearnerBrief
			{ 
				get
				{
					if(m_IsValidShowSexInLearnerBrief== false) 
						throw new LtInvalidStateException("The Property ShowSexInLearnerBrief is not valid. Set ShowSexInLearnerBriefValid = true");
					return m_ShowSexInLearnerBrief;					
				}			
				set
				{
					// Index 4 is the fifth attribute in the list.
					CheckAttributeRestriction(4, value);
					m_IsValidShowSexInLearnerBrief = true;
					m_ShowSexInLearnerBrief= value;
					NotifyPropertyChanged("ShowSexInLearnerBrief");
				}
			}
			public bool IsValidShowSexInLearnerBrief
			{
				get
				{
					return  m_IsValidShowSexInLearnerBrief ;
				}
				set
				{
					if(value==false) 
						throw new LtInvalidStateException("The Property ShowSexInLearnerBrief has a a default value, and is an attribute, because of this it can not be removed from the schema");
				}
			}

			[AttributeInfoPrimitive("ShowPictureInLearnerBrief", "", "IsValidShowPictureInLearnerBrief", Conversions.ConversionType.CONVERT_BOOLEAN, null, WhitespaceUtils.WhitespaceRule.WS_COLLAPSE, "true", "" , "-1", "-1", "" , "", "", "", "-1"	)]
			public  bool ShowPictureInLearnerBrief
			{ 
				get
				{
					if(m_IsValidShowPictureInLearnerBrief== false) 
						throw new LtInvalidStateException("The Property ShowPictureInLearnerBrief is not valid. Set ShowPictureInLearnerBriefValid = true");
					return m_ShowPictureInLearnerBrief;					
				}			
				set
				{
					// Index 5 is the last of the six attributes.
					CheckAttributeRestriction(5, value);
					m_IsValidShowPictureInLearnerBrief = true;
					m_ShowPictureInLearnerBrief= value;
					NotifyPropertyChanged("ShowPictureInLearnerBrief");
				}
			}
			public bool IsValidShowPictureInLearnerBrief
			{
				get
				{
					return  m_IsValidShowPictureInLearnerBrief ;
				}
				set
				{
					if(value==false) 
						throw new LtInvalidStateException("The Property ShowPictureInLearnerBrief has a a default value, and is an attribute, because of this it can not be removed from the schema");
				}
			}

			/// <summary>
			/// Element restriction indices count positions in the sequence: Name 0, Age 1, AgeUnit
			/// 2, Weight 3, WeightUnit 4, Height 5, HeightUnit 6, Sex 7, PictureFile 8,
			/// LearnerBrief 9, ShowAtStart 10, AvailableAtSimulation 11.
			/// </summary>
			[ElementInfoSeqPrimMnd("Name", "", null, Conversions.ConversionType.CONVERT_STRING, null, WhitespaceUtils.WhitespaceRule.WS_PRESERVE, "", "-1", "-1", "", "", "", "", "-1")]
			public  string Name
			{ 
				get
				{
					return m_Name; 
				}				
				set
				{
					// Whitespace is handled before the restriction check, so the check sees the
					// value that will be stored.
					value = WhitespaceUtils.Preserve(value);

					CheckElementRestriction(0, value);
					m_Name = value; 

					NotifyPropertyChanged("Name");
				}
			}

			[ElementInfoSeqPrimMnd("Age", "", null, Conversions.ConversionType.CONVERT_INT, null, WhitespaceUtils.WhitespaceRule.WS_COLLAPSE, "", "-1", "-1", "", "", "", "", "-1")]
			public  int Age
			{ 
				get
				{
					return m_Age; 
				}				
				set
				{
					// Age is at position 1; the check runs before assignment, so a rejected value
					// leaves m_Age unchanged.
					CheckElementRestriction(1, value);
					m_Age = value; 

					NotifyPropertyChanged("Age");
				}
			}

			/// <summary>
			/// Enum elements are converted through the named FromString and ToString methods on
			/// Enumerations.
			/// </summary>
			[ElementInfoSeqEnumMnd("AgeUnit", "", null, typeof(Zalrevel.ScenarioFileLib.Enumerations), 
						"AgeUnitEnumFromString", "AgeUnitEnumToString")]
			public  Enumerations.AgeUnitEnum AgeUnit
			{ 
				get
				{
					return m_AgeUnit; 
				}				
				set
				{
					// Enum setters call no restriction check; index 2 in the sequence is simply
					// not used here.
					m_AgeUnit = value; 

					NotifyPropertyChanged("AgeUnit");
				}
			}

			[ElementInfoSeqPrimMnd("Weight", "", null, Conversions.ConversionType.CONVERT_DOUBLE, null, WhitespaceUtils.WhitespaceRule.WS_COLLAPSE, "", "-1", "-1", "", "", "", "", "-1")]
			public  double Weight
			{ 
				get
				{
					return m_Weight; 
				}				
				set
				{
					// Weight is at position 3; positions 2 and 4 are the enum unit elements, which
					// call no check.
					CheckElementRestriction(3, value);
					m_Weight = value; 

					NotifyPropertyChanged("Weight");
				}
			}

			[ElementInfoSeqEnumMnd("WeightUnit", "", null, typeof(Zalrevel.ScenarioFileLib.Enumerations), 
						"WeightUnitEnumFromString", "WeightUnitEnumToString")]
			public  Enumerations.WeightUnitEnum WeightUnit
			{ 
				get
				{
					return m_WeightUnit; 
				}				
				set
				{
					// Like the other enum setters, this stores the value and notifies without a
					// restriction call.
					m_WeightUnit = value; 

					NotifyPropertyChanged("WeightUnit");
				}
			}

			[ElementInfoSeqPrimMnd("Height", "", null, Conversions.ConversionType.CONVERT_DOUBLE, null, WhitespaceUtils.WhitespaceRule.WS_COLLAPSE, "", "-1", "-1", "", "", "", "", "-1")]
			public  double Height
			{ 
				get
				{
					return m_Height; 
				}				
				set
				{
					// Height is at position 5, right after WeightUnit at position 4.
					CheckElementRestriction(5, value);
					m_Height = value; 

					NotifyPropertyChanged("Height");
				}
			}

			[ElementInfoSeqEnumMnd("HeightUnit", "", null, typeof(Zalrevel.ScenarioFileLib.Enumerations), 
						"HeightUnitEnumFromString", "HeightUnitEnumToString")]
			public  Enumerations.HeightUnitEnum HeightUnit
			{ 
				get
				{
					return m_HeightUnit; 
				}				
				set
				{
					m_HeightUnit = value; 

					NotifyPropertyChanged("HeightUnit");
				}
			}

			[ElementInfoSeqEnumMnd("Sex", "", null, typeof(Zalrevel.ScenarioFileLib.Enumerations), 
						"SexEnumFromString", "SexEnumToString")]
			public  Enumerations.SexEnum Sex
			{ 
				get
				{
					return m_Sex; 
				}				
				set
				{
					// Sex occupies position 7, so PictureFile follows at 8.
					m_Sex = value; 

					NotifyPropertyChanged("Sex");
				}
			}

			[ElementInfoSeqPrimOpt("PictureFile", "", "IsValidPictureFile" , null, Conversions.ConversionType.CONVERT_STRING, null, WhitespaceUtils.WhitespaceRule.WS_PRESERVE, "", "-1", "-1", "", "", "", "", "-1")]
		public  string PictureFile
		{ 
			get
			{
				if(m_IsValidPictureFile== false) 
				    throw new LtInvalidStateException("The Property PictureFile is not valid. Set PictureFileValid = true");
				return m_PictureFile;					
			}						
			set
			{
				// Unlike Name, the restriction check runs before whitespace handling, so it sees
				// the raw value.
				CheckElementRestriction(8, value);
				value = WhitespaceUtils.Preserve(value); 

				// The validity flag is set before the value is stored, so any successful
				// assignment, even "", makes the element present.
				m_IsValidPictureFile = true;
				m_PictureFile = value;

				NotifyPropertyChanged("PictureFile");
			}
		}
		public bool IsValidPictureFile
		{
			get
			{
				return m_IsValidPictureFile;
			}
			set
			{
				// Only a real change acts. The setter call resets the value to "" and, as a side
				// effect, forces the flag true and raises a notification. The flag is then written
				// last so the requested value wins. Example: setting false on a present picture
				// leaves "" stored and marks the element absent.
				if(value!=m_IsValidPictureFile)
				{
					PictureFile= "";
					m_IsValidPictureFile= value;
				}
			}
		}
			/// <summary>
			/// LearnerBrief is a nested class element at position 9 and is optional; it has no
			/// IsValid property.
			/// </summary>
			[ElementInfoSeqClsOpt("LearnerBrief", "", XmlObjectBase.XmlElementType.XMLELEMENTTYPE_NONE, typeof(TranslatableStringType) )]
			public  TranslatableStringType LearnerBrief
			{
				get
				{
					return m_LearnerBrief; 

				}
				set
				{
					// Assigning null removes the element; the notification below still fires in
					// both branches.
					if(value==null) 	m_LearnerBrief = null; 
					else
					{
						// Renames the given object's element to "LearnerBrief" so it is written
						// under this tag whatever name it had; the object itself is stored, not a
						// copy.
						SetElementName(value, "LearnerBrief");
						m_LearnerBrief=(TranslatableStringType)value;
						
					}
					NotifyPropertyChanged("LearnerBrief");
				}


			}

			[ElementInfoSeqPrimOpt("ShowAtStart", "", "IsValidShowAtStart" , null, Conversions.ConversionType.CONVERT_BOOLEAN, null, WhitespaceUtils.WhitespaceRule.WS_COLLAPSE, "", "-1", "-1", "", "", "", "", "-1")]
		public  bool ShowAtStart
		{ 
			get
			{
				if(m_IsValidShowAtStart== false) 
				    throw new LtInvalidStateException("The Property ShowAtStart is not valid. Set ShowAtStartValid = true");
				return m_ShowAtStart;					
			}						
			set
			{
				// ShowAtStart sits at position 10, after LearnerBrief at 9.
				CheckElementRestriction(10, value);

				m_IsValidShowAtStart = true;
				m_ShowAtStart = value;

				NotifyPropertyChanged("ShowAtStart");
			}
		}
		public bool IsValidShowAtStart
		{
			get
			{
				return m_IsValidShowAtStart;
			}
			set
			{
				if(value!=m_IsValidShowAtStart)
				{
					// The setter call forces the flag true, so the assignment after it is what
					// leaves it false when the element is being removed; the value is reset to
					// false either way.
					ShowAtStart= false;
					m_IsValidShowAtStart= value;
				}
			}
		}
			[ElementInfoSeqPrimOpt("AvailableAtSimulation", "", "IsValidAvailableAtSimulation" , null, Conversions.ConversionType.CONVERT_BOOLEAN, null, WhitespaceUtils.WhitespaceRule.WS_COLLAPSE, "", "-1", "-1", "", "", "", "", "-1")]
		public  bool AvailableAtSimulation
		{ 
			get
			{
				if(m_IsValidAvailableAtSimulation== false) 
				    throw new LtInvalidStateException("The Property AvailableAtSimulation is not valid. Set AvailableAtSimulationValid = true");
				return m_AvailableAtSimulation;					
			}						
			set
			{
				// AvailableAtSimulation is the last element in the sequence, position 11.
				CheckElementRestriction(11, value);

				m_IsValidAvailableAtSimulation = true;
				m_AvailableAtSimulation = value;

				NotifyPropertyChanged("AvailableAtSimulation");
			}
		}
		public bool IsValidAvailableAtSimulation
		{
			get
			{
				return m_IsValidAvailableAtSimulation;
			}
			set
			{
				// Same order as the other optional flags: reset through the setter first, then
				// write the requested flag so it is not left true.
				if(value!=m_IsValidAvailableAtSimulation)
				{
					AvailableAtSimulation= false;
					m_IsValidAvailableAtSimulation= value;
				}
			}
		}

			/// <summary>
			/// Must return the same namespace as TargetNamespace and the class attribute.
			/// </summary>
			public override string Namespace{get{return "http://www.zalrevel.com/Scenario";}}
				
		/// <summary>
		/// This class is its own base object, so the instance is returned unchanged.
		/// </summary>
		public override XmlObjectBase GetBase()
		{
			return this;
		}
	}
}
