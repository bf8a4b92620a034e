/*
 * Holds one enum-valued event definition in the scenario namespace. It carries scalar attributes
 * (Id, Alias, Lang, Description, Key, FilterTag, Unit, AllowReportWithoutValue, AllowMultiple),
 * optional child elements (Keywords, Roles, InstructorProperties, LogMessage, UnsetEvent) and a
 * collection of EnumValueType entries. Both constructors set the element name and then call Init,
 * so every instance starts from the same defaults before any property is touched. Each optional
 * scalar pairs a value field with an m_IsValid flag: setters store the value, mark it valid and
 * raise NotifyPropertyChanged, while getters throw LtInvalidStateException when the flag is false.
 * Clone rebuilds this state field by field, deep-copying child objects and collection entries.
 */
using Zalrevel.ScenarioFile;

namespace Zalrevel.ScenarioFileLib {
	/// <summary>
	/// 
	/// The XmlObject has been declared to implement the following Extensions:
	/// 
	/// 	Ext.IValueEventType
	/// </summary>	
	[LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.NotOne, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Sequence, "EnumEventType", "http://www.zalrevel.com/Scenario", true, true, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.None, null, false)]
	public class EnumEventType : Zalrevel.ScenarioFile.XmlCommonBase, IValueEventType, IEventType, IViewItemType, LiquidTechnologies.Runtime.Net40.XmlObjectInterface, System.ICloneable {
      
		/// <summary>
		/// Id has no validity flag, so it is always readable and starts as the empty string.
		/// </summary>
		protected string m_Id;
		/// <summary>
		/// Each m_IsValid flag below gates its paired value field: while the flag is false, the
		/// public getter throws instead of returning the field.
		/// </summary>
		protected bool m_IsValidAlias;
		protected string m_Alias;
		protected bool m_IsValidLang;
		protected string m_Lang;
		protected bool m_IsValidDescription;
		protected string m_Description;
		protected bool m_IsValidKey;
		protected uint m_Key;
		/// <summary>
		/// A child element field uses null to mean the element is absent; these fields have no
		/// separate validity flag.
		/// </summary>
		protected KeywordsType m_Keywords;
		protected RolesType m_Roles;
		protected InstructorPropertiesType m_InstructorProperties;
		protected TranslatableStringType m_LogMessage;
		protected bool m_IsValidFilterTag;
		protected string m_FilterTag;
		/// <summary>
		/// m_IsValidAllowReportWithoutValue and m_IsValidAllowMultiple start true and can never be
		/// set false, because both attributes declare a default.
		/// </summary>
		protected bool m_IsValidAllowReportWithoutValue;
		protected bool m_AllowReportWithoutValue;
		protected bool m_IsValidUnit;
		protected string m_Unit;
		protected UnsetEventType m_UnsetEvent;
		protected bool m_IsValidAllowMultiple;
		protected bool m_AllowMultiple;
		/// <summary>
		/// Assigned once in Init and exposed only through a getter, so callers can change the
		/// entries but never replace the collection.
		/// </summary>
		protected Zalrevel.ScenarioFile.XmlObjectCollection<EnumValueType>	m_EnumValueCol;
        
		public EnumEventType() {
			_elementName = "EnumEventType";
			Init();
		}
		public EnumEventType(string elementName) {
			_elementName = elementName;
			Init();
		}        

		/// <summary>
		/// Init holds all defaults: both constructors call it, and Clone relies on it through the
		/// constructor so that the clone's collection exists before entries are copied in. Optional
		/// strings and Key reset with their flags false. Reading Alias, Lang, Description, Key,
		/// FilterTag or Unit on a fresh object therefore throws until a value is set.
		/// </summary>
		protected override void Init() {
			// Sets the shared static Registration.iRegistrationIndicator to 0 on every
			// construction, including each clone.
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
			m_FilterTag = "";
			m_IsValidFilterTag = false;
			// Parsed from the text "false", the same default the AllowReportWithoutValue attribute
			// declares, and marked valid at once, so a new object reads false rather than
			// throwing.
			m_AllowReportWithoutValue = LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse);
			m_IsValidAllowReportWithoutValue = true;
			m_Unit = "";
			m_IsValidUnit = false;
			m_UnsetEvent = null;
			// Same pattern as AllowReportWithoutValue: defaults to false and is always valid.
			m_AllowMultiple = LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse);
			m_IsValidAllowMultiple = true;
			// Entries are written under the element name "EnumValue" with an empty namespace
			// string.
			m_EnumValueCol = new Zalrevel.ScenarioFile.XmlObjectCollection<EnumValueType>("EnumValue", "", 1, -1, false);
		}
        
		/// <summary>
		/// The clone is built through the constructor with the same element name, so Init runs
		/// first and every field is then overwritten. Strings and value types are assigned
		/// directly, while each child element and each EnumValue entry is copied with its own
		/// Clone. Editing the clone's Keywords or one of its EnumValueCol entries therefore leaves
		/// the source unchanged.
		/// </summary>
		public override object Clone() {
			EnumEventType clone = new EnumEventType(_elementName);
			clone.m_Id = m_Id;
			clone.m_Alias = m_Alias;
			clone.m_IsValidAlias = m_IsValidAlias;
			clone.m_Lang = m_Lang;
			clone.m_IsValidLang = m_IsValidLang;
			clone.m_Description = m_Description;
			clone.m_IsValidDescription = m_IsValidDescription;
			clone.m_Key = m_Key;
			clone.m_IsValidKey = m_IsValidKey;
			// Null is assigned first so that an absent child stays absent in the clone; only a
			// present child is cloned and cast back to its type.
			clone.m_Keywords = null;
			if (m_Keywords != null) clone.m_Keywords = (KeywordsType) m_Keywords.Clone();
			clone.m_Roles = null;
			if (m_Roles != null) clone.m_Roles = (RolesType) m_Roles.Clone();
			clone.m_InstructorProperties = null;
			if (m_InstructorProperties != null) clone.m_InstructorProperties = (InstructorPropertiesType) m_InstructorProperties.Clone();
			clone.m_LogMessage = null;
			if (m_LogMessage != null) clone.m_LogMessage = (TranslatableStringType) m_LogMessage.Clone();
			clone.m_FilterTag = m_FilterTag;
			clone.m_IsValidFilterTag = m_IsValidFilterTag;
			clone.m_AllowReportWithoutValue = m_AllowReportWithoutValue;
			clone.m_IsValidAllowReportWithoutValue = m_IsValidAllowReportWithoutValue;
			clone.m_Unit = m_Unit;
			clone.m_IsValidUnit = m_IsValidUnit;
			clone.m_UnsetEvent = null;
			if (m_UnsetEvent != null) clone.m_UnsetEvent = (UnsetEventType) m_UnsetEvent.Clone();
			clone.m_AllowMultiple = m_AllowMultiple;
			clone.m_IsValidAllowMultiple = m_IsValidAllowMultiple;
			// Entries are appended in source order into the empty collection that Init created for
			// the clone.
			foreach(EnumValueType val in m_EnumValueCol) clone.m_EnumValueCol.Add((EnumValueType) val.Clone());
			return clone;
		}
		protected override string TargetNamespace {
			get {
				return "http://www.zalrevel.com/Scenario";
			}
		}
		#region Attributes
		/// <summary>
		/// Whitespace handling runs before the restriction check (index 0), so the check sees the
		/// processed value; no validity flag is involved because Id has none.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Id", "http://www.zalrevel.com/Scenario", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
		public string Id { 
			get { return m_Id; }
			set { value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
						CheckAttributeRestriction(0, value);
				m_Id = value;
				NotifyPropertyChanged("Id");}
		}
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Alias", "", "IsValidAlias", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
		public string Alias { 
			get { if(!m_IsValidAlias) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Alias is not valid. Set AliasValid = true");
							return m_Alias;
			}
			set {
				// The restriction check (index 1) runs on the raw value before whitespace
				// handling; if it throws, the flag, the field and listeners are all left
				// untouched.
				CheckAttributeRestriction(1, value);
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				m_IsValidAlias = true;
				m_Alias = value;
				NotifyPropertyChanged("Alias");}
		}
		/// <summary>
		/// A change first assigns Alias = "", which itself marks the value valid and raises a
		/// notification, and then stores the requested flag. Example: true→false leaves m_Alias as
		/// "" and the flag false, discarding the old text; false→true yields a readable empty
		/// Alias. Assigning the current flag value does nothing.
		/// </summary>
		public bool IsValidAlias { 
			get { return m_IsValidAlias; }
			set { if (value != m_IsValidAlias) { Alias = ""; m_IsValidAlias = value; } }
		}
		/// <summary>
		/// Lang, Description, FilterTag and Unit repeat the Alias pattern with restriction indices
		/// 2, 3, 5 and 7.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Lang", "", "IsValidLang", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
		public string Lang { 
			get { if(!m_IsValidLang) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Lang is not valid. Set LangValid = true");
							return m_Lang;
			}
			set {
				CheckAttributeRestriction(2, value);
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				m_IsValidLang = true;
				m_Lang = value;
				NotifyPropertyChanged("Lang");}
		}
		public bool IsValidLang { 
			get { return m_IsValidLang; }
			set { if (value != m_IsValidLang) { Lang = ""; m_IsValidLang = value; } }
		}
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Description", "", "IsValidDescription", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
		public string Description { 
			get { if(!m_IsValidDescription) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
							return m_Description;
			}
			set {
				CheckAttributeRestriction(3, value);
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				m_IsValidDescription = true;
				m_Description = value;
				NotifyPropertyChanged("Description");}
		}
		public bool IsValidDescription { 
			get { return m_IsValidDescription; }
			set { if (value != m_IsValidDescription) { Description = ""; m_IsValidDescription = value; } }
		}
		/// <summary>
		/// Key has no whitespace step. Its IsValidKey toggle resets it through Key = 0 instead of
		/// an empty string, so clearing and then re-enabling Key reads 0.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Key", "", "IsValidKey", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.UInt32, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1")]
		public uint Key { 
			get { if(!m_IsValidKey) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Key is not valid. Set KeyValid = true");
							return m_Key;
			}
			set {
				CheckAttributeRestriction(4, value);
				m_IsValidKey = true;
				m_Key = value;
				NotifyPropertyChanged("Key");}
		}
		public bool IsValidKey { 
			get { return m_IsValidKey; }
			set { if (value != m_IsValidKey) { Key = 0; m_IsValidKey = value; } }
		}
		#endregion
		#region Elements

		/// <summary>
		/// Setting null clears the child. A non-null value is renamed to "Keywords" via
		/// SetElementName before it is stored, so an object built under another name is written
		/// here as Keywords. A notification is raised in both cases, and Roles,
		/// InstructorProperties, LogMessage and UnsetEvent behave the same way.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("Keywords", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Sequence, typeof(KeywordsType))]
		public KeywordsType Keywords {
			get { return m_Keywords; }
			set { if (value == null) { m_Keywords = null; } else {SetElementName(value, "Keywords"); m_Keywords = value;} NotifyPropertyChanged("Keywords"); }
		}
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("Roles", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Sequence, typeof(RolesType))]
		public RolesType Roles {
			get { return m_Roles; }
			set { if (value == null) { m_Roles = null; } else {SetElementName(value, "Roles"); m_Roles = value;} NotifyPropertyChanged("Roles"); }
		}
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("InstructorProperties", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Sequence, typeof(InstructorPropertiesType))]
		public InstructorPropertiesType InstructorProperties {
			get { return m_InstructorProperties; }
			set { if (value == null) { m_InstructorProperties = null; } else {SetElementName(value, "InstructorProperties"); m_InstructorProperties = value;} NotifyPropertyChanged("InstructorProperties"); }
		}
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("LogMessage", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Sequence, typeof(TranslatableStringType))]
		public TranslatableStringType LogMessage {
			get { return m_LogMessage; }
			set { if (value == null) { m_LogMessage = null; } else {SetElementName(value, "LogMessage"); m_LogMessage = value;} NotifyPropertyChanged("LogMessage"); }
		}
		/// <summary>
		/// FilterTag is an attribute even though it sits among the elements; its restriction index
		/// 5 follows Key's 4.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("FilterTag", "", "IsValidFilterTag", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
		public string FilterTag { 
			get { if(!m_IsValidFilterTag) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property FilterTag is not valid. Set FilterTagValid = true");
							return m_FilterTag;
			}
			set {
				CheckAttributeRestriction(5, value);
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				m_IsValidFilterTag = true;
				m_FilterTag = value;
				NotifyPropertyChanged("FilterTag");}
		}
		public bool IsValidFilterTag { 
			get { return m_IsValidFilterTag; }
			set { if (value != m_IsValidFilterTag) { FilterTag = ""; m_IsValidFilterTag = value; } }
		}
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("AllowReportWithoutValue", "", "IsValidAllowReportWithoutValue", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Boolean, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "false", "", "-1", "-1", "", "", "", "", "-1")]
		public bool AllowReportWithoutValue { 
			get { if(!m_IsValidAllowReportWithoutValue) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property AllowReportWithoutValue is not valid. Set AllowReportWithoutValueValid = true");
							return m_AllowReportWithoutValue;
			}
			set {
				CheckAttributeRestriction(6, value);
				m_IsValidAllowReportWithoutValue = true;
				m_AllowReportWithoutValue = value;
				NotifyPropertyChanged("AllowReportWithoutValue");}
		}
		/// <summary>
		/// Setting false throws because the attribute has a default. Setting true is accepted but
		/// changes nothing, since Init already set the flag true and nothing clears it.
		/// </summary>
		public bool IsValidAllowReportWithoutValue { 
			get { return m_IsValidAllowReportWithoutValue; }
			set { if (!value) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property AllowReportWithoutValue has a a default value, and is an attribute, because of this it can not be removed from the schema");}
		}
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Unit", "", "IsValidUnit", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
		public string Unit { 
			get { if(!m_IsValidUnit) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Unit is not valid. Set UnitValid = true");
							return m_Unit;
			}
			set {
				CheckAttributeRestriction(7, value);
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				m_IsValidUnit = true;
				m_Unit = value;
				NotifyPropertyChanged("Unit");}
		}
		public bool IsValidUnit { 
			get { return m_IsValidUnit; }
			set { if (value != m_IsValidUnit) { Unit = ""; m_IsValidUnit = value; } }
		}
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("UnsetEvent", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Sequence, typeof(UnsetEventType))]
		public UnsetEventType UnsetEvent {
			get { return m_UnsetEvent; }
			set { if (value == null) { m_UnsetEvent = null; } else {SetElementName(value, "UnsetEvent"); m_UnsetEvent = value;} NotifyPropertyChanged("UnsetEvent"); }
		}
		/// <summary>
		/// AllowMultiple works like AllowReportWithoutValue, with restriction index 8 and the same
		/// rule that its flag cannot be cleared.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("AllowMultiple", "", "IsValidAllowMultiple", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Boolean, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "false", "", "-1", "-1", "", "", "", "", "-1")]
		public bool AllowMultiple { 
			get { if(!m_IsValidAllowMultiple) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property AllowMultiple is not valid. Set AllowMultipleValid = true");
							return m_AllowMultiple;
			}
			set {
				CheckAttributeRestriction(8, value);
				m_IsValidAllowMultiple = true;
				m_AllowMultiple = value;
				NotifyPropertyChanged("AllowMultiple");}
		}
		public bool IsValidAllowMultiple { 
			get { return m_IsValidAllowMultiple; }
			set { if (!value) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property AllowMultiple has a a default value, and is an attribute, because of this it can not be removed from the schema");}
		}
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsColAttribute("EnumValue", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Sequence)]
		public Zalrevel.ScenarioFile.XmlObjectCollection<EnumValueType> EnumValueCol {
			get { return m_EnumValueCol; }
		}
		#endregion
		/// <summary>
		/// Namespace and TargetNamespace return the same scenario namespace string.
		/// </summary>
		public override string Namespace
		{get {return "http://www.zalrevel.com/Scenario";}}

		/// <summary>
		/// Returns the object itself as its XmlObjectBase.
		/// </summary>
		public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
		{return this;}
	}

}
