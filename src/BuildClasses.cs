/*
 * Parses command-line switches for asset build steps and writes an XML build-set description.
 * BuildBase reads the switches every step shares. BankBuildBase and WaveBuildBase each rescan the
 * same argument array for their own switches after the base constructor has run, and skip any
 * switch they don't handle. Subclasses implement Run, and WaveBuildBase.Execute decides from the
 * input type whether Run and the save step happen. XmlBuildFile stands apart: it builds a fixed
 * skeleton, callers fill its Tools and Project nodes, and Save writes the tree.
 */
using audAssetBuilderProperties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Wavelib;

namespace audAssetBuilderCommon
{
    public class XmlBuildFile
    {
        public XElement ToolsNode { get; private set; }
        public XElement ProjectNode { get; private set; }

        private XElement m_Root;

        /// <summary>
        /// The tree is BuildSet(FormatVersion=1) holding
        /// Environments/Environment(Name=Default)/Tools and a Project element. The Project's Env
        /// attribute names that Default environment, so the two are linked only by that string.
        /// </summary>
        public XmlBuildFile()
        {
            m_Root = new XElement("BuildSet", new XAttribute("FormatVersion", "1"));

            XElement environmentsNode = new XElement("Environments");
            m_Root.Add(environmentsNode);

            XElement environmentNode = new XElement("Environment", new XAttribute("Name", "Default"));
            environmentsNode.Add(environmentNode);

            ToolsNode = new XElement("Tools");
            environmentNode.Add(ToolsNode);

            ProjectNode = new XElement("Project",
                                          new XAttribute("Name", "Rave Asset Build"),
                                          new XAttribute("Env", "Default"));
            m_Root.Add(ProjectNode);
        }

        /*
         *   Method    :    Save
         *   Description: This method is used to save the xml file.
         */
        public void Save(string path)
        {
            // The file holds the fixed skeleton plus whatever callers added under ToolsNode and
            // ProjectNode, and an existing file at path is overwritten.
            m_Root.Save(path);
        }
    }

    public abstract class BankBuildBase : BuildBase
    {
        protected BankBuildBase(string[] args) : base(args)
        {
            // Values are taken with args[++i], so a value-taking switch given as the last argument
            // throws IndexOutOfRangeException. Switches handled by BuildBase fall through this
            // switch untouched.
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i];
                switch (arg)
                {
                    case "-inputDir":
                        InputDirectory = args[++i];

                        // A trailing separator lets callers build paths by plain concatenation,
                        // e.g. on Windows -inputDir C:\waves becomes C:\waves\.
                        if (!InputDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        {
                            InputDirectory += Path.DirectorySeparatorChar;
                        }

                        break;
                    case "-name":
                        Name = args[++i];
                        break;
                    case "-waveSlotSettings":
                        WaveSlotSettingsPath = args[++i];
                        break;
					case "-bankFolderName":
						BankFolderName = args[++i];
						break;
                    case "-bankPackingType":
                        BankPackingType = args[++i];
                        break;
                    case "-encryptionKey":
                        EncryptionKey = args[++i];
                        break;
                }
            }
        }

        public string InputDirectory { get; private set; }
        public string WaveSlotSettingsPath { get; private set; }
        public string Name { get; private set; }
        public string BankFolderName { get; private set; }

        public string BankPackingType { get; private set; }

        public string EncryptionKey { get; private set; }

    }

    public abstract class WaveBuildBase : BuildBase
    {
        protected WaveBuildBase(string[] args) : base(args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i];
                switch (arg)
                {
                    case "-inputFile":
                        // The path is upper-cased before the extension tests, so .wav, .Wav and
                        // .WAV all match. The properties file is the same path with the extension
                        // replaced, e.g. C:\SFX\DOOR.WAV reads C:\SFX\DOOR.XML.
                        InputFile = args[++i].ToUpper();
                        if (Path.GetExtension(InputFile) == ".WAV")
                        {
                            // Only a .WAV input loads WaveFile, and for .MID and .TXT it stays
                            // null. For any other extension neither WaveFile nor WaveProperties is
                            // set.
                            WaveFile = new bwWaveFile(InputFile, false);
                            WaveProperties = new WaveProperties(InputFile.Replace(".WAV", ".XML"));
                        }
                        else if (Path.GetExtension(InputFile) == ".MID")
                        {
                            IsMidi = true;
                            WaveProperties = new WaveProperties(InputFile.Replace(".MID", ".XML"));
                        }
                        else if (Path.GetExtension(InputFile) == ".TXT")
                        {
                            IsText = true;
                            WaveProperties = new WaveProperties(InputFile.Replace(".TXT", ".XML"));
                        }
                        break;
                }
            }
        }

        public bwWaveFile WaveFile { get; protected set; }
        public WaveProperties WaveProperties { get; private set; }
        public string InputFile { get; private set; }
        private bool IsMidi { get; set; }
        private bool IsText { get; set; }

        /// <summary>
        /// Text inputs do nothing here, and MIDI inputs skip Run and only save. WAV inputs run the
        /// subclass's Run first, which may replace WaveFile through its protected setter, and then
        /// save.
        /// </summary>
        public override void Execute()
        {
            if (!IsText)
            {
                if (!IsMidi)
                {
                    base.Execute();
                }

                Save();
            }
        }

        /// <summary>
        /// Output paths are OutputDirectory plus WaveProperties.SourceAsset.Name, which relies on
        /// BuildBase having appended the trailing separator.
        /// </summary>
        private void Save()
        {
            if (IsMidi)
            {
                FileInfo fi = new FileInfo(InputFile);
                string fp = OutputDirectory + WaveProperties.SourceAsset.Name;
                FileInfo outfi = new FileInfo(fp);
                // An existing output MIDI file is left as it is. A fresh copy has its read-only
                // flag cleared if it came out read-only.
                if (!outfi.Exists)
                {
                    fi.CopyTo(fp);
                    // outfi was created before the copy, so its cached state is refreshed to see
                    // the copy's attributes and length.
                    outfi.Refresh();
                    if (outfi.IsReadOnly)
                    {
                        outfi.IsReadOnly = false;
                    }
                }

                // Reading Size serves as a probe. The size is filled from the output file's length
                // and the properties XML written only when that getter throws; if Size reads
                // without error, nothing is saved for MIDI.
                try
                {
                    int length = WaveProperties.SourceAsset.Size;
                }
                catch (System.Exception)
                {
                    WaveProperties.SourceAsset.Size = (int)outfi.Length;
                    WaveProperties.Save(OutputDirectory + WaveProperties.SourceAsset.Name.ToUpper().Replace(".MID", ".XML"), false);
                }
            }
            else
            {
                // The XML name comes from the upper-cased source name with .WAV replaced, e.g.
                // Door.wav gives DOOR.XML.
                WaveFile.Save(OutputDirectory + WaveProperties.SourceAsset.Name);
                WaveProperties.Save(OutputDirectory + WaveProperties.SourceAsset.Name.ToUpper().Replace(".WAV", ".XML"), false);
            }
        }
    }

    public abstract class BuildBase
    {
        public abstract void Run();

        protected BuildBase(string[] args)
        {
            // Defaults are set before parsing. OutputDirectory, Platform, ProjectSettingsPath and
            // CompressionType stay null unless their switch is given.
            EnableDebug = false;
            UseDither = false;
            StreamingBlockBytes = 0;
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i];
                switch (arg)
                {
                    case "-outputDir":
                        OutputDirectory = args[++i];

                        if (!OutputDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        {
                            OutputDirectory += Path.DirectorySeparatorChar;
                        }

                        break;
                    case "-platform":
                        string strPlatform = args[++i].ToUpper();
                        // Any platform name containing X360 or XENON collapses to XBOX360, e.g.
                        // -platform xenon_dev gives XBOX360, while -platform ps4 gives PS4.
                        if (strPlatform.Contains("X360") || strPlatform.Contains("XENON"))
                        {
                            Platform = "XBOX360";
                        }
                        else
                        {
                            Platform = strPlatform;
                        }
                        break;
                    case "-projectSettings":
                        ProjectSettingsPath = args[++i];
                        break;
                    // Flag switches take no value, so i is not advanced.
                    case "-useDither":
                        UseDither = true;
                        break;
                    case "-debug":
                        EnableDebug = true;
                        break;
                    case "-streamingBlockBytes":
                        // UInt32.Parse throws FormatException for non-numeric text and
                        // OverflowException for negatives or values above 4294967295.
                        StreamingBlockBytes = UInt32.Parse(args[++i]);
                        break;
                    case "-compressionType":
                        CompressionType = args[++i].ToUpper();
                        break;
                }
            }
        }

        public bool EnableDebug { get; private set; }
        public bool UseDither { get; private set; }
        public string OutputDirectory { get; private set; }
        public string Platform { get; private set; }
        public string ProjectSettingsPath { get; private set; }
        public uint StreamingBlockBytes { get; private set; }
        public string CompressionType { get; private set; }

        /// <summary>
        /// Virtual so WaveBuildBase can decide by input type whether Run happens.
        /// </summary>
        public virtual void Execute()
        {
            Run();
        }
    }
}
