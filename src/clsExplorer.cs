/*
 * Keeps a per-data-directory XML catalogue of file records. Each record is a file element under a
 * files root, with directory, name, tags, flags, Windows login and timestamps as attributes and
 * the description as its text. SaveFileInfo routes writes: it builds the catalogue with
 * CreateNewXml when none exists, otherwise it looks the record up by directory and name and either
 * appends it with AddFileInfo or rewrites it with UpdateFileInfo. Every method reloads the shared
 * m_xmldocs from disk before working and saves it back after a change, so only the path carries
 * between calls. Lookups turn matched nodes into stExplorer values through PopulateFileObject, and
 * failures are reported with a numbered message instead of being thrown.
 */
namespace AlviLio
{
    using System;
    using System.Collections;
    using System.Xml;
    using System.Xml.XPath;
    using System.IO;

    class clsExplorer
    {
        #region variables

        /// <summary>
        /// Receives every caught exception; if the constructor fails before creating it, that
        /// failure is not shown at all.
        /// </summary>
        private frmErrorHandler m_oErrorHdlr = null;
        private clsCommonFunctions m_oCommFns = null;

        //  xml nodes
        public string m_sNodeFile = "file";

        //  xml node attributes
        public string m_sAttribDirName = "dir";
        public string m_sAttribFileName = "filename";
        public string m_sAttribDescr = "description";
        public string m_sAttribCreatedOn = "created";
        public string m_sAttribUpdatedOn = "updated";
        public string m_sAttribTags = "tags";
        public string m_sAttribEncrypted = "encrypted";
        public string m_sAttribBookmarked = "marked";
        public string m_sAttribWinLogin = "WinLogin";

        /// <summary>
        /// m_sXmlPath is the data directory joined to clsCommonFunctions.EXPLORERXML with a
        /// backslash, set once in the constructor.
        /// </summary>
        public string m_sDataDir = "";
        public string m_sXml = "";
        public string m_sXmlPath = "";
        /// <summary>
        /// Single document reused by every method; each call reloads it first, so its contents only
        /// reflect the most recent Load.
        /// </summary>
        private XmlDocument m_xmldocs = new XmlDocument();

        #endregion

        /// <summary>
        /// Builds the helpers and the catalogue path; a failure part-way leaves the later string
        /// fields at their empty defaults.
        /// </summary>
        public clsExplorer(string sDataDir)
        {
            try
            {
                m_sDataDir = sDataDir;
                m_oErrorHdlr = new frmErrorHandler(sDataDir);
                m_oCommFns = new clsCommonFunctions();

                m_sXml = m_oCommFns.EXPLORERXML;
                m_sXmlPath = m_sDataDir + "\\" + m_sXml;
                
            }
            catch (Exception er)
            {
                if (m_oErrorHdlr != null)
                    m_oErrorHdlr.ShowException("901: Initializing file explorer object failed." + Properties.Resources.strLowMemoryError, er);
            }
        }

        /// <summary>
        /// quotes a value as an xpath string literal
        /// </summary>
        private static string XPathLiteral(string sValue)
        {
            // Null is treated as the empty literal, so a lookup then matches only an empty
            // attribute.
            if (sValue == null)
                return "''";
            // Without an apostrophe, the value can be wrapped in single quotes directly.
            if (sValue.IndexOf('\'') < 0)
                return "'" + sValue + "'";
            // XPath 1.0 literals have no escape sequence, so apostrophes are spliced in with
            // concat: O'Brien becomes concat('O', "'", 'Brien').
            return "concat('" + sValue.Replace("'", "', \"'\", '") + "')";
        }

        /// <summary>
        /// Writes a new catalogue with the root and this one record, replacing any file at the
        /// path; it returns false after reporting 902 on failure.
        /// </summary>
        private bool CreateNewXml(stExplorer oExplorer)
        {
            XmlTextWriter objWriter = null;
            try
            {
                // A null encoding makes XmlTextWriter write UTF-8.
                objWriter = new XmlTextWriter(m_sXmlPath, null);
                objWriter.Formatting = System.Xml.Formatting.Indented;
                objWriter.Indentation = 6;
                objWriter.Namespaces = false;
                objWriter.WriteStartDocument();
                objWriter.WriteStartElement("files");
                clsUsers objUserDets = new clsUsers(m_sDataDir);
                stUser objUser = objUserDets.GetUserInfo();
                // The root carries an ID hash built from the current user: the trimmed user name
                // plus the decrypted password, encrypted again. It stays empty when GetUserInfo
                // returns no ID, and CheckIDHashMatch later compares against it.
                string sKey = "";
                if (objUser.ID != null)
                {
                    sKey = objUser.User.Trim() + m_oCommFns.Decrypt(objUser.Password);
                    sKey = m_oCommFns.Encrypt(sKey);
                }
                objWriter.WriteAttributeString(m_oCommFns.IDHASH, sKey);
                objWriter.WriteStartElement(m_sNodeFile);
                objWriter.WriteAttributeString(m_sAttribDirName, oExplorer.m_sDirName);
                objWriter.WriteAttributeString(m_sAttribFileName, oExplorer.m_sFileName);
                objWriter.WriteAttributeString(m_sAttribTags, oExplorer.m_sTags);
                objWriter.WriteAttributeString(m_sAttribEncrypted, oExplorer.m_sEncrypted);
                objWriter.WriteAttributeString(m_sAttribBookmarked, oExplorer.m_sBookMarked);
                objWriter.WriteAttributeString(m_sAttribWinLogin, oExplorer.WindowsUser);
                // Created and updated start equal, as the short date and short time joined by a
                // space in the current culture.
                objWriter.WriteAttributeString(m_sAttribCreatedOn, DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
                objWriter.WriteAttributeString(m_sAttribUpdatedOn, DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
                // The description becomes the element text, which PopulateFileObject reads back
                // through the navigator Value.
                objWriter.WriteString(oExplorer.m_sDescr);
                objWriter.WriteEndElement();
                objWriter.WriteEndElement();
                objWriter.WriteEndDocument();
                objWriter.Flush();
                objWriter.Close();
                return true;
            }
            catch (Exception er)
            {
                // Closes the writer before reporting, so the file handle is released.
                if (objWriter != null)
                    objWriter.Close();
                m_oErrorHdlr.ShowException("902: Saving file details failed.", er);
            }
            return false;
        }

        /// <summary>
        /// Appends a record to the root of an existing catalogue without checking for duplicates;
        /// SaveFileInfo does the lookup before calling it.
        /// </summary>
        private bool AddFileInfo(stExplorer oExplorer)
        {
            try
            {
                m_xmldocs.Load(m_sXmlPath);

                XmlElement nFile = m_xmldocs.CreateElement(m_sNodeFile);
                m_xmldocs.DocumentElement.AppendChild(nFile);

                nFile.SetAttribute(m_sAttribDirName, oExplorer.m_sDirName);
                nFile.SetAttribute(m_sAttribFileName, oExplorer.m_sFileName);
                nFile.SetAttribute(m_sAttribTags, oExplorer.m_sTags);
                nFile.SetAttribute(m_sAttribEncrypted, oExplorer.m_sEncrypted);
                nFile.SetAttribute(m_sAttribBookmarked, oExplorer.m_sBookMarked);
                nFile.SetAttribute(m_sAttribWinLogin, oExplorer.WindowsUser);
                // Both stamps get the current time; UpdateFileInfo later changes only updated.
                nFile.SetAttribute(m_sAttribCreatedOn, DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
                nFile.SetAttribute(m_sAttribUpdatedOn, DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
                nFile.InnerText = oExplorer.m_sDescr;

                m_xmldocs.Save(m_sXmlPath);
                return true;
            }
            catch (Exception er)
            {
                m_oErrorHdlr.ShowException("903: Saving file details failed.", er);
            }
            return false;
        }

        /// <summary>
        /// Replaces the root's ID hash in place. It returns false without creating anything when
        /// there is no catalogue, and false with 1327 when the root lacks the attribute.
        /// </summary>
        public bool UpdateIDHash(string sHash)
        {
            try
            {
                if (!m_oCommFns.DoesFileExist(m_sXmlPath))
                    return false;

                m_xmldocs.Load(m_sXmlPath);
                // Relative to the document node, files selects the root element, so index 0 is the
                // root.
                XmlNodeList ndlist = m_xmldocs.SelectNodes("files");
                ndlist[0].Attributes[m_oCommFns.IDHASH].Value = sHash;
                m_xmldocs.Save(m_sXmlPath);

                return true;
            }
            catch (Exception er)
            {
                m_oErrorHdlr.ShowException("1327: Updating user information failed.", er);
                return false;
            }
        }

        /// <summary>
        /// Tri-state result: 1 when the hash equals the root attribute or when no catalogue exists
        /// yet, 0 on a mismatch, and -1 if loading or reading the attribute throws.
        /// </summary>
        public int CheckIDHashMatch(string sHash)
        {
            try
            {
                if (!m_oCommFns.DoesFileExist(m_sXmlPath))
                    return 1;

                m_xmldocs.Load(m_sXmlPath);
                XmlNodeList ndlist = m_xmldocs.SelectNodes("files");

                if (ndlist[0].Attributes[m_oCommFns.IDHASH].Value == sHash)
                    return 1;
                return 0;
            }
            catch (Exception er)
            {
                m_oErrorHdlr.ShowException("1328: Validating login details failed.", er);
                return -1;
            }
        }

        /// <summary>
        /// Rewrites the record matching both file name and directory; a missing record leaves node
        /// null, and the resulting exception is reported as 904 with false returned.
        /// </summary>
        private bool UpdateFileInfo(stExplorer oExplorer)
        {
            try
            {
                m_xmldocs.Load(m_sXmlPath);
                string xpath = "/files/file[@filename=" + XPathLiteral(oExplorer.m_sFileName) + " and @dir = " + XPathLiteral(oExplorer.m_sDirName) + "]";
                XmlNode node = m_xmldocs.SelectSingleNode(xpath);
                // Null tags leave the stored tags untouched, while an empty string clears them;
                // the other fields are always overwritten and the created stamp is kept.
                if (oExplorer.m_sTags != null)
                {
                    node.Attributes[m_sAttribTags].Value = oExplorer.m_sTags;
                }
                node.Attributes[m_sAttribUpdatedOn].Value = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
                node.Attributes[m_sAttribEncrypted].Value = oExplorer.m_sEncrypted;
                node.Attributes[m_sAttribBookmarked].Value = oExplorer.m_sBookMarked;
                node.Attributes[m_sAttribWinLogin].Value = oExplorer.WindowsUser;
                node.InnerText = oExplorer.m_sDescr;
                m_xmldocs.Save(m_sXmlPath);
                return true;
            }
            catch (Exception er)
            {
                m_oErrorHdlr.ShowException("904: Saving file details failed.", er);
            }
            return false;
        }

        /// <summary>
        /// Returns the chosen helper's result; the helpers report their own errors, so 905 only
        /// covers exceptions they do not catch.
        /// </summary>
        public bool SaveFileInfo(stExplorer oExplorer)
        {
            try
            {
                bool bSaved = false;
                if (m_oCommFns.DoesFileExist(m_sXmlPath))
                {
                    // Rebuilds a path from directory and name, which GetFileInfoByPath splits
                    // again with Path.GetDirectoryName and Path.GetFileName. A record that is not
                    // found comes back as a default stExplorer with a null file name, which
                    // selects the append branch.
                    if (GetFileInfoByPath(oExplorer.m_sDirName + "\\\\" + oExplorer.m_sFileName).m_sFileName == null)
                        bSaved = AddFileInfo(oExplorer);
                    else
                        bSaved = UpdateFileInfo(oExplorer);
                }
                else
                {
                    bSaved = CreateNewXml(oExplorer);
                }
                return bSaved;
            }
            catch (Exception er)
            {
                m_oErrorHdlr.ShowException("905: Saving file details failed.", er);
            }
            return false;
        }

        /// <summary>
        /// gets file details using path
        /// </summary>
        public stExplorer GetFileInfoByPath(string sFilePath)
        {
            try
            {
                // A default stExplorer is the not-found result; SaveFileInfo treats its null file
                // name as absent.
                stExplorer objExplorer = new stExplorer();
                if (!m_oCommFns.DoesFileExist(m_sXmlPath))
                    return objExplorer;

                m_xmldocs.Load(m_sXmlPath);
                XPathNavigator nav = m_xmldocs.CreateNavigator();
                // Example: C:\Docs\a.txt splits into dir C:\Docs and filename a.txt, and both are
                // matched exactly against the attributes.
                string sDirName = Path.GetDirectoryName(sFilePath);
                string sFileName = Path.GetFileName(sFilePath);
                string sXPath = "/files/file[@filename=" + XPathLiteral(sFileName) + " and @dir = " + XPathLiteral(sDirName) + " ]";
                XPathNodeIterator NodeIter = nav.Select(sXPath);

                // If several records match, each overwrites the previous one, so the last match in
                // document order is returned.
                while (NodeIter.MoveNext())
                {
                    objExplorer = PopulateFileObject(NodeIter);
                }
                return objExplorer;
            }
            catch (Exception er)
            {
                m_oErrorHdlr.ShowException("906: Retrieving file information failed.", er);
            }
            return new stExplorer();
        }

        /// <summary>
        /// fills parameters into file explorer object
        /// </summary>
        /// <returns></returns>
        private stExplorer PopulateFileObject(XPathNodeIterator nodeIter)
        {
            try
            {
                stExplorer explorer = new stExplorer();
                XmlNode objNode = null;

                // The Value of an element navigator is its concatenated text, which here is the
                // description.
                explorer.m_sDescr = nodeIter.Current.Value;

                //  populate attributes
                objNode = (XmlNode)nodeIter.Current.UnderlyingObject;
                // The cast holds because the navigator comes from an XmlDocument. Any missing
                // attribute gives a null reference, reported as 907 with an empty stExplorer, so
                // one malformed record shows up as a blank entry.
                explorer.m_sDirName = objNode.Attributes[m_sAttribDirName].Value; 
                explorer.m_sFileName =  objNode.Attributes[m_sAttribFileName].Value;
                explorer.m_sTags =  objNode.Attributes[m_sAttribTags].Value;
                explorer.m_sEncrypted  = objNode.Attributes[m_sAttribEncrypted].Value;
                explorer.m_sBookMarked =  objNode.Attributes[m_sAttribBookmarked].Value;
                explorer.WindowsUser = objNode.Attributes[m_sAttribWinLogin].Value;
                explorer.m_sCreatedOn =  objNode.Attributes[m_sAttribCreatedOn].Value;
                explorer.m_sUpdatedOn =  objNode.Attributes[m_sAttribUpdatedOn].Value;
                return explorer;
            }
            catch (Exception er)
            {
                m_oErrorHdlr.ShowException("907: Retrieving file information failed. Data may be corrupted.", er);                
            }
            return new stExplorer();
        }

        /// <summary>
        /// Runs a caller-supplied XPath over the catalogue and converts each matched node; the
        /// expression must select file elements for their attributes to be read. A missing
        /// catalogue gives an empty list, and an invalid expression gives 908 and an empty list.
        /// </summary>
        public ArrayList SearchByParameters(string strSearchCondition)
        {
            try
            {
                ArrayList alstExplorer = new ArrayList();
                if (!m_oCommFns.DoesFileExist(m_sXmlPath))
                    return alstExplorer;

                m_xmldocs.Load(m_sXmlPath);
                XPathNavigator nav = m_xmldocs.CreateNavigator();
                XPathNodeIterator NodeIter = nav.Select(strSearchCondition);
                while (NodeIter.MoveNext())
                {
                    alstExplorer.Add(PopulateFileObject(NodeIter));
                }
                return alstExplorer;
            }
            catch (Exception er)
            {
                m_oErrorHdlr.ShowException("908: Search by parameters failed.", er);
                return new ArrayList();
            }
        }

        /// <summary>
        /// Counts the child nodes of the first node the XPath selects; for example, /files gives
        /// the number of records. -1 means no catalogue, and 0 also comes back when nothing
        /// matches, because the null node throws into the catch.
        /// </summary>
        public int GetCount(string xpath)
        {
            try
            {
                int nRecords = 0;
                if (!m_oCommFns.DoesFileExist(m_sXmlPath))
                    return -1;

                m_xmldocs.Load(m_sXmlPath);
                XmlNode root = m_xmldocs.SelectSingleNode(xpath);

                nRecords = root.ChildNodes.Count;

                return nRecords;
            }
            catch (Exception er)
            {
                m_oErrorHdlr.ShowException("1338: Querying data file failed. ", er);
                return 0;
            }
        }

        /// <summary>
        /// Removes the record for a full path, split as in GetFileInfoByPath. There is no existence
        /// check, so a missing catalogue or record ends in 909 and false.
        /// </summary>
        public bool DeleteFileInfo(string sFileID)
        {
            try
            {
                m_xmldocs.Load(m_sXmlPath);
                string sDirName = Path.GetDirectoryName(sFileID);
                string sFileName = Path.GetFileName(sFileID);
                string xpath = "/files/file[@filename=" + XPathLiteral(sFileName) + " and @dir = " + XPathLiteral(sDirName) + "]";
                XmlNode navNode = m_xmldocs.SelectSingleNode(xpath);
                XmlNode parentNode = navNode.ParentNode;
                parentNode.RemoveChild(navNode);

                m_xmldocs.Save(m_sXmlPath);
                return true;
            }
            catch (Exception er)
            {
                m_oErrorHdlr.ShowException("909: Deleting fle information failed.", er);
                return false;
            }
        }
    }
}
//  End of class clsExplorer
