namespace audAssetBuilderCommon
{
    /// <summary>
    /// Byte order of the target platforms.
    /// </summary>
    public static class PlatformSpecific
    {
        /// <summary>
        /// Returns the value with its bytes reversed for the big-endian platforms, XBOX360 and PS3,
        /// and unchanged for every other platform. The platform is expected upper-cased.
        /// </summary>
        public static uint FixEndian(uint value, string platform)
        {
            if (platform == "XBOX360" || platform == "PS3")
            {
                return (value >> 24) | ((value >> 8) & 0x0000FF00) | ((value << 8) & 0x00FF0000) | (value << 24);
            }

            return value;
        }
    }
}
