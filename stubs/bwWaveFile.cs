// Stand-in for the outside library Wavelib: only the members that audAssetBuilderCommon calls,
// handing the reading and writing of WAV files on to NAudio.
using System.IO;
using NAudio.Wave;

namespace Wavelib
{
    /// <summary>
    /// A WAV file held in memory: its format and its sample data.
    /// </summary>
    public class bwWaveFile
    {
        private WaveFormat m_Format;
        private byte[] m_Data;

        /// <summary>
        /// Loads the WAV file at path; a file that is no WAV throws as NAudio does. The flag is
        /// taken and not used.
        /// </summary>
        public bwWaveFile(string path, bool flag)
        {
            using (WaveFileReader reader = new WaveFileReader(path))
            using (MemoryStream data = new MemoryStream())
            {
                m_Format = reader.WaveFormat;
                reader.CopyTo(data);
                m_Data = data.ToArray();
            }
        }

        /// <summary>
        /// Writes the format and sample data as a WAV file, overwriting any existing file.
        /// </summary>
        public void Save(string path)
        {
            using (WaveFileWriter writer = new WaveFileWriter(path, m_Format))
            {
                writer.Write(m_Data, 0, m_Data.Length);
            }
        }
    }
}
