// Stand-in for the XML data-binding runtime LiquidTechnologies.Runtime.Net40: the bases of the collections
// of repeated child elements (classes, simple values, enum values). The generated code names thin
// subclasses of these in its own namespace.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace LiquidTechnologies.Runtime.Net40
{
    /// <summary>What XmlObjectBase needs of a collection of child elements, whatever its item type.</summary>
    public interface IXmlElementCollection : IEnumerable
    {
        string ElementName { get; }
        int MinOccurs { get; }
        int Count { get; }
        /// <summary>Adds an item read from a child element.</summary>
        void AddFromXml(System.Xml.XmlElement element, XmlSerializationContext context);
        /// <summary>The text of an item (simple and enum collections).</summary>
        string ItemToString(object item);
    }

    public abstract class XmlTemplatedCollectionBase<T> : IXmlElementCollection, IEnumerable<T>
    {
        protected readonly List<T> _items = new List<T>();

        protected XmlTemplatedCollectionBase(string elementName, string ns, int minOccurs, int maxOccurs)
        {
            ElementName = elementName;
            MinOccurs = minOccurs;
            MaxOccurs = maxOccurs;
        }

        public string ElementName { get; private set; }
        public int MinOccurs { get; private set; }
        public int MaxOccurs { get; private set; }
        public int Count { get { return _items.Count; } }
        public T this[int index] { get { return _items[index]; } set { _items[index] = value; } }

        public virtual void Add(T item)
        {
            if (MaxOccurs >= 0 && _items.Count >= MaxOccurs)
                throw new LtInvalidStateException("The collection " + ElementName + " can hold at most " + MaxOccurs + " items");
            _items.Add(item);
        }
        public bool Remove(T item) { return _items.Remove(item); }
        public void RemoveAt(int index) { _items.RemoveAt(index); }
        public void Clear() { _items.Clear(); }

        public IEnumerator<T> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }

        public abstract void AddFromXml(System.Xml.XmlElement element, XmlSerializationContext context);
        public virtual string ItemToString(object item) { return null; }
    }

    public class XmlObjectCollectionBase<T> : XmlTemplatedCollectionBase<T> where T : XmlObjectBase
    {
        public XmlObjectCollectionBase(string elementName, string ns, int minOccurs, int maxOccurs, bool isAbstract)
            : base(elementName, ns, minOccurs, maxOccurs) { }

        /// <summary>Items take the collection's element name.</summary>
        public override void Add(T item)
        {
            if (item == null) throw new LtInvalidValueException("A null item can not be added to " + ElementName);
            item._elementName = ElementName;
            base.Add(item);
        }

        public override void AddFromXml(System.Xml.XmlElement element, XmlSerializationContext context)
        {
            T item = (T)Activator.CreateInstance(typeof(T), ElementName);
            item.FromXmlElement(element, context);
            Add(item);
        }
    }

    public class XmlSimpleTypeCollectionBase<T> : XmlTemplatedCollectionBase<T>
    {
        public XmlSimpleTypeCollectionBase(string elementName, string ns, Conversions.ConversionType conversionType, int minOccurs,
            int maxOccurs, string pattern, WhitespaceUtils.WhitespaceRule whitespace, PrimitiveRestrictions restrictions)
            : base(elementName, ns, minOccurs, maxOccurs) { }

        public override void AddFromXml(System.Xml.XmlElement element, XmlSerializationContext context)
        {
            Add((T)XmlObjectBase.ValueFromString(element.InnerText, typeof(T), null));
        }
        public override string ItemToString(object item) { return XmlObjectBase.ValueToString(item, null); }
    }

    public class XmlEnumTypeCollectionBase<T> : XmlTemplatedCollectionBase<T>
    {
        readonly MethodInfo _fromString, _toString;

        public XmlEnumTypeCollectionBase(string elementName, string ns, int minOccurs, int maxOccurs, Type holder,
            string fromString, string toString)
            : base(elementName, ns, minOccurs, maxOccurs)
        {
            _fromString = holder.GetMethod(fromString, new[] { typeof(string) });
            _toString = holder.GetMethod(toString, new[] { typeof(T) });
        }

        public override void AddFromXml(System.Xml.XmlElement element, XmlSerializationContext context)
        {
            Add((T)XmlObjectBase.Invoke(_fromString, element.InnerText));
        }
        public override string ItemToString(object item) { return (string)XmlObjectBase.Invoke(_toString, item); }
    }
}
