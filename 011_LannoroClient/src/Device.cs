using System;
using System.Globalization;

namespace Lannoro.Client
{
    /// <summary>The device id sent to the store: product, product version and hardware id.</summary>
    internal sealed class Device
    {
        public enum DeviceType
        {
            Unknown,
            SimMan,
            SimMan3G,
            SimBaby,
            SimNewB,
            AlsIa,
            SimJunior,
            SimMom,
            SimSW,
            SimPad
        }

        public double version;
        public DeviceType deviceType;
        public Guid hardwareId;

        public static DeviceType deviceTypeFromString(string productName)
        {
            DeviceType type;
            if (productName != null && Enum.TryParse(productName, true, out type))
                return type;
            return DeviceType.Unknown;
        }

        public string asString()
        {
            return String.Format(CultureInfo.InvariantCulture, "{0}-{1:0.0##}-{2:N}", deviceType, version, hardwareId);
        }

        public void fromString(string s)
        {
            string[] parts = (s ?? "").Split('-');
            if (parts.Length != 3)
                throw new FormatException("Not a device id: " + s);
            deviceType = deviceTypeFromString(parts[0]);
            version = Double.Parse(parts[1], CultureInfo.InvariantCulture);
            hardwareId = new Guid(parts[2]);
        }
    }
}
