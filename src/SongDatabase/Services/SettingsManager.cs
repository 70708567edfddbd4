/*
 * Keeps application settings in an XmlDocument loaded from config.xml in the app folder, with
 * every path resolved under a "Settings" root element. Typed getters read a node's text through
 * Get and parse it; a missing node is created holding the default, and setters update or create
 * the node through Set. Node creation walks the path one segment at a time, adding missing
 * elements. hasXmlChanged records edits made through these methods so Save writes the file only
 * when something changed. Load should run first, since reads query whatever the document holds.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Xml;
using Common;
using SongDatabase.Services;

namespace SongDatabase.Services
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public class SettingsManager
    {
        readonly string filename;

        /// <summary>
        /// Set by Set, RemoveFromStringCollection and SetChanged, cleared by Load and a successful
        /// write; edits made directly on the document from GetXmlDocument are saved only after
        /// SetChanged(true).
        /// </summary>
        bool hasXmlChanged;
        readonly System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();

        public SettingsManager(AppConfiguration configuration)
        {
            this.filename = configuration.AppFolder + "\\config.xml";
        }

        public XmlDocument GetXmlDocument()
        {
            return this.xmlDocument;
        }

        public void SetChanged(bool changed)
        {
            this.hasXmlChanged = changed;
        }

        /// <summary>
        /// A malformed file's XmlException goes to the caller; any other load failure, such as a
        /// missing file, calls Save, which writes nothing because hasXmlChanged was just cleared,
        /// and so returns true.
        /// </summary>
        public bool Load()
        {
            try
            {
                this.hasXmlChanged = false;
                this.xmlDocument.Load(this.filename);
                return true;
            }
            catch (XmlException ex)
            {
                throw ex;
            }
            catch
            {
                return this.Save();
            }
        }


        public bool Save()
        {
            return this.Save(this.filename);
        }


        private bool Save(string filename)
        {
            if (filename == null)
            {
                return false;
            }
            try
            {
                if (this.hasXmlChanged)
                {
                    // An empty document has no FirstChild; the resulting exception is caught and
                    // Save returns false.
                    if (this.xmlDocument.FirstChild.NodeType != XmlNodeType.XmlDeclaration)
                    {
                        // we need to reinsert
                        XmlDeclaration declaration = this.xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", "yes");
                        // The declaration goes before the root element so the saved file starts
                        // with it.
                        this.xmlDocument.InsertBefore(declaration, this.xmlDocument.DocumentElement);
                    }

                    // save the doc.
                    this.xmlDocument.Save(filename);
                    // Cleared only after the write succeeds, so a failed save leaves the changes
                    // pending.
                    this.hasXmlChanged = false;
                }
            }
            catch
            {
                return false;
            }
            return true;

        }

        public bool GetBool(string xpath)
        {
            return this.GetBool(xpath, false);
        }


        public int GetInt32(string xpath)
        {
            return this.GetInt32(xpath, 0);
        }


        /// <summary>
        /// Reading a missing key stores the default in the document through Get, so a later Save
        /// writes it; text that bool.Parse cannot read throws FormatException.
        /// </summary>
        public bool GetBool(string xpath, bool defaultvalue)
        {
            return bool.Parse(this.Get(xpath, defaultvalue.ToString(), true));
        }


        public int GetInt32(string xpath, int defaultvalue)
        {
            return int.Parse(this.Get(xpath, defaultvalue.ToString(), true));
        }


        /// <summary>
        /// Enum.Parse is case-sensitive here and throws when the stored text names no member of
        /// type.
        /// </summary>
        public object GetEnum(Type type, string xpath, string defaultValue)
        {
            return Enum.Parse(type, this.Get(xpath, defaultValue, true));
        }


        public string GetString(string xpath)
        {
            return this.GetString(xpath, string.Empty);
        }


        public string GetString(string xpath, string defaultvalue)
        {
            return this.Get(xpath, defaultvalue, true);
        }


        public float GetFloat(string xpath)
        {
            return this.GetFloat(xpath, 0f);
        }


        /// <summary>
        /// float.ToString and float.Parse both use the current culture, so the stored number format
        /// follows it.
        /// </summary>
        public float GetFloat(string xpath, float defaultvalue)
        {
            return float.Parse(this.Get(xpath, defaultvalue.ToString(), true));
        }


        public void SetBool(string xpath, bool value)
        {
            this.Set(xpath, value.ToString());
        }


        public void SetString(string xpath, string value)
        {
            this.Set(xpath, value);
        }


        public void SetInt32(string xpath, int value)
        {
            this.Set(xpath, value.ToString());
        }


        public void SetFloat(string xpath, float value)
        {
            this.Set(xpath, value.ToString());
        }


        /// <summary>
        /// Removes only the first child, across all nodes the path matches, whose text equals text
        /// exactly, then returns true; no match or any exception gives false.
        /// </summary>
        public bool RemoveFromStringCollection(string xpath, string text)
        {
            this.CheckFixXPath(ref xpath);

            try
            {
                XmlNodeList nodeList = this.xmlDocument.SelectNodes(ClearXMLPath(BASE_XPATH + xpath));
                XmlNode removeNode = null;
                if (nodeList != null)
                {
                    foreach (XmlNode listNode in nodeList)
                    {
                        foreach (XmlNode childNode in listNode.ChildNodes)
                        {
                            if (childNode.InnerText == text)
                            {
                                removeNode = childNode;
                                break;
                            }
                        }
                        if (removeNode != null)
                        {
                            listNode.RemoveChild(removeNode);
                            this.hasXmlChanged = true;
                            return true;
                        }
                    }
                }
            }
            catch
            {
            }
            return false;
        }
        
        
        /// <summary>
        /// Collects the trimmed text of every child of every matching node. No match gives an empty
        /// collection and a query error gives null; nothing is created.
        /// </summary>
        public StringCollection GetStringCollection(string xpath)
        {
            this.CheckFixXPath(ref xpath);
            StringCollection sc = null;
            try
            {
                XmlNodeList nl = this.xmlDocument.SelectNodes(ClearXMLPath(BASE_XPATH + xpath));
                if (nl != null)
                {
                    sc = new StringCollection();
                    foreach (XmlNode xn in nl)
                    {
                        foreach (XmlNode childNode in xn.ChildNodes)
                        {
                            sc.Add(childNode.InnerText.Trim());
                        }
                    }
                }
            }
            catch
            {
                sc = null;
            }
            return sc;
        }

        /// <summary>
        /// With readNodes the child element names are collected instead of their text; without it
        /// the call is the same as GetStringCollection(xpath).
        /// </summary>
        public StringCollection GetStringCollection(string xpath, bool readNodes)
        {
            this.CheckFixXPath(ref xpath);
            if (readNodes)
            {
                StringCollection sc = null;
                try
                {
                    XmlNodeList nl = this.xmlDocument.SelectNodes(ClearXMLPath(BASE_XPATH + xpath));
                    if (nl != null)
                    {
                        sc = new StringCollection();
                        foreach (XmlNode xn in nl)
                        {
                            foreach (XmlNode childNode in xn.ChildNodes)
                            {
                                sc.Add(childNode.Name);
                            }
                        }
                    }
                }
                catch
                {
                    sc = null;
                }
                return sc;
            }
            return GetStringCollection(xpath);
        }


        /// <summary>
        /// Returns the node's text, or defaultvalue when the node is missing; with
        /// bWriteIfNotExists the missing node is also created holding defaultvalue.
        /// </summary>
        public string Get(string xpath, string defaultvalue, bool bWriteIfNotExists)
        {
            this.CheckFixXPath(ref xpath);
            string ret = defaultvalue;
            XmlNode xn = null;
            try
            {
                xn = this.xmlDocument.SelectSingleNode(ClearXMLPath(BASE_XPATH + xpath));
                if (xn != null)
                {
                    ret = xn.InnerText;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            if ((xn == null) & bWriteIfNotExists)
            {
                this.CreateNodeInternal(xpath, defaultvalue);
            }
            return ret;

        }

        /// <summary>
        /// One Replace pass can leave doubles, so it repeats: "a///b" becomes "a//b" and then
        /// "a/b".
        /// </summary>
        private static string ClearXMLPath(string st)
        {
            do { st = st.Replace("//", "/"); } while (st.IndexOf("//") != -1);
            return st;
        }


        /// <summary>
        /// An existing node gets the new text and marks the document changed; a missing one is
        /// created by CreateNodeInternal, which calls Set again and then finds it.
        /// </summary>
        private void Set(string xpath, string value)
        {
            this.CheckFixXPath(ref xpath);
            XmlNode xn = null;
            try
            {
                xn = this.xmlDocument.SelectSingleNode(ClearXMLPath(BASE_XPATH + xpath));
                if (xn != null)
                {
                    this.hasXmlChanged = true;
                    xn.InnerText = value;
                }
            }
            catch
            {
                // A path the query cannot read, such as one ending in '/', would not be found after
                // creating it either, so the error goes to the caller instead of recursing.
                throw;
            }

            if (xn == null)
            {
                this.CreateNodeInternal(xpath, value);
            }
        }


        private void CreateNodeInternal(string xpath, string value)
        {
            this.CreateNodeInternal(xpath);
            this.Set(xpath, value);
        }


        /// <summary>
        /// Strips one leading '/' so the path stays relative to BASE_XPATH, turns backslashes into
        /// '/', and names an empty path "Untitled_Node". Example: "/Display\Width" becomes
        /// "Display/Width".
        /// </summary>
        private void CheckFixXPath(ref string xpath)
        {
            if ((xpath.Length > 1) && (xpath[0] == '/'))
            {
                xpath = xpath.Remove(0, 1);
            }

            do { xpath = xpath.Replace("\\", "/"); } while (xpath.IndexOf("\\") != -1);

            if (xpath.Length == 0)
            {
                xpath = "Untitled_Node";
            }
        }


        /// <summary>
        /// Builds the full path from the document node down, starting at the Settings root.
        /// </summary>
        private void CreateNodeInternal(string xpath)
        {
            this.CheckFixXPath(ref xpath);
            try
            {
                this.CreateNodeInternal((XmlNode)null, ClearXMLPath(BASE_XPATH + xpath));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Takes the first segment, finds or creates that child element under xmlRootNode, and
        /// recurses with the rest, so "Settings/Display/Width" creates only the elements still
        /// missing.
        /// </summary>
        private void CreateNodeInternal(XmlNode xmlRootNode, string xpath)
        {
            this.CheckFixXPath(ref xpath);
            if (xmlRootNode == null)
            {
                xmlRootNode = this.xmlDocument;
            }

            int firstPathTerminator = xpath.IndexOf('/');
            if ((firstPathTerminator == -1) && (xpath.Length != 0))
            {
                // doesn't have any '/'s. It is a single node
                XmlNode newNode = xmlRootNode.SelectSingleNode(xpath);
                if (newNode == null)
                {
                    newNode = this.xmlDocument.CreateNode(XmlNodeType.Element, xpath, null);
                    xmlRootNode.AppendChild(newNode);
                }
            }
            else if (firstPathTerminator != -1)
            {
                // has path, we need to iterate internal nodes first
                string sFirstNode = xpath.Substring(0, firstPathTerminator);
                string sNextPath = xpath.Substring(firstPathTerminator + 1);
                XmlNode rootPath = xmlRootNode.SelectSingleNode(sFirstNode);
                if (rootPath == null)
                {
                    rootPath = this.xmlDocument.CreateNode(XmlNodeType.Element, sFirstNode, null);
                    xmlRootNode.AppendChild(rootPath);
                }
                this.CreateNodeInternal(rootPath, sNextPath);
            }
        }

        /// <summary>
        /// Prefix of every query and created path, so all settings live under one Settings root
        /// element.
        /// </summary>
        private static string BASE_XPATH = "Settings/";
    }
}
