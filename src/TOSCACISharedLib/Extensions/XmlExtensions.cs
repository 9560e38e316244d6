/*
 * Builds case-insensitive views of XML and strips text that XML 1.0 cannot carry. NormalizeCase
 * rebuilds a document by recursively copying its root element with lower-cased element and
 * attribute names. CleanInvalidXmlCharacters filters a string character by character.
 */
using System.Linq;
using System.Xml;

namespace TOSCAContinuousIntegration.TOSCACISharedLib.Extensions
{
    public static class XmlExtensions
    {
        /// <summary>
        /// Creates a copy of the document whose element and attribute names are lower case; values are kept.
        /// </summary>
        public static XmlDocument NormalizeCase(this XmlDocument document)
        {
            var normalized = new XmlDocument();
            // Only the root element is copied, so the XML declaration and any top-level comments
            // are dropped; a document without a root gives an empty one.
            if (document.DocumentElement != null)
            {
                normalized.AppendChild(CopyLowerCased(document.DocumentElement, normalized));
            }

            return normalized;
        }

        /// <summary>
        /// Removes the characters that XML 1.0 does not allow.
        /// </summary>
        public static string CleanInvalidXmlCharacters(this string value)
        {
            return value == null ? null : new string(value.Where((character, index) => XmlConvert.IsXmlChar(character)
                || index + 1 < value.Length && XmlConvert.IsXmlSurrogatePair(value[index + 1], character)
                || index > 0 && XmlConvert.IsXmlSurrogatePair(character, value[index - 1])).ToArray());
        }

        private static XmlNode CopyLowerCased(XmlNode node, XmlDocument target)
        {
            // Text, CDATA and comment nodes hold their value themselves, so a shallow import keeps
            // them unchanged.
            if (node.NodeType != XmlNodeType.Element)
            {
                return target.ImportNode(node, false);
            }

            // Lower-casing lets "PackageName" match the "packagename" element names the
            // configuration classes expect.
            var element = target.CreateElement(node.Name.ToLowerInvariant());
            foreach (XmlAttribute attribute in node.Attributes)
            {
                // Attributes differing only in case, such as Name and NAME, collapse into one, and
                // the later value wins.
                element.SetAttribute(attribute.Name.ToLowerInvariant(), attribute.Value);
            }

            foreach (XmlNode child in node.ChildNodes)
            {
                element.AppendChild(CopyLowerCased(child, target));
            }

            return element;
        }
    }
}
