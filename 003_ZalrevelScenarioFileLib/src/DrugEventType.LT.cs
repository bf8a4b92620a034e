/*
 * Holds one drug event element of the scenario XML: an Id string, four optional attributes (Alias,
 * Lang, Description, Key) each paired with a validity flag, two booleans with defaults that always
 * count as present, four optional child objects and a collection of DrugAdminType children. The
 * class is also typed as IEventType and IViewItemType. Each constructor stores the element name
 * and then calls Init to set the starting state. Attribute setters run CheckAttributeRestriction
 * before storing and then raise NotifyPropertyChanged. Clone deep-copies the child objects and
 * every DrugAdmin entry, so the copy can be changed without touching the source.
 */
#pragma warning disable 0219
#pragma warning disable 1591

namespace Zalrevel.ScenarioFileLib
{
	/// <summary>
	/// The attribute gives the runtime library the element name and namespace it uses when it reads
	/// and writes this type.
	/// </summary>
	[LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.xegNone, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.xetElement, "DrugEventType", "http://www.zalrevel.com/Scenario", true, true, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ctNone, null, false)]
	public class DrugEventType	: Zalrevel.ScenarioFile.XmlCommonBase, IEventType, IViewItemType
	{
		public DrugEventType()
		{
			_elementName = "DrugEventType";

			Init();
		}

		/// <summary>
		/// Lets a parent store this event under another element name; Clone passes the source's
		/// name so the copy keeps it.
		/// </summary>
		public DrugEventType(string elementName)
		{
			_elementName = elementName;

			Init();
		}

		/// <summary>
		/// Strings start empty and Key at 0, the four optional attributes are not valid, the child
		/// objects are null, and the two booleans start false and valid; reading Alias, Lang,
		/// Description or Key before a set therefore throws.
		/// </summary>
		protected override void Init()
		{
			Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
		
			m_Id = "";
			m_Alias = "";
		
			m_IsValidAlias = false;
			m_Lang = "";
		
			m_IsValidLang = false;
			m_Description = "";
		
			m_IsValidDescription = false;
		
			m_Key = 0;
		
			m_IsValidKey = false;
		
			m_Keywords = null;
		
			m_Roles = null;
		
			m_InstructorProperties = null;
		
			m_LogMessage = null;
		
			m_ShowAsSimple = LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.wsrPreserve);
		
			m_IsValidShowAsSimple = true;
		
			m_AllowReportWithoutValue = LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.wsrPreserve);
		
			m_IsValidAllowReportWithoutValue = true;
		
			// DrugAdminCol has no setter, so this collection created in Init stays the one
			// instance for the object's life, and callers add to it rather than replace it.
			m_DrugAdminCol = new Zalrevel.ScenarioFile.XmlObjectCollection<Zalrevel.ScenarioFileLib.DrugAdminType>("DrugAdmin", "", 0, -1, false);
		}
		
		/// <summary>
		/// Scalars and strings are copied as they are, validity flags included; each child object
		/// is set to null first and cloned only if the source has one, so the copy shares no child
		/// object with the source.
		/// </summary>
		public override object Clone()
		{
			Zalrevel.ScenarioFileLib.DrugEventType copy = new Zalrevel.ScenarioFileLib.DrugEventType(_elementName);
		
			copy.m_Id = m_Id;
			copy.m_Alias = m_Alias;
			copy.m_IsValidAlias = m_IsValidAlias;
			copy.m_Lang = m_Lang;
			copy.m_IsValidLang = m_IsValidLang;
			copy.m_Description = m_Description;
			copy.m_IsValidDescription = m_IsValidDescription;
			copy.m_Key = m_Key;
			copy.m_IsValidKey = m_IsValidKey;
			copy.m_Keywords = null;
		
			if (m_Keywords != null)
				copy.m_Keywords = (Zalrevel.ScenarioFileLib.KeywordsType) this.m_Keywords.Clone();
			copy.m_Roles = null;
		
			if (m_Roles != null)
				copy.m_Roles = (Zalrevel.ScenarioFileLib.RolesType) this.m_Roles.Clone();
			copy.m_InstructorProperties = null;
		
			if (m_InstructorProperties != null)
				copy.m_InstructorProperties = (Zalrevel.ScenarioFileLib.InstructorPropertiesType) this.m_InstructorProperties.Clone();
			copy.m_LogMessage = null;
		
			if (m_LogMessage != null)
				copy.m_LogMessage = (Zalrevel.ScenarioFileLib.TranslatableStringType) this.m_LogMessage.Clone();
			copy.m_ShowAsSimple = m_ShowAsSimple;
			copy.m_IsValidShowAsSimple = m_IsValidShowAsSimple;
			copy.m_AllowReportWithoutValue = m_AllowReportWithoutValue;
			copy.m_IsValidAllowReportWithoutValue = m_IsValidAllowReportWithoutValue;
		
			// Entries are cloned one by one into the empty collection the copy's own Init created,
			// in the source's order; an empty source collection leaves the copy's collection
			// empty.
			foreach(Zalrevel.ScenarioFileLib.DrugAdminType temp in m_DrugAdminCol)
				copy.m_DrugAdminCol.Add((Zalrevel.ScenarioFileLib.DrugAdminType) temp.Clone());
		
			return copy;
		}

		protected override string TargetNamespace
		{
			get
			{
				return "http://www.zalrevel.com/Scenario";
			}
		}

		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Id", "http://www.zalrevel.com/Scenario", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ctString, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.wsrCollapse, null, "", "-1", "-1", "", "", "", "", "-1")]
		public string Id 
		{
			get
			{
				// Id has no validity flag, so this returns "" until a value is set rather than
				// throwing.
				return m_Id;
			}
        	set
			{	
				// Unlike the other string setters here, Id applies the whitespace step before the
				// restriction check, so the check sees the processed value.
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
		        this.CheckAttributeRestriction(0, value);
            	m_Id = value;
				NotifyPropertyChanged("Id");
			}
		}


		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Alias", "", "IsValidAlias", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ctString, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.wsrCollapse, null, "", "-1", "-1", "", "", "", "", "-1")]
		public string Alias 
		{
			get
			{
				// Throws until Alias is assigned or IsValidAlias is set to true.
				if (!m_IsValidAlias)
				    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Alias is not valid. Set AliasValid = true");	
			
				return m_Alias;
			}
        	set
			{	
		        this.CheckAttributeRestriction(1, value);
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				m_IsValidAlias = true;
            	m_Alias = value;
				NotifyPropertyChanged("Alias");
			}
		}

		public bool IsValidAlias
		{
			get
			{
				return m_IsValidAlias;
			}
			set
			{
				// From true to false: the Alias setter stores "" and marks the flag true, then the
				// next line sets it false, so Alias throws again. From false to true: "" is
				// stored, so Alias reads as empty. Lang, Description and Key follow the same steps
				// below.
				if (value != m_IsValidAlias)
				{
					Alias = "";
					m_IsValidAlias = value;
				}
			}
		}

		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Lang", "", "IsValidLang", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ctString, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.wsrCollapse, null, "", "-1", "-1", "", "", "", "", "-1")]
		public string Lang 
		{
			get
			{
				// Throws until Lang is assigned or IsValidLang is set to true.
				if (!m_IsValidLang)
				    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Lang is not valid. Set LangValid = true");	
			
				return m_Lang;
			}
        	set
			{	
		        this.CheckAttributeRestriction(2, value);
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				m_IsValidLang = true;
            	m_Lang = value;
				NotifyPropertyChanged("Lang");
			}
		}

		public bool IsValidLang
		{
			get
			{
				return m_IsValidLang;
			}
			set
			{
				if (value != m_IsValidLang)
				{
					Lang = "";
					m_IsValidLang = value;
				}
			}
		}

		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Description", "", "IsValidDescription", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ctString, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.wsrCollapse, null, "", "-1", "-1", "", "", "", "", "-1")]
		public string Description 
		{
			get
			{
				// Throws until Description is assigned or IsValidDescription is set to true.
				if (!m_IsValidDescription)
				    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");	
			
				return m_Description;
			}
        	set
			{	
		        this.CheckAttributeRestriction(3, value);
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				m_IsValidDescription = true;
            	m_Description = value;
				NotifyPropertyChanged("Description");
			}
		}

		public bool IsValidDescription
		{
			get
			{
				return m_IsValidDescription;
			}
			set
			{
				if (value != m_IsValidDescription)
				{
					Description = "";
					m_IsValidDescription = value;
				}
			}
		}

		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Key", "", "IsValidKey", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ctULong, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.wsrPreserve, null, "", "-1", "-1", "", "", "", "", "-1")]
		public uint Key 
		{
			get
			{
				// Throws until Key is assigned or IsValidKey is set to true; 0 from Init is not a
				// readable value.
				if (!m_IsValidKey)
				    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Key is not valid. Set KeyValid = true");	
			
				return m_Key;
			}
        	set
			{	
		        this.CheckAttributeRestriction(4, value);
				m_IsValidKey = true;
            	m_Key = value;
				NotifyPropertyChanged("Key");
			}
		}

		public bool IsValidKey
		{
			get
			{
				return m_IsValidKey;
			}
			set
			{
				if (value != m_IsValidKey)
				{
					// Assigning 0 goes through the Key setter, so CheckAttributeRestriction(4, 0)
					// runs and a change notice for Key is raised before the flag takes the
					// requested value.
					Key = 0;
					m_IsValidKey = value;
				}
			}
		}

		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("Keywords", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.xetElement, typeof(Zalrevel.ScenarioFileLib.KeywordsType))]
		public Zalrevel.ScenarioFileLib.KeywordsType Keywords
		{
			get
			{	
				return m_Keywords;
			}
			set
			{
				// Null clears the child, so it is left out; a non-null object is first passed to
				// SetElementName with "Keywords" and then stored. A change notice is raised in
				// both cases, and Roles, InstructorProperties and LogMessage follow the same
				// steps.
				if (value == null)
				{
					m_Keywords = null;
				}
				else
				{
					SetElementName(value, "Keywords");
				
					m_Keywords = value;
				}
				NotifyPropertyChanged("Keywords");
			}
		}


		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("Roles", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.xetElement, typeof(Zalrevel.ScenarioFileLib.RolesType))]
		public Zalrevel.ScenarioFileLib.RolesType Roles
		{
			get
			{	
				return m_Roles;
			}
			set
			{
				if (value == null)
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


		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("InstructorProperties", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.xetElement, typeof(Zalrevel.ScenarioFileLib.InstructorPropertiesType))]
		public Zalrevel.ScenarioFileLib.InstructorPropertiesType InstructorProperties
		{
			get
			{	
				return m_InstructorProperties;
			}
			set
			{
				if (value == null)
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


		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("LogMessage", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.xetElement, typeof(Zalrevel.ScenarioFileLib.TranslatableStringType))]
		public Zalrevel.ScenarioFileLib.TranslatableStringType LogMessage
		{
			get
			{	
				return m_LogMessage;
			}
			set
			{
				if (value == null)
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


		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("ShowAsSimple", "", "IsValidShowAsSimple", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ctBoolean, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.wsrPreserve, "false", "", "-1", "-1", "", "", "", "", "-1")]
		public bool ShowAsSimple 
		{
			get
			{
				// Cannot throw after Init, because the flag starts true and its setter rejects
				// false.
				if (!m_IsValidShowAsSimple)
				    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property ShowAsSimple is not valid. Set ShowAsSimpleValid = true");	
			
				return m_ShowAsSimple;
			}
        	set
			{	
		        // The index 5 here and 6 below continue the attribute order that starts with Id at
		        // 0.
		        this.CheckAttributeRestriction(5, value);
				m_IsValidShowAsSimple = true;
            	m_ShowAsSimple = value;
				NotifyPropertyChanged("ShowAsSimple");
			}
		}
		
		/// <summary>
		/// You cannot set this flag to false because the element has a default value. Default values can only be used on elements that are required.
		/// </summary>
		public bool IsValidShowAsSimple
		{
			get
			{
				return m_IsValidShowAsSimple;
			}
			set
			{
				// Only false is acted on, by throwing; assigning true leaves the state as it is.
				if (!value)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property ShowAsSimple has a a default value, and is an attribute, because of this it can not be removed from the schema");
			}
		}

		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("AllowReportWithoutValue", "", "IsValidAllowReportWithoutValue", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ctBoolean, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.wsrPreserve, "false", "", "-1", "-1", "", "", "", "", "-1")]
		public bool AllowReportWithoutValue 
		{
			get
			{
				// Cannot throw after Init, for the same reason as ShowAsSimple: the flag starts
				// true and its setter never clears it.
				if (!m_IsValidAllowReportWithoutValue)
				    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property AllowReportWithoutValue is not valid. Set AllowReportWithoutValueValid = true");	
			
				return m_AllowReportWithoutValue;
			}
        	set
			{	
		        this.CheckAttributeRestriction(6, value);
				m_IsValidAllowReportWithoutValue = true;
            	m_AllowReportWithoutValue = value;
				NotifyPropertyChanged("AllowReportWithoutValue");
			}
		}
		
		/// <summary>
		/// You cannot set this flag to false because the element has a default value. Default values can only be used on elements that are required.
		/// </summary>
		public bool IsValidAllowReportWithoutValue
		{
			get
			{
				return m_IsValidAllowReportWithoutValue;
			}
			set
			{
				// Only false is acted on, by throwing; assigning true changes nothing.
				if (!value)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property AllowReportWithoutValue has a a default value, and is an attribute, because of this it can not be removed from the schema");
			}
		}

		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsColAttribute("DrugAdmin", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.xetElement)]		
		public Zalrevel.ScenarioFile.XmlObjectCollection<Zalrevel.ScenarioFileLib.DrugAdminType> DrugAdminCol
		{
			// Returns the live collection, not a copy, so adds and removes by callers change this
			// event directly; Clone gives an independent set of entries.
			get
			{	
				return m_DrugAdminCol;
			}
		}


		
		/// <summary>
		/// Each m_IsValid flag sits beside the value it guards; child fields may be null, while
		/// m_DrugAdminCol is set once in Init.
		/// </summary>
		protected string m_Id;
		
		protected bool m_IsValidAlias;
		
		protected string m_Alias;
		
		protected bool m_IsValidLang;
		
		protected string m_Lang;
		
		protected bool m_IsValidDescription;
		
		protected string m_Description;
		
		protected bool m_IsValidKey;
		
		protected uint m_Key;
		
		protected Zalrevel.ScenarioFileLib.KeywordsType m_Keywords;
		
		protected Zalrevel.ScenarioFileLib.RolesType m_Roles;
		
		protected Zalrevel.ScenarioFileLib.InstructorPropertiesType m_InstructorProperties;
		
		protected Zalrevel.ScenarioFileLib.TranslatableStringType m_LogMessage;
		
		protected bool m_IsValidShowAsSimple;
		
		protected bool m_ShowAsSimple;
		
		protected bool m_IsValidAllowReportWithoutValue;
		
		protected bool m_AllowReportWithoutValue;
		
		protected Zalrevel.ScenarioFile.XmlObjectCollection<Zalrevel.ScenarioFileLib.DrugAdminType> m_DrugAdminCol;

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
