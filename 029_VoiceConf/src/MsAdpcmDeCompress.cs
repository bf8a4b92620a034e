/*
 * Configures the inherited DeCompress codec for MS-ADPCM by setting its name, format tag and
 * formatter type.
 */
namespace VoiceConf
{
    public class MsAdpcmDeCompress : DeCompress
    {
        public MsAdpcmDeCompress()
        {
            codecname = "MS-ADPCM";
            wFormatTagID = 2; // WAVE_FORMAT_ADPCM
            formaterType = VoiceConfTypes.SoundFormatterType.MS_ADPCM;
        }
    }
}
