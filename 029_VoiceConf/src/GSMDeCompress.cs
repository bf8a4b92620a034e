/*
 * Configures the inherited DeCompress codec for GSM 6.10 by setting its name, format tag and
 * formatter type.
 */
namespace VoiceConf
{
    public class GSMDeCompress : DeCompress
    {
        public GSMDeCompress()
        {
            codecname = "GSM 6.10";
            wFormatTagID = 49; // WAVE_FORMAT_GSM610
            formaterType = VoiceConfTypes.SoundFormatterType.GSM_6_10;
        }
    }
}
