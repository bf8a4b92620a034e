/*
 * Configures the inherited Compress codec for MS-ADPCM by setting its name, format tag and
 * formatter type.
 */
using Microsoft.DirectX.DirectSound;

namespace VoiceConf
{
    class MsAdpcmCompress : Compress
    {
        public MsAdpcmCompress()
        {
            codecname = "MS-ADPCM";
            wFormatTagID = 2;
            formaterType = VoiceConfTypes.SoundFormatterType.MS_ADPCM;
        }
    }
}
