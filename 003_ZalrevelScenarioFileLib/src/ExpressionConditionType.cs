/*
 * Represents one expression-based condition in the scenario XML. It has an Expression string, an
 * IdToTest string, a TrueWhen setting, a MustBeTrueFor_Seconds duration, a timeout made of
 * Timeout_Seconds, TypeOfTimeout and TimerId, a Transition with a NextExecutionElementStorageId,
 * and optional Description and Response children. It implements ISimpleConditionType and
 * IConditionType, so other code can handle it through those interfaces. Both constructors run
 * Init. Attributes with a schema default keep a validity flag that this class keeps true, while
 * Transition, TypeOfTimeout and TimerId can be switched off through their IsValid properties.
 * Clone copies values and deep-clones the two child objects.
 */
namespace Zalrevel.ScenarioFileLib {
    using Zalrevel.ScenarioFile;
    using LiquidTechnologies.Runtime.Net40;
    using System;

    [LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute(
        LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.NOT_GROUPED, 
        LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.ELEMENT, 
        "ExpressionConditionType", 
        "http://www.zalrevel.com/Scenario", 
        true, 
        true, 
        LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.noConversion, 
        null, 
        false)]
    public class ExpressionConditionType : Zalrevel.ScenarioFile.XmlCommonBase, ISimpleConditionType, IConditionType, LiquidTechnologies.Runtime.Net40.XmlObjectInterface, System.ICloneable {
        /// <summary>
        /// Unlike the flags of the numeric attributes, this flag can become false through
        /// IsValidTransition, after which the Transition getter throws.
        /// </summary>
        protected Enumerations.TransitionEnum m_Transition;
        protected bool m_IsValidTransition;
        protected bool m_IsValidNextExecutionElementStorageId;
        protected uint m_NextExecutionElementStorageId;
        protected TranslatableStringType m_Description;
        protected ResponseGroupType m_Response;
        /// <summary>
        /// IdToTest and Expression have no validity flag. Init sets both to the empty string, so
        /// their getters return "" rather than null on a new object.
        /// </summary>
        protected string m_IdToTest;
        protected Enumerations.TrueWhenEnum m_TrueWhen;
        /// <summary>
        /// MustBeTrueFor_Seconds and Timeout_Seconds are unsigned 32-bit values that Init sets to
        /// 0. Their validity flags are set true here and their IsValid setters refuse false.
        /// </summary>
        protected bool m_IsValidMustBeTrueFor_Seconds;
        protected uint m_MustBeTrueFor_Seconds;
        protected bool m_IsValidTimeout_Seconds;
        protected uint m_Timeout_Seconds;
        protected Enumerations.TimeoutEnum m_TypeOfTimeout;
        protected bool m_IsValidTypeOfTimeout;
        protected bool m_IsValidTimerId;
        protected string m_TimerId;
        protected string m_Expression;
        public ExpressionConditionType() {
                        this._elementName = "ExpressionConditionType";
            this.Init();
        }
        public ExpressionConditionType(string elementName) {
                        this._elementName = elementName;
            this.Init();
        }
        /// <summary>
        /// For the attributes whose metadata declares a default ("0" or NONE), the values set here
        /// match that default text.
        /// </summary>
        protected override void Init() {
            Registration.iRegistrationIndicator = 0;
            this.m_Transition = Enumerations.TransitionEnum.NONE;
            this.m_IsValidTransition = true;
            this.m_NextExecutionElementStorageId = Conversions.ui4FromString("0", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.WS_COLLAPSE);
            this.m_IsValidNextExecutionElementStorageId = true;
            this.m_Description = null;
            this.m_Response = null;
            this.m_IdToTest = "";
            // TrueWhen declares no default in its metadata, yet Init starts it at WHEN_TRUE.
            this.m_TrueWhen = Enumerations.TrueWhenEnum.WHEN_TRUE;
            this.m_MustBeTrueFor_Seconds = Conversions.ui4FromString("0", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.WS_COLLAPSE);
            this.m_IsValidMustBeTrueFor_Seconds = true;
            this.m_Timeout_Seconds = Conversions.ui4FromString("0", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.WS_COLLAPSE);
            this.m_IsValidTimeout_Seconds = true;
            this.m_TypeOfTimeout = Enumerations.TimeoutEnum.NONE;
            this.m_IsValidTypeOfTimeout = true;
            this.m_TimerId = "";
            // TimerId is the one attribute left invalid at start: it holds "" with the flag false,
            // so reading TimerId on a fresh object throws until a value is assigned.
            this.m_IsValidTimerId = false;
            this.m_Expression = "";
        }
        /// <summary>
        /// Value fields and flags are copied as they are, including a false TimerId flag, so an
        /// absent TimerId stays absent in the copy. Strings are assigned directly, since .NET
        /// strings cannot change in place. Only Description and Response are cloned as objects, and
        /// a null child stays null.
        /// </summary>
        public override System.Object Clone() {
            // Passing the source's element name keeps the copy under the same element name rather
            // than "ExpressionConditionType".
            ExpressionConditionType newParticle = new ExpressionConditionType(this._elementName);
            newParticle.m_Transition = this.m_Transition;
            newParticle.m_IsValidTransition = this.m_IsValidTransition;
            newParticle.m_NextExecutionElementStorageId = this.m_NextExecutionElementStorageId;
            newParticle.m_IsValidNextExecutionElementStorageId = this.m_IsValidNextExecutionElementStorageId;
            newParticle.m_Description = null;
            if ((this.m_Description != null)) {
                newParticle.m_Description = ((TranslatableStringType)(this.m_Description.Clone()));
            }
            newParticle.m_Response = null;
            if ((this.m_Response != null)) {
                newParticle.m_Response = ((ResponseGroupType)(this.m_Response.Clone()));
            }
            newParticle.m_IdToTest = this.m_IdToTest;
            newParticle.m_TrueWhen = this.m_TrueWhen;
            newParticle.m_MustBeTrueFor_Seconds = this.m_MustBeTrueFor_Seconds;
            newParticle.m_IsValidMustBeTrueFor_Seconds = this.m_IsValidMustBeTrueFor_Seconds;
            newParticle.m_Timeout_Seconds = this.m_Timeout_Seconds;
            newParticle.m_IsValidTimeout_Seconds = this.m_IsValidTimeout_Seconds;
            newParticle.m_TypeOfTimeout = this.m_TypeOfTimeout;
            newParticle.m_IsValidTypeOfTimeout = this.m_IsValidTypeOfTimeout;
            newParticle.m_TimerId = this.m_TimerId;
            newParticle.m_IsValidTimerId = this.m_IsValidTimerId;
            newParticle.m_Expression = this.m_Expression;
            return newParticle;
        }
        protected override string TargetNamespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        [LiquidTechnologies.Runtime.Net40.AttributeInfoEnumAttribute(
            "Transition", 
            "", 
            "IsValidTransition", 
            typeof(Zalrevel.ScenarioFileLib.Enumerations), 
            "TransitionEnumFromString", 
            "TransitionEnumToString", 
            "NONE")]
        public Enumerations.TransitionEnum Transition {
            get {
                // Reading throws once IsValidTransition has been set to false, instead of
                // returning NONE.
                if ((this.m_IsValidTransition == false)) {
                    throw new LtInvalidStateException("The Property Transition is not valid. Set TransitionValid = true");
                }
                return this.m_Transition;
            }
            set {
                // Unlike the primitive attributes, this setter makes no restriction check. It
                // stores the value, marks it valid and notifies.
                this.m_Transition = value;
                this.m_IsValidTransition = true;
                NotifyPropertyChanged("Transition");
            }
        }
        public bool IsValidTransition {
            get {
                return this.m_IsValidTransition;
            }
            set {
                // Acts only when the flag actually changes. It first assigns NONE through the
                // Transition setter, which forces the flag true and raises a change notice, and
                // only then writes the requested flag, so the order matters. Example: with some
                // other Transition and the flag true, setting false leaves NONE with the flag
                // false, and the getter now throws. Setting it back to true gives NONE, not the
                // earlier value.
                if ((value != this.m_IsValidTransition)) {
                    this.Transition = Enumerations.TransitionEnum.NONE;
                    this.m_IsValidTransition = value;
                }
            }
        }
        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute(
            "NextExecutionElementStorageId", 
            "", 
            "IsValidNextExecutionElementStorageId", 
            LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ui4, 
            null, 
            LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.WS_COLLAPSE, 
            "0", 
            "", 
            "-1", 
            "-1", 
            "", 
            "", 
            "", 
            "", 
            "-1")]
        public uint NextExecutionElementStorageId {
            get {
                if ((this.m_IsValidNextExecutionElementStorageId == false)) {
                    throw new LtInvalidStateException("The Property NextExecutionElementStorageId is not valid. Set NextExecutionElementStorageIdValid = true");
                }
                return this.m_NextExecutionElementStorageId;
            }
            set {
                // Index 1 is this attribute's position in the class's attribute order, which runs
                // from Transition at 0 to Expression at 8. The check runs before the flag and
                // field change, so if it throws, both stay as they were.
                this.CheckAttributeRestriction(1, value);
                this.m_IsValidNextExecutionElementStorageId = true;
                this.m_NextExecutionElementStorageId = value;
                NotifyPropertyChanged("NextExecutionElementStorageId");
            }
        }
        public bool IsValidNextExecutionElementStorageId {
            get {
                return this.m_IsValidNextExecutionElementStorageId;
            }
            set {
                // Default-valued attribute: false throws, and true is accepted but changes
                // nothing.
                if ((value == false)) {
                    throw new LtInvalidStateException("The Property NextExecutionElementStorageId has a a default value, and is an attribute, because of this it can not be removed from the schema");
                }
            }
        }
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("Description", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.ELEMENT, typeof(TranslatableStringType))]
        public TranslatableStringType Description {
            get {
                return this.m_Description;
            }
            set {
                // A null clears the optional Description. A non-null object goes to SetElementName
                // with "Description" and is stored by reference.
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
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("Response", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.ELEMENT, typeof(ResponseGroupType))]
        public ResponseGroupType Response {
            get {
                return this.m_Response;
            }
            set {
                // Same pattern as Description, using the element name "Response". The
                // ResponseGroupType is stored by reference, not copied.
                if ((value == null)) {
                    this.m_Response = null;
                }
                else {
                    SetElementName(value, "Response");
                    this.m_Response = value;
                }
                NotifyPropertyChanged("Response");
            }
        }
        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute(
            "IdToTest", 
            "", 
            LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.stringString, 
            null, 
            LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.WS_PRESERVE, 
            null, 
            "", 
            "-1", 
            "-1", 
            "", 
            "", 
            "", 
            "", 
            "-1")]
        public string IdToTest {
            get {
                return this.m_IdToTest;
            }
            set {
                // Whitespace is handled by WhitespaceUtils.Preserve, matching WS_PRESERVE in the
                // metadata, before the restriction check with index 2 runs, so the check sees the
                // same string that gets stored.
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
                this.CheckAttributeRestriction(2, value);
                this.m_IdToTest = value;
                NotifyPropertyChanged("IdToTest");
            }
        }
        /// <summary>
        /// TrueWhen has no validity flag and no restriction check. The getter always returns the
        /// stored value, and the setter stores whatever enum value it is given.
        /// </summary>
        [LiquidTechnologies.Runtime.Net40.AttributeInfoEnumAttribute(
            "TrueWhen", 
            "", 
            typeof(Zalrevel.ScenarioFileLib.Enumerations), 
            "TrueWhenEnumFromString", 
            "TrueWhenEnumToString", 
            null)]
        public Enumerations.TrueWhenEnum TrueWhen {
            get {
                return this.m_TrueWhen;
            }
            set {
                this.m_TrueWhen = value;
                NotifyPropertyChanged("TrueWhen");
            }
        }
        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute(
            "MustBeTrueFor_Seconds", 
            "", 
            "IsValidMustBeTrueFor_Seconds", 
            LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ui4, 
            null, 
            LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.WS_COLLAPSE, 
            "0", 
            "", 
            "-1", 
            "-1", 
            "", 
            "", 
            "", 
            "", 
            "-1")]
        public uint MustBeTrueFor_Seconds {
            get {
                if ((this.m_IsValidMustBeTrueFor_Seconds == false)) {
                    throw new LtInvalidStateException("The Property MustBeTrueFor_Seconds is not valid. Set MustBeTrueFor_SecondsValid = true");
                }
                return this.m_MustBeTrueFor_Seconds;
            }
            set {
                // Index 4. Same order as the other numeric attributes: check, mark valid, store,
                // then notify.
                this.CheckAttributeRestriction(4, value);
                this.m_IsValidMustBeTrueFor_Seconds = true;
                this.m_MustBeTrueFor_Seconds = value;
                NotifyPropertyChanged("MustBeTrueFor_Seconds");
            }
        }
        public bool IsValidMustBeTrueFor_Seconds {
            get {
                return this.m_IsValidMustBeTrueFor_Seconds;
            }
            set {
                // Same rule as IsValidNextExecutionElementStorageId: only true is accepted.
                if ((value == false)) {
                    throw new LtInvalidStateException("The Property MustBeTrueFor_Seconds has a a default value, and is an attribute, because of this it can not be removed from the schema");
                }
            }
        }
        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute(
            "Timeout_Seconds", 
            "", 
            "IsValidTimeout_Seconds", 
            LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.ui4, 
            null, 
            LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.WS_COLLAPSE, 
            "0", 
            "", 
            "-1", 
            "-1", 
            "", 
            "", 
            "", 
            "", 
            "-1")]
        public uint Timeout_Seconds {
            get {
                if ((this.m_IsValidTimeout_Seconds == false)) {
                    throw new LtInvalidStateException("The Property Timeout_Seconds is not valid. Set Timeout_SecondsValid = true");
                }
                return this.m_Timeout_Seconds;
            }
            set {
                // Index 5. Init leaves this at 0 with TypeOfTimeout set to NONE, so a new
                // condition carries a zero timeout and no timeout kind.
                this.CheckAttributeRestriction(5, value);
                this.m_IsValidTimeout_Seconds = true;
                this.m_Timeout_Seconds = value;
                NotifyPropertyChanged("Timeout_Seconds");
            }
        }
        public bool IsValidTimeout_Seconds {
            get {
                return this.m_IsValidTimeout_Seconds;
            }
            set {
                // Default-valued attribute, so the flag cannot be turned off.
                if ((value == false)) {
                    throw new LtInvalidStateException("The Property Timeout_Seconds has a a default value, and is an attribute, because of this it can not be removed from the schema");
                }
            }
        }
        [LiquidTechnologies.Runtime.Net40.AttributeInfoEnumAttribute(
            "TypeOfTimeout", 
            "", 
            "IsValidTypeOfTimeout", 
            typeof(Zalrevel.ScenarioFileLib.Enumerations), 
            "TimeoutEnumFromString", 
            "TimeoutEnumToString", 
            "NONE")]
        public Enumerations.TimeoutEnum TypeOfTimeout {
            get {
                // Throws once IsValidTypeOfTimeout has been set to false.
                if ((this.m_IsValidTypeOfTimeout == false)) {
                    throw new LtInvalidStateException("The Property TypeOfTimeout is not valid. Set TypeOfTimeoutValid = true");
                }
                return this.m_TypeOfTimeout;
            }
            set {
                // No restriction check here either, so index 6 is never passed by this class.
                this.m_TypeOfTimeout = value;
                this.m_IsValidTypeOfTimeout = true;
                NotifyPropertyChanged("TypeOfTimeout");
            }
        }
        public bool IsValidTypeOfTimeout {
            get {
                return this.m_IsValidTypeOfTimeout;
            }
            set {
                // Same sequence as IsValidTransition: assign NONE through the setter, which sets
                // the flag true and notifies, then overwrite the flag. Turning the flag off
                // therefore also discards any earlier timeout kind.
                if ((value != this.m_IsValidTypeOfTimeout)) {
                    this.TypeOfTimeout = Enumerations.TimeoutEnum.NONE;
                    this.m_IsValidTypeOfTimeout = value;
                }
            }
        }
        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute(
            "TimerId", 
            "", 
            "IsValidTimerId", 
            LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.stringString, 
            null, 
            LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.WS_PRESERVE, 
            null, 
            "", 
            "-1", 
            "-1", 
            "", 
            "", 
            "", 
            "", 
            "-1")]
        public string TimerId {
            get {
                // A fresh object has this flag false, so reading TimerId before assigning it
                // throws.
                if ((this.m_IsValidTimerId == false)) {
                    throw new LtInvalidStateException("The Property TimerId is not valid. Set TimerIdValid = true");
                }
                return this.m_TimerId;
            }
            set {
                // Here the restriction check with index 7 receives the value before
                // WhitespaceUtils.Preserve runs, the reverse of the order used by IdToTest and
                // Expression. Assigning any string, including "", marks TimerId as present.
                this.CheckAttributeRestriction(7, value);
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
                this.m_IsValidTimerId = true;
                this.m_TimerId = value;
                NotifyPropertyChanged("TimerId");
            }
        }
        public bool IsValidTimerId {
            get {
                return this.m_IsValidTimerId;
            }
            set {
                // A flag change goes through the TimerId setter with "" first, which runs the
                // restriction check on "" and sets the flag true, and only then writes the
                // requested flag. Example: with TimerId "t1" and the flag true, setting false
                // leaves "" and false. On a fresh object, setting true gives "" and true.
                if ((value != this.m_IsValidTimerId)) {
                    this.TimerId = "";
                    this.m_IsValidTimerId = value;
                }
            }
        }
        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute(
            "Expression", 
            "", 
            LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.stringString, 
            null, 
            LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.WS_PRESERVE, 
            null, 
            "", 
            "-1", 
            "-1", 
            "", 
            "", 
            "", 
            "", 
            "-1")]
        public string Expression {
            get {
                return this.m_Expression;
            }
            set {
                // Index 8, the last attribute. As with IdToTest, whitespace is preserved before
                // the check.
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
                this.CheckAttributeRestriction(8, value);
                this.m_Expression = value;
                NotifyPropertyChanged("Expression");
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
