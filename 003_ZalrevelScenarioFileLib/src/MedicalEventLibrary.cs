using System;
using System.Linq;
using LiquidTechnologies.Runtime.Net40;
using Zalrevel.ScenarioFile;

namespace Zalrevel.ScenarioFileLib
{
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Compound, "MedicalEventLibrary", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.Unknown, null, false)]
	public class MedicalEventLibrary : XmlCommonBase
	{
		public MedicalEventLibrary()
		{
			_elementName = "MedicalEventLibrary";
			Init();
		}

		/// <summary>
		/// When using a namespace manager, initialise the object in this CTOR, the element name is not required the type is.
		/// /// </summary>
		/// <param name="elementName"></param>
		public MedicalEventLibrary(string elementName)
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
			m_SchemaVersion = Conversions.ui4FromString("1", WhitespaceUtils.WhitespaceRule.Collapse);
			m_IsValidSchemaVersion = true;

			m_LibraryVersion = "";
			m_ViewItems = null;


		}

		/// <summary>
		/// Deep copy of the object
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			MedicalEventLibrary Obj = new MedicalEventLibrary(_elementName);

			Obj.m_SchemaVersion = m_SchemaVersion;
			Obj.m_IsValidSchemaVersion = m_IsValidSchemaVersion;
			Obj.m_LibraryVersion = m_LibraryVersion;
			Obj.m_ViewItems = null;
			if (m_ViewItems != null)
				Obj.m_ViewItems = (ViewItemsType)m_ViewItems.Clone();


			return Obj;

		}

		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }

		/// <summary>
		/// Define the property 'SchemaVersion'
		/// </summary>
		[AttributeInfoPrimitive("SchemaVersion", @"", "IsValidSchemaVersion", Conversions.ConversionType.UI4, null, WhitespaceUtils.WhitespaceRule.Collapse, "1", @"", "-1", "-1", @"", @"", @"", @"", "-1")]
		public UInt32 SchemaVersion
		{
			get
			{
				if (!m_IsValidSchemaVersion)
					throw new LtInvalidStateException("The Property SchemaVersion is not valid. Set SchemaVersionValid = true");
				return m_SchemaVersion;
			}
			set
			{
				CheckAttributeRestriction(0, value);
				m_IsValidSchemaVersion = true;
				m_SchemaVersion = value;

				NotifyPropertyChanged("SchemaVersion");
			}
		}

		public bool IsValidSchemaVersion
		{
			get
			{
				return m_IsValidSchemaVersion;
			}
			set
			{
				if (value == false)
					throw new LtInvalidStateException("The Property SchemaVersion has a a default value, and is an attribute, because of this it can not be removed from the schema");
			}
		}

		protected bool m_IsValidSchemaVersion;
		protected UInt32 m_SchemaVersion;

		/// <summary>
		/// Define the property 'LibraryVersion'
		/// </summary>
		[AttributeInfoPrimitive("LibraryVersion", @"", Conversions.ConversionType.STRING, null, WhitespaceUtils.WhitespaceRule.Preserve, null, @"", @"-1", @"-1", @"", @"", @"", @"", "-1")]
		public String LibraryVersion
		{
			get
			{
				return m_LibraryVersion;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				CheckAttributeRestriction(1, value);
				m_LibraryVersion = value;

				NotifyPropertyChanged("LibraryVersion");
			}
		}

		protected string m_LibraryVersion;

		/// <summary>
		/// Definition of Property 'ViewItems'
		/// </summary>
		[ElementInfoSeqClsOpt("ViewItems", @"", XmlObjectBase.XmlElementType.Compound, typeof(ViewItemsType))]
		public ViewItemsType ViewItems
		{
			get
			{
				return m_ViewItems;
			}
			set
			{
				if (value == null)
				{
					m_ViewItems = null;
				}
				else
				{
					SetElementName(value, "ViewItems"); // Indicates an override has taken place
					m_ViewItems = value;
				}
				NotifyPropertyChanged("ViewItems");

			}
		}

		protected ViewItemsType m_ViewItems = null;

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
