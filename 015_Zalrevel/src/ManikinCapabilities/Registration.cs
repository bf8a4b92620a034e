/*
 * Registers the generated library with the LiquidTechnologies runtime and configures the shared
 * default serialization context. It does this once, through a static field whose initializer calls
 * RegisterLicense on first access.
 */
using LiquidTechnologies.Runtime.Net40;

namespace Zalrevel.ManikinCapabilities
{
  internal class Registration
  {
    // static Registration truct will be automatically initialised before static method is used
    public static int iRegistrationIndicator = RegisterLicense();

    private static int RegisterLicense()
    {
      XmlObjectBase.Register("Example Licensee (3 * Developer Edition Concurrent)", "ManikinCapabilities.xsd", "LICENSE_KEY_PLACEHOLDER");
      XmlSerializationContext.Default.SchemaType = SchemaType.XSD;
      // Each alias is added only when absent, so a mapping already in the default context is kept.
      if(!XmlSerializationContext.Default.NamespaceAliases.ContainsKey("xs")) { 
        XmlSerializationContext.Default.NamespaceAliases.Add("xs", "http://www.w3.org/2001/XMLSchema-instance");
}
      if(!XmlSerializationContext.Default.NamespaceAliases.ContainsKey("ManikinCapabilitiesLib")) { 
        XmlSerializationContext.Default.NamespaceAliases.Add("ManikinCapabilitiesLib", "http://www.zalrevel.com/ManikinCapabilities");
}


      return 1;
    }
  }
}
