using LiquidTechnologies.Runtime.Net40;

namespace Zalrevel.ScenarioFileLib
{
    [XmlObjectInfo(XmlElementGroupType.GROUP_NONE, XmlElementType.ELEMENT, "RolesType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.NO_CONVERSION, null, false)]
    public class RolesType : Zalrevel.ScenarioFile.XmlCommonBase
    {

        
        // These fields contain the values held by the class
        protected Zalrevel.ScenarioFile.XmlObjectCollection<TranslatableStringType> m_RoleCol;
        
        // Constructors
        public RolesType() : base()
        {
            _elementName = "RolesType";
            Init();
        }
        
        public RolesType(string elementName) : base()
        {
            _elementName = elementName;
            Init();
        }

        protected override void Init()
        {
            Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
            m_RoleCol = new Zalrevel.ScenarioFile.XmlObjectCollection<TranslatableStringType>("Role", "", 1, -1, false);
        }

		/// <summary>
		/// Clones the instance, takes deep copies of all properties and returns a new instance
		/// </summary>
		/// <returns>A clone of the instance</returns>
		public override object Clone()
		{
		    RolesType m = new RolesType(this._elementName);
			foreach (TranslatableStringType item3 in m_RoleCol)
			    m.m_RoleCol.Add((TranslatableStringType)item3.Clone());
		    return m;
		}
		
		protected override string TargetNamespace
		{
			get
			{
				return "http://www.zalrevel.com/Scenario";
			}
		}

        [ElementInfoSeqClsCol("Role", "", XmlElementType.ELEMENT)]
        public Zalrevel.ScenarioFile.XmlObjectCollection<TranslatableStringType> RoleCol { get { return m_RoleCol; } }

		// NSPACE attachment
        public override string Namespace
        {
            get
            {
                return "http://www.zalrevel.com/Scenario";
            }
        }
		
		// All classes contain GetBase(), used to access the fundemental elements of the class
		public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
		{
			return this;
		}

    }
}
