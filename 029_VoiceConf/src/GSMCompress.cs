/*
 * Configures the inherited Compress codec for GSM 6.10 by setting its name, format tag and
 * formatter type.
 */
namespace VoiceConf
{
    class GSMCompress : Compress
    {
        public GSMCompress()
        {
            codecname = "GSM 6.10";
            wFormatTagID = 49; // WAVE_FORMAT_GSM610
            formaterType = VoiceConfTypes.SoundFormatterType.GSM_6_10;
        }
    }
}
