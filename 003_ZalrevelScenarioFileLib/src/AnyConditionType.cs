/*
 * Holds one choice out of thirteen condition kinds, such as a timeout, an AND or OR of two
 * sub-conditions, or value, drug and expression tests, with at most one option set at a time.
 * Every option setter first calls ClearChoice, which nulls all thirteen fields and records the
 * chosen element name in _validElement. The setter then renames and stores the new child, so after
 * it completes, ChoiceSelectedElement names the one non-null option or is empty. Through
 * AndCondition and OrCondition this type nests with the composite conditions, and Clone
 * deep-copies the selected branch recursively along with the selection name.
 */
namespace Zalrevel.ScenarioFileLib
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.XPath;
    using LiquidTechnologies.Runtime.Net40;
    using Zalrevel.ScenarioFile;
    
    
    /// <summary>Generated from Complex Type 'AnyConditionType'.</summary>
    [XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.Complex, "AnyConditionType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]
    public class AnyConditionType : XmlCommonBase
    {
        
        /// <summary>
        /// Each of the thirteen option fields below stays null unless its element is the selected
        /// choice; the setters keep at most one of them non-null.
        /// </summary>
        protected TimeoutConditionType m_TimeoutCondition;
        
        protected AndConditionType m_AndCondition;
        
        protected OrConditionType m_OrCondition;
        
        /// <summary>
        /// Typed as an interface, so the concrete condition class can vary; it is renamed through
        /// GetBase and cloned through ICloneable.
        /// </summary>
        protected ISimpleConditionType m_EventCondition;
        
        protected EventCountConditionType m_EventCountCondition;
        
        /// <summary>
        /// Three options share SingleValueConditionType; only the element name given by the setter
        /// tells them apart when serialized.
        /// </summary>
        protected SingleValueConditionType m_EventValueCondition;
        
        protected ValueSetConditionType m_EventValueSetCondition;
        
        protected SingleValueConditionType m_ParamValueCondition;
        
        protected SingleValueConditionType m_UserDefinedValueCondition;
        
        protected CompositeEventConditionType m_CompositeEventCondition;
        
        protected DrugAmountConditionType m_DrugAmountCondition;
        
        protected DrugInfusionConditionType m_DrugInfusionCondition;
        
        protected ExpressionConditionType m_ExpressionCondition;
        
        /// <summary>
        /// Name of the selected element, or empty when nothing is selected; exposed through
        /// ChoiceSelectedElement.
        /// </summary>
        protected string _validElement;
        
        /// <summary>Create a new 'AnyConditionType' using the default element name</summary>
        public AnyConditionType()
        {
            _elementName = "AnyConditionType";
            Init();
        }
        
        /// <summary>Create a new 'AnyConditionType' using the supplied element name.</summary>
        public AnyConditionType(string elementName)
        {
            _elementName = elementName;
            Init();
        }
        
        /// <summary>Initialization. Must be called prior to use of the object, to ensure it is setup correctly.</summary>
        protected override void Init()
        {
            // Touching the static field makes sure Registration's one-time runtime setup has run.
            Registration.iRegistrationIndicator = 0;
            m_TimeoutCondition = null;
            m_AndCondition = null;
            m_OrCondition = null;
            m_EventCondition = null;
            m_EventCountCondition = null;
            m_EventValueCondition = null;
            m_EventValueSetCondition = null;
            m_ParamValueCondition = null;
            m_UserDefinedValueCondition = null;
            m_CompositeEventCondition = null;
            m_DrugAmountCondition = null;
            m_DrugInfusionCondition = null;
            m_ExpressionCondition = null;
            // Starts with no option selected; an AnyConditionType created as an AND term stays in
            // this state until a setter picks an option.
            _validElement = "";
        }
        
        /// <summary>
        /// Resets the whole choice group and records selectedElement as the active one. Callers
        /// pass an empty string when clearing, and they store the new child only after this
        /// returns. Any new option would need a line here, in Init and in Clone, or the
        /// one-at-a-time rule would no longer hold.
        /// </summary>
        protected void ClearChoice(string selectedElement)
        {
            m_TimeoutCondition = null;
            m_AndCondition = null;
            m_OrCondition = null;
            m_EventCondition = null;
            m_EventCountCondition = null;
            m_EventValueCondition = null;
            m_EventValueSetCondition = null;
            m_ParamValueCondition = null;
            m_UserDefinedValueCondition = null;
            m_CompositeEventCondition = null;
            m_DrugAmountCondition = null;
            m_DrugInfusionCondition = null;
            m_ExpressionCondition = null;
            _validElement = selectedElement;
        }
        
        /// <summary>
        /// Creates a new 'AnyConditionType' which is copy of the current instance. Modifications to the
        /// copy will not effect the original. If the instance is loaded in a xml document, then the copy
        /// will also be a part of the document, and will have the same parent.
        /// </summary>
        public override object Clone()
        {
            // The constructor's Init leaves every option null, and each branch below copies an
            // option only when it is non-null, via its own Clone, so in practice just the selected
            // branch is copied.
            AnyConditionType t = new AnyConditionType(this._elementName);
            t.m_TimeoutCondition = null;
            if ((m_TimeoutCondition != null))
            {
                t.m_TimeoutCondition = ((TimeoutConditionType)(m_TimeoutCondition.Clone()));
            }
            t.m_AndCondition = null;
            if ((m_AndCondition != null))
            {
                t.m_AndCondition = ((AndConditionType)(m_AndCondition.Clone()));
            }
            t.m_OrCondition = null;
            if ((m_OrCondition != null))
            {
                t.m_OrCondition = ((OrConditionType)(m_OrCondition.Clone()));
            }
            t.m_EventCondition = null;
            if ((m_EventCondition != null))
            {
                // The interface reference is cast to ICloneable to reach Clone; if the concrete
                // object does not implement ICloneable, this cast throws InvalidCastException.
                t.m_EventCondition = ((ISimpleConditionType)(((ICloneable)m_EventCondition).Clone()));
            }
            t.m_EventCountCondition = null;
            if ((m_EventCountCondition != null))
            {
                t.m_EventCountCondition = ((EventCountConditionType)(m_EventCountCondition.Clone()));
            }
            t.m_EventValueCondition = null;
            if ((m_EventValueCondition != null))
            {
                t.m_EventValueCondition = ((SingleValueConditionType)(m_EventValueCondition.Clone()));
            }
            t.m_EventValueSetCondition = null;
            if ((m_EventValueSetCondition != null))
            {
                t.m_EventValueSetCondition = ((ValueSetConditionType)(m_EventValueSetCondition.Clone()));
            }
            t.m_ParamValueCondition = null;
            if ((m_ParamValueCondition != null))
            {
                t.m_ParamValueCondition = ((SingleValueConditionType)(m_ParamValueCondition.Clone()));
            }
            t.m_UserDefinedValueCondition = null;
            if ((m_UserDefinedValueCondition != null))
            {
                t.m_UserDefinedValueCondition = ((SingleValueConditionType)(m_UserDefinedValueCondition.Clone()));
            }
            t.m_CompositeEventCondition = null;
            if ((m_CompositeEventCondition != null))
            {
                t.m_CompositeEventCondition = ((CompositeEventConditionType)(m_CompositeEventCondition.Clone()));
            }
            t.m_DrugAmountCondition = null;
            if ((m_DrugAmountCondition != null))
            {
                t.m_DrugAmountCondition = ((DrugAmountConditionType)(m_DrugAmountCondition.Clone()));
            }
            t.m_DrugInfusionCondition = null;
            if ((m_DrugInfusionCondition != null))
            {
                t.m_DrugInfusionCondition = ((DrugInfusionConditionType)(m_DrugInfusionCondition.Clone()));
            }
            t.m_ExpressionCondition = null;
            if ((m_ExpressionCondition != null))
            {
                t.m_ExpressionCondition = ((ExpressionConditionType)(m_ExpressionCondition.Clone()));
            }
            // Copying the selection name keeps the copy's ChoiceSelectedElement equal to the
            // original's.
            t._validElement = this._validElement;
            return t;
        }
        
        protected override string TargetNamespace
        {
            get
            {
                // Same namespace URI as Namespace.
                return "http://www.zalrevel.com/Scenario";
            }
        }
        
        /// <summary>Gets or sets the 'TimeoutCondition' element when this element is selected in it's parent choice.</summary>
        [ElementInfoChoiceClsOptAttribute("TimeoutCondition", "", XmlObjectBase.XmlElementType.Complex, typeof(TimeoutConditionType))]
        public TimeoutConditionType TimeoutCondition
        {
            get
            {
                return m_TimeoutCondition;
            }
            set
            {
                // Clearing happens even for null, so assigning null to any option drops whichever
                // option was selected. Example: with AndCondition set, assigning TimeoutCondition
                // = null leaves AndCondition null and ChoiceSelectedElement empty.
                ClearChoice(((value == null)
                                ? ""
                                : "TimeoutCondition"));
                if ((value == null))
                {
                    m_TimeoutCondition = null;
                }
                else
                {
                    // Renames the child to this choice's tag, so it serializes as TimeoutCondition
                    // whatever name it was constructed with.
                    base.SetElementName(value, "TimeoutCondition");
                    m_TimeoutCondition = value;
                }
                // Only this property's change is announced; the options emptied by ClearChoice and
                // the selection name raise no notice of their own.
                base.NotifyPropertyChanged("TimeoutCondition");
            }
        }
        
        /// <summary>Gets or sets the 'AndCondition' element when this element is selected in it's parent choice.</summary>
        [ElementInfoChoiceClsOptAttribute("AndCondition", "", XmlObjectBase.XmlElementType.Complex, typeof(AndConditionType))]
        public AndConditionType AndCondition
        {
            get
            {
                return m_AndCondition;
            }
            set
            {
                // Selecting an AND node discards the previous option; an AndConditionType built
                // with either constructor brings two empty terms.
                ClearChoice(((value == null)
                                ? ""
                                : "AndCondition"));
                if ((value == null))
                {
                    m_AndCondition = null;
                }
                else
                {
                    base.SetElementName(value, "AndCondition");
                    m_AndCondition = value;
                }
                base.NotifyPropertyChanged("AndCondition");
            }
        }
        
        /// <summary>Gets or sets the 'OrCondition' element when this element is selected in it's parent choice.</summary>
        [ElementInfoChoiceClsOptAttribute("OrCondition", "", XmlObjectBase.XmlElementType.Complex, typeof(OrConditionType))]
        public OrConditionType OrCondition
        {
            get
            {
                return m_OrCondition;
            }
            set
            {
                // Same pattern as AndCondition, selecting the OR node instead.
                ClearChoice(((value == null)
                                ? ""
                                : "OrCondition"));
                if ((value == null))
                {
                    m_OrCondition = null;
                }
                else
                {
                    base.SetElementName(value, "OrCondition");
                    m_OrCondition = value;
                }
                base.NotifyPropertyChanged("OrCondition");
            }
        }
        
        /// <summary>Gets or sets the 'EventCondition' element when this element is selected in it's parent choice.</summary>
        [ElementInfoChoiceAbsClsOptAttribute("EventCondition", "", XmlObjectBase.XmlElementType.Complex, typeof(ClassFactory), "ISimpleConditionTypeCreateObject")]
        public ISimpleConditionType EventCondition
        {
            get
            {
                return m_EventCondition;
            }
            set
            {
                // The attribute above names a ClassFactory method rather than a concrete class,
                // since this property is interface-typed.
                ClearChoice(((value == null)
                                ? ""
                                : "EventCondition"));
                if ((value == null))
                {
                    m_EventCondition = null;
                }
                else
                {
                    // Here the field is stored before the rename, and the rename goes through
                    // GetBase because the value is held only as an interface.
                    m_EventCondition = value;
                    base.SetElementName(value.GetBase(), "EventCondition");
                }
                base.NotifyPropertyChanged("EventCondition");
            }
        }
        
        /// <summary>Gets or sets the 'EventCountCondition' element when this element is selected in it's parent choice.</summary>
        [ElementInfoChoiceClsOptAttribute("EventCountCondition", "", XmlObjectBase.XmlElementType.Complex, typeof(EventCountConditionType))]
        public EventCountConditionType EventCountCondition
        {
            get
            {
                return m_EventCountCondition;
            }
            set
            {
                // Replaces any previous option with the event-count condition, renamed to
                // EventCountCondition.
                ClearChoice(((value == null)
                                ? ""
                                : "EventCountCondition"));
                if ((value == null))
                {
                    m_EventCountCondition = null;
                }
                else
                {
                    base.SetElementName(value, "EventCountCondition");
                    m_EventCountCondition = value;
                }
                base.NotifyPropertyChanged("EventCountCondition");
            }
        }
        
        /// <summary>Gets or sets the 'EventValueCondition' element when this element is selected in it's parent choice.</summary>
        [ElementInfoChoiceClsOptAttribute("EventValueCondition", "", XmlObjectBase.XmlElementType.Complex, typeof(SingleValueConditionType))]
        public SingleValueConditionType EventValueCondition
        {
            get
            {
                return m_EventValueCondition;
            }
            set
            {
                // The same SingleValueConditionType object could be given to ParamValueCondition
                // or UserDefinedValueCondition instead; the rename below decides which tag it is
                // written under.
                ClearChoice(((value == null)
                                ? ""
                                : "EventValueCondition"));
                if ((value == null))
                {
                    m_EventValueCondition = null;
                }
                else
                {
                    base.SetElementName(value, "EventValueCondition");
                    m_EventValueCondition = value;
                }
                base.NotifyPropertyChanged("EventValueCondition");
            }
        }
        
        /// <summary>Gets or sets the 'EventValueSetCondition' element when this element is selected in it's parent choice.</summary>
        [ElementInfoChoiceClsOptAttribute("EventValueSetCondition", "", XmlObjectBase.XmlElementType.Complex, typeof(ValueSetConditionType))]
        public ValueSetConditionType EventValueSetCondition
        {
            get
            {
                return m_EventValueSetCondition;
            }
            set
            {
                // Selects the value-set option and clears the rest, including any single-value
                // option.
                ClearChoice(((value == null)
                                ? ""
                                : "EventValueSetCondition"));
                if ((value == null))
                {
                    m_EventValueSetCondition = null;
                }
                else
                {
                    base.SetElementName(value, "EventValueSetCondition");
                    m_EventValueSetCondition = value;
                }
                base.NotifyPropertyChanged("EventValueSetCondition");
            }
        }
        
        /// <summary>Gets or sets the 'ParamValueCondition' element when this element is selected in it's parent choice.</summary>
        [ElementInfoChoiceClsOptAttribute("ParamValueCondition", "", XmlObjectBase.XmlElementType.Complex, typeof(SingleValueConditionType))]
        public SingleValueConditionType ParamValueCondition
        {
            get
            {
                return m_ParamValueCondition;
            }
            set
            {
                // Clears an EventValueCondition or UserDefinedValueCondition that was set, even
                // though they hold the same class.
                ClearChoice(((value == null)
                                ? ""
                                : "ParamValueCondition"));
                if ((value == null))
                {
                    m_ParamValueCondition = null;
                }
                else
                {
                    base.SetElementName(value, "ParamValueCondition");
                    m_ParamValueCondition = value;
                }
                base.NotifyPropertyChanged("ParamValueCondition");
            }
        }
        
        /// <summary>Gets or sets the 'UserDefinedValueCondition' element when this element is selected in it's parent choice.</summary>
        [ElementInfoChoiceClsOptAttribute("UserDefinedValueCondition", "", XmlObjectBase.XmlElementType.Complex, typeof(SingleValueConditionType))]
        public SingleValueConditionType UserDefinedValueCondition
        {
            get
            {
                return m_UserDefinedValueCondition;
            }
            set
            {
                // Same choice handling as the other single-value options, with the tag
                // UserDefinedValueCondition.
                ClearChoice(((value == null)
                                ? ""
                                : "UserDefinedValueCondition"));
                if ((value == null))
                {
                    m_UserDefinedValueCondition = null;
                }
                else
                {
                    base.SetElementName(value, "UserDefinedValueCondition");
                    m_UserDefinedValueCondition = value;
                }
                base.NotifyPropertyChanged("UserDefinedValueCondition");
            }
        }
        
        /// <summary>Gets or sets the 'CompositeEventCondition' element when this element is selected in it's parent choice.</summary>
        [ElementInfoChoiceClsOptAttribute("CompositeEventCondition", "", XmlObjectBase.XmlElementType.Complex, typeof(CompositeEventConditionType))]
        public CompositeEventConditionType CompositeEventCondition
        {
            get
            {
                return m_CompositeEventCondition;
            }
            set
            {
                // Clear all, rename to CompositeEventCondition, store, notify.
                ClearChoice(((value == null)
                                ? ""
                                : "CompositeEventCondition"));
                if ((value == null))
                {
                    m_CompositeEventCondition = null;
                }
                else
                {
                    base.SetElementName(value, "CompositeEventCondition");
                    m_CompositeEventCondition = value;
                }
                base.NotifyPropertyChanged("CompositeEventCondition");
            }
        }
        
        /// <summary>Gets or sets the 'DrugAmountCondition' element when this element is selected in it's parent choice.</summary>
        [ElementInfoChoiceClsOptAttribute("DrugAmountCondition", "", XmlObjectBase.XmlElementType.Complex, typeof(DrugAmountConditionType))]
        public DrugAmountConditionType DrugAmountCondition
        {
            get
            {
                return m_DrugAmountCondition;
            }
            set
            {
                // Selects the drug-amount option; like every setter, it leaves
                // ChoiceSelectedElement equal to the name passed to ClearChoice.
                ClearChoice(((value == null)
                                ? ""
                                : "DrugAmountCondition"));
                if ((value == null))
                {
                    m_DrugAmountCondition = null;
                }
                else
                {
                    base.SetElementName(value, "DrugAmountCondition");
                    m_DrugAmountCondition = value;
                }
                base.NotifyPropertyChanged("DrugAmountCondition");
            }
        }
        
        /// <summary>Gets or sets the 'DrugInfusionCondition' element when this element is selected in it's parent choice.</summary>
        [ElementInfoChoiceClsOptAttribute("DrugInfusionCondition", "", XmlObjectBase.XmlElementType.Complex, typeof(DrugInfusionConditionType))]
        public DrugInfusionConditionType DrugInfusionCondition
        {
            get
            {
                return m_DrugInfusionCondition;
            }
            set
            {
                // Selects the drug-infusion option with the same clear, rename, store and notify
                // order.
                ClearChoice(((value == null)
                                ? ""
                                : "DrugInfusionCondition"));
                if ((value == null))
                {
                    m_DrugInfusionCondition = null;
                }
                else
                {
                    base.SetElementName(value, "DrugInfusionCondition");
                    m_DrugInfusionCondition = value;
                }
                base.NotifyPropertyChanged("DrugInfusionCondition");
            }
        }
        
        /// <summary>Gets or sets the 'ExpressionCondition' element when this element is selected in it's parent choice.</summary>
        [ElementInfoChoiceClsOptAttribute("ExpressionCondition", "", XmlObjectBase.XmlElementType.Complex, typeof(ExpressionConditionType))]
        public ExpressionConditionType ExpressionCondition
        {
            get
            {
                return m_ExpressionCondition;
            }
            set
            {
                // Last of the thirteen options; null clears the whole group here as well.
                ClearChoice(((value == null)
                                ? ""
                                : "ExpressionCondition"));
                if ((value == null))
                {
                    m_ExpressionCondition = null;
                }
                else
                {
                    base.SetElementName(value, "ExpressionCondition");
                    m_ExpressionCondition = value;
                }
                base.NotifyPropertyChanged("ExpressionCondition");
            }
        }
        
        /// <summary>The element which is currently active in the group.</summary>
        public string ChoiceSelectedElement
        {
            // Returns the name recorded by the latest ClearChoice: for example "OrCondition" after
            // OrCondition is given a non-null value, or "" after Init or after any option is set
            // to null.
            get
            {
                return _validElement;
            }
        }
        
        public override string Namespace
        {
            get
            {
                // Same namespace URI as TargetNamespace.
                return "http://www.zalrevel.com/Scenario";
            }
        }
        
        /// <summary>Gets the base instance of the XmlObject.</summary>
        public override XmlObjectBase GetBase()
        {
            // Returns the object itself as its XmlObjectBase.
            return this;
        }
    }
}
