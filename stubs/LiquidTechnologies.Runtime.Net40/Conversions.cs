// Stand-in for the XML data-binding runtime LiquidTechnologies.Runtime.Net40: text conversions of the
// XML Schema primitive types, whitespace rules, exceptions and the small types the generated code names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml;

namespace LiquidTechnologies.Runtime.Net40
{
    public static partial class Conversions
    {
        static string Prep(string value, WhitespaceUtils.WhitespaceRule rule)
        {
            if (value == null) throw new LtInvalidValueException("A value may not be null");
            return WhitespaceUtils.Collapse(value);
        }

        public static bool booleanFromString(string value, WhitespaceUtils.WhitespaceRule rule)
        {
            switch (Prep(value, rule))
            {
                case "true": case "1": return true;
                case "false": case "0": return false;
            }
            throw new LtInvalidValueException("Invalid boolean value '" + value + "'");
        }
        public static bool booleanFromString(string value) { return booleanFromString(value, WhitespaceUtils.WhitespaceRule.Collapse); }
        public static string booleanToString(bool value) { return value ? "true" : "false"; }

        public static uint ui4FromString(string value, WhitespaceUtils.WhitespaceRule rule)
        {
            uint v;
            if (!uint.TryParse(Prep(value, rule), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out v))
                throw new LtInvalidValueException("Invalid unsignedInt value '" + value + "'");
            return v;
        }
        public static uint ui4FromString(string value) { return ui4FromString(value, WhitespaceUtils.WhitespaceRule.Collapse); }
        public static string ui4ToString(uint value) { return value.ToString(CultureInfo.InvariantCulture); }

        public static int i4FromString(string value, WhitespaceUtils.WhitespaceRule rule)
        {
            int v;
            if (!int.TryParse(Prep(value, rule), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out v))
                throw new LtInvalidValueException("Invalid int value '" + value + "'");
            return v;
        }
        public static int i4FromString(string value) { return i4FromString(value, WhitespaceUtils.WhitespaceRule.Collapse); }
        public static string i4ToString(int value) { return value.ToString(CultureInfo.InvariantCulture); }

        public static double r8FromString(string value, WhitespaceUtils.WhitespaceRule rule)
        {
            string s = Prep(value, rule);
            switch (s)
            {
                case "INF": return double.PositiveInfinity;
                case "-INF": return double.NegativeInfinity;
                case "NaN": return double.NaN;
            }
            double v;
            if (!double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                throw new LtInvalidValueException("Invalid double value '" + value + "'");
            return v;
        }
        public static double r8FromString(string value) { return r8FromString(value, WhitespaceUtils.WhitespaceRule.Collapse); }
        public static string r8ToString(double value)
        {
            if (double.IsPositiveInfinity(value)) return "INF";
            if (double.IsNegativeInfinity(value)) return "-INF";
            if (double.IsNaN(value)) return "NaN";
            return value.ToString("R", CultureInfo.InvariantCulture);
        }
    }

    public static partial class WhitespaceUtils
    {
        public static string Preserve(string value) { return value; }
        public static string Collapse(string value)
        {
            return value == null ? null : Regex.Replace(value, "[ \t\r\n]+", " ").Trim(' ');
        }
    }

    public class LtException : Exception
    {
        public LtException(string message) : base(message) { }
        public LtException(string message, Exception inner) : base(message, inner) { }
    }
    public class LtInvalidStateException : LtException
    {
        public LtInvalidStateException(string message) : base(message) { }
    }
    public class LtInvalidValueException : LtException
    {
        public LtInvalidValueException(string message) : base(message) { }
    }

    /// <summary>Facets of a simple type (pattern, lengths, ...); kept, not enforced.</summary>
    public class PrimitiveRestrictions
    {
        public PrimitiveRestrictions(string pattern, string length, string minLength, string maxLength,
            string minInclusive, string maxInclusive, string enumeration, string totalDigits) { }
    }

    /// <summary>xs:integer</summary>
    public struct BigInteger
    {
        readonly System.Numerics.BigInteger _value;
        BigInteger(System.Numerics.BigInteger value) { _value = value; }
        public static explicit operator BigInteger(int value) { return new BigInteger(value); }
        public static BigInteger Parse(string text)
        {
            System.Numerics.BigInteger v;
            if (!System.Numerics.BigInteger.TryParse(WhitespaceUtils.Collapse(text), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out v))
                throw new LtInvalidValueException("Invalid integer value '" + text + "'");
            return new BigInteger(v);
        }
        public override string ToString() { return _value.ToString(CultureInfo.InvariantCulture); }
        public override bool Equals(object obj) { return obj is BigInteger && ((BigInteger)obj)._value == _value; }
        public override int GetHashCode() { return _value.GetHashCode(); }
    }

    /// <summary>An untyped element (xs:any).</summary>
    public class Element : ICloneable
    {
        public Element(XmlElement xml) { Xml = (XmlElement)xml.CloneNode(true); }
        public XmlElement Xml { get; private set; }
        public string Namespace { get { return Xml.NamespaceURI; } }
        public object Clone() { return new Element(Xml); }
    }

    public class XmlSerializationContext
    {
        public static readonly XmlSerializationContext Default = new XmlSerializationContext();
        public SchemaType SchemaType { get; set; }
        public Dictionary<string, string> NamespaceAliases { get; } = new Dictionary<string, string>();
    }

    public static class ClassFactoryHelper
    {
        public const string XsiNamespace = "http://www.w3.org/2001/XMLSchema-instance";

        /// <summary>The local name of the element's xsi:type, or "" when it has none.</summary>
        public static string GetElementType(XmlElement element)
        {
            string t = element.GetAttribute("type", XsiNamespace);
            int colon = t.IndexOf(':');
            return colon < 0 ? t : t.Substring(colon + 1);
        }

        /// <summary>The namespace of the element's xsi:type (its prefix resolved in the element's scope).</summary>
        public static string GetElementTypeNamespaceUri(XmlElement element)
        {
            string t = element.GetAttribute("type", XsiNamespace);
            int colon = t.IndexOf(':');
            return element.GetNamespaceOfPrefix(colon < 0 ? "" : t.Substring(0, colon));
        }

        public static XmlObjectBase CreateObject(Dictionary<string, Dictionary<string, Type>> map, string typeName, string namespaceUri, XmlSerializationContext context)
        {
            Dictionary<string, Type> types;
            Type type;
            if (map.TryGetValue(namespaceUri ?? "", out types) && types.TryGetValue(typeName, out type))
                return (XmlObjectBase)Activator.CreateInstance(type);
            return null;
        }
    }

    public interface XmlObjectInterface
    {
        XmlObjectBase GetBase();
    }

    public abstract class XmlGeneratedClass : XmlObjectBase
    {
    }

    namespace XPath { internal static class Namespace { } }
    namespace Validation { internal static class Namespace { } }
    namespace XmlSchemaDefinitions { internal static class Namespace { } }
    namespace XmlSchemaDefinitions.XmlSchemaTypes { internal static class Namespace { } }
}
