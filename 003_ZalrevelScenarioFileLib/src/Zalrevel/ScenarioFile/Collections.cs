using System;
using LiquidTechnologies.Runtime.Net40;

namespace Zalrevel.ScenarioFile
{
    /// <summary>Repeated child elements of a class type.</summary>
    public class XmlObjectCollection<T> : XmlObjectCollectionBase<T> where T : XmlObjectBase
    {
        public XmlObjectCollection(string elementName, string ns, int minOccurs, int maxOccurs, bool isAbstract)
            : base(elementName, ns, minOccurs, maxOccurs, isAbstract) { }
    }

    /// <summary>Repeated child elements of a simple type.</summary>
    public class XmlSimpleTypeCollection<T> : XmlSimpleTypeCollectionBase<T>
    {
        public XmlSimpleTypeCollection(string elementName, string ns, Conversions.ConversionType conversionType, int minOccurs, int maxOccurs,
            string pattern, WhitespaceUtils.WhitespaceRule whitespace, PrimitiveRestrictions restrictions)
            : base(elementName, ns, conversionType, minOccurs, maxOccurs, pattern, whitespace, restrictions) { }
    }

    /// <summary>Repeated child elements of an enumerated type.</summary>
    public class XmlEnumTypeCollection<T> : XmlEnumTypeCollectionBase<T>
    {
        public XmlEnumTypeCollection(string elementName, string ns, int minOccurs, int maxOccurs, Type holder, string fromString, string toString)
            : base(elementName, ns, minOccurs, maxOccurs, holder, fromString, toString) { }
    }
}
