/*
 * Parses XML from a string or a file into one held document and reads values from it. Each parse
 * call replaces the held XmlDocument with a new one whose XmlResolver is null, so external
 * references are not fetched, and reports parse failure as false. The getters query whatever
 * document was loaded last, so a parse must come first. sGet hands out one lazily created shared
 * instance, though the public constructor allows others.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Runtime.InteropServices;




namespace ManagedXML
{
    public class ManagedXMLParser
    {
        
        XmlDocument document;
        
     
        private static ManagedXMLParser sThis = null;

        public static ManagedXMLParser sGet()
        {
            if (sThis == null)
                sThis = new ManagedXMLParser();

            return sThis;
        }
        public ManagedXMLParser()
        { }
        

        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)]
        public Boolean parseFromString(String xmlString)
        {

            // A new document is made on each call, so if LoadXml throws, the field points at this
            // new document and not at the one parsed before.
            document = new XmlDocument ();
            document.XmlResolver = null;

            try
            {
                document.LoadXml(xmlString);
            }


            catch (XmlException )
            {
               return false;
            }
            
            return true;
        }

        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)]
        public Boolean parseFromFile(String xmlFileName)
        {
            // An empty name returns false before the field is touched, so the previously loaded
            // document stays in use.
            if (xmlFileName.Length == 0)
                return false;

            document = new XmlDocument();
            document.XmlResolver = null;

            // Only XML, I/O and access errors become false, and any other exception from Load
            // reaches the caller.
            try
            {
                document.Load(xmlFileName);
            }


            catch (XmlException)
            {
                return false;
            }
            catch (System.IO.IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }

            return true;

        }
        public string getElementWithAttributeValue(String namedAttribute, String tag)
        //<Action>
        //  <Event Name="Blodkonc2">xml\blodkonc2.xml</Event>
        //</Action>
        {
            XmlNode node = null;

            String XPath = null;

            

            // With namedAttribute "Name" and tag "Blodkonc2" this builds
            // //Action/Event[@Name="Blodkonc2"], which matches the sample above; only the first
            // match is returned, as its full markup.
            XPath = "//Action/Event[@" + namedAttribute +"=\"" + tag + "\"]";

            try
            {
                node = document.SelectSingleNode (XPath);

                if (null != node)
                {
                    return node.OuterXml;
                }
                else
                {
                    return "";
                }
               
            }

            catch (XPathException)
            {
            }

            // Reached when XPath rejects the built expression, so a rejected expression and no
            // match both give "".
            return "";
        }
        public string getAttribute(String namedAttribute)
        {
            XmlAttribute attribute = null;

            // Looks only at the root element's attributes, never at those of nested elements.
            attribute = document.DocumentElement.Attributes[namedAttribute];

            if (null != attribute) 
            {
                return attribute.Value; 
            }

            return "";
        }
        public string getElement(String namedElement)
        {
            XmlNodeList Elements = null;

            // Searches the whole document by tag name and returns the text of the first match in
            // document order.
            Elements = document.GetElementsByTagName (namedElement);

            if ((0 < Elements.Count))
            {
                return Elements.Item (0).InnerText;
            }

            return "";
        }



    }


}
