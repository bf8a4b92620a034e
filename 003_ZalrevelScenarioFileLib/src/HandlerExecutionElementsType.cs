/*
 * Models a handler's set of execution elements in the scenario XML. It holds a collection of
 * ExecutionElementType children under the element name "ExecutionElement", an Active flag that
 * defaults to true, and a mandatory Name child. Init gives a new instance an empty collection and
 * a fresh Name object, so Name is non-null from construction. Clone rebuilds the collection by
 * cloning each element in order and also clones the Name.
 */
namespace Zalrevel.ScenarioFileLib {
    using Zalrevel.ScenarioFile;
    using LiquidTechnologies.Runtime.Net40;
    using System;

    [LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute(
        LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.NOT_GROUPED, 
        LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.ELEMENT, 
        "HandlerExecutionElementsType", 
        "http://www.zalrevel.com/Scenario", 
        true, 
        true, 
        LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.noConversion, 
        null, 
        false)]
    public class HandlerExecutionElementsType : Zalrevel.ScenarioFile.XmlCommonBase, IExecutionElementsType, LiquidTechnologies.Runtime.Net40.XmlObjectInterface, System.ICloneable {
        /// <summary>
        /// Created in Init and exposed only through a getter, so callers change its contents rather
        /// than replacing the collection.
        /// </summary>
        protected Zalrevel.ScenarioFile.XmlObjectCollection<ExecutionElementType> m_ExecutionElementCol;
        protected bool m_IsValidActive;
        protected bool m_Active;
        protected TranslatableStringType m_Name;
        public HandlerExecutionElementsType() {
                        this._elementName = "HandlerExecutionElementsType";
            this.Init();
        }
        public HandlerExecutionElementsType(string elementName) {
                        this._elementName = elementName;
            this.Init();
        }
        protected override void Init() {
            Registration.iRegistrationIndicator = 0;
            this.m_ExecutionElementCol = new Zalrevel.ScenarioFile.XmlObjectCollection<ExecutionElementType>("ExecutionElement", "", 1, -1, false);
            this.m_Active = Conversions.booleanFromString("true", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.WS_COLLAPSE);
            this.m_IsValidActive = true;
            // The mandatory Name child is created up front with the element name "Name", rather
            // than left null like optional children.
            this.m_Name = (new TranslatableStringType("Name"));
        }
        public override System.Object Clone() {
            HandlerExecutionElementsType newParticle = new HandlerExecutionElementsType(this._elementName);
            // The copy's collection comes from its own Init and starts empty. Each source element
            // is then cloned and added, so order is kept and no ExecutionElementType is shared.
            foreach (ExecutionElementType someObj in this.m_ExecutionElementCol) {
                newParticle.m_ExecutionElementCol.Add(((ExecutionElementType)(someObj.Clone())));
            }
            newParticle.m_Active = this.m_Active;
            newParticle.m_IsValidActive = this.m_IsValidActive;
            // Discards the Name that Init created for the copy and replaces it with a clone of the
            // source's Name, or leaves it null if the source's Name is null.
            newParticle.m_Name = null;
            if ((this.m_Name != null)) {
                newParticle.m_Name = ((TranslatableStringType)(this.m_Name.Clone()));
            }
            return newParticle;
        }
        protected override string TargetNamespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsColAttribute("ExecutionElement", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.ELEMENT)]
        public Zalrevel.ScenarioFile.XmlObjectCollection<ExecutionElementType> ExecutionElementCol {
            get {
                return this.m_ExecutionElementCol;
            }
        }
        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute(
            "Active", 
            "", 
            "IsValidActive", 
            LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.boolean, 
            null, 
            LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.WS_COLLAPSE, 
            "true", 
            "", 
            "-1", 
            "-1", 
            "", 
            "", 
            "", 
            "", 
            "-1")]
        public bool Active {
            get {
                if ((this.m_IsValidActive == false)) {
                    throw new LtInvalidStateException("The Property Active is not valid. Set ActiveValid = true");
                }
                return this.m_Active;
            }
            set {
                // Index 0; Active is the only attribute declared in this class. The check runs
                // before the flag and value change.
                this.CheckAttributeRestriction(0, value);
                this.m_IsValidActive = true;
                this.m_Active = value;
                NotifyPropertyChanged("Active");
            }
        }
        public bool IsValidActive {
            get {
                return this.m_IsValidActive;
            }
            set {
                // Active has the default "true", so its flag cannot be turned off; false throws.
                if ((value == false)) {
                    throw new LtInvalidStateException("The Property Active has a a default value, and is an attribute, because of this it can not be removed from the schema");
                }
            }
        }
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsMndAttribute("Name", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.ELEMENT, typeof(TranslatableStringType), false)]
        public TranslatableStringType Name {
            get {
                return this.m_Name;
            }
            set {
                // Name is a mandatory element, so the value goes through Throw_IfPropertyIsNull
                // first. SetElementName is then applied only to a non-null value before it is
                // stored and the change is announced.
                Throw_IfPropertyIsNull(value, "Name");
                if ((value != null)) {
                    SetElementName(value, "Name");
                }
                this.m_Name = value;
                NotifyPropertyChanged("Name");
            }
        }
        public override string Namespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        /// <summary>
        /// Returns this instance itself as its XmlObjectBase view.
        /// </summary>
        public override XmlObjectBase GetBase() {
            return this;
        }
    }

}
