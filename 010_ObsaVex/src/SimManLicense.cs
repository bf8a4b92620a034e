using System;

namespace ObsaVex
{
    /// <summary>
    /// Defines what can be defined as a accepted license for the simulator. A bit mask is used to select which 
    /// license codes are accepted.
    /// </summary>
    [Flags]
    public enum SimManLicense : byte
    {
        /// <summary>No license code</summary>
        None = 0x00,
        /// <summary>Advanced license code</summary>
        Standard = 0x01,
        /// <summary>Basic and Intermediate license code</summary>
        Essential = 0x02,
        /// <summary>Essentials bleeding license code</summary>
        EssentialBleeding = 0x04,
        /// <summary>All license codes. Any valid license will make it start.</summary>
        All = 0xFF
    }
}
