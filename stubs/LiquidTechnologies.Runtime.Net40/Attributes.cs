// Stand-in for the XML data-binding runtime LiquidTechnologies.Runtime.Net40: the attributes that describe
// the XML shape of each generated class. XmlObjectBase reads them by reflection to load and write XML.
using System;

namespace LiquidTechnologies.Runtime.Net40
{
    [AttributeUsage(AttributeTargets.Class)]
    public class XmlObjectInfoAttribute : Attribute
    {
        public XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType groupType, XmlObjectBase.XmlElementType elementType,
            string elementName, string targetNamespace, bool isStrict, bool isMixed)
            : this(groupType, elementType, elementName, targetNamespace, isStrict, isMixed, Conversions.ConversionType.None, null, false) { }

        public XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType groupType, XmlObjectBase.XmlElementType elementType,
            string elementName, string targetNamespace, bool isStrict, bool isMixed,
            Conversions.ConversionType conversionType, string pattern, bool customValidation)
        {
            ElementType = elementType;
            ElementName = elementName;
            IsStrict = isStrict;
        }

        public XmlObjectBase.XmlElementType ElementType { get; private set; }
        public string ElementName { get; private set; }
        public bool IsStrict { get; private set; }
    }

    /// <summary>Base of the attributes on the properties that stand for XML attributes and elements.</summary>
    public abstract class XmlMemberInfoAttribute : Attribute
    {
        protected XmlMemberInfoAttribute(string name, string ns) { Name = name; Namespace = ns; }
        public string Name { get; private set; }
        public string Namespace { get; private set; }
        /// <summary>Name of the bool property that says whether an optional value is set (null if none).</summary>
        public string IsValidProperty { get; protected set; }
        /// <summary>Enum holder type and its text conversion methods (enum values only).</summary>
        public Type EnumHolder { get; protected set; }
        public string FromStringMethod { get; protected set; }
        public string ToStringMethod { get; protected set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class AttributeInfoPrimitiveAttribute : XmlMemberInfoAttribute
    {
        public AttributeInfoPrimitiveAttribute(string name, string ns, Conversions.ConversionType conversionType, string pattern,
            WhitespaceUtils.WhitespaceRule whitespace, string defaultValue, string length, string minLength, string maxLength,
            string minInclusive, string maxInclusive, string enumeration, string totalDigits, string fractionDigits)
            : base(name, ns) { }

        public AttributeInfoPrimitiveAttribute(string name, string ns, string isValidProperty, Conversions.ConversionType conversionType,
            string pattern, WhitespaceUtils.WhitespaceRule whitespace, string defaultValue, string length, string minLength,
            string maxLength, string minInclusive, string maxInclusive, string enumeration, string totalDigits, string fractionDigits)
            : base(name, ns) { IsValidProperty = isValidProperty; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class AttributeInfoEnumAttribute : XmlMemberInfoAttribute
    {
        public AttributeInfoEnumAttribute(string name, string ns, Type holder, string fromString, string toString, string defaultValue)
            : base(name, ns) { EnumHolder = holder; FromStringMethod = fromString; ToStringMethod = toString; }

        public AttributeInfoEnumAttribute(string name, string ns, string isValidProperty, Type holder, string fromString, string toString, string defaultValue)
            : this(name, ns, holder, fromString, toString, defaultValue) { IsValidProperty = isValidProperty; }
    }

    /// <summary>Base of the attributes on the properties that stand for child elements.</summary>
    public abstract class ElementInfoAttribute : XmlMemberInfoAttribute
    {
        protected ElementInfoAttribute(string name, string ns, bool mandatory, bool collection, bool choice)
            : base(name, ns) { Mandatory = mandatory; Collection = collection; Choice = choice; }
        public bool Mandatory { get; private set; }
        public bool Collection { get; private set; }
        public bool Choice { get; private set; }
        public XmlObjectBase.XmlElementType ElementType { get; protected set; }
        /// <summary>For interface-typed elements: the factory class and its static method (XmlElement, context).</summary>
        public Type FactoryType { get; protected set; }
        public string FactoryMethod { get; protected set; }
        public bool IsAny { get; protected set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ElementInfoSeqPrimMndAttribute : ElementInfoAttribute
    {
        public ElementInfoSeqPrimMndAttribute(string name, string ns, string defaultValue, Conversions.ConversionType conversionType,
            string pattern, WhitespaceUtils.WhitespaceRule whitespace, string length, string minLength, string maxLength,
            string minInclusive, string maxInclusive, string enumeration, string totalDigits, string fractionDigits)
            : base(name, ns, true, false, false) { }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ElementInfoSeqPrimOptAttribute : ElementInfoAttribute
    {
        public ElementInfoSeqPrimOptAttribute(string name, string ns, string isValidProperty, string defaultValue,
            Conversions.ConversionType conversionType, string pattern, WhitespaceUtils.WhitespaceRule whitespace, string length,
            string minLength, string maxLength, string minInclusive, string maxInclusive, string enumeration, string totalDigits,
            string fractionDigits)
            : base(name, ns, false, false, false) { IsValidProperty = isValidProperty; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ElementInfoSeqPrimColAttribute : ElementInfoAttribute
    {
        public ElementInfoSeqPrimColAttribute(string name, string ns) : base(name, ns, false, true, false) { }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ElementInfoSeqEnumColAttribute : ElementInfoAttribute
    {
        public ElementInfoSeqEnumColAttribute(string name, string ns) : base(name, ns, false, true, false) { }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ElementInfoSeqEnumMndAttribute : ElementInfoAttribute
    {
        public ElementInfoSeqEnumMndAttribute(string name, string ns, string defaultValue, Type holder, string fromString, string toString)
            : base(name, ns, true, false, false) { EnumHolder = holder; FromStringMethod = fromString; ToStringMethod = toString; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ElementInfoSeqClsMndAttribute : ElementInfoAttribute
    {
        public ElementInfoSeqClsMndAttribute(string name, string ns, XmlObjectBase.XmlElementType elementType, Type type, bool isAbstract)
            : base(name, ns, true, false, false) { ElementType = elementType; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ElementInfoSeqClsOptAttribute : ElementInfoAttribute
    {
        public ElementInfoSeqClsOptAttribute(string name, string ns, XmlObjectBase.XmlElementType elementType, Type type)
            : base(name, ns, false, false, false) { ElementType = elementType; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ElementInfoSeqClsColAttribute : ElementInfoAttribute
    {
        public ElementInfoSeqClsColAttribute(string name, string ns, XmlObjectBase.XmlElementType elementType)
            : base(name, ns, false, true, false) { ElementType = elementType; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ElementInfoChoiceClsOptAttribute : ElementInfoAttribute
    {
        public ElementInfoChoiceClsOptAttribute(string name, string ns, XmlObjectBase.XmlElementType elementType, Type type)
            : base(name, ns, false, false, true) { ElementType = elementType; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ElementInfoChoiceAbsClsOptAttribute : ElementInfoAttribute
    {
        public ElementInfoChoiceAbsClsOptAttribute(string name, string ns, XmlObjectBase.XmlElementType elementType, Type factory, string method)
            : base(name, ns, false, false, true) { ElementType = elementType; FactoryType = factory; FactoryMethod = method; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ElementInfoSeqAbsClsOptAttribute : ElementInfoAttribute
    {
        public ElementInfoSeqAbsClsOptAttribute(string name, string ns, XmlObjectBase.XmlElementType elementType, Type factory, string method)
            : base(name, ns, false, false, false) { ElementType = elementType; FactoryType = factory; FactoryMethod = method; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ElementInfoSeqUntpdOptAttribute : ElementInfoAttribute
    {
        public ElementInfoSeqUntpdOptAttribute(string name, string ns, string namespaces, string targetNamespace)
            : base(name, ns, false, false, false) { IsAny = true; }
    }
}
