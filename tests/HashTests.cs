/*
 * Pins Hash.Generate to fixed values and checks that case and slash direction do not change the
 * hash. It also checks that null and empty give 0, and that a character after a non-ASCII one
 * still changes the result.
 */
using Xunit;

namespace audAssetBuilderCommon.Tests
{
    public class HashTests
    {
        [Fact]
        public void Generate_IgnoresCaseAndSeparatorAndGivesZeroForNoName()
        {
            Assert.Equal(0xCA2E9442u, Hash.Generate("a"));
            Assert.Equal(0xCA2E9442u, Hash.Generate("A"));
            Assert.Equal(Hash.Generate("foo/bar"), Hash.Generate("Foo\\Bar"));
            Assert.Equal(0u, Hash.Generate(null));
            Assert.Equal(0u, Hash.Generate(""));
        }

        [Fact]
        public void Generate_HashesEveryByteOfNonAsciiNames()
        {
            Assert.Equal(0x92F61010u, Hash.Generate("éa"));
            Assert.Equal(0xC530F485u, Hash.Generate("éb"));
        }
    }
}
