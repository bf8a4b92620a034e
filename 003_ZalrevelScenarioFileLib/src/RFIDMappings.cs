namespace Zalrevel.ScenarioFileLib
{
    using Zalrevel.ScenarioFile;
    using LiquidTechnologies.Runtime.Net40;
    using LiquidTechnologies.Runtime.Net40.XPath;
    using LiquidTechnologies.Runtime.Net40.XmlSchemaDefinitions;
    using LiquidTechnologies.Runtime.Net40.XmlSchemaDefinitions.XmlSchemaTypes;
    using System;

    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.None, XmlObjectBase.XmlElementType.None, "RFIDMappings", "http://www.zalrevel.com/Scenario", 
        true, false, Conversions.ConversionType.None, null, false)]
    public class RFIDMappings : XmlCommonBase
    {
        protected XmlObjectCollection<RFIDMappingType> m_RFIDMappingCol;

        /// <remarks>
        /// The name provided here should always match the name of the class
        /// </remarks>
        public RFIDMappings()
        {
            this._elementName = "RFIDMappings";
            Init();
        }

        /// <summary>
        /// Use this constructor if you want to override the default name of this element
        /// </summary>
        /// <param name="elementName">The name you want to use when serializing this element</param>
        /// <remarks>
        /// This constructor is useful when using a polymorphic collection of objects where an 
        /// element needs to be named differently to its type
        /// </remarks>
        public RFIDMappings(string elementName)
        {
            this._elementName = elementName;
            Init();
        }

        /// <summary>
        /// This method is called by the constructor and should be treated like a private 
        /// constructor.  It will only need to be altered if you add custom constructors
        /// to your objects that perform additional behavior.
        /// </summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            this.m_RFIDMappingCol = new XmlObjectCollection<RFIDMappingType>("RFIDMapping", "", 0, -1, false);
        }

        /// <summary>
        /// Performs a deep copy of this object and all its children
        /// </summary>
        /// <returns>The resulting clone of this object.  Cast to the derived class you cloned</returns>
        /// <remarks>
        /// If you need to modify this method to reset any internal state (e.g. _counter++) you can
        /// do so in the Init() method, which is called by this method.
        /// </remarks>
        public override object Clone()
        {
            RFIDMappings clone = new RFIDMappings(this._elementName);

            foreach(RFIDMappingType tmpRFIDMapping in this.m_RFIDMappingCol)
            {
                clone.m_RFIDMappingCol.Add((RFIDMappingType)tmpRFIDMapping.Clone());
            }
            return clone;
        }

        /// <summary>
        /// Gets the namespace of the schema that this class was generated from
        /// </summary>
        protected override string TargetNamespace
        {
            get
            {
                return "http://www.zalrevel.com/Scenario";
            }
        }

        [ElementInfoSeqClsCol("RFIDMapping", "", XmlObjectBase.XmlElementType.None)]
        public XmlObjectCollection<RFIDMappingType> RFIDMappingCol
        {
            get
            {
                return this.m_RFIDMappingCol;
            }
        }

        /// <summary>
        /// Gets the namespace of this element
        /// </summary>
        /// <remarks>You may want to cast the als object to the generated
        /// interface of this element, which looks like [ElementName]Type</remarks>
        public override string Namespace
        {
            get
            {
                return "http://www.zalrevel.com/Scenario";
            }
        }

        /// <summary>
        /// Returns the object upcast to its base type
        /// </summary>
        /// <remarks>This method is used to get the object upcast
        /// to its base type.  This is necessary for the default memory manager to work.
        /// You may also want to cast the als object to the generated
        /// interface of this element, which looks like [ElementName]Type, to 
        /// preserve complex and simple content type handling
        /// </remarks>
        /// <returns> This object
        /// </returns>
        public override XmlObjectBase GetBase()
        {
            return this as XmlObjectBase;
        }
    }
}
