/*
 * Holds the descriptive header of a scenario: the attributes Version, EditorName, EditorVersion,
 * MinimumExecuterVersion and HasPatientDescription, then the child elements from ScenarioType
 * through Configurations, all bound to the scenario namespace by LiquidTechnologies runtime
 * attributes. Both constructors set the element name and then call Init, which puts every field
 * back to its default. Property setters check the value against its schema restriction, store it
 * and raise NotifyPropertyChanged. Optional primitive values carry an IsValid flag, and their
 * getters throw while it is false. Clone builds a fresh instance and deep-copies child objects, so
 * the copy can be edited on its own.
 */
using Zalrevel.ScenarioFile;

namespace Zalrevel.ScenarioFileLib {

[LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.Xsd, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Single, "ScenarioInfo", "http://www.zalrevel.com/Scenario", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Base, null, false)]
	public class ScenarioInfo : Zalrevel.ScenarioFile.XmlCommonBase
	{
		
		/// <summary>
		/// Each m_IsValidX flag belongs to the field declared just after it and records whether
		/// that optional value is present. Values with no flag (EditorVersion,
		/// MinimumExecuterVersion, the required strings and the class-typed children) have no
		/// separate presence marker: strings start as "" and child objects as null.
		/// </summary>
		protected					bool				m_IsValidVersion;
		protected					uint				m_Version;
		protected					bool				m_IsValidEditorName;
		protected					string				m_EditorName;
		protected					string				m_EditorVersion;
		protected					uint				m_MinimumExecuterVersion;
		protected					bool				m_IsValidHasPatientDescription;
		protected					bool				m_HasPatientDescription;
					
		/// <summary>
		/// Child element fields, declared in the same order as the element properties below; a null
		/// class-typed field means that optional element is absent.
		/// </summary>
		protected					string					m_ScenarioType;
		protected					TranslatableStringType	m_ShortDescription;
		protected					ZalrevelEquipmentType	m_ZalrevelEquipment;
		protected					EquipmentCheckListType	m_EquipmentCheckList;
		protected					LearningObjectivesType	m_LearningObjectives;
		protected					TranslatableStringType	m_ScenarioSetting;
		protected					TranslatableStringType	m_PreparationOfSimulator;
		protected					string					m_DefaultLanguage;
		/// <summary>
		/// AlternativeLanguage may repeat, so it is held as a collection of strings rather than one
		/// value; Init creates the instance, and it has no property setter.
		/// </summary>
		protected					XmlSimpleTypeCollection<string>	m_AlternativeLanguageCol;
		protected					RolesType				m_UsedRoles;
		protected					string					m_TargetedManikin;
		protected					NameListType			m_AllowedManikins;
		protected					NameListType			m_SupportedDevices;
		protected					bool								m_IsValidEstimatedMinutesToRun;
		protected					LiquidTechnologies.Runtime.Net40.BigInteger							m_EstimatedMinutesToRun;
		protected					bool								m_IsValidEstimatedMinutesToDebrief;
		protected					LiquidTechnologies.Runtime.Net40.BigInteger							m_EstimatedMinutesToDebrief;
		protected					bool					m_IsValidAuthor;
		protected					string					m_Author;
		protected					TranslatableStringType	m_AuthorContactDetails;
		protected					SingleValueResponsesType	m_VitalSigns;
		protected					SingleValueResponsesType	m_Configurations;

		
		/// <summary>
		/// Uses "ScenarioInfo" as the element name; Init runs after the name is set.
		/// </summary>
		public ScenarioInfo()
		{
			_elementName = "ScenarioInfo";			
			Init();
			
		}


		/// <summary>
		/// Lets the same type stand under a different element name; Clone uses this overload to
		/// keep the source's name.
		/// </summary>
		public ScenarioInfo(string elementName)
		{
			_elementName = elementName;			
			Init();
			
		}


		/// <summary>
		/// Resets every field to its default, so a new object starts with Version 2,
		/// HasPatientDescription false, empty required strings, null children and an empty
		/// AlternativeLanguage collection.
		/// </summary>
		protected override void Init()
		{

			Registration.iRegistrationIndicator = 0;

			// Parses the schema default "2" as an unsigned 32-bit value with whitespace collapsed,
			// giving 2, and marks it valid so Version can be read on a new object.
			m_Version = LiquidTechnologies.Runtime.Net40.Conversions.ui4FromString("2", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse);
			m_IsValidVersion = true;
			m_EditorName = "";
			// EditorName starts absent, so its getter throws until a value is set or
			// IsValidEditorName is changed to true.
			m_IsValidEditorName = false;
			m_EditorVersion = "";
			m_MinimumExecuterVersion = 0;
			// Same pattern as Version: the default text "false" becomes false and is marked valid
			// at once.
			m_HasPatientDescription = LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse);
			m_IsValidHasPatientDescription = true;

			m_ScenarioType = "";
			m_ShortDescription = null;
			m_ZalrevelEquipment = null;
			m_EquipmentCheckList = null;
			m_LearningObjectives = null;
			m_ScenarioSetting = null;
			m_PreparationOfSimulator = null;
			m_DefaultLanguage = "";
			// Builds a fresh, empty collection for this instance; Clone depends on the new object
			// already having its own collection to add into.
			m_AlternativeLanguageCol = new XmlSimpleTypeCollection<string>("AlternativeLanguage","http://www.zalrevel.com/Scenario",LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String,0,-1,null,LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve,new LiquidTechnologies.Runtime.Net40.PrimitiveRestrictions("","-1","-1","","","","","-1"));
			m_UsedRoles = null;
			m_TargetedManikin = "";
			m_AllowedManikins = null;
			m_SupportedDevices = null;
			// The optional minute counts start at 0 but are flagged invalid, so their getters
			// throw until a value is assigned.
			m_EstimatedMinutesToRun = (LiquidTechnologies.Runtime.Net40.BigInteger)0;
			m_IsValidEstimatedMinutesToRun = false;
			m_EstimatedMinutesToDebrief = (LiquidTechnologies.Runtime.Net40.BigInteger)0;
			m_IsValidEstimatedMinutesToDebrief = false;
			m_Author = "";
			m_IsValidAuthor = false;
			m_AuthorContactDetails = null;
			m_VitalSigns = null;
			m_Configurations = null;
			
		}



		/// <summary>
		/// Produces a deep copy: value fields and their IsValid flags are copied, each non-null
		/// child object is copied by its own Clone, and the AlternativeLanguage strings are copied
		/// into the new object's collection.
		/// </summary>
		public override object Clone()
		{

			// Init runs inside this constructor, so the copy starts from defaults with its own
			// empty collection before the source values overwrite them.
			ScenarioInfo xObj = new ScenarioInfo(_elementName);
			// Fields are written directly, not through the setters, so no restriction checks run
			// and no change notifications are raised on the copy.
			xObj.m_Version = m_Version;
			xObj.m_IsValidVersion = m_IsValidVersion;
			xObj.m_EditorName = m_EditorName;
			xObj.m_IsValidEditorName = m_IsValidEditorName;
			xObj.m_EditorVersion = m_EditorVersion;
			xObj.m_MinimumExecuterVersion = m_MinimumExecuterVersion;
			xObj.m_HasPatientDescription = m_HasPatientDescription;
			xObj.m_IsValidHasPatientDescription = m_IsValidHasPatientDescription;

			// Element ScenarioType (string)
			xObj.m_ScenarioType = m_ScenarioType;

			// Element ShortDescription (class TranslatableStringType)
			xObj.m_ShortDescription = null;
			// Cloning the child instead of sharing the reference means edits to the copy's
			// ShortDescription leave the original's untouched; a null child stays null.
			if(m_ShortDescription != null)
				xObj.m_ShortDescription = (TranslatableStringType) m_ShortDescription.Clone();

			// Element ZalrevelEquipment (class ZalrevelEquipmentType)
			xObj.m_ZalrevelEquipment = null;
			if(m_ZalrevelEquipment != null)
				xObj.m_ZalrevelEquipment = (ZalrevelEquipmentType) m_ZalrevelEquipment.Clone();

			// Element EquipmentCheckList (class EquipmentCheckListType)
			xObj.m_EquipmentCheckList = null;
			if(m_EquipmentCheckList != null)
				xObj.m_EquipmentCheckList = (EquipmentCheckListType) m_EquipmentCheckList.Clone();

			// Element LearningObjectives (class LearningObjectivesType)
			xObj.m_LearningObjectives = null;
			if(m_LearningObjectives != null)
				xObj.m_LearningObjectives = (LearningObjectivesType) m_LearningObjectives.Clone();

			// Element ScenarioSetting (class TranslatableStringType)
			xObj.m_ScenarioSetting = null;
			if(m_ScenarioSetting != null)
				xObj.m_ScenarioSetting = (TranslatableStringType) m_ScenarioSetting.Clone();

			// Element PreparationOfSimulator (class TranslatableStringType)
			xObj.m_PreparationOfSimulator = null;
			if(m_PreparationOfSimulator != null)
				xObj.m_PreparationOfSimulator = (TranslatableStringType) m_PreparationOfSimulator.Clone();

			// Element DefaultLanguage (string)
			xObj.m_DefaultLanguage = m_DefaultLanguage;

			// Items are added one by one into the copy's collection; handing over the source
			// collection itself would make both objects edit the same list.
			foreach(var item in m_AlternativeLanguageCol)
				xObj.m_AlternativeLanguageCol.Add(item);

			// Element UsedRoles (class RolesType)
			xObj.m_UsedRoles = null;
			if(m_UsedRoles != null)
				xObj.m_UsedRoles = (RolesType) m_UsedRoles.Clone();

			// Element TargetedManikin (string)
			xObj.m_TargetedManikin = m_TargetedManikin;

			// Element AllowedManikins (class NameListType)
			xObj.m_AllowedManikins = null;
			if(m_AllowedManikins != null)
				xObj.m_AllowedManikins = (NameListType) m_AllowedManikins.Clone();

			// Element SupportedDevices (class NameListType)
			xObj.m_SupportedDevices = null;
			if(m_SupportedDevices != null)
				xObj.m_SupportedDevices = (NameListType) m_SupportedDevices.Clone();

			// Element EstimatedMinutesToRun (BigInteger)
			xObj.m_EstimatedMinutesToRun = m_EstimatedMinutesToRun;
			xObj.m_IsValidEstimatedMinutesToRun = m_IsValidEstimatedMinutesToRun;

			// Element EstimatedMinutesToDebrief (BigInteger)
			xObj.m_EstimatedMinutesToDebrief = m_EstimatedMinutesToDebrief;
			xObj.m_IsValidEstimatedMinutesToDebrief = m_IsValidEstimatedMinutesToDebrief;

			// Element Author (string)
			xObj.m_Author = m_Author;
			xObj.m_IsValidAuthor = m_IsValidAuthor;

			// Element AuthorContactDetails (class TranslatableStringType)
			xObj.m_AuthorContactDetails = null;
			if(m_AuthorContactDetails != null)
				xObj.m_AuthorContactDetails = (TranslatableStringType) m_AuthorContactDetails.Clone();

			// Element VitalSigns (class SingleValueResponsesType)
			xObj.m_VitalSigns = null;
			if(m_VitalSigns != null)
				xObj.m_VitalSigns = (SingleValueResponsesType) m_VitalSigns.Clone();

			// Element Configurations (class SingleValueResponsesType)
			xObj.m_Configurations = null;
			if(m_Configurations != null)
				xObj.m_Configurations = (SingleValueResponsesType) m_Configurations.Clone();

			return xObj;

		}


		/// <summary>
		/// Returns the same namespace string as Namespace below.
		/// </summary>
		protected override string TargetNamespace
		{

			get
			{
				return "http://www.zalrevel.com/Scenario";
			}

		}
		

		#region public parameters

		/// <summary>
		/// The "2" in this attribute matches the default that Init parses, so a new object already
		/// holds the schema default.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Version", "http://www.zalrevel.com/Scenario", "IsValidVersion", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ui4, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "2", "", "-1", "-1", "", "", "", "", "-1")]
		public uint Version
		{

			get 
			{
				// Init sets this flag true and IsValidVersion refuses false, so a new or cloned
				// object reads Version without throwing.
				if(! m_IsValidVersion)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Version is not valid. Set VersionValid = true");

				return m_Version;
			}

			set 
			{
				// The restriction check runs before any field changes, so a value it rejects
				// leaves the previous Version in place.
				CheckAttributeRestriction(0, value);
				m_IsValidVersion = true;
				m_Version = value;
				NotifyPropertyChanged("Version");
			}

		}

		
		public bool IsValidVersion
		{

			get
			{
				return m_IsValidVersion;
			}
			
			// Setting false throws, because Version has a default and so cannot be left out;
			// setting true changes nothing.
			set
			{
				if(! value)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Version has a a default value, and is an attribute, because of this it can not be removed from the schema");
			}
			
		}


		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("EditorName", "http://www.zalrevel.com/Scenario", "IsValidEditorName", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
		public string EditorName
		{

			get 
			{
				if(! m_IsValidEditorName)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property EditorName is not valid. Set EditorNameValid = true");

				return m_EditorName;
			}

			// Sets the flag to true on every successful assignment, so assigning "" still marks
			// EditorName as present.
			set 
			{
				CheckAttributeRestriction(1, value);
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				m_IsValidEditorName = true;
				m_EditorName = value;
				NotifyPropertyChanged("EditorName");
			}

		}


		public bool IsValidEditorName
		{

			get
			{
				return m_IsValidEditorName;
			}
			
			// Only a change of state acts: the text is cleared to "" through the EditorName
			// setter, which forces the flag true, and then the requested flag is stored. The flag
			// must be stored last, or clearing to false would be undone. Example: with EditorName
			// "A" valid, setting false leaves "" and false; setting true later leaves "" and true.
			set
			{
				if(value != m_IsValidEditorName)
				{
					EditorName = "";
					m_IsValidEditorName = value;
				}
			}
			
		}


		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("EditorVersion", "http://www.zalrevel.com/Scenario", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
		public string EditorVersion
		{

			// With no presence flag, this getter never throws; a new object returns "".
			get 
			{
				return m_EditorVersion;
			}

			set 
			{
				// Whitespace handling runs before the restriction check here, so the check sees
				// the value that will be stored.
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				CheckAttributeRestriction(2, value);
				m_EditorVersion = value;
				NotifyPropertyChanged("EditorVersion");
			}

		}

		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("MinimumExecuterVersion", "http://www.zalrevel.com/Scenario", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ui4, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1")]
		public uint MinimumExecuterVersion
		{

			// Also has no presence flag; reads 0 until set.
			get 
			{
				return m_MinimumExecuterVersion;
			}

			set 
			{
				CheckAttributeRestriction(3, value);
				m_MinimumExecuterVersion = value;
				NotifyPropertyChanged("MinimumExecuterVersion");
			}

		}


		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("HasPatientDescription", "http://www.zalrevel.com/Scenario", "IsValidHasPatientDescription", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.boolean, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "false", "", "-1", "-1", "", "", "", "", "-1")]
		public bool HasPatientDescription
		{

			// Like Version, this flag starts true after Init and cannot be set false, so the
			// getter returns the default false on a new object.
			get 
			{
				if(! m_IsValidHasPatientDescription)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property HasPatientDescription is not valid. Set HasPatientDescriptionValid = true");

				return m_HasPatientDescription;
			}

			set 
			{
				// Marks the value present on every assignment, including false.
				CheckAttributeRestriction(4, value);
				m_IsValidHasPatientDescription = true;
				m_HasPatientDescription = value;
				NotifyPropertyChanged("HasPatientDescription");
			}

		}

		
		public bool IsValidHasPatientDescription
		{

			get
			{
				return m_IsValidHasPatientDescription;
			}
			
			// Same rule as IsValidVersion: false throws because the attribute has a default, and
			// true does nothing.
			set
			{
				if(! value)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property HasPatientDescription has a a default value, and is an attribute, because of this it can not be removed from the schema");
			}
			
		}

		#endregion public parameters




		#region public elements


		/// <summary>
		/// Required element with no presence flag; an unset value reads as "".
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimMndAttribute("ScenarioType", "http://www.zalrevel.com/Scenario", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, "", "-1", "-1", "", "", "", "", "-1")]
		public string ScenarioType
		{

			get 
			{
				return m_ScenarioType;
			}

			set 
			{
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				// The index passed to CheckElementRestriction follows the element order counted
				// from zero: ScenarioType is 0, the six class-typed elements after it are 1 to 6,
				// so DefaultLanguage is 7, TargetedManikin 10 and EstimatedMinutesToRun 13.
				CheckElementRestriction(0, value);
				m_ScenarioType = value;
				NotifyPropertyChanged("ScenarioType");
			}

		}
			   
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("ShortDescription", "http://www.zalrevel.com/Scenario", XmlElementType.Single, typeof(TranslatableStringType))]
		public TranslatableStringType ShortDescription
		{

			get 
			{
				return m_ShortDescription;
			}

			// Null removes the element. Otherwise the object is stored by reference, not copied,
			// so later changes made through the caller's reference show up here.
			set 
			{
				if(value == null)
					m_ShortDescription = null;
				else
				{
					// TranslatableStringType serves ShortDescription, ScenarioSetting,
					// PreparationOfSimulator and AuthorContactDetails, so each setter passes its
					// own element name; assigning one instance to two of these properties passes
					// it to SetElementName twice, with the later name last.
					SetElementName(value, "ShortDescription");
					m_ShortDescription = value;
				}
				
				// Raised on both branches, so clearing to null also notifies listeners.
				NotifyPropertyChanged("ShortDescription");
			}

		}
			   
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("ZalrevelEquipment", "http://www.zalrevel.com/Scenario", XmlElementType.Single, typeof(ZalrevelEquipmentType))]
		public ZalrevelEquipmentType ZalrevelEquipment
		{

			get 
			{
				return m_ZalrevelEquipment;
			}

			// Same pattern as ShortDescription: null clears, otherwise the name is set and the
			// reference kept.
			set 
			{
				if(value == null)
					m_ZalrevelEquipment = null;
				else
				{
					SetElementName(value, "ZalrevelEquipment");
					m_ZalrevelEquipment = value;
				}
				
				NotifyPropertyChanged("ZalrevelEquipment");
			}

		}
			   
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("EquipmentCheckList", "http://www.zalrevel.com/Scenario", XmlElementType.Single, typeof(EquipmentCheckListType))]
		public EquipmentCheckListType EquipmentCheckList
		{

			get 
			{
				return m_EquipmentCheckList;
			}

			// Same null-or-rename pattern; the stored object is the caller's instance.
			set 
			{
				if(value == null)
					m_EquipmentCheckList = null;
				else
				{
					SetElementName(value, "EquipmentCheckList");
					m_EquipmentCheckList = value;
				}
				
				NotifyPropertyChanged("EquipmentCheckList");
			}

		}
			   
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("LearningObjectives", "http://www.zalrevel.com/Scenario", XmlElementType.Single, typeof(LearningObjectivesType))]
		public LearningObjectivesType LearningObjectives
		{

			get 
			{
				return m_LearningObjectives;
			}

			// Same null-or-rename pattern as the other class-typed children.
			set 
			{
				if(value == null)
					m_LearningObjectives = null;
				else
				{
					SetElementName(value, "LearningObjectives");
					m_LearningObjectives = value;
				}
				
				NotifyPropertyChanged("LearningObjectives");
			}

		}
			   
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("ScenarioSetting", "http://www.zalrevel.com/Scenario", XmlElementType.Single, typeof(TranslatableStringType))]
		public TranslatableStringType ScenarioSetting
		{

			get 
			{
				return m_ScenarioSetting;
			}

			// Second element backed by TranslatableStringType; the name passed here tells it apart
			// from ShortDescription.
			set 
			{
				if(value == null)
					m_ScenarioSetting = null;
				else
				{
					SetElementName(value, "ScenarioSetting");
					m_ScenarioSetting = value;
				}
				
				NotifyPropertyChanged("ScenarioSetting");
			}

		}
			   
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("PreparationOfSimulator", "http://www.zalrevel.com/Scenario", XmlElementType.Single, typeof(TranslatableStringType))]
		public TranslatableStringType PreparationOfSimulator
		{

			get 
			{
				return m_PreparationOfSimulator;
			}

			// Third element backed by TranslatableStringType, with its own element name.
			set 
			{
				if(value == null)
					m_PreparationOfSimulator = null;
				else
				{
					SetElementName(value, "PreparationOfSimulator");
					m_PreparationOfSimulator = value;
				}
				
				NotifyPropertyChanged("PreparationOfSimulator");
			}

		}
			   
		/// <summary>
		/// Required string like ScenarioType; restriction index 7 matches its position in the
		/// element order.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimMndAttribute("DefaultLanguage", "http://www.zalrevel.com/Scenario", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, "", "-1", "-1", "", "", "", "", "-1")]
		public string DefaultLanguage
		{

			get 
			{
				return m_DefaultLanguage;
			}

			set 
			{
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				CheckElementRestriction(7, value);
				m_DefaultLanguage = value;
				NotifyPropertyChanged("DefaultLanguage");
			}

		}
		/// <summary>
		/// Read-only: callers add or remove languages on the returned collection and cannot replace
		/// the instance, so Init's collection lasts for the object's lifetime.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimColAttribute("AlternativeLanguage", "http://www.zalrevel.com/Scenario")]
		public XmlSimpleTypeCollection<string> AlternativeLanguageCol
		{

			get 
			{
				return m_AlternativeLanguageCol;
			}

		}
			   
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("UsedRoles", "http://www.zalrevel.com/Scenario", XmlElementType.Single, typeof(RolesType))]
		public RolesType UsedRoles
		{

			get 
			{
				return m_UsedRoles;
			}

			// Same null-or-rename pattern as the other class-typed children.
			set 
			{
				if(value == null)
					m_UsedRoles = null;
				else
				{
					SetElementName(value, "UsedRoles");
					m_UsedRoles = value;
				}
				
				NotifyPropertyChanged("UsedRoles");
			}

		}
			   
		/// <summary>
		/// Required string; restriction index 10 follows AlternativeLanguage at 8 and UsedRoles at
		/// 9.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimMndAttribute("TargetedManikin", "http://www.zalrevel.com/Scenario", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, "", "-1", "-1", "", "", "", "", "-1")]
		public string TargetedManikin
		{

			get 
			{
				return m_TargetedManikin;
			}

			set 
			{
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				CheckElementRestriction(10, value);
				m_TargetedManikin = value;
				NotifyPropertyChanged("TargetedManikin");
			}

		}
			   
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("AllowedManikins", "http://www.zalrevel.com/Scenario", XmlElementType.Single, typeof(NameListType))]
		public NameListType AllowedManikins
		{

			get 
			{
				return m_AllowedManikins;
			}

			// NameListType backs both AllowedManikins and SupportedDevices, so the element name
			// set here is what tells the two apart.
			set 
			{
				if(value == null)
					m_AllowedManikins = null;
				else
				{
					SetElementName(value, "AllowedManikins");
					m_AllowedManikins = value;
				}
				
				NotifyPropertyChanged("AllowedManikins");
			}

		}
			   
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("SupportedDevices", "http://www.zalrevel.com/Scenario", XmlElementType.Single, typeof(NameListType))]
		public NameListType SupportedDevices
		{

			get 
			{
				return m_SupportedDevices;
			}

			// Second NameListType element; same null-or-rename pattern.
			set 
			{
				if(value == null)
					m_SupportedDevices = null;
				else
				{
					SetElementName(value, "SupportedDevices");
					m_SupportedDevices = value;
				}
				
				NotifyPropertyChanged("SupportedDevices");
			}

		}
		/// <summary>
		/// Optional element held as BigInteger and declared with unsigned 64-bit conversion; its
		/// presence flag is named in the attribute.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOptAttribute("EstimatedMinutesToRun", "http://www.zalrevel.com/Scenario", "IsValidEstimatedMinutesToRun", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ui8, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "", "-1", "-1", "", "", "", "", "-1")]
		public LiquidTechnologies.Runtime.Net40.BigInteger EstimatedMinutesToRun
		{

			get 
			{
				if(! m_IsValidEstimatedMinutesToRun)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property EstimatedMinutesToRun is not valid. Set EstimatedMinutesToRunValid = true");

				return m_EstimatedMinutesToRun;
			}

			set 
			{
				// Check first, then mark present and store, so a rejected value does not flip the
				// flag.
				CheckElementRestriction(13, value);
				m_IsValidEstimatedMinutesToRun = true;
				m_EstimatedMinutesToRun = value;
				NotifyPropertyChanged("EstimatedMinutesToRun");
			}

		}
		public bool IsValidEstimatedMinutesToRun
		{

			get
			{
				return m_IsValidEstimatedMinutesToRun;
			}
			
			// On a change of state, 0 is written through the setter, which runs the restriction
			// check and forces the flag true, and then the requested flag is stored. Example: from
			// 45 and valid, setting false leaves 0 and invalid, so the getter throws; setting the
			// same state again does nothing.
			set
			{
				if(value != m_IsValidEstimatedMinutesToRun)
				{
					EstimatedMinutesToRun = (LiquidTechnologies.Runtime.Net40.BigInteger)0;
					m_IsValidEstimatedMinutesToRun = value;
				}
			}
			
		}
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOptAttribute("EstimatedMinutesToDebrief", "http://www.zalrevel.com/Scenario", "IsValidEstimatedMinutesToDebrief", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ui8, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "", "-1", "-1", "", "", "", "", "-1")]
		public LiquidTechnologies.Runtime.Net40.BigInteger EstimatedMinutesToDebrief
		{

			get 
			{
				if(! m_IsValidEstimatedMinutesToDebrief)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property EstimatedMinutesToDebrief is not valid. Set EstimatedMinutesToDebriefValid = true");

				return m_EstimatedMinutesToDebrief;
			}

			set 
			{
				// Restriction index 14, directly after EstimatedMinutesToRun.
				CheckElementRestriction(14, value);
				m_IsValidEstimatedMinutesToDebrief = true;
				m_EstimatedMinutesToDebrief = value;
				NotifyPropertyChanged("EstimatedMinutesToDebrief");
			}

		}
		public bool IsValidEstimatedMinutesToDebrief
		{

			get
			{
				return m_IsValidEstimatedMinutesToDebrief;
			}
			
			// Same toggle as IsValidEstimatedMinutesToRun: the value resets to 0 and the requested
			// flag is stored last.
			set
			{
				if(value != m_IsValidEstimatedMinutesToDebrief)
				{
					EstimatedMinutesToDebrief = (LiquidTechnologies.Runtime.Net40.BigInteger)0;
					m_IsValidEstimatedMinutesToDebrief = value;
				}
			}
			
		}
		/// <summary>
		/// Optional string element with a presence flag, unlike the required strings above.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOptAttribute("Author", "http://www.zalrevel.com/Scenario", "IsValidAuthor", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, "", "-1", "-1", "", "", "", "", "-1")]
		public string Author
		{

			get 
			{
				if(! m_IsValidAuthor)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Author is not valid. Set AuthorValid = true");

				return m_Author;
			}

			set 
			{
				// As in EditorName, the restriction check runs before whitespace handling and
				// before the flag is set.
				CheckElementRestriction(15, value);
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				m_IsValidAuthor = true;
				m_Author = value;
				NotifyPropertyChanged("Author");
			}

		}
		public bool IsValidAuthor
		{

			get
			{
				return m_IsValidAuthor;
			}
			
			// Same toggle as IsValidEditorName: the text is cleared through the setter, then the
			// flag is stored last.
			set
			{
				if(value != m_IsValidAuthor)
				{
					Author = "";
					m_IsValidAuthor = value;
				}
			}
			
		}
			   
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("AuthorContactDetails", "http://www.zalrevel.com/Scenario", XmlElementType.Single, typeof(TranslatableStringType))]
		public TranslatableStringType AuthorContactDetails
		{

			get 
			{
				return m_AuthorContactDetails;
			}

			// Fourth element backed by TranslatableStringType.
			set 
			{
				if(value == null)
					m_AuthorContactDetails = null;
				else
				{
					SetElementName(value, "AuthorContactDetails");
					m_AuthorContactDetails = value;
				}
				
				NotifyPropertyChanged("AuthorContactDetails");
			}

		}
			   
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("VitalSigns", "http://www.zalrevel.com/Scenario", XmlElementType.Single, typeof(SingleValueResponsesType))]
		public SingleValueResponsesType VitalSigns
		{

			get 
			{
				return m_VitalSigns;
			}

			// SingleValueResponsesType backs both VitalSigns and Configurations; the element name
			// set here tells them apart.
			set 
			{
				if(value == null)
					m_VitalSigns = null;
				else
				{
					SetElementName(value, "VitalSigns");
					m_VitalSigns = value;
				}
				
				NotifyPropertyChanged("VitalSigns");
			}

		}
			   
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("Configurations", "http://www.zalrevel.com/Scenario", XmlElementType.Single, typeof(SingleValueResponsesType))]
		public SingleValueResponsesType Configurations
		{

			get 
			{
				return m_Configurations;
			}

			// Second SingleValueResponsesType element; same null-or-rename pattern, with
			// notification on both branches.
			set 
			{
				if(value == null)
					m_Configurations = null;
				else
				{
					SetElementName(value, "Configurations");
					m_Configurations = value;
				}
				
				NotifyPropertyChanged("Configurations");
			}

		}

		#endregion public elements


		




		/// <summary>
		/// Same string as TargetNamespace, so both report the one scenario namespace.
		/// </summary>
		public override string Namespace
		{

			get
			{
				return "http://www.zalrevel.com/Scenario";
			}

		}




		/// <summary>
		/// Returns this object, since it derives from the runtime's base type through
		/// XmlCommonBase.
		/// </summary>
		public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
		{
			return this;
		}





	}

}
