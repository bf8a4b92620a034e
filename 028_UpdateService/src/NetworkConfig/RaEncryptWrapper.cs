namespace NetworkConfig
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Collections.Generic;

    class RaEncryptWrapper
    {
        List<string> errors = new List<string>();

        [DllImport("RaEncrypt.dll", CharSet = CharSet.Auto)]
        private static extern int RA_Encrypt([MarshalAs(UnmanagedType.LPArray)] Byte[] szIn, [MarshalAs(UnmanagedType.LPArray)] Byte[] szOut, Int32 nLen);


        [DllImport("RaEncrypt.dll", CharSet = CharSet.Auto)]
        private static extern int RA_Decrypt([MarshalAs(UnmanagedType.LPArray)] Byte[] szIn, [MarshalAs(UnmanagedType.LPArray)] Byte[] szOut, Int32 nLen);

        public string[] Errors
        {
            get
            {
                string[] result = errors.ToArray();
                errors.Clear();
                return result;
            }
        }


        public static byte[] StrToByteArray(string str)
        {
            ASCIIEncoding encoding = new ASCIIEncoding();
            return encoding.GetBytes(str);
        }

        public static string ByteArrayToString(byte[] dBytes)
        {
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            return encoding.GetString(dBytes);
        }


        public string Encrypt(System.Object szIn)
        {
            Int32 len = 0;
            byte[] In = StrToByteArray(szIn.ToString());
            byte[] Out = new byte[64];
            try {
                len = RA_Encrypt(In, Out, (Int32)In.Length);
            } catch (System.Exception ex) {
                errors.Add("RA_Encrypt exception: " + ex.ToString());
            }
            Out.SetValue(System.Convert.ToByte(0), len);
            string strOut =  ByteArrayToString(Out);
            return strOut.Substring(0, strOut.IndexOf('\0'));
        }

        public string Decrypt(string szIn)
        {
            Int32 len = 0;
            byte[] In = StrToByteArray(szIn);
            byte[] Out = new byte[64];
            try {
                len = RA_Decrypt(In, Out, (Int32)In.Length);
            } catch (System.Exception ex) {
                errors.Add("RA_Decrypt exception: " + ex.ToString());
            }
            Out.SetValue(System.Convert.ToByte(0), len);
            string strOut = ByteArrayToString(Out);
            return strOut.Substring(0, strOut.IndexOf('\0'));
        }

    }
}
