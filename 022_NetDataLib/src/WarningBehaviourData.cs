/*
 * Holds one warning type's name and its log, send and show flags, and converts a list of these to
 * and from XML with XmlSerializer. FromString returns an empty list for null, empty or unreadable
 * input.
 */
namespace NetDataLib
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;

    [Serializable]
    public class WarningBehaviourData
    {
        public string Name;
        public bool Log;
        public bool Send;
        public bool Show;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances during
        /// deserialization.
        /// </summary>
        public WarningBehaviourData()
        {
        }

        public WarningBehaviourData(string aName, bool aLog, bool aSend, bool aShow)
        {
            this.Name = aName;
            this.Log = aLog;
            this.Send = aSend;
            this.Show = aShow;
        }

        /// <summary>
        /// Serializes the list as an array, so the root is the serializer's default array element.
        /// A null list throws.
        /// </summary>
        public static string ToString(List<WarningBehaviourData> list)
        {
            XmlSerializer xmlS = new XmlSerializer(typeof(WarningBehaviourData[]));
            using (StringWriter textWriter = new StringWriter())
            {
                xmlS.Serialize(textWriter, list.ToArray());
                return textWriter.ToString();
            }
        }

        public static List<WarningBehaviourData> FromString(string str)
        {
            try
            {
                if (string.IsNullOrEmpty(str))
                {
                    return new List<WarningBehaviourData>();
                }

                XmlSerializer xmlS = new XmlSerializer(typeof(WarningBehaviourData[]));
                using (StringReader reader = new StringReader(str))
                using (XmlReader xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    object obj = xmlS.Deserialize(xmlReader);
                    WarningBehaviourData[] array = obj as WarningBehaviourData[];
                    if (array != null)
                    {
                        return new List<WarningBehaviourData>(array);
                    }
                }
            }
            catch
            {
            }

            return new List<WarningBehaviourData>();
        }
    }
}
