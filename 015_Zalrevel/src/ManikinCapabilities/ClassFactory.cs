/*
 * Turns ManikinCapabilities XML into objects of the generated classes. Every string, file and
 * stream overload loads an XmlDocument through XmlObjectBase.LoadXmlDocument and hands its root
 * element to FromXmlElement. The one-argument overloads pass XmlSerializationContext.Default as
 * the context. FromXmlElement chooses a lookup name and namespace for the element, asks
 * ClassFactoryHelper.CreateObject to build an instance from the static _nsMap table, then lets
 * that instance read its own content from the element. _nsMap is filled once in the static
 * constructor and only read afterwards, so a class must be added there before the factory can
 * create it.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using LiquidTechnologies.Runtime.Net40;


namespace Zalrevel.ManikinCapabilities
{
 public static class ClassFactory
  {
    /// <summary>
    /// Outer key is a namespace URI and inner key a type or element local name; the value is the
    /// class offered to CreateObject for that pair. Only the schema's target namespace is
    /// registered.
    /// </summary>
    private static Dictionary<string, Dictionary<string, Type> > _nsMap;
    /// <summary>
    /// Runs once before ClassFactory is first used. Dictionary.Add throws on a repeated key, so
    /// each name may appear only once in the inner map.
    /// </summary>
    static ClassFactory()
    {
      _nsMap = new Dictionary<string, Dictionary<string, Type>>();
      Dictionary<string, Type> mapTypesToClasses = null;
      mapTypesToClasses = new Dictionary<string, Type>();
      mapTypesToClasses.Add("DependentSettingsGroupType", typeof(Zalrevel.ManikinCapabilitiesLib.DependentSettingsGroupType));
      mapTypesToClasses.Add("DependentSettingsType", typeof(Zalrevel.ManikinCapabilitiesLib.DependentSettingsType));
      mapTypesToClasses.Add("EnumRangeType", typeof(Zalrevel.ManikinCapabilitiesLib.EnumRangeType));
      mapTypesToClasses.Add("EventsType", typeof(Zalrevel.ManikinCapabilitiesLib.EventsType));
      mapTypesToClasses.Add("EventType", typeof(Zalrevel.ManikinCapabilitiesLib.EventType));
      mapTypesToClasses.Add("ManikinCapabilities", typeof(Zalrevel.ManikinCapabilitiesLib.ManikinCapabilities));
      mapTypesToClasses.Add("ManikinGroupType", typeof(Zalrevel.ManikinCapabilitiesLib.ManikinGroupType));
      mapTypesToClasses.Add("ManikinSpecificSettingsType", typeof(Zalrevel.ManikinCapabilitiesLib.ManikinSpecificSettingsType));
      mapTypesToClasses.Add("ManikinsType", typeof(Zalrevel.ManikinCapabilitiesLib.ManikinsType));
      mapTypesToClasses.Add("ManikinType", typeof(Zalrevel.ManikinCapabilitiesLib.ManikinType));
      mapTypesToClasses.Add("ManikinWeightsType", typeof(Zalrevel.ManikinCapabilitiesLib.ManikinWeightsType));
      mapTypesToClasses.Add("ManikinWeightType", typeof(Zalrevel.ManikinCapabilitiesLib.ManikinWeightType));
      mapTypesToClasses.Add("MapEnumToNumericsType", typeof(Zalrevel.ManikinCapabilitiesLib.MapEnumToNumericsType));
      mapTypesToClasses.Add("MapEnumToNumericType", typeof(Zalrevel.ManikinCapabilitiesLib.MapEnumToNumericType));
      mapTypesToClasses.Add("NumericRangeType", typeof(Zalrevel.ManikinCapabilitiesLib.NumericRangeType));
      mapTypesToClasses.Add("PlatformsType", typeof(Zalrevel.ManikinCapabilitiesLib.PlatformsType));
      mapTypesToClasses.Add("PlatformType", typeof(Zalrevel.ManikinCapabilitiesLib.PlatformType));
      mapTypesToClasses.Add("ResponsesType", typeof(Zalrevel.ManikinCapabilitiesLib.ResponsesType));
      mapTypesToClasses.Add("ResponseType", typeof(Zalrevel.ManikinCapabilitiesLib.ResponseType));
      mapTypesToClasses.Add("ResponseType_Choice", typeof(Zalrevel.ManikinCapabilitiesLib.ResponseType_Choice));
      mapTypesToClasses.Add("ResponseType_Choice_Seq", typeof(Zalrevel.ManikinCapabilitiesLib.ResponseType_Choice_Seq));
      mapTypesToClasses.Add("SensorsType", typeof(Zalrevel.ManikinCapabilitiesLib.SensorsType));
      mapTypesToClasses.Add("SensorType", typeof(Zalrevel.ManikinCapabilitiesLib.SensorType));
      mapTypesToClasses.Add("SettingsType", typeof(Zalrevel.ManikinCapabilitiesLib.SettingsType));
      mapTypesToClasses.Add("SettingsType_Choice", typeof(Zalrevel.ManikinCapabilitiesLib.SettingsType_Choice));
      // Keyed by the same namespace string that the generated classes return from Namespace and
      // TargetNamespace, so their elements share this inner map.
      _nsMap.Add("http://www.zalrevel.com/ManikinCapabilities", mapTypesToClasses);
    }

    /// <summary>
    /// Like every one-argument overload, this uses XmlSerializationContext.Default, which
    /// Registration sets up with the XSD schema type and its namespace aliases.
    /// </summary>
    public static XmlObjectBase FromXml(string xmlIn)
    {
      return FromXml(xmlIn, XmlSerializationContext.Default);
    }

    /// <summary>
    /// Only the document's root element is converted here; nested elements are left to the created
    /// object's own FromXmlElement.
    /// </summary>
    public static XmlObjectBase FromXml(string xmlIn, XmlSerializationContext context)
    {
      XmlDocument docin = XmlObjectBase.LoadXmlDocument(xmlIn, context);
      return FromXmlElement(docin.DocumentElement, context);
    }

    public static XmlObjectBase FromXmlFile(string FileName)
    {
      return FromXmlFile(FileName, XmlSerializationContext.Default);
    }

    public static XmlObjectBase FromXmlFile(string FileName, XmlSerializationContext context)
    {
      // Opens the file read-only while still letting other readers open it. The using block closes
      // the file once parsing returns or throws.
      using (Stream s = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
      {
        return FromXmlStream(s, context);
      }
    }

    public static XmlObjectBase FromXmlStream(Stream stream)
    {
      return FromXmlStream(stream, XmlSerializationContext.Default);
    }

    public static XmlObjectBase FromXmlStream(Stream stream, XmlSerializationContext context)
    {
      System.Xml.XmlDocument docin = XmlObjectBase.LoadXmlDocument(stream, context);
      return FromXmlElement(docin.DocumentElement, context);
    }

    public static XmlObjectBase FromXmlElement(System.Xml.XmlElement xmlParent)
    {
      return FromXmlElement(xmlParent, XmlSerializationContext.Default);
    }

    public static XmlObjectBase FromXmlElement(System.Xml.XmlElement xmlParent, XmlSerializationContext context)
    {
      XmlObjectBase ret = null;
      string elementLocalName;
      string elementNamespaceUri;
      // An empty type name means the element's own local name and namespace are used. For example,
      // a root element named ManikinCapabilities in the schema namespace looks up the
      // ManikinCapabilities class registered above.
      if (ClassFactoryHelper.GetElementType(xmlParent) == "")
      {
        elementLocalName = xmlParent.LocalName;
        elementNamespaceUri = xmlParent.NamespaceURI;
      }
      else
      {
        // Otherwise the type name and namespace reported by the helper replace the element's own
        // name, so the chosen class can differ from the one the element name alone would pick.
        elementLocalName = ClassFactoryHelper.GetElementType(xmlParent);
        elementNamespaceUri = ClassFactoryHelper.GetElementTypeNamespaceUri(xmlParent);
      }
      ret = ClassFactoryHelper.CreateObject(_nsMap, elementLocalName, elementNamespaceUri, context);
      // A null result means no class matched. The message gives name then namespace, and no partly
      // built object is returned.
      if (ret == null	)
      { 
        throw new LtException(string.Format("Failed load the element {0}:{1}. No appropriate class exists to load the data into. Ensure that the XML document complies with the schema.", elementLocalName, elementNamespaceUri));
      }

      // The new object fills itself from the same element with the same context, and any exception
      // from that step reaches the caller unchanged.
      ret.FromXmlElement(xmlParent, context);
      return ret;
    }

  }
}
