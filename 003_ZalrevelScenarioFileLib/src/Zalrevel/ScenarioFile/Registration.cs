/*
 * Runs one-time setup of the XML runtime and declares the empty abstract base class that every
 * scenario type derives from.
 */
namespace Zalrevel.ScenarioFile
{
    using System.CodeDom.Compiler;
    using System.Xml.XPath;
    using LiquidTechnologies.Runtime.Net40;
    
    
    internal class Registration
    {
        
        /// <summary>
        /// The static initializer calls RegisterLicense once; each type's Init assigns this field
        /// so that the setup is done before it builds any field.
        /// </summary>
        public static int iRegistrationIndicator = Registration.RegisterLicense();
        
        /// <summary>This method checks to see if the application is licensed correctly.</summary>
        private static int RegisterLicense()
        {
            // Registers the library with the runtime, then sets the default serialization
            // context's schema type.
            XmlObjectBase.Register("Example Vendor (3 * Developer Edition Concurrent)", "DummyGenerateRoot.xsd", "LICENSE-KEY-PLACEHOLDER");
            XmlSerializationContext.Default.SchemaType = SchemaType.Normal;
            // Each alias is added only when its key is absent, so an alias already present in the
            // shared default context is left unchanged.
            if ((XmlSerializationContext.Default.NamespaceAliases.ContainsKey("xs") == false))
            {
                XmlSerializationContext.Default.NamespaceAliases.Add("xs", "http://www.w3.org/2001/XMLSchema-instance");
            }
            if ((XmlSerializationContext.Default.NamespaceAliases.ContainsKey("ScenarioFileLib") == false))
            {
                XmlSerializationContext.Default.NamespaceAliases.Add("ScenarioFileLib", "http://www.zalrevel.com/Scenario");
            }
            // The 1 is only the field's initial value; Init methods later overwrite it with 0.
            return 1;
        }
    }
    
    /// <summary>Base object for all objects in ScenarioFile.xsd</summary>
    public abstract class XmlCommonBase : XmlGeneratedClass
    {
        
        /// <summary>Default constructor.</summary>
        protected XmlCommonBase()
        {
        }
    }
}
