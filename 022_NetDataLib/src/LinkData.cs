/*
 * Serializable record naming a link with its URIs and services.
 */
using System;

namespace NetDataLib
{
    [Serializable]
    public class LinkData
    {
        public String mName;
        public String[] mUriList;
        public ServiceData[] mServiceDataList;
    }
}
