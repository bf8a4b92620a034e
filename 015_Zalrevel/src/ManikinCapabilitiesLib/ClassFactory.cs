/*
 * Empty static class; the loading methods are in Zalrevel.ManikinCapabilities.ClassFactory.
 */
using LiquidTechnologies.Runtime.Net40;

namespace Zalrevel.ManikinCapabilitiesLib
{
 public static class ClassFactory
  {
  }
}
