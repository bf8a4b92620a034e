/*
 * Enumerations of airway devices, other airway equipment and oxygen delivery types. Negative
 * members stand for unknown, absent or removed states, so the first real entry in each list is 0
 * and later members count up by one from it.
 */
namespace ObsaVex
{
    public enum Intubation { Unknown = -2,
        Extubated = -1,
        /// <summary>
        /// Endotracheal is 0 and NeedleCrico is 9; inserting a member above shifts every later
        /// value.
        /// </summary>
        Endotracheal,
        Combitube,
        LMA,
        LMAFastrach,
        Oropharyngeal,
        Nasopharyngeal,
        Nasogastric,
        Orogastric,
        SurgicalCrico,
        NeedleCrico,
    };

    public enum OtherDevice
    {
        DeviceNoDevice = -1,
        DeviceTubeHolder = 0,
        DeviceMagillForceps,
        DeviceSuction,
        DeviceRespirator,
        DeviceNasogastricTube,
        DeviceOrogastricTube,
        DeviceForeignBody,
        DeviceIncentiveSpirometer,
    };

    public enum OxygenTherapy
    {
        Unknown = -2,
        MaskNoMask = -1,
        MaskMouth_to_mouth,
        MaskPocketmask,
        MaskBVM,
        MaskBag,
        MaskSimple,
        MaskVenturi24,
        MaskVenturi28,
        MaskVenturi36,
        MaskVenturi40,
        MaskVenturi60,
        MaskPartialRebreathing,
        Mask_w_reservoir,
        Mask_w_nebulizer,
        MaskCPAP,
        MaskBiPAP,
        MaskNasal,
        MaskVentilator,
        MaskNoVentilator,
        MaskSelect_Type

    };

}
