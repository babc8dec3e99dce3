/*
 * Extends XmlDocument to load one file when constructed and to read or change its nodes by XPath.
 * A failed load is only logged, so the object is still built and later lookups can come back empty
 * or throw. SetNodeValue rewrites the whole file after each change and turns any failure, a
 * missing node included, into false.
 */
using NLog;
using System;
using System.Xml;
using System.Xml.XPath;

namespace PosCommons.Model.Temp
{
    public class XmlFiles : XmlDocument
    {
        private string _xmlFileName;

        public string XmlFileName
        {
            get { return _xmlFileName; }
            set { _xmlFileName = value; }
        }
        private Logger logger = LogManager.GetCurrentClassLogger();

        public XmlFiles(string xmlFile)
        {
            this.XmlFileName = xmlFile;
            // Set before Load so that references inside the file to outside resources are not
            // resolved.
            this.XmlResolver = null;
            try
            {
                base.Load(xmlFile);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        public XmlNode FindNode(string xPath)
        {
            XmlNode xmlNode = base.SelectSingleNode(xPath);
            return xmlNode;
        }

        public string GetNodeValue(string xPath)
        {
            XmlNode xmlNode = base.SelectSingleNode(xPath);
            // Throws NullReferenceException when the XPath matches nothing, whereas FindNode
            // returns null.
            return xmlNode.InnerText;
        }

        public bool SetNodeValue(string xPath, string newStr)
        {
            bool Flag = false;
            try
            {
                XmlNode xmlNode = base.SelectSingleNode(xPath);
                xmlNode.InnerText = newStr;
                // Saves back to XmlFileName, the file the document was loaded from.
                base.Save(this.XmlFileName);
                Flag = true;
            }
            catch (Exception)
            {
                Flag = false;
            }
            return Flag;
        }

        public XmlNodeList GetNodeList(string xPath)
        { 
             
            // Returns the first match's children, and throws when nothing matches.
            XmlNodeList nodes = base.SelectSingleNode(xPath).ChildNodes;
            return nodes;
        }
    }
}
