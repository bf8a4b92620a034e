/*
 * Holds one named payload with its type, formatter and sequence data, kept as text in mData.
 */
namespace NetDataLib
{
    using System;
    using System.Text;

    /// <summary>
    /// Description of ContentsData.
    /// </summary>
    [Serializable]
    public class ContentsData
    {
        public String mName;
        public ContentsType mType;
        public LayoutKind mLayoutKind;
        public FormatterType mFormatterType;
        public String mFormatterVersion;
        public Boolean mOrderIsCritical;
        public int mSequenceNumber;
        public int mSequenceEndNumber;
        public String mData;
        public String[] mReceivers;

        /// <summary>
        /// Text starting with "&lt;?" comes back as its UTF-8 bytes; anything else is
        /// Base64-decoded, so "AQID" gives {1,2,3} and a null mData throws.
        /// </summary>
        public byte[] GetBinary()
        {
            if (mData != null && mData.StartsWith("<?"))
            {
                return System.Text.Encoding.UTF8.GetBytes(mData);
            }
            return System.Convert.FromBase64String(mData);
        }

        /// <summary>
        /// Always stores Base64 and returns 0.
        /// </summary>
        public int SetBinary(byte[] aData)
        {
            mData = System.Convert.ToBase64String(aData);
            return 0;
        }
    }
}
