/*
 * Models a condition node that joins two sub-conditions, LeftTerm and RightTerm, each held as an
 * AnyConditionType. It also carries optional Transition and NextExecutionElementStorageId
 * attributes and optional Description and Response elements. Because AnyConditionType can in turn
 * hold an AndConditionType, instances form trees of conditions, and Clone walks them recursively
 * to copy the whole tree. Each attribute has a validity flag: reading it throws while the flag is
 * false, and writing it sets the flag back to true. Every setter announces its change through
 * NotifyPropertyChanged, and element setters stamp the child's element name so it serializes under
 * the right tag.
 */
namespace Zalrevel.ScenarioFileLib
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.XPath;
    using LiquidTechnologies.Runtime.Net40;
    using Zalrevel.ScenarioFile;
    
    
    /// <summary>Generated from Complex Type 'AndConditionType'.</summary>
    [XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Complex, "AndConditionType", "http://www.zalrevel.com/Scenario", true, true, Conversions.ConversionType.None, null, false)]
    public class AndConditionType : XmlCommonBase, IConditionType
    {
        
        /// <summary>
        /// Meaningful only while m_IsValidTransition is true; the getter refuses to return it
        /// otherwise.
        /// </summary>
        protected Enumerations.TransitionEnum m_Transition;
        
        protected bool m_IsValidTransition;
        
        /// <summary>
        /// Starts true and cannot become false, because the public setter rejects false.
        /// </summary>
        protected bool m_IsValidNextExecutionElementStorageId;
        
        protected uint m_NextExecutionElementStorageId;
        
        protected TranslatableStringType m_Description;
        
        protected ResponseGroupType m_Response;
        
        protected AnyConditionType m_LeftTerm;
        
        protected AnyConditionType m_RightTerm;
        
        /// <summary>Create a new 'AndConditionType' using the default element name</summary>
        public AndConditionType()
        {
            _elementName = "AndConditionType";
            Init();
        }
        
        /// <summary>Create a new 'AndConditionType' using the supplied element name.</summary>
        public AndConditionType(string elementName)
        {
            _elementName = elementName;
            Init();
        }
        
        /// <summary>Initialization. Must be called prior to use of the object, to ensure it is setup correctly.</summary>
        protected override void Init()
        {
            // Assigning the static field makes sure Registration's static initializer, which sets
            // up the XML runtime, has run before any field is built; the stored 0 is not read
            // anywhere in this class.
            Registration.iRegistrationIndicator = 0;
            m_Transition = Enumerations.TransitionEnum.NONE;
            m_IsValidTransition = true;
            // Parses the default through the same conversion used for the attribute, giving 0.
            m_NextExecutionElementStorageId = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
            m_IsValidNextExecutionElementStorageId = true;
            m_Description = null;
            m_Response = null;
            // Both terms start as empty AnyConditionType objects named LeftTerm and RightTerm, so
            // a fresh instance already has its two mandatory children, with no condition chosen in
            // either.
            m_LeftTerm = new AnyConditionType("LeftTerm");
            m_RightTerm = new AnyConditionType("RightTerm");
        }
        
        /// <summary>
        /// Creates a new 'AndConditionType' which is copy of the current instance. Modifications to the
        /// copy will not effect the original. If the instance is loaded in a xml document, then the copy
        /// will also be a part of the document, and will have the same parent.
        /// </summary>
        public override object Clone()
        {
            // The constructor runs Init, so the copy first gets fresh empty terms; the steps below
            // overwrite every field, including those terms.
            AndConditionType t = new AndConditionType(this._elementName);
            t.m_Transition = this.m_Transition;
            t.m_IsValidTransition = this.m_IsValidTransition;
            t.m_NextExecutionElementStorageId = this.m_NextExecutionElementStorageId;
            t.m_IsValidNextExecutionElementStorageId = this.m_IsValidNextExecutionElementStorageId;
            // Each child is deep-copied through its own Clone when present and left null
            // otherwise, so the copy shares no child object with the original.
            t.m_Description = null;
            if ((m_Description != null))
            {
                t.m_Description = ((TranslatableStringType)(m_Description.Clone()));
            }
            t.m_Response = null;
            if ((m_Response != null))
            {
                t.m_Response = ((ResponseGroupType)(m_Response.Clone()));
            }
            // Terms are cloned recursively; for a tree such as And(Or(a, b), c), every nested node
            // is copied.
            t.m_LeftTerm = null;
            if ((m_LeftTerm != null))
            {
                t.m_LeftTerm = ((AnyConditionType)(m_LeftTerm.Clone()));
            }
            t.m_RightTerm = null;
            if ((m_RightTerm != null))
            {
                t.m_RightTerm = ((AnyConditionType)(m_RightTerm.Clone()));
            }
            return t;
        }
        
        /// <summary>
        /// Returns the same scenario namespace URI as Namespace.
        /// </summary>
        protected override string TargetNamespace
        {
            get
            {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        
        /// <summary>Gets or sets the 'Transition' attribute. Must call TransitionValid = true in order to use this attribute.</summary>
        [AttributeInfoEnumAttribute("Transition", "", "IsValidTransition", typeof(Enumerations), "TransitionEnumFromString", "TransitionEnumToString", "NONE")]
        public Enumerations.TransitionEnum Transition
        {
            get
            {
                // Reading while invalid throws LtInvalidStateException instead of returning the
                // NONE placeholder.
                if ((m_IsValidTransition == false))
                {
                    throw new LtInvalidStateException("The Property Transition is not valid. Set TransitionValid = true");
                }
                return m_Transition;
            }
            set
            {
                // Any write, even of NONE, marks the attribute valid.
                m_Transition = value;
                m_IsValidTransition = true;
                base.NotifyPropertyChanged("Transition");
            }
        }
        
        /// <summary>Gets or sets whether the optional 'Transition' attribute is valid.</summary>
        public bool IsValidTransition
        {
            get
            {
                return m_IsValidTransition;
            }
            set
            {
                // Only a real change acts. The value is first reset to NONE through the Transition
                // setter, which forces the flag to true, so the requested flag has to be written
                // afterwards. Example: setting false while Transition is valid leaves m_Transition
                // at NONE and the flag false, and raises a change notice for Transition.
                if ((value != m_IsValidTransition))
                {
                    Transition = Enumerations.TransitionEnum.NONE;
                    m_IsValidTransition = value;
                }
            }
        }
        
        /// <summary>Gets or sets the 'NextExecutionElementStorageId' attribute. Must call NextExecutionElementStorageIdValid = true in order to use this attribute.</summary>
        [AttributeInfoPrimitiveAttribute("NextExecutionElementStorageId", "", "IsValidNextExecutionElementStorageId", Conversions.ConversionType.UnsignedInt, null, WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1")]
        public uint NextExecutionElementStorageId
        {
            get
            {
                if ((m_IsValidNextExecutionElementStorageId == false))
                {
                    throw new LtInvalidStateException("The Property NextExecutionElementStorageId is not valid. Set NextExecutionElementStorageIdValid = true");
                }
                return m_NextExecutionElementStorageId;
            }
            set
            {
                // The restriction check runs before any field changes, so if it throws, the
                // previous value and flag stay as they were.
                base.CheckAttributeRestriction(1, value);
                m_IsValidNextExecutionElementStorageId = true;
                m_NextExecutionElementStorageId = value;
                base.NotifyPropertyChanged("NextExecutionElementStorageId");
            }
        }
        
        /// <summary>Gets or sets whether the optional 'NextExecutionElementStorageId' attribute is valid.</summary>
        public bool IsValidNextExecutionElementStorageId
        {
            get
            {
                return m_IsValidNextExecutionElementStorageId;
            }
            set
            {
                // Setting true is accepted and does nothing; setting false always throws, so this
                // attribute stays valid for the object's lifetime.
                if ((value == false))
                {
                    throw new LtInvalidStateException("The Property NextExecutionElementStorageId has a a default value, and is an attribute, because of this it can not be removed from the schema");
                }
            }
        }
        
        /// <summary>Gets or sets the 'Description' element.</summary>
        [ElementInfoSeqClsOptAttribute("Description", "", XmlObjectBase.XmlElementType.Complex, typeof(TranslatableStringType))]
        public TranslatableStringType Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                // Null removes the optional element; otherwise the child is renamed to Description
                // before it is stored, so it serializes under that tag whatever name it had.
                if ((value == null))
                {
                    m_Description = null;
                }
                else
                {
                    base.SetElementName(value, "Description");
                    m_Description = value;
                }
                base.NotifyPropertyChanged("Description");
            }
        }
        
        /// <summary>Gets or sets the 'Response' element.</summary>
        [ElementInfoSeqClsOptAttribute("Response", "", XmlObjectBase.XmlElementType.Complex, typeof(ResponseGroupType))]
        public ResponseGroupType Response
        {
            get
            {
                return m_Response;
            }
            set
            {
                // Same handling as Description, with the child renamed to Response.
                if ((value == null))
                {
                    m_Response = null;
                }
                else
                {
                    base.SetElementName(value, "Response");
                    m_Response = value;
                }
                base.NotifyPropertyChanged("Response");
            }
        }
        
        /// <summary>Gets or sets the 'LeftTerm' element.</summary>
        [ElementInfoSeqClsMndAttribute("LeftTerm", "", XmlObjectBase.XmlElementType.Complex, typeof(AnyConditionType), false)]
        public AnyConditionType LeftTerm
        {
            get
            {
                return m_LeftTerm;
            }
            set
            {
                // The null guard comes first; the later null test keeps SetElementName from
                // receiving null should the guard return.
                base.Throw_IfPropertyIsNull(value, "LeftTerm");
                if ((value != null))
                {
                    base.SetElementName(value, "LeftTerm");
                }
                m_LeftTerm = value;
                base.NotifyPropertyChanged("LeftTerm");
            }
        }
        
        /// <summary>Gets or sets the 'RightTerm' element.</summary>
        [ElementInfoSeqClsMndAttribute("RightTerm", "", XmlObjectBase.XmlElementType.Complex, typeof(AnyConditionType), false)]
        public AnyConditionType RightTerm
        {
            get
            {
                return m_RightTerm;
            }
            set
            {
                // Same order as LeftTerm: guard, rename to RightTerm, store, notify.
                base.Throw_IfPropertyIsNull(value, "RightTerm");
                if ((value != null))
                {
                    base.SetElementName(value, "RightTerm");
                }
                m_RightTerm = value;
                base.NotifyPropertyChanged("RightTerm");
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
            // Returns the object itself, which lets code holding only an interface reference reach
            // the XmlObjectBase members.
            return this;
        }
    }
}
