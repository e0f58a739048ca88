/*
 * Holds a wave's format fields and writes them to a file as one fixed binary record whose layout
 * follows the order of the writes.
 */
using System.IO;

namespace audAssetBuilderCommon
{
    public class WaveFormatChunk
    {
        public uint LengthSamples { get; set; }
        public int LoopPointSamples { get; set; }
        public ushort SampleRate { get; set; }
        public ushort Headroom { get; set; }
        public ushort LoopBegin { get; set; }
        public ushort LoopEnd { get; set; }
        public ushort PlayEnd { get; set; }
        public byte PlayBegin { get; set; }
        public byte Format { get; set; }
        public ushort FirstPeakSample { get; set; }
        public bool HasCustomLipsync { get; set; }

        /// <summary>
        /// Overwrites any existing file. BinaryWriter writes little-endian, and fields are not
        /// padded, so the record is 24 bytes.
        /// </summary>
        public void Serialize(string path)
        {
            using (System.IO.FileStream file = new System.IO.FileStream(path, FileMode.Create, FileAccess.Write))
            using (BinaryWriter writer = new BinaryWriter(file))
            {
                // The write order fixes the offsets: LengthSamples 0, LoopPointSamples 4,
                // SampleRate 8, Headroom 10, LoopBegin 12, LoopEnd 14, PlayEnd 16, PlayBegin 18,
                // Format 19, FirstPeakSample 20, lipsync flag 22.
                writer.Write(LengthSamples);
                writer.Write(LoopPointSamples);
                writer.Write(SampleRate);
                writer.Write(Headroom);
                writer.Write(LoopBegin);
                writer.Write(LoopEnd);
                writer.Write(PlayEnd);
                writer.Write(PlayBegin);
                writer.Write(Format);
                writer.Write(FirstPeakSample);
                // The flag goes out as a 2-byte 1 or 0 rather than BinaryWriter's 1-byte bool, so
                // it fills offsets 22 and 23.
                writer.Write((ushort)(HasCustomLipsync ? 0x0001 : 0x0000));

                writer.Flush();
            }
        }
    }
}
