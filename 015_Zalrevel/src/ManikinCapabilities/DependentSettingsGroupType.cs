/*
 * Holds a DependsOn attribute string and a collection of DependentSettings child elements, as one
 * node of the object tree the runtime reads and writes. Init sets the defaults and triggers
 * registration, Clone makes a deep copy, and the DependsOn setter normalises and checks a value
 * before storing it.
 */
using LiquidTechnologies.Runtime.Net40;


namespace Zalrevel.ManikinCapabilities
{
}
namespace Zalrevel.ManikinCapabilitiesLib
{
 public class DependentSettingsGroupType : Zalrevel.ManikinCapabilities.XmlCommonBase
  {
    public DependentSettingsGroupType() : this("DependentSettingsGroupType")
    {
    }
    public DependentSettingsGroupType(string elementName) {
      _elementName = elementName;
      Init();
    }
    protected override void Init()
    {
      // Writing this static field first runs Registration's static initializer, so the runtime is
      // registered before the object's fields are set.
      Zalrevel.ManikinCapabilities.Registration.iRegistrationIndicator = 0;
      m_DependsOn = "";

      m_DependentSettingsCol = new Zalrevel.ManikinCapabilities.XmlObjectCollection<DependentSettingsType>("DependentSettings", "", 0, -1, false);

    }

    /// <summary>
    /// Deep copy: the clone keeps this object's element name, and each child is cloned rather than
    /// shared, so editing the copy leaves the original unchanged.
    /// </summary>
    public override object Clone()
    {
      DependentSettingsGroupType ret = new DependentSettingsGroupType(_elementName);
      ret.m_DependsOn = m_DependsOn;
      foreach(DependentSettingsType obj in m_DependentSettingsCol) {
        ret.m_DependentSettingsCol.Add((DependentSettingsType)((XmlObjectBase)obj).Clone());
      }
      return ret;
    }

    protected override string TargetNamespace
    {
      get
      {
        return "http://www.zalrevel.com/ManikinCapabilities";
      }
    }

    // Property Attributes would not normally be exposed to the user
    // These are exposed for the benefit of .NET consumers of this API
    [AttributeInfoPrimitive("DependsOn", "", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
    public string DependsOn
    {
      set
      {
        value = WhitespaceUtils.Preserve(value);
        // The field is assigned only after the check for attribute index 0 returns.
        CheckAttributeRestriction(0, value);
        m_DependsOn = value;
      }
      get { return m_DependsOn; }
    }
    protected string m_DependsOn;

    [ElementInfoSeqClsCol("DependentSettings", "", XmlObjectBase.XmlElementType.Element)]
    public Zalrevel.ManikinCapabilities.XmlObjectCollection<DependentSettingsType> DependentSettingsCol
    {
      // There is no setter, so callers change the collection's contents rather than replacing it.
      get { return m_DependentSettingsCol; }
    }
    protected Zalrevel.ManikinCapabilities.XmlObjectCollection<DependentSettingsType> m_DependentSettingsCol;
    /// <summary>
    /// Returns the same string as TargetNamespace, which is also the key ClassFactory uses for this
    /// namespace.
    /// </summary>
    public override string Namespace
    {
    get
    {
       return "http://www.zalrevel.com/ManikinCapabilities";
      }
    }

    public override XmlObjectBase GetBase()
    {
      return this;
    }


  }
}
