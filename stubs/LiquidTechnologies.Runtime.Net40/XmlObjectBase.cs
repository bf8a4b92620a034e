// Stand-in for the XML data-binding runtime LiquidTechnologies.Runtime.Net40: the base of every generated
// class. It reads an XML element into the object and writes it back, by reflection over the attributes that
// describe the class (XmlObjectInfo, AttributeInfo*, ElementInfo*), with System.Xml. Values are converted by
// the CLR types of the properties; enum values through the generated XxxFromString/XxxToString methods.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace LiquidTechnologies.Runtime.Net40
{
    public abstract partial class XmlObjectBase : INotifyPropertyChanged, ICloneable
    {
        protected internal string _elementName;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void Init() { }
        public abstract object Clone();
        protected virtual string TargetNamespace { get { return Namespace; } }
        public virtual string Namespace { get { return ""; } }
        public virtual XmlObjectBase GetBase() { return this; }

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler h = PropertyChanged;
            if (h != null) h(this, new PropertyChangedEventArgs(propertyName));
        }
        protected void CheckAttributeRestriction(int index, object value) { }
        protected void CheckElementRestriction(int index, object value) { }
        protected void SetElementName(XmlObjectBase item, string elementName) { item._elementName = elementName; }
        protected void Throw_IfPropertyIsNull(object value, string propertyName)
        {
            if (value == null) throw new LtInvalidValueException("The property " + propertyName + " is mandatory and can not be null");
        }

        /// <summary>The generator's licence registration: nothing to check here.</summary>
        public static void Register(string licensee, string schema, string key) { }

        public static void TestNamespace(string ns, string allowed, string targetNamespace)
        {
            if (allowed == "##any") return;
            if (allowed == "##other" ? ns == targetNamespace : !allowed.Split(' ').Contains(ns))
                throw new LtInvalidValueException("The namespace '" + ns + "' is not allowed here (" + allowed + ")");
        }

        public static XmlDocument LoadXmlDocument(string xmlIn, XmlSerializationContext context)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlIn);
            return doc;
        }
        public static XmlDocument LoadXmlDocument(Stream stream, XmlSerializationContext context)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(stream);
            return doc;
        }

        #region Reading
        public void FromXml(string xmlIn) { FromXml(xmlIn, XmlSerializationContext.Default); }
        public void FromXml(string xmlIn, XmlSerializationContext context)
        {
            FromXmlElement(LoadXmlDocument(xmlIn, context).DocumentElement, context);
        }

        public void FromXmlElement(XmlElement xmlParent, XmlSerializationContext context)
        {
            Init();
            _elementName = xmlParent.LocalName;
            MemberMap map = MemberMap.Of(GetType());
            foreach (Member m in map.Attributes)
            {
                // attributes are unqualified; one qualified by its class's namespace is taken too
                XmlAttribute a = xmlParent.GetAttributeNode(m.Info.Name, "") ?? xmlParent.GetAttributeNode(m.Info.Name, m.Info.Namespace ?? "");
                if (a != null)
                    m.Set(this, ValueFromString(a.Value, m.Prop.PropertyType, m));
                else if (m.IsValid == null)
                    throw new LtInvalidValueException("The mandatory attribute '" + m.Info.Name + "' is missing from the element " + xmlParent.Name);
            }
            List<XmlElement> children = xmlParent.ChildNodes.OfType<XmlElement>().ToList();
            bool[] used = new bool[children.Count];
            ReadElements(children, used, context);
            if (map.Text != null)
                map.Text.SetValue(this, xmlParent.InnerText);
            if (map.IsStrict)
                for (int i = 0; i < children.Count; i++)
                    if (!used[i])
                        throw new LtInvalidValueException("Unexpected element '" + children[i].Name + "' in the element " + xmlParent.Name);
        }

        void ReadElements(List<XmlElement> children, bool[] used, XmlSerializationContext context)
        {
            List<Member> members = MemberMap.Of(GetType()).Elements;
            Member any = null;
            for (int i = 0; i < members.Count; i++)
            {
                Member m = members[i];
                ElementInfoAttribute info = m.Element;
                if (info.IsAny) { any = m; continue; }
                if (info.Choice)
                {
                    int j = i;
                    while (j < members.Count && members[j].Element.Choice) j++;
                    ReadChoice(members.GetRange(i, j - i), children, used, context);
                    i = j - 1;
                }
                else if (m.Pseudo)
                {
                    if (info.Mandatory || FirstUnused(children, used, MemberMap.Of(m.Prop.PropertyType).Names) >= 0)
                        ReadPseudo(m, children, used, context);
                }
                else if (info.Collection)
                {
                    IXmlElementCollection col = (IXmlElementCollection)m.Prop.GetValue(this, null);
                    for (int k = 0; k < children.Count; k++)
                        if (!used[k] && children[k].LocalName == info.Name)
                        {
                            used[k] = true;
                            col.AddFromXml(children[k], context);
                        }
                    if (col.Count < col.MinOccurs)
                        throw new LtInvalidValueException("The element '" + info.Name + "' must occur at least " + col.MinOccurs + " time(s) in " + _elementName);
                }
                else
                {
                    int k = FirstUnused(children, used, new HashSet<string> { info.Name });
                    if (k >= 0)
                    {
                        used[k] = true;
                        ReadElement(m, children[k], context);
                    }
                    else if (info.Mandatory)
                        throw new LtInvalidValueException("The mandatory element '" + info.Name + "' is missing from " + _elementName);
                }
            }
            if (any != null)
            {
                int k = Array.IndexOf(used, false);
                if (k >= 0)
                {
                    used[k] = true;
                    any.Set(this, new Element(children[k]));
                }
            }
        }

        void ReadChoice(List<Member> choice, List<XmlElement> children, bool[] used, XmlSerializationContext context)
        {
            for (int k = 0; k < children.Count; k++)
            {
                if (used[k]) continue;
                string name = children[k].LocalName;
                foreach (Member m in choice)
                {
                    if (m.Pseudo ? MemberMap.Of(m.Prop.PropertyType).Names.Contains(name) : m.Element.Name == name)
                    {
                        if (m.Pseudo)
                            ReadPseudo(m, children, used, context);
                        else
                        {
                            used[k] = true;
                            ReadElement(m, children[k], context);
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>A group class without an element of its own takes its members from the parent's children.</summary>
        void ReadPseudo(Member m, List<XmlElement> children, bool[] used, XmlSerializationContext context)
        {
            XmlObjectBase group = (XmlObjectBase)Activator.CreateInstance(m.Prop.PropertyType, m.Element.Name);
            group.ReadElements(children, used, context);
            m.Set(this, group);
        }

        void ReadElement(Member m, XmlElement element, XmlSerializationContext context)
        {
            Type type = m.Prop.PropertyType;
            if (m.Element.FactoryType != null)
            {
                object value = Invoke(m.Element.FactoryType.GetMethod(m.Element.FactoryMethod), element, context);
                if (value == null)
                    throw new LtException("No class can load the element " + element.Name + " of type '" + ClassFactoryHelper.GetElementType(element) + "'");
                XmlObjectBase obj = value as XmlObjectBase ?? ((XmlObjectInterface)value).GetBase();
                obj.FromXmlElement(element, context);
                m.Set(this, value);
            }
            else if (typeof(XmlObjectBase).IsAssignableFrom(type))
            {
                XmlObjectBase obj = (XmlObjectBase)Activator.CreateInstance(type, m.Element.Name);
                obj.FromXmlElement(element, context);
                m.Set(this, obj);
            }
            else
                m.Set(this, ValueFromString(element.InnerText, type, m));
        }

        static int FirstUnused(List<XmlElement> children, bool[] used, HashSet<string> names)
        {
            for (int k = 0; k < children.Count; k++)
                if (!used[k] && names.Contains(children[k].LocalName)) return k;
            return -1;
        }
        #endregion

        #region Writing
        public string ToXml()
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(ToXmlElement(doc, _elementName, Namespace));
            using (StringWriter sw = new StringWriter(CultureInfo.InvariantCulture))
            {
                XmlWriterSettings settings = new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true };
                using (XmlWriter w = XmlWriter.Create(sw, settings)) doc.Save(w);
                return sw.ToString();
            }
        }

        public XmlElement ToXmlElement(XmlDocument doc, string elementName, string ns)
        {
            XmlElement el = doc.CreateElement(elementName, ns);
            MemberMap map = MemberMap.Of(GetType());
            foreach (Member m in map.Attributes)
            {
                if (!m.HasValue(this)) continue;
                object v = m.Prop.GetValue(this, null);
                if (v != null) el.SetAttribute(m.Info.Name, ValueToString(v, m));
            }
            WriteElements(el, doc);
            if (map.Text != null)
                el.AppendChild(doc.CreateTextNode((string)map.Text.GetValue(this, null) ?? ""));
            return el;
        }

        void WriteElements(XmlElement el, XmlDocument doc)
        {
            foreach (Member m in MemberMap.Of(GetType()).Elements)
            {
                if (!m.HasValue(this)) continue;
                object v = m.Prop.GetValue(this, null);
                if (v == null) continue;
                string name = m.Element.Name;
                string ns = string.IsNullOrEmpty(m.Element.Namespace) ? Namespace : m.Element.Namespace;
                if (m.Element.IsAny)
                    el.AppendChild(doc.ImportNode(((Element)v).Xml, true));
                else if (m.Pseudo)
                    ((XmlObjectBase)v).WriteElements(el, doc);
                else if (m.Element.Collection)
                {
                    IXmlElementCollection col = (IXmlElementCollection)v;
                    foreach (object item in col)
                    {
                        XmlObjectBase obj = item as XmlObjectBase;
                        el.AppendChild(obj != null ? obj.ToXmlElement(doc, name, ns) : TextElement(doc, name, ns, col.ItemToString(item)));
                    }
                }
                else if (m.Element.FactoryType != null)
                {
                    XmlObjectBase obj = v as XmlObjectBase ?? ((XmlObjectInterface)v).GetBase();
                    XmlElement child = obj.ToXmlElement(doc, name, ns);
                    XmlAttribute type = doc.CreateAttribute("xsi", "type", ClassFactoryHelper.XsiNamespace);
                    type.Value = MemberMap.Of(obj.GetType()).SchemaTypeName;
                    child.Attributes.Prepend(type);
                    el.AppendChild(child);
                }
                else if (v is XmlObjectBase)
                    el.AppendChild(((XmlObjectBase)v).ToXmlElement(doc, name, ns));
                else
                    el.AppendChild(TextElement(doc, name, ns, ValueToString(v, m)));
            }
        }

        static XmlElement TextElement(XmlDocument doc, string name, string ns, string text)
        {
            XmlElement e = doc.CreateElement(name, ns);
            e.AppendChild(doc.CreateTextNode(text));
            return e;
        }
        #endregion

        #region Values
        /// <summary>Calls a generated method, passing on the exception it throws.</summary>
        public static object Invoke(MethodInfo method, params object[] args)
        {
            try { return method.Invoke(null, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        static MethodInfo EnumMethod(Type enumType, string suffix, Type arg)
        {
            MethodInfo mi = enumType.DeclaringType == null ? null : enumType.DeclaringType.GetMethod(enumType.Name + suffix, new[] { arg });
            if (mi == null) throw new LtException("No text conversion for the enum " + enumType.FullName);
            return mi;
        }

        internal static object ValueFromString(string text, Type type, Member m)
        {
            if (m != null && m.Info.EnumHolder != null)
                return Invoke(m.Info.EnumHolder.GetMethod(m.Info.FromStringMethod, new[] { typeof(string) }), text);
            if (type == typeof(string)) return text;
            if (type == typeof(bool)) return Conversions.booleanFromString(text);
            if (type == typeof(uint)) return Conversions.ui4FromString(text);
            if (type == typeof(int)) return Conversions.i4FromString(text);
            if (type == typeof(double)) return Conversions.r8FromString(text);
            if (type == typeof(BigInteger)) return BigInteger.Parse(text);
            if (type.IsEnum) return Invoke(EnumMethod(type, "FromString", typeof(string)), text);
            try
            {
                if (type == typeof(DateTime)) return XmlConvert.ToDateTime(WhitespaceUtils.Collapse(text), XmlDateTimeSerializationMode.RoundtripKind);
                return Convert.ChangeType(WhitespaceUtils.Collapse(text), type, CultureInfo.InvariantCulture);
            }
            catch (FormatException) { throw new LtInvalidValueException("Invalid " + type.Name + " value '" + text + "'"); }
            catch (OverflowException) { throw new LtInvalidValueException("Invalid " + type.Name + " value '" + text + "'"); }
        }

        internal static string ValueToString(object value, Member m)
        {
            if (m != null && m.Info.EnumHolder != null)
                return (string)Invoke(m.Info.EnumHolder.GetMethod(m.Info.ToStringMethod, new[] { value.GetType() }), value);
            if (value is string) return (string)value;
            if (value is bool) return Conversions.booleanToString((bool)value);
            if (value is double) return Conversions.r8ToString((double)value);
            if (value is Enum) return (string)Invoke(EnumMethod(value.GetType(), "ToString", value.GetType()), value);
            if (value is DateTime) return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind);
            IFormattable f = value as IFormattable;
            return f != null ? f.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
        }
        #endregion

        /// <summary>A property that stands for an XML attribute or child element.</summary>
        internal class Member
        {
            public PropertyInfo Prop;
            public XmlMemberInfoAttribute Info;
            public ElementInfoAttribute Element { get { return Info as ElementInfoAttribute; } }
            public PropertyInfo IsValid;
            public bool Pseudo;

            /// <summary>False for an optional value that is not set (its getter would throw).</summary>
            public bool HasValue(object obj) { return IsValid == null || (bool)IsValid.GetValue(obj, null); }
            public void Set(object obj, object value) { Prop.SetValue(obj, value, null); }
        }

        /// <summary>The XML shape of a class, read once from its attributes.</summary>
        internal class MemberMap
        {
            static readonly Dictionary<Type, MemberMap> _maps = new Dictionary<Type, MemberMap>();

            public List<Member> Attributes = new List<Member>();
            public List<Member> Elements = new List<Member>();
            /// <summary>Every element name the class can take from its parent's children (for group classes).</summary>
            public HashSet<string> Names = new HashSet<string>();
            public PropertyInfo Text;
            public bool IsStrict;
            public string SchemaTypeName;

            public static MemberMap Of(Type type)
            {
                lock (_maps)
                {
                    MemberMap map;
                    if (!_maps.TryGetValue(type, out map))
                    {
                        map = new MemberMap();
                        _maps[type] = map;
                        map.Build(type);
                    }
                    return map;
                }
            }

            static bool IsPseudo(XmlObjectBase.XmlElementType t) { return t == XmlObjectBase.XmlElementType.PseudoElement; }

            void Build(Type type)
            {
                XmlObjectInfoAttribute info = (XmlObjectInfoAttribute)Attribute.GetCustomAttribute(type, typeof(XmlObjectInfoAttribute));
                IsStrict = info != null && info.IsStrict;
                SchemaTypeName = info != null ? info.ElementName : type.Name;
                var props = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .OrderBy(p => Depth(p.DeclaringType)).ThenBy(p => p.MetadataToken);
                HashSet<string> seen = new HashSet<string>();
                foreach (PropertyInfo p in props)
                {
                    XmlMemberInfoAttribute a = (XmlMemberInfoAttribute)Attribute.GetCustomAttribute(p, typeof(XmlMemberInfoAttribute));
                    if (a == null)
                    {
                        if (p.Name == "PrimitiveValue" && p.PropertyType == typeof(string) && p.CanWrite) Text = p;
                        continue;
                    }
                    if (!seen.Add(a.Name + "|" + (a is ElementInfoAttribute))) continue;
                    Member m = new Member { Prop = p, Info = a };
                    if (a.IsValidProperty != null) m.IsValid = type.GetProperty(a.IsValidProperty);
                    ElementInfoAttribute e = a as ElementInfoAttribute;
                    if (e == null) { Attributes.Add(m); continue; }
                    XmlObjectInfoAttribute ti = (XmlObjectInfoAttribute)Attribute.GetCustomAttribute(p.PropertyType, typeof(XmlObjectInfoAttribute));
                    m.Pseudo = IsPseudo(e.ElementType) || (ti != null && IsPseudo(ti.ElementType));
                    Elements.Add(m);
                    if (m.Pseudo) Names.UnionWith(Of(p.PropertyType).Names);
                    else Names.Add(e.Name);
                }
            }

            static int Depth(Type t) { int d = 0; for (; t != null; t = t.BaseType) d++; return d; }
        }
    }
}
