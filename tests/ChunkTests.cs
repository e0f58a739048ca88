/*
 * Serializes two chunk types to files in the working folder and compares the bytes read back: the
 * fixed field layout of the wave format chunk, and marker records that are parsed from strings,
 * ordered by time offset and written in each platform's byte order.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace audAssetBuilderCommon.Tests
{
    public class ChunkTests
    {
        [Fact]
        public void WaveFormatChunk_SerializesFieldsInOrderLittleEndian()
        {
            WaveFormatChunk chunk = new WaveFormatChunk
            {
                LengthSamples = 0x01020304,
                LoopPointSamples = -1,
                SampleRate = 44100,
                Headroom = 2,
                LoopBegin = 3,
                LoopEnd = 4,
                PlayEnd = 5,
                PlayBegin = 6,
                Format = (byte)audStreamFormat.AUD_FORMAT_ADPCM,
                FirstPeakSample = 7,
                HasCustomLipsync = true,
            };
            chunk.Serialize("FORMAT.BIN");

            // All fields are little-endian: 0x01020304 gives 4,3,2,1, -1 gives four 0xFF bytes,
            // and 44100 (0xAC44) gives 0x44,0xAC. PlayBegin and Format take one byte each and the
            // other small fields two, so the chunk is 24 bytes.
            Assert.Equal(new byte[] { 4, 3, 2, 1, 0xFF, 0xFF, 0xFF, 0xFF, 0x44, 0xAC, 2, 0, 3, 0, 4, 0, 5, 0, 6, 4, 7, 0, 1, 0 },
                         File.ReadAllBytes("FORMAT.BIN"));

            chunk.HasCustomLipsync = false;
            chunk.Serialize("FORMAT.BIN");
            // The last two bytes hold the lipsync flag, 1 when set and 0 when cleared.
            Assert.Equal(new byte[] { 0, 0 }, File.ReadAllBytes("FORMAT.BIN").Skip(22));
        }

        [Fact]
        public void WaveMetadataMarkerChunk_WritesMarkersSortedByOffsetInPlatformByteOrder()
        {
            byte[] pc = SerializeMarkers("PC");

            // Three records of 16 bytes each make 48 bytes.
            Assert.Equal(48, pc.Length);
            uint[] values = Enumerable.Range(0, 12).Select(i => BitConverter.ToUInt32(pc, i * 4)).ToArray();
            uint category = Hash.Generate("cat");
            // Records come out by offset 100, 200, 300, not in Add order. cat:1.5 puts the raw
            // float bits of 1.5 in the second value, cat alone leaves the second and fourth values
            // zero, and cat:name:7 gives the hash of name and 7.
            Assert.Equal(new uint[] { category, 0x3FC00000, 100, 0 }, values.Take(4));
            Assert.Equal(new uint[] { category, 0, 200, 0 }, values.Skip(4).Take(4));
            Assert.Equal(new uint[] { category, Hash.Generate("name"), 300, 7 }, values.Skip(8));

            byte[] ps3 = SerializeMarkers("ps3");
            for (int i = 0; i < pc.Length; i += 4)
            {
                // Lower-case ps3 still gets big-endian output, with each 4-byte value the PC bytes
                // reversed.
                Assert.Equal(pc.Skip(i).Take(4).Reverse(), ps3.Skip(i).Take(4));
            }
        }

        private static byte[] SerializeMarkers(string platform)
        {
            WaveMetadataMarkerChunk chunk = new WaveMetadataMarkerChunk(platform);
            chunk.Add("cat:name:7", 300);
            chunk.Add("cat:1.5", 100);
            chunk.Add("cat", 200);
            chunk.Serialize("MARKERS.BIN");
            return File.ReadAllBytes("MARKERS.BIN");
        }
    }
}
