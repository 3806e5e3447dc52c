using System.Linq;
using System.Xml.Linq;

namespace LandaLin.Core.Helpers
{
    public static class XmlHelper
    {
        /// <summary>
        /// Takes the namespace, and so the prefix, off the element and all its descendants, and drops their namespace declarations.
        /// </summary>
        public static void RemoveNamespacePrefix(XElement element)
        {
            foreach (XElement node in element.DescendantsAndSelf())
            {
                node.Name = node.Name.LocalName;
                node.Attributes().Where(attribute => attribute.IsNamespaceDeclaration).Remove();
            }
        }
    }
}
