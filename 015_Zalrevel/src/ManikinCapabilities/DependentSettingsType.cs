/*
 * Represents one DependentSettings element: a DependentValue attribute string, one Settings child
 * and any number of ManikinSpecificSettings children. Init gives a new object an empty
 * DependentValue, a fresh Settings object and an empty collection, so Settings is non-null right
 * after construction. Clone copies the whole subtree. The setters normalise, check or rename a
 * value before storing it.
 */
using LiquidTechnologies.Runtime.Net40;


namespace Zalrevel.ManikinCapabilities
{
}
namespace Zalrevel.ManikinCapabilitiesLib
{
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "DependentSettingsType", "http://www.zalrevel.com/ManikinCapabilities", true, false, Conversions.ConversionType.None, null, false)]
 public class DependentSettingsType : Zalrevel.ManikinCapabilities.XmlCommonBase
  {
    public DependentSettingsType() : this("DependentSettingsType")
    {
    }
    public DependentSettingsType(string elementName) {
      _elementName = elementName;
      Init();
    }
    protected override void Init()
    {
      // Writing this static field triggers Registration's initializer before the first object of
      // this type sets up its fields.
      Zalrevel.ManikinCapabilities.Registration.iRegistrationIndicator = 0;
      m_DependentValue = "";
      // Creates the Settings child up front under the element name Settings, the same name the
      // Settings setter gives to assigned objects.
      m_Settings = new SettingsType("Settings");
      m_ManikinSpecificSettingsCol = new Zalrevel.ManikinCapabilities.XmlObjectCollection<ManikinSpecificSettingsType>("ManikinSpecificSettings", "", 0, -1, false);

    }

    public override object Clone()
    {
      DependentSettingsType ret = new DependentSettingsType(_elementName);
      ret.m_DependentValue = m_DependentValue;
      // Clearing the field first keeps the constructor's fresh Settings from surviving in the
      // clone when this object's Settings is null. Otherwise the clone gets a deep copy.
      ret.m_Settings = null;
      if(m_Settings != null) {
        ret.m_Settings = (SettingsType)((XmlObjectBase)m_Settings).Clone();
      }
      // Each ManikinSpecificSettings item is cloned, so the copy and the original share no child
      // objects.
      foreach(ManikinSpecificSettingsType obj in m_ManikinSpecificSettingsCol) {
        ret.m_ManikinSpecificSettingsCol.Add((ManikinSpecificSettingsType)((XmlObjectBase)obj).Clone());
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
    [AttributeInfoPrimitive("DependentValue", "", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1")]
    public string DependentValue
    {
      set
      {
        value = WhitespaceUtils.Preserve(value);
        // The value is stored only after the check for attribute index 0 returns, so the field
        // keeps its old value until then.
        CheckAttributeRestriction(0, value);
        m_DependentValue = value;
      }
      get { return m_DependentValue; }
    }
    protected string m_DependentValue;

    [ElementInfoSeqClsMnd("Settings", "", XmlObjectBase.XmlElementType.Element, typeof(SettingsType), false)]
    public SettingsType Settings
    {
      set
      {
        // SetElementName gives the incoming object the element name Settings, whatever name it was
        // built with. Clone bypasses this setter and assigns m_Settings directly.
        this.Throw_IfPropertyIsNull(value, "Settings");
        if (value != null)
          SetElementName(value, "Settings");
        m_Settings = value;
      }
      get { return m_Settings; }
    }
    protected SettingsType m_Settings;

    [ElementInfoSeqClsCol("ManikinSpecificSettings", "", XmlObjectBase.XmlElementType.Element)]
    public Zalrevel.ManikinCapabilities.XmlObjectCollection<ManikinSpecificSettingsType> ManikinSpecificSettingsCol
    {
      // Get-only; within this class only Init creates the collection, and Clone fills the one its
      // new object already has.
      get { return m_ManikinSpecificSettingsCol; }
    }
    protected Zalrevel.ManikinCapabilities.XmlObjectCollection<ManikinSpecificSettingsType> m_ManikinSpecificSettingsCol;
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
