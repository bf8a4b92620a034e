/*
 * Holds one ExecutionElementType node of a scenario XML document as a mutable object. It has a
 * numeric StorageId attribute, two boolean attributes that default to false, and five optional
 * child elements: a display name, a description, entry and exit responses, and conditions. Both
 * constructors run Init, which resets each field to its schema default, so a new instance has no
 * children and both booleans false. Each attribute setter passes the value to
 * CheckAttributeRestriction before storing it, and each attribute and child setter raises
 * NotifyPropertyChanged after the field changes. Clone builds a separate copy by cloning each
 * child that is present.
 */
namespace Zalrevel.ScenarioFileLib {
    using Zalrevel.ScenarioFile;
    using LiquidTechnologies.Runtime.Net40;
    using System;

    [LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute(
        LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.NOT_GROUPED, 
        LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.ELEMENT, 
        "ExecutionElementType", 
        "http://www.zalrevel.com/Scenario", 
        true, 
        false, 
        LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.noConversion, 
        null, 
        false)]
    public class ExecutionElementType : Zalrevel.ScenarioFile.XmlCommonBase {
        /// <summary>
        /// StorageId has no matching validity flag: Init sets it to 0, and its getter returns the
        /// field without any check.
        /// </summary>
        protected uint m_StorageId;
        /// <summary>
        /// Each IsValid flag pairs with the field after it, and the getter throws
        /// LtInvalidStateException while the flag is false. Init and the setter both set it to
        /// true, and IsValidVisibleInOnTheFly refuses false, so this class itself never clears it.
        /// </summary>
        protected bool m_IsValidVisibleInOnTheFly;
        protected bool m_VisibleInOnTheFly;
        protected bool m_IsValidRemovePendingDelays;
        protected bool m_RemovePendingDelays;
        /// <summary>
        /// Optional child elements, where null means the element is absent. Init clears all five,
        /// and Clone fills each one only when the source has it.
        /// </summary>
        protected TranslatableStringType m_DisplayName;
        protected TranslatableStringType m_Description;
        protected ResponseGroupType m_EntryResponse;
        protected ResponseGroupType m_ExitResponse;
        protected ConditionsType m_Conditions;
        /// <summary>
        /// The default constructor names the element after its type. The other constructor takes
        /// any element name, which is how Clone keeps the source's name.
        /// </summary>
        public ExecutionElementType() {
                        this._elementName = "ExecutionElementType";
            this.Init();
        }
        public ExecutionElementType(string elementName) {
                        this._elementName = elementName;
            this.Init();
        }
        /// <summary>
        /// Resets every field to its starting value. Both constructors call it, so a Clone target
        /// starts from these values before its fields are overwritten.
        /// </summary>
        protected override void Init() {
            Registration.iRegistrationIndicator = 0;
            this.m_StorageId = 0;
            // Parses the text "false", the same default text declared in the attribute metadata,
            // instead of assigning a literal. The starting value therefore follows the schema
            // default text.
            this.m_VisibleInOnTheFly = Conversions.booleanFromString("false", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.WS_COLLAPSE);
            this.m_IsValidVisibleInOnTheFly = true;
            this.m_RemovePendingDelays = Conversions.booleanFromString("false", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.WS_COLLAPSE);
            this.m_IsValidRemovePendingDelays = true;
            this.m_DisplayName = null;
            this.m_Description = null;
            this.m_EntryResponse = null;
            this.m_ExitResponse = null;
            this.m_Conditions = null;
        }
        /// <summary>
        /// Deep copy. Value fields and validity flags are copied directly, while each child object
        /// is cloned so that source and copy share no children. For example, a source with only
        /// EntryResponse set yields a copy whose EntryResponse is a new ResponseGroupType and whose
        /// other four children are null.
        /// </summary>
        public override System.Object Clone() {
            // Passing the source's element name keeps the copy under the same element name as the
            // source rather than resetting it to "ExecutionElementType".
            ExecutionElementType newParticle = new ExecutionElementType(this._elementName);
            newParticle.m_StorageId = this.m_StorageId;
            newParticle.m_VisibleInOnTheFly = this.m_VisibleInOnTheFly;
            newParticle.m_IsValidVisibleInOnTheFly = this.m_IsValidVisibleInOnTheFly;
            newParticle.m_RemovePendingDelays = this.m_RemovePendingDelays;
            newParticle.m_IsValidRemovePendingDelays = this.m_IsValidRemovePendingDelays;
            // Each child is first set to null and replaced only when the source's child is
            // non-null, so an absent child stays absent in the copy.
            newParticle.m_DisplayName = null;
            if ((this.m_DisplayName != null)) {
                newParticle.m_DisplayName = ((TranslatableStringType)(this.m_DisplayName.Clone()));
            }
            newParticle.m_Description = null;
            if ((this.m_Description != null)) {
                newParticle.m_Description = ((TranslatableStringType)(this.m_Description.Clone()));
            }
            newParticle.m_EntryResponse = null;
            if ((this.m_EntryResponse != null)) {
                newParticle.m_EntryResponse = ((ResponseGroupType)(this.m_EntryResponse.Clone()));
            }
            newParticle.m_ExitResponse = null;
            if ((this.m_ExitResponse != null)) {
                newParticle.m_ExitResponse = ((ResponseGroupType)(this.m_ExitResponse.Clone()));
            }
            newParticle.m_Conditions = null;
            if ((this.m_Conditions != null)) {
                newParticle.m_Conditions = ((ConditionsType)(this.m_Conditions.Clone()));
            }
            return newParticle;
        }
        /// <summary>
        /// Returns the same URI literal as Namespace below; the two must match the namespace given
        /// in the class's XmlObjectInfo metadata.
        /// </summary>
        protected override string TargetNamespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute(
            "StorageId", 
            "http://www.zalrevel.com/Scenario", 
            LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ui4, 
            null, 
            LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.WS_COLLAPSE, 
            null, 
            "", 
            "-1", 
            "-1", 
            "", 
            "", 
            "", 
            "", 
            "-1")]
        public uint StorageId {
            get {
                return this.m_StorageId;
            }
            // The restriction check runs before the field is written, so if
            // CheckAttributeRestriction throws, the old StorageId is kept and no change notice is
            // raised. Index 0 is this attribute's position among the class's attributes;
            // VisibleInOnTheFly is 1 and RemovePendingDelays is 2.
            set {
                this.CheckAttributeRestriction(0, value);
                this.m_StorageId = value;
                NotifyPropertyChanged("StorageId");
            }
        }
        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute(
            "VisibleInOnTheFly", 
            "", 
            "IsValidVisibleInOnTheFly", 
            LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.boolean, 
            null, 
            LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.WS_COLLAPSE, 
            "false", 
            "", 
            "-1", 
            "-1", 
            "", 
            "", 
            "", 
            "", 
            "-1")]
        public bool VisibleInOnTheFly {
            get {
                // Reading throws instead of returning the stored value whenever the validity flag
                // is false.
                if ((this.m_IsValidVisibleInOnTheFly == false)) {
                    throw new LtInvalidStateException("The Property VisibleInOnTheFly is not valid. Set VisibleInOnTheFlyValid = true");
                }
                return this.m_VisibleInOnTheFly;
            }
            set {
                this.CheckAttributeRestriction(1, value);
                // Any write also marks the attribute valid, so after a successful set the getter
                // can always be read.
                this.m_IsValidVisibleInOnTheFly = true;
                this.m_VisibleInOnTheFly = value;
                NotifyPropertyChanged("VisibleInOnTheFly");
            }
        }
        public bool IsValidVisibleInOnTheFly {
            get {
                return this.m_IsValidVisibleInOnTheFly;
            }
            // Only true is accepted, and it changes nothing. False throws because this attribute
            // carries a default and cannot be marked absent.
            set {
                if ((value == false)) {
                    throw new LtInvalidStateException("The Property VisibleInOnTheFly has a a default value, and is an attribute, because of this it can not be removed from the schema");
                }
            }
        }
        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute(
            "RemovePendingDelays", 
            "", 
            "IsValidRemovePendingDelays", 
            LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.boolean, 
            null, 
            LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.WS_COLLAPSE, 
            "false", 
            "", 
            "-1", 
            "-1", 
            "", 
            "", 
            "", 
            "", 
            "-1")]
        public bool RemovePendingDelays {
            get {
                // Same guard as VisibleInOnTheFly: a false flag makes the read throw
                // LtInvalidStateException.
                if ((this.m_IsValidRemovePendingDelays == false)) {
                    throw new LtInvalidStateException("The Property RemovePendingDelays is not valid. Set RemovePendingDelaysValid = true");
                }
                return this.m_RemovePendingDelays;
            }
            set {
                // Same order as VisibleInOnTheFly: check with index 2 first, then mark valid and
                // store, then notify.
                this.CheckAttributeRestriction(2, value);
                this.m_IsValidRemovePendingDelays = true;
                this.m_RemovePendingDelays = value;
                NotifyPropertyChanged("RemovePendingDelays");
            }
        }
        public bool IsValidRemovePendingDelays {
            get {
                return this.m_IsValidRemovePendingDelays;
            }
            set {
                // Same rule as IsValidVisibleInOnTheFly: true is a no-op and false throws.
                if ((value == false)) {
                    throw new LtInvalidStateException("The Property RemovePendingDelays has a a default value, and is an attribute, because of this it can not be removed from the schema");
                }
            }
        }
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("DisplayName", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.ELEMENT, typeof(TranslatableStringType))]
        public TranslatableStringType DisplayName {
            get {
                return this.m_DisplayName;
            }
            set {
                // A null clears the optional child. A non-null object goes to SetElementName with
                // "DisplayName" and is then stored by reference, not copied, so the caller and
                // this node share that object.
                if ((value == null)) {
                    this.m_DisplayName = null;
                }
                else {
                    SetElementName(value, "DisplayName");
                    this.m_DisplayName = value;
                }
                NotifyPropertyChanged("DisplayName");
            }
        }
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("Description", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.ELEMENT, typeof(TranslatableStringType))]
        public TranslatableStringType Description {
            get {
                return this.m_Description;
            }
            set {
                // Same null-clears pattern as DisplayName, using the element name "Description".
                if ((value == null)) {
                    this.m_Description = null;
                }
                else {
                    SetElementName(value, "Description");
                    this.m_Description = value;
                }
                NotifyPropertyChanged("Description");
            }
        }
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("EntryResponse", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.ELEMENT, typeof(ResponseGroupType))]
        public ResponseGroupType EntryResponse {
            get {
                return this.m_EntryResponse;
            }
            set {
                // Same null-clears pattern, using the element name "EntryResponse". The object is
                // stored by reference.
                if ((value == null)) {
                    this.m_EntryResponse = null;
                }
                else {
                    SetElementName(value, "EntryResponse");
                    this.m_EntryResponse = value;
                }
                NotifyPropertyChanged("EntryResponse");
            }
        }
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("ExitResponse", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.ELEMENT, typeof(ResponseGroupType))]
        public ResponseGroupType ExitResponse {
            get {
                return this.m_ExitResponse;
            }
            set {
                // Same null-clears pattern, using the element name "ExitResponse". The object is
                // stored by reference.
                if ((value == null)) {
                    this.m_ExitResponse = null;
                }
                else {
                    SetElementName(value, "ExitResponse");
                    this.m_ExitResponse = value;
                }
                NotifyPropertyChanged("ExitResponse");
            }
        }
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("Conditions", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.ELEMENT, typeof(ConditionsType))]
        public ConditionsType Conditions {
            get {
                return this.m_Conditions;
            }
            set {
                // Same null-clears pattern, using the element name "Conditions". The object is
                // stored by reference.
                if ((value == null)) {
                    this.m_Conditions = null;
                }
                else {
                    SetElementName(value, "Conditions");
                    this.m_Conditions = value;
                }
                NotifyPropertyChanged("Conditions");
            }
        }
        /// <summary>
        /// Public counterpart of TargetNamespace, returning the same URI.
        /// </summary>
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
