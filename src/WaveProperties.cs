using System.Xml.Linq;

namespace audAssetBuilderProperties
{
    /// <summary>
    /// An asset's properties, kept in the XML file beside its input:
    /// &lt;WaveProperties&gt;&lt;SourceAsset&gt;&lt;Name/&gt;&lt;Size/&gt;&lt;/SourceAsset&gt;&lt;/WaveProperties&gt;
    /// </summary>
    public class WaveProperties
    {
        private XDocument m_Document;

        public WaveProperties(string path)
        {
            m_Document = XDocument.Load(path);
            SourceAsset = new SourceAsset(m_Document.Root.Element("SourceAsset"));
        }

        public SourceAsset SourceAsset { get; private set; }

        /// <summary>
        /// Writes the whole document, with what was set, to path. The flag is taken and not used.
        /// </summary>
        public void Save(string path, bool flag)
        {
            m_Document.Save(path);
        }
    }
}
