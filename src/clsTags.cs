/*
 * Stores user-defined tags in an XML file in the data directory, grouped under one element per
 * group name below the root, and each group holds a comma-terminated list such as "apple,axe,".
 * SaveTag creates the file when it is missing, adds a new group element when the group has none,
 * and otherwise appends to the existing list. CheckIfTagExists derives the group from the tag's
 * first character, reads the list through SearchByParams and compares each entry. Every operation
 * reloads the shared XmlDocument from disk first, so it always works on the file's current
 * contents rather than on earlier in-memory state.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Schema;
using ExtendedDotNET.Controls;

namespace AlviLio
{
    /// <summary>
    /// alpha is the group element name and tag is the tag text. SearchByParams fills only tag, with
    /// the matched node's text, and leaves alpha unset.
    /// </summary>
    struct stTag
    {
        string m_sAlpha;
        public string alpha
        {
            get
            {
                return m_sAlpha;
            }
            set
            {
                m_sAlpha = value;
            }
        }

        string m_sTag;
        public string tag
        {
            get
            {
                return m_sTag;
            }
            set
            {
                m_sTag = value;
            }
        }
    }

    class clsTags
    {
        private frmErrorHandler m_oErrorHdlr;
        private clsCommonFunctions m_oCommFns;
        public string m_sDataDir = "";
        public string m_sXml = "";
        public string m_sXmlPath = "";
        /// <summary>
        /// Shared by all operations, each of which reloads it from the file before reading or
        /// editing.
        /// </summary>
        XmlDocument m_xmldocs = new XmlDocument();

        public clsTags(string sDataDir)
        {
            try
            {
                // With no resolver, loading does not fetch external resources such as DTDs
                // referenced by the file.
                m_xmldocs.XmlResolver = null;
                m_sDataDir = sDataDir;
                m_oErrorHdlr = new frmErrorHandler(sDataDir);
                m_oCommFns = new clsCommonFunctions();
                m_sXml = m_oCommFns.APPSETTINGSXML;
                // Joined with a backslash, so "C:\Data" becomes "C:\Data\Settings.xml". A data
                // directory that already ends in a backslash gives a doubled separator.
                m_sXmlPath = m_sDataDir + @"\" + m_sXml;
            }
            catch (Exception err)
            {
                if (m_oErrorHdlr != null)
                {
                    m_oErrorHdlr.ShowException("1276: Initializing application object failed. Possibly a low memory error.", err);
                }
            }
        }

        /// <summary>
        /// Writes a new file holding the root and a single group with the first tag, replacing any
        /// file at that path. The writer is closed on both success and failure so the file is not
        /// left locked.
        /// </summary>
        private bool CreateXml(stTag oTag)
        {
            XmlTextWriter textWriter = null;
            try
            {
                textWriter = new XmlTextWriter(m_sXmlPath, null);
                textWriter.Formatting = Formatting.Indented;
                textWriter.Indentation = 6;
                textWriter.Namespaces = false;
                textWriter.WriteStartDocument();

                textWriter.WriteStartElement(m_oCommFns.USERDEFINEDDATA);

                textWriter.WriteStartElement(oTag.alpha);
                // Every tag is stored with a trailing comma, so entries can be concatenated
                // directly and splitting always yields a final empty entry.
                textWriter.WriteString(oTag.tag + ",");
                textWriter.WriteEndElement();

                textWriter.WriteEndElement();
                textWriter.WriteEndDocument();
                textWriter.Flush();
                textWriter.Close();
                return true;
            }
            catch (Exception err)
            {
                if (textWriter != null)
                    textWriter.Close();
                m_oErrorHdlr.ShowException("1278: Saving tags failed.", err);
            }
            return false;
        }

        private bool UpdateTag(stTag oTag)
        {
            try
            {
                // Appends to the text node inside the group, so "apple," becomes "apple,axe,". If
                // the group is absent, node is null and the resulting exception is reported, and
                // the method returns false.
                m_xmldocs.Load(m_sXmlPath);

                string sXPath = "/" + m_oCommFns.USERDEFINEDDATA + "/" + oTag.alpha;
                XmlNode node = m_xmldocs.SelectSingleNode(sXPath);
                node.ChildNodes[0].InnerText = node.ChildNodes[0].InnerText + oTag.tag + ",";
                m_xmldocs.Save(m_sXmlPath);
                return true;
            }
            catch (Exception err)
            {
                m_oErrorHdlr.ShowException("1277: Updating tags failed.", err);
            }
            return false;
        }

        private bool AddTag(stTag oTag)
        {
            try
            {
                // Adds a new group element as the last child of the root, holding just this tag.
                m_xmldocs.Load(m_sXmlPath);

                XmlElement oEle = m_xmldocs.CreateElement(oTag.alpha);
                m_xmldocs.DocumentElement.AppendChild(oEle);
                oEle.InnerText = oTag.tag + ",";
                m_xmldocs.Save(m_sXmlPath);
                return true;
            }
            catch (Exception err)
            {
                m_oErrorHdlr.ShowException("1280: Saving tag info failed.", err);
            }
            return false;
        }

        /// <summary>
        /// The argument is an XPath expression evaluated against the whole document, and each
        /// matched node's concatenated text becomes one result. A missing file returns an empty
        /// list without a message. Because stTag is a struct, Add stores a boxed copy, so reusing
        /// oTag across iterations does not overwrite earlier results.
        /// </summary>
        public ArrayList SearchByParams(string strSearchCondition)
        {
            try
            {
                ArrayList arrResults = new ArrayList();
                if (!m_oCommFns.DoesFileExist(m_sXmlPath))
                    return arrResults;

                m_xmldocs.Load(m_sXmlPath);

                XPathNavigator nav;
                stTag oTag = new stTag();
                nav = m_xmldocs.CreateNavigator();
                XPathNodeIterator it = nav.Select(strSearchCondition);
                while (it.MoveNext())
                {
                    oTag.tag = it.Current.Value;
                    arrResults.Add(oTag);
                }
                return arrResults;
            }
            catch (Exception err)
            {
                m_oErrorHdlr.ShowException("1279: Retrieving tag information failed.", err);
            }
            return new ArrayList();
        }

        /// <summary>
        /// Duplicates are not filtered here, so saving the same tag twice lists it twice in its
        /// group.
        /// </summary>
        public bool SaveTag(stTag oTag)
        {
            try
            {
                bool bRetValue = false;
                if (m_oCommFns.DoesFileExist(m_sXmlPath))
                {
                    if (SearchByParams("/" + m_oCommFns.USERDEFINEDDATA + "/" + oTag.alpha).Count <= 0)
                        bRetValue = AddTag(oTag);
                    else
                        bRetValue = UpdateTag(oTag);
                }
                else
                    bRetValue = CreateXml(oTag);
                return bRetValue;
            }
            catch (Exception err)
            {
                m_oErrorHdlr.ShowException("1281: Saving tag details failed.", err);
            }
            return false;
        }

        public bool CheckIfTagExists(string sTag)
        {
            try
            {
                // The first character picks the group. ASCII letters map to themselves with case
                // kept, so "Apple" is looked up under "A" and "apple" under "a", and anything else
                // maps to SPLCHARS. An empty or null tag throws here, is reported, and gives
                // false.
                string sAlpha = sTag.Substring(0, 1);
                if(!m_oCommFns.IsLowerCase(sAlpha) && !m_oCommFns.IsUpperCase(sAlpha))
                    sAlpha = m_oCommFns.SPLCHARS;

                ArrayList arrTags = SearchByParams("/" + m_oCommFns.USERDEFINEDDATA + "/" + sAlpha);
                if (arrTags.Count > 0)
                {
                    stTag oTag = (stTag)arrTags[0];
                    oTag.alpha = sAlpha;
                    // Entries are compared whole and case-sensitively, so "app" does not match
                    // "apple". Only the first matching group element is examined.
                    string [] sTags = oTag.tag.Split(',');
                    foreach(string sTagSingle in sTags)
                    {
                        if (sTagSingle == sTag)
                            return true;
                    }
                    return false;
                }
                return false;
            }
            catch (Exception err)
            {
                m_oErrorHdlr.ShowException("1282: Saving tag details failed.", err);
            }
            return false;
        }

    }
}
