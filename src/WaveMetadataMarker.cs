namespace audAssetBuilderCommon
{
    /// <summary>
    /// One marker record as WaveMetadataMarkerChunk writes it: four 32-bit values, 16 bytes. SortKey
    /// is not written; it orders the records.
    /// </summary>
    public class WaveMetadataMarker
    {
        public uint CategoryHash { get; set; }
        public uint NameHash { get; set; }
        public uint TimeOffset { get; set; }
        public uint Data { get; set; }
        public uint SortKey { get; set; }
    }
}
