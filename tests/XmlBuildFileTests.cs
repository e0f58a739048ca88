/*
 * Adds one tool under ToolsNode, saves the file and checks the saved skeleton: a BuildSet root
 * with FormatVersion 1, one Environment named Default that holds the tools, and a Project whose
 * Env names that environment.
 */
using System.Xml.Linq;
using Xunit;

namespace audAssetBuilderCommon.Tests
{
    public class XmlBuildFileTests
    {
        [Fact]
        public void Save_WritesSkeletonWithToolsUnderDefaultEnvironment()
        {
            XmlBuildFile buildFile = new XmlBuildFile();
            buildFile.ToolsNode.Add(new XElement("Tool", new XAttribute("Name", "Encoder")));
            buildFile.Save("BUILDSET.XML");

            XElement root = XDocument.Load("BUILDSET.XML").Root;
            Assert.Equal("BuildSet", root.Name.LocalName);
            Assert.Equal("1", (string)root.Attribute("FormatVersion"));
            XElement environment = root.Element("Environments").Element("Environment");
            Assert.Equal("Default", (string)environment.Attribute("Name"));
            Assert.Equal("Encoder", (string)environment.Element("Tools").Element("Tool").Attribute("Name"));
            Assert.Equal("Default", (string)root.Element("Project").Attribute("Env"));
        }
    }
}
