using System;
using System.Xml;
namespace XmlProvider
{
    public class XmlProvider
    {
        private string errorMessage = "";
        private string xmlFilePath = "Web.Config";
        private string databaseName = "RecruitVietnam";
        public string ErrorMessage
        {
            get
            {
                return errorMessage;
            }
            set
            {
                errorMessage = value;
            }
        }
        /// <summary>
        /// Contain path of config file name
        /// </summary>
        public string XmlFilePath
        {
            get
            {
                return xmlFilePath;
            }
            set
            {
                xmlFilePath = value;
            }
        }
        /// <summary>
        /// Contain Database name form connection string
        /// </summary>
        public string DatabaseName
        {
            get
            {
                return databaseName;
            }
            set
            {
                databaseName = value;
            }
        }
        /// <summary>
        /// Read value of node with nodeName in Config file
        /// </summary>
        /// <param name="nodeName">Name of node need to read value</param>
        /// <returns>(string) value of node</returns>
        private string ReadNodeValue(string nodeName)
        {
            string result = "";
            try
            {
                bool found = false;
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(xmlFilePath);

                XmlNodeList nodes = doc.GetElementsByTagName(nodeName);
                foreach (XmlNode node in nodes)
                {
                    // Load all node child in parent nodeName (for)
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        // check result
                        if (childNode.LocalName == "add" && childNode.Attributes["name"].Value == databaseName)
                        {
                            found = true;
                            result = childNode.Attributes["connectionString"].Value;
                            break;
                        }
                    }
                    // check result
                    if (found)
                        break;
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
            }
            return result;
        }
        /// <summary>
        /// Delete node with name: nodeName in Config File
        /// </summary>
        /// <param name="nodeName">Name of node need to delete</param>
        private void DeleteNodeName(string nodeName)
        {
            try
            {
                bool found = false;
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(xmlFilePath);

                XmlNodeList nodes = doc.GetElementsByTagName(nodeName);
                foreach (XmlNode node in nodes)
                {
                    // Load all node child in parent nodeName (for)
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        // check result
                        if (childNode.LocalName == "add" && childNode.Attributes["name"].Value == databaseName)
                        {
                            found = true;
                            node.RemoveChild(childNode);
                            break;
                        }
                    }
                    // check result
                    if (found)
                        break;
                }
                // Save document
                doc.Save(xmlFilePath);
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }

        }
        private void AddNewNode(string nodeName, string nameValue, string attributeName, string attributeValue)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(xmlFilePath);
                // Create new XMLElement node
                XmlElement node = doc.CreateElement("add");

                node.SetAttribute("name", nameValue);

                node.SetAttribute(attributeName, attributeValue);

                doc.DocumentElement[nodeName].AppendChild(node);
                // Save 
                doc.Save(xmlFilePath);
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }
        }
    }
}
