using System.Xml.Linq;

namespace audAssetBuilderProperties
{
    /// <summary>
    /// The SourceAsset element of a WaveProperties document; its members read and write the
    /// element's children.
    /// </summary>
    public class SourceAsset
    {
        private XElement m_Element;

        public SourceAsset(XElement element)
        {
            m_Element = element;
        }

        public string Name
        {
            get { return (string)m_Element.Element("Name"); }
        }

        /// <summary>
        /// Reading throws where the element has no Size.
        /// </summary>
        public int Size
        {
            get { return (int)m_Element.Element("Size"); }
            set { m_Element.SetElementValue("Size", value); }
        }
    }
}
