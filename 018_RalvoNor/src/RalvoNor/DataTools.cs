/*
 * Small byte-array, rounding and XML helpers shared by the network code. CreateVerifiableBytes and
 * VerifyBytes produce and check the same repeating byte pattern, and Ping uses that pattern as its
 * payload.
 */
using System.IO;
using System.Xml.Serialization;
using System;

namespace RalvoNor
{
    public static class DataTools
    {
        /// <summary>
        /// Compares the lengths first, then the elements one by one, and returns at the first
        /// mismatch.
        /// </summary>
        public static bool Equals(byte[] a, byte[] b)
        {
            if (a.Length != b.Length)
            {
                return false;
            }
            for (int index = 0; index < a.Length; index++)
            {
                if (a[index] != b[index])
                {
                    return false;
                }
            }
            return true;
        }

        public static byte[] CreateVerifiableBytes(int count)
        {
            byte[] data = new byte[count];
            for (int index = 0; index < count; index++)
            {
                // Values cycle through 0..254, so index 254 gets 254 and index 255 wraps back to
                // 0.
                data[index] = (byte)(index % 255);
            }
            return data;
        }

        public static bool VerifyBytes(byte[] data, int count)
        {
            if (data.Length < count)
            {
                return false;
            }
            for (int index = 0; index < data.Length; index++)
            {
                if (data[index] != index % 255)
                {
                    return false;
                }
            }
            return true;
        }


        public static double RoundToSignificantDigits(double num, int n)
        {
            // Zero returns early because Log10(0) is negative infinity.
            if (num == 0d)
            {
                return 0d;
            }

            // Worked example: 1234.5 with n = 2 gives Log10 of about 3.09, which rounds up to 4,
            // so exp = -(4 - 2) = -2 and the scale is 0.01; 12.345 rounds to 12, and 12 / 0.01
            // gives 1200.
            double big = Math.Log10(Math.Abs(num));
            if (num > 0)
            {
                big = Math.Ceiling(big);
            }
            else
            {
                big = Math.Ceiling(big);
            }
            var exp = -((int)big - n);
            double intermediate = Math.Pow(10, exp);
            double resInter = Math.Round(num * intermediate);
            return resInter / intermediate;

        }

        public static string Serialize<T>(T t)
        {
            // The serializer is built for the static type T, so the argument's declared type
            // decides the XML shape.
            XmlSerializer xs = new XmlSerializer(typeof(T));
            var writer = new StringWriter();
            xs.Serialize(writer, t);
            return writer.ToString();
        }
    }
}
