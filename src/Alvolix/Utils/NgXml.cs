using System.Collections;
using System.Xml;

namespace Alvolix.Utils
{
    /// <summary>
    /// NgXml - reads items of an XML document by XPath.
    /// </summary>
    public static class NgXml
    {
        /// <summary>
        /// Inner text of the first node at xpath, or defVal when there is none.
        /// </summary>
        public static string ReadItem(XmlNode doc, string xpath, string defVal)
        {
            XmlNode node = doc == null ? null : doc.SelectSingleNode(xpath);
            return node == null ? defVal : node.InnerText;
        }

        /// <summary>
        /// Names of the child elements of the node at xpath, in document order; empty if none.
        /// </summary>
        public static ArrayList GetSubItemNames(XmlNode doc, string xpath)
        {
            ArrayList names = new ArrayList();
            XmlNode node = doc == null ? null : doc.SelectSingleNode(xpath);
            if (node != null)
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    if (child.NodeType == XmlNodeType.Element)
                        names.Add(child.Name);
                }
            }
            return names;
        }

    }// End NgXml.
}
