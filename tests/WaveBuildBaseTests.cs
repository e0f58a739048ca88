/*
 * Runs TestWaveBuild end to end in fresh folders under the working directory, with each input
 * placed beside an XML properties file. Text input is expected to be skipped. WAV input is
 * expected to go through Run and be saved with its properties under the Name those properties
 * give. MIDI input is expected to be copied without Run, have its Size filled in from the file
 * length, and be copied only once.
 */
using System.IO;
using System.Linq;
using audAssetBuilderProperties;
using NAudio.Wave;
using Xunit;

namespace audAssetBuilderCommon.Tests
{
    public class WaveBuildBaseTests
    {
        [Fact]
        public void TextInput_RunsNothingAndWritesNothing()
        {
            string folder = NewFolder("TEXTJOB");
            File.WriteAllText(folder + "NOTE.TXT", "text");
            WriteProperties(folder + "NOTE.XML", "<Name>NOTE.TXT</Name>");

            TestWaveBuild build = new TestWaveBuild("-inputFile", folder + "note.txt", "-outputDir", folder + "OUT");
            build.Execute();

            Assert.Equal(0, build.RunCount);
            // Nothing is written into OUT, not even a properties file.
            Assert.Empty(Directory.GetFileSystemEntries(folder + "OUT"));
        }

        [Fact]
        public void WaveInput_RunsAndSavesWaveAndProperties()
        {
            string folder = NewFolder("WAVEJOB");
            WaveFormat format = new WaveFormat(8000, 16, 1);
            byte[] samples = { 1, 0, 2, 0, 3, 0, 4, 0 };
            using (WaveFileWriter writer = new WaveFileWriter(folder + "DING.WAV", format))
            {
                writer.Write(samples, 0, samples.Length);
            }
            WriteProperties(folder + "DING.XML", "<Name>BELL.WAV</Name><Size>1234</Size>");

            // The input is named ding.wav, but the output is expected as BELL.WAV, taken from the
            // properties Name, with the properties saved as BELL.XML beside it.
            TestWaveBuild build = new TestWaveBuild("-inputFile", folder + "ding.wav", "-outputDir", folder + "OUT", "-platform", "ps3");
            build.Execute();

            Assert.Equal(1, build.RunCount);
            using (WaveFileReader reader = new WaveFileReader(folder + "OUT/BELL.WAV"))
            {
                Assert.Equal(format, reader.WaveFormat);
                // Two spare bytes in the buffer show that the saved file holds exactly the 8
                // sample bytes, unchanged by the ps3 platform.
                byte[] read = new byte[samples.Length + 2];
                int count = reader.Read(read, 0, read.Length);
                Assert.Equal(samples, read.Take(count));
            }
            WaveProperties properties = new WaveProperties(folder + "OUT/BELL.XML");
            Assert.Equal("BELL.WAV", properties.SourceAsset.Name);
            // The Size that was given, 1234, is kept as it is.
            Assert.Equal(1234, properties.SourceAsset.Size);
        }

        [Fact]
        public void MidiInput_IsCopiedOnceWithoutRunAndGetsItsSize()
        {
            string folder = NewFolder("MIDIJOB");
            byte[] midi = { 0x4D, 0x54, 0x68, 0x64, 0, 0, 0, 6 };
            File.WriteAllBytes(folder + "TUNE.MID", midi);
            // The source is made read-only to check that the copy does not carry the attribute
            // over.
            File.SetAttributes(folder + "TUNE.MID", FileAttributes.ReadOnly);
            WriteProperties(folder + "TUNE.XML", "<Name>BELL.MID</Name>");

            TestWaveBuild build = new TestWaveBuild("-inputFile", folder + "TUNE.MID", "-outputDir", folder + "OUT");
            build.Execute();

            Assert.Equal(0, build.RunCount);
            FileInfo copy = new FileInfo(folder + "OUT/BELL.MID");
            Assert.Equal(midi, File.ReadAllBytes(copy.FullName));
            Assert.False(copy.IsReadOnly);
            // Size becomes the file length, 8 bytes, although the properties gave none.
            Assert.Equal(midi.Length, new WaveProperties(folder + "OUT/BELL.XML").SourceAsset.Size);

            // The copy is altered and the build run again to show that an existing output is left
            // alone.
            File.WriteAllBytes(copy.FullName, new byte[] { 9 });
            new TestWaveBuild("-inputFile", folder + "TUNE.MID", "-outputDir", folder + "OUT").Execute();
            Assert.Equal(new byte[] { 9 }, File.ReadAllBytes(copy.FullName));
        }

        private static string NewFolder(string name)
        {
            // Read-only files are reset first, since Directory.Delete can refuse them, and the
            // MIDI test leaves one behind.
            if (Directory.Exists(name))
            {
                foreach (string file in Directory.GetFiles(name, "*", SearchOption.AllDirectories))
                {
                    File.SetAttributes(file, FileAttributes.Normal);
                }
                Directory.Delete(name, true);
            }
            // OUT is made up front for the build to write into, and the trailing slash lets
            // callers append file names.
            Directory.CreateDirectory(name + "/OUT");
            return name + "/";
        }

        private static void WriteProperties(string path, string sourceAsset)
        {
            File.WriteAllText(path, "<WaveProperties><SourceAsset>" + sourceAsset + "</SourceAsset></WaveProperties>");
        }
    }
}
