namespace audAssetBuilderCommon.Tests
{
    /// <summary>
    /// A wave build as a calling tool derives it; Run only counts its calls.
    /// </summary>
    public class TestWaveBuild : WaveBuildBase
    {
        public TestWaveBuild(params string[] args) : base(args)
        {
        }

        public int RunCount { get; private set; }

        public override void Run()
        {
            RunCount++;
        }
    }
}
