namespace audAssetBuilderCommon.Tests
{
    /// <summary>
    /// A bank build as a calling tool derives it, with nothing to run.
    /// </summary>
    public class TestBankBuild : BankBuildBase
    {
        public TestBankBuild(params string[] args) : base(args)
        {
        }

        public override void Run()
        {
        }
    }
}
