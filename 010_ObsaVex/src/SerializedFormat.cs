/*
 * Names two serialization forms, Binary (0) and Document (1).
 */
using System.Xml.Serialization;
using System.Drawing.Imaging;

namespace ObsaVex
{
    public enum SerializedFormat
    {
        Binary,
        Document
    }
}
