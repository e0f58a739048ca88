/*
 * Declares numeric codes for chunk kinds and for audio stream formats. Each member has an explicit
 * value, so a code stays the same if members are reordered or new ones added.
 */
namespace audAssetBuilderCommon
{
    public static class Chunks
    {
        public enum TYPE
        {
            DATA            = 0x0,
            FORMAT            = 0x1,
            MARKERS            = 0x2,
            SEEKTABLE        = 0x3,
            STREAMFORMAT    = 0x4,
            LIPSYNC            = 0x5,
            LIPSYNC64        = 0x6,
            GRANULARGRAINS    = 0x7,
            GRANULARLOOPS    = 0x8,
            GRANULARPITCH    = 0x9,
            MID                = 0xA,
            PEAK            = 0xB,
            GESTURE            = 0xC,
            EDL                = 0xD,
        }
    }

    public enum audStreamFormat
    {
        AUD_FORMAT_PCM_S16_LITTLE    = 0,
        AUD_FORMAT_PCM_S16_BIG        = 1,
        AUD_FORMAT_PCM_F32_LITTLE    = 2,
        AUD_FORMAT_PCM_F32_BIG        = 3,
        AUD_FORMAT_ADPCM            = 4,
        AUD_FORMAT_XMA2                = 5,
        AUD_FORMAT_XWMA                = 6,
        AUD_FORMAT_MP3                = 7,
        AUD_FORMAT_OGG                = 8,
        AUD_FORMAT_AAC                = 9,
        AUD_FORMAT_WMA                = 10,
        AUD_FORMAT_ATRAC9            = 11,
        /// <summary>
        /// Equals the number of formats declared before it (12), so a format inserted above it must
        /// also raise this value.
        /// </summary>
        AUD_NUMFORMATS                = 12,
    }
}
