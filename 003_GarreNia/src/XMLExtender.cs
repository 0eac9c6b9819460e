/*
 * Extension methods that read, edit, load and serialize an XmlDocument made of repeated table
 * elements, each keyed by its first attribute and holding named child elements. Lookups start from
 * GetElementsByTagName. ecFindAndReplace checks the direct children of a matching table element
 * first and only then falls back to ecFindAndReplaceElementInnerText, a recursive,
 * case-insensitive search. ecLoad fills the given document from a file path or a manifest
 * resource, and ecToMemoryStream turns the document into UTF-8 bytes.
 */
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using System.Reflection;

namespace GarreNia
{
    public static class XMLExtender
    {
        /// <summary>
        /// Fills two parallel arrays indexed by each node's position among the tableName matches:
        /// the node's first attribute value, and the text of its first direct child named
        /// elementName. Both arrays stay null when nothing matches. An entry in elementInnerTexts
        /// stays null when its node has no such child.
        /// </summary>
        public static void ecOutTagAttributeNamesAndElementInnerText(this XmlDocument xmlDoc, string tableName, string elementName,
                                                            out string[] attributeNames, out string[] elementInnerTexts)
        {
            int iCounter = 0;
            attributeNames = null;
            elementInnerTexts = null;

            XmlNodeList nodeList = xmlDoc.GetElementsByTagName(tableName);
            if (nodeList.Count > 0)
            {
                attributeNames = new string[nodeList.Count];
                elementInnerTexts = new string[nodeList.Count];
                foreach (XmlNode node in nodeList)
                {
                    XmlAttributeCollection attrs = node.Attributes;
                    attributeNames[iCounter] = attrs[0].Value;
                    if (attrs[0].Value == attributeNames[iCounter].ToString())
                    {
                        foreach (XmlNode element in node.ChildNodes)
                        {
                            if (element.Name == elementName)
                            {
                                elementInnerTexts[iCounter] = element.InnerText;
                                break;
                            }
                        }
                    }
                    iCounter++;
                }
            }
        }

        /// <summary>
        /// Only the first child named tagElementName under the first qualifying table node is
        /// changed by an exact direct-child match, which returns at once. The recursive fallback
        /// stops at its first hit inside one table node but goes on to later table nodes.
        /// </summary>
        public static void ecFindAndReplace(this XmlDocument xmlDoc, string tableName, string tagAttributeName, string tagElementName, string tagNewValue)
        {
            XmlNodeList nodeList = xmlDoc.GetElementsByTagName(tableName);
            foreach (XmlNode node in nodeList)
            {
                XmlAttributeCollection attrs = node.Attributes;
                if (attrs[0].Value == tagAttributeName)
                {
                    foreach (XmlNode element in node.ChildNodes)
                    {
                        if (element.Name == tagElementName)
                        {
                            element.InnerText = tagNewValue;
                            return;
                        }
                    }

                    // OfType skips text and comment nodes, which cannot be passed as the helper's
                    // XmlElement parameter.
                    foreach (XmlElement element in node.ChildNodes.OfType<XmlElement>())
                    {
                        if (ecFindAndReplaceElementInnerText(element, tagElementName, tagNewValue) != null)
                            break;
                    }
                }
            }
        }

        public static void ecFindAndReplaceXPathInnerText(this XmlDocument xmlDoc, string xPath, string tagNewValue)
        {
            XmlNode xNode = xmlDoc.SelectSingleNode(xPath);
            // The new text goes to the selected node's child element named Value, not to the node
            // itself. An XPath that matches nothing leaves the document unchanged.
            if(xNode != null)
                xNode["Value"].InnerText = tagNewValue;
        }

        public static void ecLoad(this XmlDocument xmlDoc, string reportFileName, bool isEmbedded, string assemblyName)
        {
            if (xmlDoc == null)
                xmlDoc = new XmlDocument();

            // When isEmbedded is set, reportFileName is read as a manifest resource name in the
            // assembly looked up by assemblyName, not as a path.
            if (!isEmbedded)
            {
                xmlDoc.Load(reportFileName);
            }
            else
            {
                System.IO.Stream file;

                Assembly assembly = GarreNia.ecFunction.GetAssembly(assemblyName);
                file = assembly.GetManifestResourceStream(reportFileName);

                xmlDoc.Load(file);
            }
        }

        public static MemoryStream ecToMemoryStream(this XmlDocument xmlDoc)
        {
            // UTF8.GetBytes adds no byte order mark. The stream starts at position zero, so it can
            // be read at once.
            byte[] array = Encoding.UTF8.GetBytes(xmlDoc.OuterXml);
            return new MemoryStream(array);
        }

        /// <summary>
        /// Depth-first, checking the element itself first. A match means the trimmed, lower-cased
        /// names are equal, so "Price " matches "price". On a match the element's text is set,
        /// which replaces all of its children, and the element is returned; otherwise the result is
        /// null.
        /// </summary>
        public static XmlElement ecFindAndReplaceElementInnerText(XmlElement elementList, string elementName, string newValue)
        {
            if (elementList.Name.ToLower().Trim() == elementName.ToLower().Trim())
            {
                elementList.InnerText = newValue;
                return elementList;
            }
            else
            {
                if (elementList.HasChildNodes)
                {
                    // The foreach casts every child to XmlElement, so a text or comment child
                    // throws here, and the catch turns the rest of that subtree into null.
                    try
                    {
                        foreach (XmlElement element in elementList.ChildNodes)
                        {
                            XmlElement found = ecFindAndReplaceElementInnerText(element, elementName, newValue);
                            if (found != null)
                                return found;
                        }
                    }
                    catch
                    {
                        return null;
                    }
                }
                return null;
            }
        }
    }
}
