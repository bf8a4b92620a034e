/*
 * Converts DataPacket, AliveData, SoundData and ExceptionData objects to and from byte arrays
 * using one shared BinaryFormatter, per-type XmlSerializers or a DataPacketFormatter, and also
 * offers small stream helpers for primitives and length-prefixed strings. SerializePacket writes
 * the formatter code into a packet's first two bytes, high byte first, taking the code from the
 * dataPacketFormatter app setting, and DeserializePacket reads those two bytes back to pick the
 * decoder. The formatters are static single instances, and most calls lock the instance they use.
 * Most failures print the exception to the console and return null or false rather than throwing.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using NetDataLib.Serialization;
using NetCommonLib;
using System.Configuration;

namespace NetDataLib
{    
    public static class DataSerialization
    {
        /// <summary>
        /// Binary encoding and decoding paths lock on this instance while using it. The binder only
        /// acts while deserializing, and limits the object graph to types that KnownTypesBinder
        /// accepts.
        /// </summary>
        private static BinaryFormatter binaryFormatter = new BinaryFormatter { Binder = new KnownTypesBinder() };

        private sealed class KnownTypesBinder : SerializationBinder
        {
            /// <summary>
            /// Resolves the assembly-qualified name without throwing (false). A type that is
            /// unresolvable or not accepted raises SerializationException, which aborts the whole
            /// Deserialize call.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type t = Type.GetType(String.Concat(typeName, ", ", assemblyName), false);
                if (t == null || !IsKnownType(t))
                {
                    throw new SerializationException(String.Concat("Type not permitted: ", typeName));
                }
                return t;
            }

            private static bool IsKnownType(Type t)
            {
                // Arrays are judged by their element type, so int[] and DataPacket[] pass, while
                // an array of an unlisted type fails.
                if (t.IsArray)
                {
                    return IsKnownType(t.GetElementType());
                }
                // A generic type passes only if its definition is List<> or comes from an own
                // assembly, and every type argument passes too; for example List<string> passes
                // but Dictionary<string,int> fails.
                if (t.IsGenericType)
                {
                    Type def = t.GetGenericTypeDefinition();
                    if (def != typeof(List<>) && !IsOwnAssembly(def))
                    {
                        return false;
                    }
                    foreach (Type arg in t.GetGenericArguments())
                    {
                        if (!IsKnownType(arg))
                        {
                            return false;
                        }
                    }
                    return true;
                }
                // Other types pass if they come from an own assembly, are primitive, are an enum
                // from any assembly, or are string or one of the listed framework value types.
                return IsOwnAssembly(t) || t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(DateTime)
                    || t == typeof(decimal) || t == typeof(TimeSpan) || t == typeof(Guid);
            }

            private static bool IsOwnAssembly(Type t)
            {
                // The own assemblies are those defining DataSerialization, DataPacket and
                // ExceptionData; these may all be the same assembly.
                return t.Assembly == typeof(DataSerialization).Assembly || t.Assembly == typeof(DataPacket).Assembly
                    || t.Assembly == typeof(NetCommonLib.ExceptionData).Assembly;
            }
        }
        /// <summary>
        /// Handles the raw and audio formatter codes in both directions; callers lock on this
        /// instance while using it.
        /// </summary>
        private static DataPacketFormatter dataPacketFormatter = new DataPacketFormatter();
        /// <summary>
        /// Each XmlSerializer accepts only its own root type: AliveData, DataPacket or
        /// ExceptionData respectively.
        /// </summary>
        private static XmlSerializer mXmlAliveDataFormatter = new XmlSerializer(typeof(AliveData));
        private static XmlSerializer mXmlDataPacketFormatter = new XmlSerializer(typeof(DataPacket));
        private static XmlSerializer mXmlExceptionFormatter = new XmlSerializer(typeof(NetCommonLib.ExceptionData));
        /// <summary>
        /// Single-byte code page used by the string helpers: each character becomes one byte, and
        /// characters outside the code page do not round-trip.
        /// </summary>
        public static readonly System.Text.Encoding DefaultEncoding = System.Text.Encoding.GetEncoding("windows-1252");

        /// <summary>
        /// These delegate shapes match BitConverter.GetBytes and the BitConverter.ToXxx overloads,
        /// so one generic reader and one generic writer cover every primitive.
        /// </summary>
        public delegate byte[] BitConvertFrom<T>(T val);
        public delegate T BitConvertTo<T>(byte[] data, int index);

        /// <summary>
        ///  Serialization paramaters
        /// </summary>
        public static FormatterType mPacketFormatterType = FormatterType.C1;

        /// <summary>
        /// Reads exactly size bytes in BitConverter's machine byte order. A short read at the end
        /// of the stream returns false with val left at its default, but the position has still
        /// moved past the bytes that were consumed.
        /// </summary>
        private static bool GetFromStream<T>(MemoryStream ms, out T val, BitConvertTo<T> convert, int size)
        {
            val = default(T);
            byte[] data = new byte[size];
            if (ms.Read(data, 0, size) == size)
            {
                val = convert(data, 0);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only IOException is mapped to false; other exceptions, such as NotSupportedException
        /// when writing past a fixed-size MemoryStream, propagate to the caller.
        /// </summary>
        private static bool PushOntoStream<T>(MemoryStream ms, T val, BitConvertFrom<T> convert)
        {
            byte[] data = convert(val);
            try
            {
                ms.Write(data, 0, data.Length);
            }
            catch (System.IO.IOException)
            {
                return false;
            }
            return true;
        }

        public static bool GetBoolFromStream(MemoryStream ms, out bool val)
        {
            // Uses one byte: BitConverter writes true as 1 and reads any non-zero byte as true.
            return GetFromStream<bool>(ms, out val, new BitConvertTo<bool>(BitConverter.ToBoolean), 1);            
        }

        public static bool PushBoolOntoStream(MemoryStream ms, bool val)
        {
            return PushOntoStream<bool>(ms, val, new BitConvertFrom<bool>(BitConverter.GetBytes));
        }

        public static bool GetUShortFromStream(MemoryStream ms, out ushort val)
        {
            // Uses two bytes in machine order; for example, 300 on a little-endian host is stored
            // as 0x2C 0x01.
            return GetFromStream<ushort>(ms, out val, new BitConvertTo<ushort>(BitConverter.ToUInt16), 2);
        }

        public static bool PushUShortOntoStream(MemoryStream ms, ushort val)
        {
            return PushOntoStream<ushort>(ms, val, new BitConvertFrom<ushort>(BitConverter.GetBytes));
        }

        public static bool GetIntFromStream(MemoryStream ms, out int val)
        {
            return GetFromStream<int>(ms, out val, new BitConvertTo<int>(BitConverter.ToInt32), 4);
        }

        public static bool PushIntOntoStream(MemoryStream ms, int val)
        {
            return PushOntoStream<int>(ms, val, new BitConvertFrom<int>(BitConverter.GetBytes));
        }

        /// <summary>
        /// Doubles are stored as 4-byte floats, so the value read back is widened from single
        /// precision; for example, 0.1 comes back as 0.100000001490116.
        /// </summary>
        public static bool GetDoubleFromStream(MemoryStream ms, out double val)
        {
            float valSingle;
            if (GetFromStream<float>(ms, out valSingle, new BitConvertTo<float>(BitConverter.ToSingle), 4)) {
                val = valSingle;
                return true;
            } else { 
                val = 0.0;
                return false;
            }
        }

        public static bool PushDoubleOntoStream(MemoryStream ms, double val)
        {
            // The narrowing cast keeps only about 7 significant digits, and values beyond float
            // range become infinity.
            return PushOntoStream<float>(ms, (float)val, new BitConvertFrom<float>(BitConverter.GetBytes));
        }

        public static bool IsDoubleSameWithinSerializedPrecision(double a, double b)
        {
            // Compares the values as the stream would store them, so 1.0 and 1.0000000001 count as
            // equal.
            return ((float)a) == ((float)b);
        }

        /// <summary>
        /// Reads a ushort length prefix, then that many bytes. A zero length returns true with val
        /// null, and a truncated payload returns false.
        /// </summary>
        private static bool GetShortByteArrayFromStream(MemoryStream ms, out byte[] val)
        {
            val = null;

            ushort length;
            if (!GetUShortFromStream(ms, out length))
            {
                return false;
            }
            if (length == 0)
            {
                return true;
            }
            byte[] data = new byte[length];
            try
            {
                if (ms.Read(data, 0, (int)length) != length)
                {
                    return false;
                }
            }
            catch (System.IO.IOException)
            {
                return false;
            }
            val = data;
            return true;
        }

        /// <summary>
        /// Mirrors GetShortByteArrayFromStream by writing a ushort byte count and then the bytes.
        /// More than 65535 bytes throws instead of truncating, and a null array fails on Length.
        /// </summary>
        public static bool PushShortByteArrayOntoStream(MemoryStream ms, byte[] data)
        {
            int len = data.Length;
            if (len > ushort.MaxValue)
            {
                throw new ApplicationException("DataSerialization.PushShortByteArrayOntoStream called with too large argument");
            }
            if (!PushUShortOntoStream(ms, (ushort)len))
            {
                return false;
            }
            try
            {
                // An empty array writes only the two-byte zero prefix, which the reader turns back
                // into null.
                if (len > 0)
                {
                    ms.Write(data, 0, len);
                }
            }
            catch (System.IO.IOException)
            {
                return false;
            }
            return true;
        }

        public static bool GetStringFromStream(MemoryStream ms, out string val)
        {
            val = "";
            byte[] data;
            if (!GetShortByteArrayFromStream(ms, out data))
            {
                return false;
            }
            if (data != null)
            {
                // A zero-length prefix leaves val as "", so an empty string round-trips as ""
                // rather than null.
                val = DefaultEncoding.GetString(data);
            }
            return true;
        }

        public static bool PushStringOntoStream(MemoryStream ms, string str)
        {
            // With one byte per character, the 65535 limit of the prefix applies directly to the
            // character count.
            byte[] data = DefaultEncoding.GetBytes(str);
            return PushShortByteArrayOntoStream(ms, data);
        }

        public static AliveData DeserializeAliveData(byte[] aData)
        {
            MemoryStream ms = new MemoryStream(aData);

            try
            {
                // Accepts XML only; any parse or cast error is printed and turned into null.
                AliveData data = (AliveData)mXmlAliveDataFormatter.Deserialize(ms);
                return data;
            }
            catch (Exception ex)
            {
                Console.WriteLine(String.Concat("Failed to deserialize data: ", ex.ToString()));
                return null;
            }
        }

        public static AliveData DeserializeAliveData(DataPacket aPacket)
        {
            MemoryStream ms;
            byte[] data = aPacket.mContentsData.GetBinary();
            // The decoder is chosen from the packet's own mFormatterType: BINARY uses the
            // binder-checked BinaryFormatter, and every other value is treated as XML.
            switch (aPacket.mContentsData.mFormatterType)
            {
            case FormatterType.BINARY:
                lock (binaryFormatter)
                {
                    ms = new MemoryStream(data);
                    try
                    {
                        AliveData res = (AliveData)binaryFormatter.Deserialize(ms);
                        return res;
                    }
                    catch (Exception ex)
                    {
                        // On failure the payload is printed as Base64 next to the exception, so
                        // the bytes that failed can be inspected.
                        String tmpData = System.Convert.ToBase64String(data);
                        Console.WriteLine(String.Concat("Failed to deserialize data: ", ex.ToString(), "->", tmpData));
                        return null;
                    }
                }
            case FormatterType.XML:
            default:
                lock (mXmlAliveDataFormatter)
                {
                    ms = new MemoryStream(data);
                    try
                    {
                        AliveData res = (AliveData)mXmlAliveDataFormatter.Deserialize(ms);
                        return res;
                    }
                    catch (Exception ex)
                    {
                        String tmpData = System.Convert.ToBase64String(data);
                        Console.WriteLine(String.Concat("Failed to deserialize data: ", ex.ToString(), "->", tmpData));
                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// Binary only. Both a type rejected by the binder and a decoded object that is not
        /// SoundData end in the catch and return null.
        /// </summary>
        public static SoundData DeserializeSoundData(byte[] aData)
        {
            lock (binaryFormatter)
            {
                MemoryStream ms = new MemoryStream(aData);
                try
                {
                    SoundData data = (SoundData)binaryFormatter.Deserialize(ms);
                    return data;
                }
                catch (Exception ex)
                {
                    string tmpData = System.Convert.ToBase64String(aData);
                    Console.WriteLine(String.Concat("Failed to deserialize data: ", ex.ToString(), "->", tmpData));
                    return null;
                }
            }
        }

        public static ExceptionData DeserializeExceptionData(DataPacket aPacket)
        {
            MemoryStream ms;
            byte[] data = aPacket.mContentsData.GetBinary();
            // Every formatter type, BINARY included, is decoded as XML, because the switch has
            // only the XML/default branch.
            switch (aPacket.mContentsData.mFormatterType)
            {
            case FormatterType.XML:
            default:
                lock (mXmlExceptionFormatter)
                {
                    ms = new MemoryStream(data);
                    try
                    {
                        ExceptionData res = (ExceptionData)mXmlExceptionFormatter.Deserialize(ms);
                        return res;
                    }
                    catch (Exception ex)
                    {
                        string tmpData = System.Convert.ToBase64String(data);
                        Console.WriteLine(String.Concat("Failed to deserialize data: ", ex.ToString(), "->", tmpData));
                        return null;
                    }
                }
            }
        }

        public static DataPacket DeserializePacket(byte[] aData)
        {
            MemoryStream ms = new MemoryStream(aData);

            // Check formatter type
            int i1 = ms.ReadByte();
            int i2 = ms.ReadByte();
            // Rebuilds the code written by SerializePacket; for example, bytes 0x01 0x02 give
            // 1*256+2 = 258. An empty array gives -1*256 + -1 = -257, because ReadByte returns -1
            // at the end of the stream.
            FormatterType ft = (FormatterType)(i1 * 256 + i2);
            try
            {
                switch (ft)
                {
                case FormatterType.BINARY:
                    lock (binaryFormatter)
                    {
                        DataPacket packet = (DataPacket)binaryFormatter.Deserialize(ms);
                        return packet;
                    }
                case FormatterType.XML:
                    lock (mXmlDataPacketFormatter)
                    {
                        DataPacket packet = (DataPacket)mXmlDataPacketFormatter.Deserialize(ms);
                        return packet;
                    }
                // All raw and audio codes share the DataPacketFormatter, which continues from the
                // stream position just after the two-byte header.
                case FormatterType.RAW_DATAPACKET:
                case FormatterType.PCM_UNCOMPRESSED:
                case FormatterType.MS_ADPCM:
                case FormatterType.GSM_6_10:
                case FormatterType.SPEEX:
                    lock (dataPacketFormatter)
                    {
                        try
                        {
                            DataPacket packet = dataPacketFormatter.Deserialize(ms);
                            return packet;
                        }
                        catch (Exception ex)
                        {
                            String tmpData = System.Convert.ToBase64String(aData);
                            Console.WriteLine(String.Concat("Failed to deserialize data: ", ex.ToString(), "->", tmpData));
                            return null;
                        }
                    }
                default:
                    // Unrecognised codes return null without printing anything.
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Catches failures from the BINARY and XML branches, including binder rejections
                // and bad casts, and prints the whole input, header included, as Base64.
                string tmpData = System.Convert.ToBase64String(aData);
                Console.WriteLine(String.Concat("Failed to deserialize data: ", ex.ToString(), "->", tmpData));
                return null;
            }
        }

        public static byte[] SerializeAliveData(AliveData aAliveData)
        {
            MemoryStream ms = new MemoryStream();

            try
            {
                // Writes XML with no two-byte header, so the output suits
                // DeserializeAliveData(byte[]) rather than DeserializePacket.
                mXmlAliveDataFormatter.Serialize(ms, aAliveData);
                return ms.ToArray();
            }
            catch (Exception ex)
            {
                Console.WriteLine(String.Concat("Failed to serialize data: ", ex.ToString()));
                return null;
            }
        }

        public static byte[] SerializeAliveData(AliveData aAliveData, FormatterType mFormatterType)
        {
            // BINARY selects the BinaryFormatter; every other value, raw codes included, falls
            // back to XML.
            switch (mFormatterType)
            {
            case FormatterType.BINARY:
                lock (binaryFormatter)
                {
                    MemoryStream ms = new MemoryStream();
                    try
                    {
                        binaryFormatter.Serialize(ms, aAliveData);
                        return ms.ToArray();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(String.Concat("Failed to serialize data: ", ex.ToString()));
                        return null;
                    }
                }
            case FormatterType.XML:
            default:
                lock (mXmlAliveDataFormatter)
                {
                    MemoryStream ms = new MemoryStream();
                    try
                    {
                        mXmlAliveDataFormatter.Serialize(ms, aAliveData);
                        return ms.ToArray();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(String.Concat("Failed to serialize data: ", ex.ToString()));
                        return null;
                    }
                }
            }
        }

        public static byte[] SerializeSoundData(SoundData soundData)
        {
            lock (binaryFormatter)
            {
                MemoryStream ms = new MemoryStream();
                try
                {
                    // Binary counterpart of DeserializeSoundData; returns null if any object in
                    // the graph cannot be serialized.
                    binaryFormatter.Serialize(ms, soundData);
                    return ms.ToArray();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(String.Concat("Failed to serialize data: ", ex.ToString()));
                    return null;
                }
            }
        }

        public static byte[] SerializeExceptionData(ExceptionData aException, FormatterType mFormatterType)
        {
            // Always writes XML whatever mFormatterType says, which matches the XML-only decoding
            // in DeserializeExceptionData.
            switch (mFormatterType)
            {
            case FormatterType.XML:
            default:
                lock (mXmlExceptionFormatter)
                {
                    MemoryStream ms = new MemoryStream();
                    try
                    {
                        mXmlExceptionFormatter.Serialize(ms, aException);
                        return ms.ToArray();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(String.Concat("Failed to serialize data: ", ex.ToString()));
                        return null;
                    }
                }
            }
        }

        public static byte[] SerializePacket(DataPacket aPacket)
        {
            FormatterType tmpFormatter;
            // Only the exact lowercase values "rawdatapacket", "xml" and "binary" are recognised;
            // a missing setting or any other text, including different letter case, means XML.
            string tmp = ConfigurationManager.AppSettings["dataPacketFormatter"];
            if (tmp == "rawdatapacket")
            {
                tmpFormatter = FormatterType.RAW_DATAPACKET;
            } 
            else if (tmp == "xml")
            {
                tmpFormatter = FormatterType.XML;
            } 
            else if (tmp == "binary")
            {
                tmpFormatter = FormatterType.BINARY;
            }
            else
            {
                tmpFormatter = FormatterType.XML;
            }

            MemoryStream ms = new MemoryStream();

            //first two bytes indicate the formatter type
            ms.WriteByte((byte)(((int)tmpFormatter) / 256));
            // This writes the low byte after the high byte, so for example code 258 becomes 0x01
            // 0x02, which DeserializePacket reverses as i1*256+i2.
            ms.WriteByte((byte)(((int)tmpFormatter) % 256));

            try
            {
                switch (tmpFormatter)
                {
                case FormatterType.BINARY:
                    lock (binaryFormatter)
                    {
                        binaryFormatter.Serialize(ms, aPacket);
                        return ms.ToArray();
                    }
                case FormatterType.XML:
                    lock (mXmlDataPacketFormatter)
                    {
                        mXmlDataPacketFormatter.Serialize(ms, aPacket);
                        return ms.ToArray();
                    }
                case FormatterType.RAW_DATAPACKET:
                case FormatterType.PCM_UNCOMPRESSED:
                case FormatterType.MS_ADPCM:
                case FormatterType.GSM_6_10:
                case FormatterType.SPEEX:
                default:
                    // The inner catch logs and returns null on its own, so the outer catch only
                    // sees failures from the BINARY and XML branches.
                    lock (dataPacketFormatter)
                    {
                        try
                        {
                            dataPacketFormatter.Serialize(ms, aPacket);
                            return ms.ToArray();
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(String.Concat("Failed to serialize data: ", ex.ToString()));
                            return null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The partly written stream is discarded and null is returned, so callers never
                // receive a header without a body.
                Console.WriteLine(String.Concat("Failed to serialize data: ", ex.ToString()));
                return null;
            }
        }
    }

}
