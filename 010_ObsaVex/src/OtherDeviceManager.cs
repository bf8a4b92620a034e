/*
 * Maps each OtherDevice value to a translated display name, looking up a translation key built
 * from the device name with an "OtherDevice" prefix. The mapping is a single static method, so no
 * instance is needed for it.
 */
using LanviviaCommonResources;
using System;

namespace ObsaVex
{
    public class OtherDeviceManager
    {
        private static readonly OtherDeviceManager instance = new OtherDeviceManager();

        public static OtherDeviceManager get()
        {
            return instance;
        }

        public static String getDeviceText(OtherDevice device)
        {
            switch (device)
            {
            case OtherDevice.DeviceTubeHolder:
                return LanviviaCommonResources.Translator.gettextTranslate("OtherDeviceTubeHolder");
            case OtherDevice.DeviceMagillForceps:
                return LanviviaCommonResources.Translator.gettextTranslate("OtherDeviceMagillForceps");
            case OtherDevice.DeviceSuction:
                return LanviviaCommonResources.Translator.gettextTranslate("OtherDeviceSuction");
            case OtherDevice.DeviceNasogastricTube:
                return LanviviaCommonResources.Translator.gettextTranslate("OtherDeviceNasogastricTube");
            case OtherDevice.DeviceOrogastricTube:
                return LanviviaCommonResources.Translator.gettextTranslate("OtherDeviceOrogastricTube");
            case OtherDevice.DeviceForeignBody:
                return LanviviaCommonResources.Translator.gettextTranslate("OtherDeviceForeignBody");
            case OtherDevice.DeviceIncentiveSpirometer:
                return LanviviaCommonResources.Translator.gettextTranslate("OtherDeviceIncentiveSpirometer");
            // Values without a case, including any added later to OtherDevice, get this fixed
            // English text, which is not translated.
            default:
                return "Unknown device";
            }
        }
    }
}
