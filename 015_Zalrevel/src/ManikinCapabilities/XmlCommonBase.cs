/*
 * Abstract base through which the generated classes inherit XmlGeneratedClass.
 */
using LiquidTechnologies.Runtime.Net40;


namespace Zalrevel.ManikinCapabilities
{
  public abstract class XmlCommonBase : XmlGeneratedClass
  {
    protected XmlCommonBase()
      :base()
    {
    }
  }

}
