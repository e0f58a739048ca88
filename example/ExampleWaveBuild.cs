using System;
using audAssetBuilderCommon;

namespace Example
{
    /// <summary>
    /// A calling tool's part of a wave build: WaveBuildBase parses the options, loads the input and
    /// saves the built asset; Run only reports what it builds.
    /// </summary>
    public class ExampleWaveBuild : WaveBuildBase
    {
        public ExampleWaveBuild(string[] args) : base(args)
        {
        }

        public static void Main(string[] args)
        {
            new ExampleWaveBuild(args).Execute();
        }

        public override void Run()
        {
            Console.WriteLine("Building " + InputFile + " for " + Platform);
        }
    }
}
