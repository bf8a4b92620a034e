/*
 * Serializable description of a service: name, contents type, accepted formatters.
 */
using System;

namespace NetDataLib
{
    [Serializable]
    public class ServiceData
    {
        public String mName;
        public ContentsType mContentsType;
        public FormatterType[] mFormatterTypeList;
    }
}
