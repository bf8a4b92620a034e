/*
 * Holds a list of variable definitions, each serialized as a VariableDefinition element of type
 * VariableDefinitionType. Init creates an empty collection. Clone fills the new instance's
 * collection with a clone of every entry, in the same order, so the two lists share no definition
 * objects.
 */
using Zalrevel.ScenarioFile;

namespace Zalrevel.ScenarioFileLib
{

  [LiquidTechnologies.Runtime.Net40.XmlObjectInfo(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.SequenceEl, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.ClassElement, "VariableDefinitionsType", "http://www.zalrevel.com/Scenario", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.NoConversion, null, false)]
  public class VariableDefinitionsType : XmlCommonBase
  {
    protected XmlObjectCollection<VariableDefinitionType> m_VariableDefinitionCol;

    public VariableDefinitionsType() : base() 
    {
      _elementName = "VariableDefinitionsType";
      Init();
    }

    public VariableDefinitionsType(string elementName) : base() 
    {
      _elementName = elementName;
      Init();
    }

    protected override void Init()
    {
      Registration.iRegistrationIndicator = 0;
      m_VariableDefinitionCol = new XmlObjectCollection<VariableDefinitionType>("VariableDefinition", "", 0, -1, false);
    }

    public override object Clone()
    {
       VariableDefinitionsType c = new VariableDefinitionsType(_elementName);
       foreach (VariableDefinitionType o in m_VariableDefinitionCol)
        c.m_VariableDefinitionCol.Add((VariableDefinitionType)o.Clone());
       return c;
    }

    protected override string TargetNamespace
    { get { return "http://www.zalrevel.com/Scenario";}}

    /// <summary>
    /// There is no setter, so callers add and remove definitions on the returned collection in
    /// place.
    /// </summary>
    [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsCol("VariableDefinition", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.ClassElement)]   public XmlObjectCollection<VariableDefinitionType> VariableDefinitionCol
    {
      get { return m_VariableDefinitionCol; }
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
