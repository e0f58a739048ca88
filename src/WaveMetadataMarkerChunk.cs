/*
 * Collects markers parsed from colon-separated labels, hashing or parsing each part and ordering
 * its bytes for the target platform. Serialize then writes them to a file sorted by time without
 * reordering the list itself.
 */
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace audAssetBuilderCommon
{
    public class WaveMetadataMarkerChunk : List<WaveMetadataMarker>
    {
        string m_Platform;
        public WaveMetadataMarkerChunk(string platform)
        {
            m_Platform = platform.ToUpper();
        }

        /// <summary>
        /// A label splits as category:name:data, e.g. footstep:left:3 gives the hash of footstep,
        /// the hash of left and Data 3. Split always yields at least one part, and parts after the
        /// third are ignored.
        /// </summary>
        public void Add(string label, uint timeOffset)
        {
            List<string> strings = label.Split(':').ToList();
            WaveMetadataMarker m = new WaveMetadataMarker();
            if (strings.Count >= 1)
            {
                uint categoryHash = Hash.Generate(strings[0]);
                m.CategoryHash = PlatformSpecific.FixEndian(categoryHash, m_Platform);
            }
            if (strings.Count >= 2)
            {
                float floatNumber;
                // A name that parses as a float under the current culture goes through
                // FloatConverter instead of being hashed.
                if (float.TryParse(strings[1], out floatNumber))
                {
                    FloatConverter newTempFloat = new FloatConverter();
                    newTempFloat.floatNumber = floatNumber;
                    m.NameHash = PlatformSpecific.FixEndian(newTempFloat.fixedNumber, m_Platform);
                }
                else
                {
                    uint nameHash = Hash.Generate(strings[1]);
                    m.NameHash = PlatformSpecific.FixEndian(nameHash, m_Platform);
                }
            }
            if (strings.Count >= 3)
            {
                uint data;
                if (uint.TryParse(strings[2], out data))
                {
                    m.Data = PlatformSpecific.FixEndian(data, m_Platform);
                }
            }
            m.TimeOffset = PlatformSpecific.FixEndian(timeOffset, m_Platform);
            // SortKey keeps the host-order time because TimeOffset may be byte-swapped for the
            // platform, and sorting on swapped values would misorder markers.
            m.SortKey = timeOffset;
            this.Add(m);
        }

        public void Serialize(string path)
        {
            using (System.IO.FileStream file = new System.IO.FileStream(path, FileMode.Create, FileAccess.Write))
            using (BinaryWriter writer = new BinaryWriter(file))
            {
                // OrderBy is stable, so markers with equal times keep the order in which they were
                // added.
                var orderedList = this.OrderBy(m => m.SortKey);

                foreach (var metaMarker in orderedList)
                {
                    writer.Write(metaMarker.CategoryHash);
                    writer.Write(metaMarker.NameHash);
                    writer.Write(metaMarker.TimeOffset);
                    writer.Write(metaMarker.Data);
                }

                writer.Flush();
            }
        }
    }
}
