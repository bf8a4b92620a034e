/*
 * Describes a numeric range with a default value and a decimal count, set through the properties
 * or all at once by the four-argument constructor.
 */
namespace ManikinCapabilitiesHelperCsNet
{
    public class ResponseRange
    {
        public double Min { get; set; }
        public double Max { get; set; }
        public double Default { get; set; }
        public int Decimals { get; set; } // define presentation
        public ResponseRange()
        {
        }
        public ResponseRange(double min, double max, double def, int decimals)
        {
            Min = min;
            Max = max;
            Default = def;
            Decimals = decimals;
        }
    }
}
