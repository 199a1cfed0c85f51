using System;
using System.Xml;

namespace MSDNKeys
{
    internal static class Common
    {
        /// <summary>
        /// Gives the value of the node's attribute, or null when the node lacks it.
        /// </summary>
        internal static void GetAttributeValue(XmlNode node, string name, out string value)
        {
            XmlAttribute attribute = node.Attributes[name];
            value = attribute == null ? null : attribute.Value;
        }

        /// <summary>
        /// The folder of the running program.
        /// </summary>
        internal static string AppDir
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }
    }
}
