using System.Xml;

namespace Ralsanex.Compliance.Common
{
    /// <summary>
    /// Reads a job validation template: child elements and attributes by name. A missing node, child or attribute
    /// reads as null, so a template section left out of the file reads as "not to validate".
    /// </summary>
    public static class XmlOperations
    {
        public static XmlNode GetNode(XmlNode node, string name)
        {
            return node?[name];
        }

        public static XmlNodeList GetNodeList(XmlNode node, string name)
        {
            return node?.SelectNodes(name);
        }

        /// <summary>
        /// The text of the child element <paramref name="name"/>; trimmed unless <paramref name="isTrim"/> is false
        /// (identifier values keep their spaces).
        /// </summary>
        public static string GetValueFromNode(XmlNode node, string name, bool isTrim = true)
        {
            string value = GetNode(node, name)?.InnerText;
            return isTrim ? value?.Trim() : value;
        }

        public static string GetValueFromAttribute(XmlNode node, string name)
        {
            return node?.Attributes?[name]?.Value;
        }
    }
}
