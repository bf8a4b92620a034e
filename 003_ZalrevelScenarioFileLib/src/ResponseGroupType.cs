namespace Zalrevel.ScenarioFileLib
{
    using Zalrevel.ScenarioFile;
    using LiquidTechnologies.Runtime.Net40;
    using LiquidTechnologies.Runtime.Net40.XPath;
    using LiquidTechnologies.Runtime.Net40.XmlSchemaDefinitions;
    using LiquidTechnologies.Runtime.Net40.XmlSchemaDefinitions.XmlSchemaTypes;
    using System;

    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.None, XmlObjectBase.XmlElementType.None, "ResponseGroupType", "http://www.zalrevel.com/Scenario", 
        true, false, Conversions.ConversionType.None, null, false)]
    public class ResponseGroupType : XmlCommonBase
    {
        protected InstantTrendType m_Trend;
        protected ResponsesType m_Responses;

        /// <remarks>
        /// The name provided here should always match the name of the class
        /// </remarks>
        public ResponseGroupType()
        {
            this._elementName = "ResponseGroupType";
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
        public ResponseGroupType(string elementName)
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
            this.m_Trend = null;
            this.m_Responses = null;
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
            ResponseGroupType clone = new ResponseGroupType(this._elementName);

            if (this.m_Trend == null)
                clone.m_Trend = null;
            else
                clone.m_Trend = (InstantTrendType)this.m_Trend.Clone();

            if (this.m_Responses == null)
                clone.m_Responses = null;
            else
                clone.m_Responses = (ResponsesType)this.m_Responses.Clone();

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

        [ElementInfoSeqClsOpt("Trend", "", XmlObjectBase.XmlElementType.None, typeof(InstantTrendType))]
        public InstantTrendType Trend
        {
            get
            {
                return this.m_Trend;
            }
            set
            {
                if (value == null)
                {
                    this.m_Trend = null;
                }
                else
                {
                    SetElementName(value, "Trend");
                    this.m_Trend = value;
                }
                NotifyPropertyChanged("Trend");
            }
        }

        [ElementInfoSeqClsOpt("Responses", "", XmlObjectBase.XmlElementType.None, typeof(ResponsesType))]
        public ResponsesType Responses
        {
            get
            {
                return this.m_Responses;
            }
            set
            {
                if (value == null)
                {
                    this.m_Responses = null;
                }
                else
                {
                    SetElementName(value, "Responses");
                    this.m_Responses = value;
                }
                NotifyPropertyChanged("Responses");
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
