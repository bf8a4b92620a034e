/*
 * Plain serializable records that describe a node's presence. AliveData carries the sender,
 * address, revision, timestamp, channel states, RPC and link endpoints and session info, and it is
 * the record ServerFacade serializes into each alive message.
 */
namespace NetDataLib
{
    using System;
    using System.Runtime.Serialization;
    using System.Collections.Generic;

    /// <summary>
    /// Description of AliveData.
    /// </summary>
     [Serializable]
    public class ChannelStatus
    {
        public string mName;
        public byte mStatus;
    }

    [Serializable]
    public class SoundData
    {
        public string mSender;
        public bool mSenderIsManikin;
        public ChannelStatus[] mChannelStatus;
    }

    [Serializable]
    public class Session
    {
        public string mPhysCheck;
        public string mMaster;
        public string mServer;
    }

    [Serializable]
    public class AliveData
    {
        public String mSender;
        public String mIP;
        public String mRev;
        public long mTime;
        public ChannelStatus[] mSoundStatus;
        public String mRPC;
        public List<String> mLink;
        public Session mSession;
        /// <summary>
        /// OptionalField lets streams written before these fields existed still deserialize; values
        /// missing from such streams stay at type defaults, which here equal the initializers.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        public short SimMan3GManikinType = 0;
        [OptionalField(VersionAdded = 2)]
        public bool IsVirtualManikin = false;
        [OptionalField(VersionAdded = 3)]
        public bool ConnectBack = false;
    }
}
