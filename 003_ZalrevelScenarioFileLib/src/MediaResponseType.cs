using System;
using System.Linq;
using LiquidTechnologies.Runtime.Net40;
using Zalrevel.ScenarioFile;

namespace Zalrevel.ScenarioFileLib
{
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Compound, "MediaResponseType", "http://www.zalrevel.com/Scenario", true, true, Conversions.ConversionType.Unknown, null, false)]
	public class MediaResponseType : XmlCommonBase, IResponseType, XmlObjectInterface, ICloneable
	{
		public MediaResponseType()
		{
			_elementName = "MediaResponseType";
			Init();
		}

		/// <summary>
		/// When using a namespace manager, initialise the object in this CTOR, the element name is not required the type is.
		/// /// </summary>
		/// <param name="elementName"></param>
		public MediaResponseType(string elementName)
		{
			_elementName = elementName;
			Init();
		}

		/// <summary>
		/// Initialise every element of the object describing the underling XML
		/// </summary>
		protected override void Init()
		{
			 //Ensure the ObjectClassFactory is available
			
	Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
			m_Delay_Seconds = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
			m_IsValidDelay_Seconds = true;

			m_FileName = "";

			// Add DefaultValue if present
			m_MediaType = Enumerations.MediaTypeEnum.LAB;

			// Add DefaultValue if present
			m_ForceDisplay = false;


			m_DisplayName = new TranslatableStringType("DisplayName");

		}

		/// <summary>
		/// Deep copy of the object
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			MediaResponseType Obj = new MediaResponseType(_elementName);

			Obj.m_Delay_Seconds = m_Delay_Seconds;
			Obj.m_IsValidDelay_Seconds = m_IsValidDelay_Seconds;
			Obj.m_FileName = m_FileName;
			Obj.m_MediaType = m_MediaType;
			Obj.m_ForceDisplay = m_ForceDisplay;
			Obj.m_DisplayName = null;
			if (m_DisplayName != null)
				Obj.m_DisplayName = (TranslatableStringType)m_DisplayName.Clone();


			return Obj;

		}

		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }

		/// <summary>
		/// Define the property 'Delay_Seconds'
		/// </summary>
		[AttributeInfoPrimitive("Delay_Seconds", @"", "IsValidDelay_Seconds", Conversions.ConversionType.UI4, null, WhitespaceUtils.WhitespaceRule.Collapse, "0", @"", "-1", "-1", @"", @"", @"", @"", "-1")]
		public UInt32 Delay_Seconds
		{
			get
			{
				if (!m_IsValidDelay_Seconds)
					throw new LtInvalidStateException("The Property Delay_Seconds is not valid. Set Delay_SecondsValid = true");
				return m_Delay_Seconds;
			}
			set
			{
				CheckAttributeRestriction(0, value);
				m_IsValidDelay_Seconds = true;
				m_Delay_Seconds = value;

				NotifyPropertyChanged("Delay_Seconds");
			}
		}

		public bool IsValidDelay_Seconds
		{
			get
			{
				return m_IsValidDelay_Seconds;
			}
			set
			{
				if (value == false)
					throw new LtInvalidStateException("The Property Delay_Seconds has a a default value, and is an attribute, because of this it can not be removed from the schema");
			}
		}

		protected bool m_IsValidDelay_Seconds;
		protected UInt32 m_Delay_Seconds;

		/// <summary>
		/// Define the property 'FileName'
		/// </summary>
		[AttributeInfoPrimitive("FileName", @"", Conversions.ConversionType.STRING, null, WhitespaceUtils.WhitespaceRule.Preserve, null, @"", @"-1", @"-1", @"", @"", @"", @"", "-1")]
		public String FileName
		{
			get
			{
				return m_FileName;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				CheckAttributeRestriction(1, value);
				m_FileName = value;

				NotifyPropertyChanged("FileName");
			}
		}

		protected string m_FileName;

		/// <summary>
		/// Define the property 'MediaType'
		/// </summary>
		[AttributeInfoEnum("MediaType", @"", typeof(Enumerations), "MediaTypeEnumFromString", "MediaTypeEnumToString", null)]
		public Enumerations.MediaTypeEnum MediaType
		{
			get
			{
				return m_MediaType;
			}
			set
			{
				m_MediaType = value;

				NotifyPropertyChanged("MediaType");
			}
		}

		protected Enumerations.MediaTypeEnum m_MediaType;

		/// <summary>
		/// Define the property 'ForceDisplay'
		/// </summary>
		[AttributeInfoPrimitive("ForceDisplay", @"", Conversions.ConversionType.BOOLEAN, null, WhitespaceUtils.WhitespaceRule.Collapse, null, @"", @"-1", @"-1", @"", @"", @"", @"", "-1")]
		public bool ForceDisplay
		{
			get
			{
				return m_ForceDisplay;
			}
			set
			{
				CheckAttributeRestriction(3, value);
				m_ForceDisplay = value;

				NotifyPropertyChanged("ForceDisplay");
			}
		}

		protected bool m_ForceDisplay;

		/// <summary>
		/// Definition of Property 'DisplayName'
		/// </summary>
		[ElementInfoSeqClsMnd("DisplayName", @"", XmlObjectBase.XmlElementType.Compound, typeof(TranslatableStringType), false)]
		public TranslatableStringType DisplayName
		{
			get
			{
				return m_DisplayName;
			}
			set
			{
				Throw_IfPropertyIsNull(value, "DisplayName");
				if (value != null)
					SetElementName(value, "DisplayName"); // Indicates an override has taken place
				m_DisplayName = value;
				NotifyPropertyChanged("DisplayName");

			}
		}

		protected TranslatableStringType m_DisplayName;

		/// <summary>
		/// Get this objects local namespace, may be empty string
		/// </summary>
		public override string Namespace
		{
			get
			{
				return "http://www.zalrevel.com/Scenario";
			}
		}

		/// <summary>
		/// Return this object the XmlObjectBase interface
		/// </summary>
		/// <returns></returns>
		public override XmlObjectBase GetBase()
		{
			return this;
		}

	}
}
