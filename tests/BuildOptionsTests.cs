/*
 * Checks how BankBuildBase, through TestBankBuild, turns command-line options into properties: the
 * defaults with no options, the value each option sets, how platform, compression and folder
 * values are normalised, and the error for a negative block size.
 */
using System;
using System.IO;
using Xunit;

namespace audAssetBuilderCommon.Tests
{
    public class BuildOptionsTests
    {
        [Fact]
        public void NoOptions_LeavesDefaults()
        {
            // With no arguments every flag stays false, the block size stays zero and the string
            // options stay null.
            TestBankBuild build = new TestBankBuild();

            Assert.False(build.EnableDebug);
            Assert.False(build.UseDither);
            Assert.Equal(0u, build.StreamingBlockBytes);
            Assert.Null(build.OutputDirectory);
            Assert.Null(build.Platform);
            Assert.Null(build.CompressionType);
            Assert.Null(build.InputDirectory);
        }

        [Fact]
        public void Options_AreParsedAndNormalised()
        {
            // Option values are given in lower case so that the test shows which ones are
            // upper-cased and which are kept as given.
            TestBankBuild build = new TestBankBuild(
                "-platform", "xenon", "-debug", "-useDither", "-streamingBlockBytes", "4096",
                "-compressionType", "adpcm", "-projectSettings", "project.xml", "-outputDir", "out",
                "-inputDir", "in", "-name", "bank", "-waveSlotSettings", "slots.xml",
                "-bankFolderName", "folder", "-bankPackingType", "packed", "-encryptionKey", "key");

            // The alias xenon is expected to become XBOX360, the name FixEndian tests for; ps3
            // only changes case.
            Assert.Equal("XBOX360", build.Platform);
            Assert.True(build.EnableDebug);
            Assert.True(build.UseDither);
            Assert.Equal(4096u, build.StreamingBlockBytes);
            Assert.Equal("ADPCM", build.CompressionType);
            Assert.Equal("project.xml", build.ProjectSettingsPath);
            // Folder options gain a trailing separator so that file names can be appended
            // directly.
            Assert.Equal("out" + Path.DirectorySeparatorChar, build.OutputDirectory);
            Assert.Equal("in" + Path.DirectorySeparatorChar, build.InputDirectory);
            Assert.Equal("bank", build.Name);
            Assert.Equal("slots.xml", build.WaveSlotSettingsPath);
            Assert.Equal("folder", build.BankFolderName);
            Assert.Equal("packed", build.BankPackingType);
            Assert.Equal("key", build.EncryptionKey);
            Assert.Equal("PS3", new TestBankBuild("-platform", "ps3").Platform);
        }

        [Fact]
        public void NegativeStreamingBlockBytes_Throws()
        {
            // StreamingBlockBytes is unsigned, so -1 is expected to overflow rather than wrap
            // round to a large value.
            Assert.Throws<OverflowException>(() => new TestBankBuild("-streamingBlockBytes", "-1"));
        }
    }
}
