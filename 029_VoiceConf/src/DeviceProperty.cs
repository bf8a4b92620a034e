/*
 * Wraps a DirectSound DeviceInformation so playback and capture devices can be shown by
 * description, identified by driver GUID and compared; the two subclasses only record which kind a
 * value is.
 */
using System;
using Microsoft.DirectX.DirectSound;

namespace VoiceConf
{
    public abstract class AudioDevice
    {
        protected DeviceInformation devInfo;

        public override string ToString()
        {
            return devInfo.Description;
        }

        public String GuidString()
        {
           Guid guid = devInfo.DriverGuid;
           return guid.ToString();
        }

        /// <summary>
        /// Accepts a raw DeviceInformation as well as another wrapper, which lets the device
        /// monitor compare its selection directly with collection entries; the hash code uses the
        /// same field.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is AudioDevice)
            {
                return devInfo.Equals(((AudioDevice)obj).devInfo);
            }
            else if (obj is DeviceInformation)
            {
                return devInfo.Equals((DeviceInformation)obj);
            }
            return false;
        }

        public override int GetHashCode()
        {
            return devInfo.GetHashCode();
        }

        public Guid Guid()
        {
            return devInfo.DriverGuid;
        }
    }

    public class AudioInputDevice : AudioDevice
    {
        public AudioInputDevice(DeviceInformation device)
        {
            devInfo = device;
        }
    }

    public class AudioOutputDevice : AudioDevice
    {
        public AudioOutputDevice(DeviceInformation device)
        {
            devInfo = device;
        }
    }
}
