// Stand-in for the XML data-binding runtime LiquidTechnologies.Runtime.Net40 (not served by any registry):
// the enums the generated code names. The generated files spell their members in many ways; every spelling
// used is declared. The runtime decides by the CLR types of the properties, not by these values, except
// for the pseudo-element kind (a group class without an XML element of its own).
namespace LiquidTechnologies.Runtime.Net40
{
    public enum SchemaType { Normal, XSD }

    public static partial class Conversions
    {
        public enum ConversionType
        {
            None, AnySimpleType, BOOLEAN, Base, Bool, Boolean, CLI_I4, CLI_UI4, CONVERT_BOOLEAN, CONVERT_DOUBLE,
            CONVERT_INT, CONVERT_NONE, CONVERT_STRING, ConvBoolean, ConvString, ConvUi4, Double, I4, Int, NONE,
            NO_CONVERSION, NoConversion, NoInformation, NotSet, PRIMITIVE_BOOLEAN, PRIMITIVE_STRING, PRIMITIVE_UINT,
            Reserved, STRING, SchemaString, String, StringAscii, StringType, UI4, UInt, UInt32, Uint, Unknown,
            Unsigned32, UnsignedInt, UserDefined, _schemaInt, _schemaString, _schemaUndefined, _schemaUnsignedInt, b,
            boolean, ctBoolean, ctDouble, ctNone, ctString, ctULong, i4, localTime, noConversion, nonNegativeInteger,
            primitiveAttributeString, primitiveAttributeUByte, r8, str, stringString, token, type_boolean,
            type_double, type_i4, type_none, type_r8, type_string, type_ui4, type_unsignedInt, ui4, ui8, unknown,
            xs_boolean, xs_string, Standard, TypeBaseXsdString, TypeBooleanTrueFalse91, TypeUI4
        }
    }

    public static partial class WhitespaceUtils
    {
        public enum WhitespaceRule
        {
            None, Preserve, Replace, Collapse,
            COLLAPSE = Collapse, CollapseAndTrim = Collapse, PRESERVE = Preserve, REPLACE = Replace, Trim = Collapse,
            WS_COLLAPSE = Collapse, WS_PRESERVE = Preserve, WhiteSpaceCollapse = Collapse, WhiteSpacePreserve = Preserve,
            collapse = Collapse, preserve = Preserve, wsrCollapse = Collapse, wsrPreserve = Preserve
        }
    }

    public abstract partial class XmlObjectBase
    {
        public enum XmlElementGroupType
        {
            Sequence, Choice, ChcGrp, GROUP_NONE, Key_XmlObject, NONE, NOT_GROUPED, NoInformation, None, NotOne,
            NotSet, Reserved, SEQUENCE, Seq, SeqGrp, SequenceEl, SequenceElement, SingleElement,
            XMLELEMENTGROUPTYPE_SEQUENCE, XMLSEQUENCEOPT, XmlElementUnset, Xsd, sequenceChoice, xegNone
        }

        public enum XmlElementType
        {
            Element, Class, ClassElement, Cls, Complex, ComplexElement, ComplexType, Compound, ELEMENT,
            NESTEDELEMENT, NOT_MIXED, NoInformation, None, Normal, SINGULAR, Sequence, Single, Type_UserComplexType,
            UNBOUND, XMLELEMENTTYPE_NONE, XmlElementUnset, XsdClass, complexType, xetElement,
            // the two spellings of a group class that has no XML element of its own
            PseudoElement = 1000, XsdChoice = PseudoElement
        }
    }
}
