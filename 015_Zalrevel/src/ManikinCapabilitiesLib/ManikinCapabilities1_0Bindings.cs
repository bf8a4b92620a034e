/*
 * XML data-binding classes for a settings element in the ManikinCapabilities namespace.
 * SettingsType holds a Default string attribute and an optional SettingsType_Choice. Through its
 * property setters, SettingsType_Choice keeps at most one of a numeric range or an enum range, and
 * records which one is set in _validElement. Clone on either class builds a deep copy by cloning
 * each nested object, so a copy shares no child objects with its source. A separate internal class
 * holds a static string-to-int dictionary.
 */
using System;
using System.Collections.Generic;
using LiquidTechnologies.Runtime.Net40;
using static LiquidTechnologies.Runtime.Net40.Conversions;
namespace Zalrevel.ManikinCapabilitiesLib
{
// Code for complex type - SettingsType
[XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.SeqGrp, XmlObjectBase.XmlElementType.XsdClass, "SettingsType", "http://www.zalrevel.com/ManikinCapabilities", false, false, ConversionType.Standard, null, false)]
    public class SettingsType : Zalrevel.ManikinCapabilities.XmlCommonBase
    {
        /// <summary>
        /// Starts as an empty string from Init and only ever holds whitespace-preserved text
        /// written by the default_ setter.
        /// </summary>
        protected string m_Default;
        /// <summary>
        /// Null means the optional choice element is absent.
        /// </summary>
        protected SettingsType_Choice m_SettingsType_Choice;

        public SettingsType()
        {
            _elementName = "SettingsType";
            Init();
        }
        /// <summary>
        /// Lets the same type sit under a different element name; Clone uses this overload to keep
        /// the source's name.
        /// </summary>
        public SettingsType(string elementName)
        {
           _elementName = elementName;
           Init();
        }

        /// <summary>
        /// Runs from both constructors. It resets Default to empty and the choice to null, and
        /// writes 0 to Registration.iRegistrationIndicator each time an instance is initialized.
        /// </summary>
        protected override void Init()
        {
            Zalrevel.ManikinCapabilities.Registration.iRegistrationIndicator = 0;
            m_Default = "";
            m_SettingsType_Choice = null;
        }
        public override object Clone()
        {
            SettingsType c = new SettingsType(_elementName);
            c.m_Default = m_Default;
            // A null choice stays null in the copy; otherwise the choice is cloned rather than
            // shared.
            c.m_SettingsType_Choice = null;
            if(m_SettingsType_Choice != null) {
                 c.m_SettingsType_Choice = (SettingsType_Choice) m_SettingsType_Choice.Clone();
            }
            return c;
        }
        protected override string TargetNamespace { get {return "http://www.zalrevel.com/ManikinCapabilities";}}
 
            


// Start of element definition for Default
[AttributeInfoPrimitiveAttribute("Default", "", ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
         public String default_ {
            get {
                return m_Default;
            }
            set {
                 // Whitespace is preserved before CheckAttributeRestriction is called, so the
                 // check sees exactly the string that gets stored. If the check throws, m_Default
                 // keeps its old value.
                 value = WhitespaceUtils.Preserve(value);
                 CheckAttributeRestriction(0, value);
                 m_Default = value;
            }
         }
// End of element definition for Default
      
// Start of element definition for SettingsType_Choice
[ElementInfoSeqClsOptAttribute("SettingsType_Choice", "", XmlObjectBase.XmlElementType.XsdChoice, typeof(SettingsType_Choice))]
         public SettingsType_Choice SettingsType_Choice {
            get {
                return m_SettingsType_Choice;
            }
            set {
                if (value == null)
                {
                    m_SettingsType_Choice = null;
                    return;
                 }
                 m_SettingsType_Choice = value;
            }
         }
// End of element definition for SettingsType_Choice
         public override string Namespace { get { return "http://www.zalrevel.com/ManikinCapabilities"; } }
         public override XmlObjectBase GetBase()
         {
             return this;
         }
      }
// Code for complex type - SettingsType_Choice
[XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.ChcGrp, XmlObjectBase.XmlElementType.XsdChoice, "SettingsType_Choice", "http://www.zalrevel.com/ManikinCapabilities", false, false, ConversionType.Standard, null, false)]
    public class SettingsType_Choice : Zalrevel.ManikinCapabilities.XmlCommonBase
    {
        /// <summary>
        /// Only one branch is non-null after any setter call, because each setter first clears
        /// both.
        /// </summary>
        protected NumericRangeType m_NumericRange;
        protected EnumRangeType m_EnumRange;

        public SettingsType_Choice()
        {
            _elementName = "SettingsType_Choice";
            Init();
        }
        public SettingsType_Choice(string elementName)
        {
           _elementName = elementName;
           Init();
        }

        protected override void Init()
        {
            Zalrevel.ManikinCapabilities.Registration.iRegistrationIndicator = 0;
            m_NumericRange = null;
            m_EnumRange = null;
            // An empty string means no branch is selected.
            _validElement = "";
        }
        protected string _validElement;
        /// <summary>
        /// Nulls both branches and records the new selection before a setter stores its value. For
        /// example, if EnumRange is set and NumericRange is then assigned x, EnumRange becomes null
        /// and ChoiceSelectedElement returns "NumericRange".
        /// </summary>
        protected void ClearChoice(string selectedElement)
        {
            m_NumericRange = null;
            m_EnumRange = null;
            _validElement = selectedElement;
        }
        public override object Clone()
        {
            SettingsType_Choice c = new SettingsType_Choice(_elementName);
            c.m_NumericRange = null;
            if(m_NumericRange != null) {
                 c.m_NumericRange = (NumericRangeType) m_NumericRange.Clone();
            }
            c.m_EnumRange = null;
            if(m_EnumRange != null) {
                 c.m_EnumRange = (EnumRangeType) m_EnumRange.Clone();
            }
            // The selection name is copied as well, so the clone reports the same branch as the
            // original.
            c._validElement = _validElement;
            return c;
        }
        protected override string TargetNamespace { get {return "http://www.zalrevel.com/ManikinCapabilities";}}
 
            


// Start of element definition for NumericRange
[ElementInfoChoiceClsOptAttribute("NumericRange", "", XmlObjectBase.XmlElementType.XsdClass, typeof(NumericRangeType))]
         public NumericRangeType NumericRange {
            get {
                return m_NumericRange;
            }
            set {
            // Assigning null still runs ClearChoice with "". Setting NumericRange to null
            // therefore also drops any EnumRange and leaves no branch selected.
            ClearChoice(value == null ? "" : "NumericRange");
            if (value == null)
            {
                    m_NumericRange = null;
                    return;
                 }
            // SetElementName is given the value and "NumericRange" before the value is stored.
            SetElementName(value, "NumericRange");
            m_NumericRange = value;
            }
         }
// End of element definition for NumericRange
      
// Start of element definition for EnumRange
[ElementInfoChoiceClsOptAttribute("EnumRange", "", XmlObjectBase.XmlElementType.XsdClass, typeof(EnumRangeType))]
         public EnumRangeType EnumRange {
            get {
                return m_EnumRange;
            }
            set {
            // Mirrors NumericRange: a null here clears both branches, and a non-null value makes
            // EnumRange the only branch set.
            ClearChoice(value == null ? "" : "EnumRange");
            if (value == null)
            {
                    m_EnumRange = null;
                    return;
                 }
            SetElementName(value, "EnumRange");
            m_EnumRange = value;
            }
         }
// End of element definition for EnumRange
         public string ChoiceSelectedElement
         {
            // Returns "NumericRange", "EnumRange" or "", matching whichever setter last stored a
            // non-null value.
            get { return _validElement; }
         }
         public override string Namespace { get { return "http://www.zalrevel.com/ManikinCapabilities"; } }
         public override XmlObjectBase GetBase()
         {
             return this;
         }
      }
}

/// <summary>
/// Holds a single static lookup table from strings to integers.
/// </summary>
internal class StringSwitchTables
{
    /// <summary>
    /// Declared without an initializer, so it is null until something assigns it.
    /// </summary>
    internal static Dictionary<string, int> Lookup;
}
