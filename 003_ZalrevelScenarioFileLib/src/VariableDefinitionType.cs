/*
 * Represents one variable definition element of the scenario XML: a mandatory translatable Name, a
 * mandatory Type, an optional InitialValue string and an optional AllowedValues child. Init gives
 * Name a new child object and Type the value DYNAMIC, so both required elements exist from
 * construction. InitialValue starts absent and AllowedValues starts null. Clone copies the scalar
 * fields and deep-copies the two child objects.
 */
using Zalrevel.ScenarioFile;

namespace Zalrevel.ScenarioFileLib
{

  [LiquidTechnologies.Runtime.Net40.XmlObjectInfo(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.SequenceEl, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.ClassElement, "VariableDefinitionType", "http://www.zalrevel.com/Scenario", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.NoConversion, null, false)]
  public class VariableDefinitionType : XmlCommonBase
  {
    protected TranslatableStringType m_Name;
    protected Enumerations.VariableTypeEnum m_Type;
    protected bool m_IsValidInitialValue;
    protected string m_InitialValue;
    protected AllowedValuesType m_AllowedValues;

    public VariableDefinitionType() : base() 
    {
      _elementName = "VariableDefinitionType";
      Init();
    }

    public VariableDefinitionType(string elementName) : base() 
    {
      _elementName = elementName;
      Init();
    }

    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      // The child is created with the element name "Name", the same name the Name setter gives
      // through SetElementName.
      m_Name = new TranslatableStringType("Name");
      m_Type = Enumerations.VariableTypeEnum.DYNAMIC;
      m_InitialValue = "";
      m_IsValidInitialValue = false;
      m_AllowedValues = null;
    }

    public override object Clone()
    {
       VariableDefinitionType c = new VariableDefinitionType(_elementName);
       c.m_Name = null;
       if (m_Name != null) c.m_Name = (TranslatableStringType)m_Name.Clone();
       c.m_Type = m_Type;
       c.m_InitialValue = m_InitialValue;
       c.m_IsValidInitialValue = m_IsValidInitialValue;
       c.m_AllowedValues = null;
       if (m_AllowedValues != null) c.m_AllowedValues = (AllowedValuesType)m_AllowedValues.Clone();
       return c;
    }

    protected override string TargetNamespace
    { get { return "http://www.zalrevel.com/Scenario";}}

    [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsMnd("Name", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.ClassElement, typeof(TranslatableStringType), false)]   public TranslatableStringType Name
    {
      get { return m_Name; }
      set 
      { 
		// Throw_IfPropertyIsNull runs before anything is stored. If it throws, nothing below runs
		// and the previous Name stays in place.
		Throw_IfPropertyIsNull(value, "Name");
        if (value != null) SetElementName(value, "Name");
        m_Name = value;
        NotifyPropertyChanged("Name");
      }
    }

    [LiquidTechnologies.Runtime.Net40.ElementInfoSeqEnumMnd("Type", "", null, typeof(Enumerations), "VariableTypeEnumFromString", "VariableTypeEnumToString")]   public Enumerations.VariableTypeEnum Type
    {
      get { return m_Type; }
      set 
      { 
        
        m_Type = value;
        NotifyPropertyChanged("Type");
      }
    }

    [LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOpt("InitialValue", "", "IsValidInitialValue", null, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, "", "-1", "-1", "", "", "", "", "-1")]   public string InitialValue
    {
      get {
        // Reading InitialValue on a new object throws until a value is assigned or
        // IsValidInitialValue is set true.
        if (!m_IsValidInitialValue) throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property InitialValue is not valid. Set InitialValueValid = true");
        return m_InitialValue; }
      set 
      {
        // The element restriction index 2 matches InitialValue's place in the element sequence,
        // counting Name as 0. The check sees the value before WhitespaceUtils.Preserve is applied.
        CheckElementRestriction(2, value);
        value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
        m_IsValidInitialValue = true;
        m_InitialValue = value;
        NotifyPropertyChanged("InitialValue");
      }
    }

    public bool IsValidInitialValue
    {
      get
      {
        return m_IsValidInitialValue;
      }
      set
      {
        // Changing the flag first writes "" through the InitialValue setter, which runs the
        // restriction check, notifies and marks the value present; then the requested flag is
        // stored. So after IsValidInitialValue = false, m_InitialValue is empty and the getter
        // throws.
        if (value != m_IsValidInitialValue)
        {
          InitialValue = "";
          m_IsValidInitialValue = value;
        }
      }
    }


    [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOpt("AllowedValues", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.ClassElement, typeof(AllowedValuesType))]   public AllowedValuesType AllowedValues
    {
      get { return m_AllowedValues; }
      set 
      { 
		    // Assigning null drops the optional child. Otherwise the object is passed to
		    // SetElementName with "AllowedValues" and kept by reference.
		    if (value == null) m_AllowedValues = null;
        else
        {
          SetElementName(value, "AllowedValues");
          m_AllowedValues = value;
        }
        NotifyPropertyChanged("AllowedValues");
      }
    }

    public override string Namespace
    {
      get
      {
        return "http://www.zalrevel.com/Scenario";
      }
    }

    public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
    {
      return this;
    }
  }
}
