using LiquidTechnologies.Runtime.Net40;

namespace Zalrevel.ScenarioFileLib
{
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Compound, "NameListType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.Unknown, null, false)]
	public class NameListType : Zalrevel.ScenarioFile.XmlCommonBase
	{
		public NameListType()
		{
			_elementName = "NameListType";
			Init();
		}

		/// <summary>
		/// When using a namespace manager, initialise the object in this CTOR, the element name is not required the type is.
		/// /// </summary>
		/// <param name="elementName"></param>
		public NameListType(string elementName)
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

			m_NameCol = new Zalrevel.ScenarioFile.XmlSimpleTypeCollection<string>("Name", "http://www.zalrevel.com/Scenario", Conversions.ConversionType.STRING, 0, -1, null, WhitespaceUtils.WhitespaceRule.Preserve, 
			new PrimitiveRestrictions("","-1","-1","","","","","-1"));


		}

		/// <summary>
		/// Deep copy of the object
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			NameListType Obj = new NameListType(_elementName);

			foreach (string Item in m_NameCol)
				Obj.m_NameCol.Add(Item);


			return Obj;

		}

		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }

		/// <summary>
		/// Definition of Property 'Name'
		/// </summary>
		[ElementInfoSeqPrimCol("Name", "http://www.zalrevel.com/Scenario")]
		public Zalrevel.ScenarioFile.XmlSimpleTypeCollection<string> NameCol
		{
			get
			{
				return m_NameCol;
			}
		}

		protected Zalrevel.ScenarioFile.XmlSimpleTypeCollection<string> m_NameCol;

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
