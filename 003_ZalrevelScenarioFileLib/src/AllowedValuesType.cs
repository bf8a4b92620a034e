namespace Zalrevel.ScenarioFileLib
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.XPath;
    using LiquidTechnologies.Runtime.Net40;
    using Zalrevel.ScenarioFile;
    
    
    /// <summary>Generated from Complex Type 'AllowedValuesType'.</summary>
    [XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Complex, "AllowedValuesType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]
    public class AllowedValuesType : XmlCommonBase
    {
        
        protected XmlSimpleTypeCollection<string> m_AllowedValueCol;
        
        /// <summary>Create a new 'AllowedValuesType' using the default element name</summary>
        public AllowedValuesType()
        {
            _elementName = "AllowedValuesType";
            Init();
        }
        
        /// <summary>Create a new 'AllowedValuesType' using the supplied element name.</summary>
        public AllowedValuesType(string elementName)
        {
            _elementName = elementName;
            Init();
        }
        
        /// <summary>Initialization. Must be called prior to use of the object, to ensure it is setup correctly.</summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_AllowedValueCol = new XmlSimpleTypeCollection<string>("AllowedValue", "", Conversions.ConversionType.StringAscii, 1, -1, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", "-1", "-1", "", "", "", "", "-1"));
        }
        
        /// <summary>
        /// Creates a new 'AllowedValuesType' which is copy of the current instance. Modifications to the
        /// copy will not effect the original. If the instance is loaded in a xml document, then the copy
        /// will also be a part of the document, and will have the same parent.
        /// </summary>
        public override object Clone()
        {
            AllowedValuesType t = new AllowedValuesType(this._elementName);
            foreach (string value1 in ((XmlTemplatedCollectionBase<string>)m_AllowedValueCol))
            {
                ((XmlTemplatedCollectionBase<string>)t.m_AllowedValueCol).Add(value1);
            }
            return t;
        }
        
        protected override string TargetNamespace
        {
            get
            {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        
        /// <summary>Collection of 'AllowedValue' elements which are of type 'string'.</summary>
        [ElementInfoSeqPrimColAttribute("AllowedValue", "")]
        public XmlSimpleTypeCollection<string> AllowedValueCol
        {
            get
            {
                return m_AllowedValueCol;
            }
        }
        
        public override string Namespace
        {
            get
            {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        
        /// <summary>Gets the base instance of the XmlObject.</summary>
        public override XmlObjectBase GetBase()
        {
            return this;
        }
    }
}
