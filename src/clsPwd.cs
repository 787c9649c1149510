/*
 * Stores password records in an XML file in the data directory. Each record is a Data element
 * under a Passwords root, with ID, domain, user, category, strength, expiry, Windows login and
 * timestamps as attributes and the password as its text. SavePassword routes writes: with no file
 * it stamps CreatedOn and builds the file through CreateNewPasswordXml; otherwise a non-empty
 * CreatedOn means append and an empty one means update by ID. The root also holds the ID hash
 * checked by CheckIDHashMatch and a LastChecked date kept by UpdatePwdCheckerDate. Every method
 * reloads the shared m_xmlDoc before working, and GetNewPassword builds passwords from a
 * cryptographic random source.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Xml.XPath;
using System.Xml;
using System.Text;
using System.Security.Cryptography;

namespace AlviLio
{
    class clsPwd
    {
        private frmErrorHandler m_oErrorHdlr = null;
        private clsCommonFunctions m_oCommFns = null;

        /// <summary>
        /// Element and attribute names shared by every writer and by PopulatePasswordObject; the
        /// root name Passwords is hard-coded separately in CreateNewPasswordXml and in the XPath
        /// strings.
        /// </summary>
        public string ndData = "Data";
        public string attribLastChecked = "LastChecked";
        public string attribName = "Domain";
        public string attribID = "ID";
        public string attribUser = "User";
        public string attribDescr = "Descr";
        public string attribCreatedOn = "CreatedOn";
        public string attribUpdatedOn = "UpdatedOn";
        public string attribStrength = "Strength";
        public string attribExpiry = "Expiry";
        public string attribWinLogin = "WinLogin";
        public string attribCategoryID = "CategoryID";

        /// <summary>
        /// Reused by every method and reloaded from disk at the start of each, so nothing read
        /// earlier survives between calls.
        /// </summary>
        private XmlDocument m_xmlDoc = new XmlDocument();

        public string m_sDataDir = "";
        public string m_sXmlName = "";
        public string m_sXmlPath = "";

        /// <summary>
        /// Fixes the data file path as the data directory plus clsCommonFunctions.PWDXML; if a
        /// helper fails to construct, the error is shown only when the handler already exists.
        /// </summary>
        public clsPwd(string sDataDir)
        {
            try
            {
                m_sDataDir = sDataDir;
                m_oCommFns = new clsCommonFunctions();
                m_oErrorHdlr = new frmErrorHandler(sDataDir);

                m_sXmlName = m_oCommFns.PWDXML;
                m_sXmlPath = m_sDataDir + "\\" + m_sXmlName;
            }
            catch (Exception er)
            {
                if (m_oErrorHdlr != null)
                    m_oErrorHdlr.ShowException("1031: Initialzing data failed." + Properties.Resources.strLowMemoryError, er);
            }
        } 
        /// <summary>
        /// Rejects an exactly empty password without writing; otherwise it returns whichever
        /// helper's result applies.
        /// </summary>
        public bool SavePassword(stPwd oPwd)
        {
            try
            {
                bool bSaved = false;
                if (oPwd.Password == "")
                    return bSaved;
                //  Check existance of file first
                if (m_oCommFns.DoesFileExist(m_sXmlPath))
                {
                    // CreatedOn acts as the new-record flag: callers set it for a new entry and
                    // leave it empty to update the entry with the same ID, so the update path
                    // never changes the stored creation stamp.
                    if (oPwd.CreatedOn != "")
                        bSaved = AddPassword(oPwd);
                    else
                        bSaved = UpdatePwd(oPwd);
                }
                else
                {
                    // The first record's creation stamp is set here, as short date and short time
                    // joined by a space, because the add branch is not reached for it.
                    oPwd.CreatedOn = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
                    bSaved = CreateNewPasswordXml(oPwd);
                }
                return bSaved;
            }
            catch (Exception er)
            {
                m_oErrorHdlr.ShowException("501: Saving password details failed.", er);
                return false;
            }
        }

        #region Save Operations

        /// <summary>
        /// Appends a Data element to the existing root without checking whether the ID is already
        /// present; UpdatedOn is stored exactly as the caller supplied it.
        /// </summary>
        private bool AddPassword(stPwd oPwd)
        {
            try
            {
                m_xmlDoc.Load(m_sXmlPath);

                XmlElement nData = m_xmlDoc.CreateElement(ndData);
                m_xmlDoc.DocumentElement.AppendChild(nData);

                nData.SetAttribute(attribID, oPwd.ID);
                nData.SetAttribute(attribName, oPwd.Name);
                nData.SetAttribute(attribDescr, oPwd.Descr);
                nData.SetAttribute(attribCategoryID, oPwd.CategoryID);
                nData.SetAttribute(attribUser, oPwd.User);
                nData.SetAttribute(attribStrength, oPwd.PasswordStrength);
                nData.SetAttribute(attribExpiry, oPwd.ExpiryDays);
                nData.SetAttribute(attribWinLogin, oPwd.WindowsUser);
                nData.SetAttribute(attribCreatedOn, oPwd.CreatedOn);
                nData.SetAttribute(attribUpdatedOn, oPwd.UpdatedOn);
                // The password is the element text; PopulatePasswordObject reads it back as the
                // navigator Value, and UpdatePwd replaces it through the first child node.
                nData.InnerText = oPwd.Password;

                m_xmlDoc.Save(m_sXmlPath);
                return true;
            }
            catch (Exception er)
            {
                m_oErrorHdlr.ShowException("502: Saving password details failed.", er);
                return false;
            }
        } 

        /// <summary>
        /// Finds the record by ID and overwrites every field except ID and CreatedOn. The ID goes
        /// between single quotes as given, so an ID containing an apostrophe makes an invalid
        /// expression, and an unknown ID leaves node null; both end in 503 and false.
        /// </summary>
        private bool UpdatePwd(stPwd oPwd)
        {
            try
            {
                m_xmlDoc.Load(m_sXmlPath);
                string xpath = "/Passwords/Data[@ID= '"+ oPwd.ID +"']";
                XmlNode node = m_xmlDoc.SelectSingleNode(xpath);
                node.Attributes[attribName].Value = oPwd.Name;
                node.Attributes[attribUser].Value = oPwd.User;
                node.Attributes[attribDescr].Value = oPwd.Descr;
                node.Attributes[attribCategoryID].Value = oPwd.CategoryID;
                node.Attributes[attribStrength].Value = oPwd.PasswordStrength;
                node.Attributes[attribUpdatedOn].Value = oPwd.UpdatedOn;
                node.Attributes[attribExpiry].Value = oPwd.ExpiryDays;
                node.Attributes[attribWinLogin].Value = oPwd.WindowsUser;
                // The first child is the text node holding the password; an element with no text
                // has no child, and this line then throws into 503.
                node.ChildNodes[0].InnerText = oPwd.Password;
                m_xmlDoc.Save(m_sXmlPath);
                return true;
            }
            catch (Exception er)
            {
                m_oErrorHdlr.ShowException("503: Saving password details failed.", er);
                return false;
            }
        } 

        /// <summary>
        /// Replaces the root's ID hash; it returns false with no change when the file is missing,
        /// and false with 1326 when the root has no such attribute.
        /// </summary>
        public bool UpdateIDHash(string sHash)
        {
            try
            {
                if (!m_oCommFns.DoesFileExist(m_sXmlPath))
                    return false;

                m_xmlDoc.Load(m_sXmlPath);
                // Selected relative to the document node, so index 0 is the Passwords root
                // element.
                XmlNodeList ndlist = m_xmlDoc.SelectNodes("Passwords");
                ndlist[0].Attributes[m_oCommFns.IDHASH].Value = sHash;
                m_xmlDoc.Save(m_sXmlPath);

                return true;
            }
            catch (Exception er)
            {
                m_oErrorHdlr.ShowException("1326: Updating user information failed.", er);
                return false;
            }
        }

        /// <summary>
        /// Stores only the short date, with no time, in the root's LastChecked attribute;
        /// CreateNewPasswordXml writes that attribute empty, so it exists in files created here.
        /// </summary>
        public bool UpdatePwdCheckerDate()
        {
            try
            {
                if (!m_oCommFns.DoesFileExist(m_sXmlPath))
                    return false;

                m_xmlDoc.Load(m_sXmlPath);
                XmlNodeList ndlist = m_xmlDoc.SelectNodes("Passwords");
                ndlist[0].Attributes[attribLastChecked].Value = DateTime.Now.ToShortDateString();
                m_xmlDoc.Save(m_sXmlPath);

                return true;
            }
            catch (Exception er)
            {
                m_oErrorHdlr.ShowException("1353: Updating file attributes failed.", er);
                return false;
            }
        }

        /// <summary>
        /// Returns the stored LastChecked text unparsed; an empty string can mean no file, never
        /// set, or an error reported as 1354.
        /// </summary>
        public string GetCurrentPwdCheckerDate()
        {
            try
            {
                if (!m_oCommFns.DoesFileExist(m_sXmlPath))
                    return "";

                m_xmlDoc.Load(m_sXmlPath);
                XmlNodeList ndlist = m_xmlDoc.SelectNodes("Passwords");
                return ndlist[0].Attributes[attribLastChecked].Value;
            }
            catch (Exception er)
            {
                m_oErrorHdlr.ShowException("1354: Retrieving file attributes failed.", er);
                return "";
            }
        }

        /// <summary>
        /// Same tri-state as the file catalogue: 1 for a match or when no file exists yet, 0 for a
        /// mismatch, and -1 when reading fails.
        /// </summary>
        public int CheckIDHashMatch(string sHash)
        {
            try
            {
                if (!m_oCommFns.DoesFileExist(m_sXmlPath))
                    return 1;

                m_xmlDoc.Load(m_sXmlPath);
                XmlNodeList ndlist = m_xmlDoc.SelectNodes("Passwords");

                if (ndlist[0].Attributes[m_oCommFns.IDHASH].Value == sHash)
                    return 1;
                return 0;
            }
            catch (Exception er)
            {
                m_oErrorHdlr.ShowException("1325: Validating login details failed.", er);
                return -1;
            }
        }

        /// <summary>
        /// Removes the first Data element with the given ID; a missing file, an unknown ID or an ID
        /// containing an apostrophe all throw into 504 and return false.
        /// </summary>
        public bool DeletePassword(string sPwdID)
        {
            try
            {
                m_xmlDoc.Load(m_sXmlPath);
                string xpath = "/Passwords/Data[@ID='"  + sPwdID + "']";
                XmlNode navNode = m_xmlDoc.SelectSingleNode(xpath);
                XmlNode parentNode = navNode.ParentNode;
                parentNode.RemoveChild(navNode);
                
                m_xmlDoc.Save(m_sXmlPath);
                return true;
            }
            catch (Exception er)
            {
                m_oErrorHdlr.ShowException("504: Updating data file failed.", er);
                return false;
            }
        }
        /// <summary>
        /// Writes a new file, replacing any at the path, containing the root with its ID hash, an
        /// empty LastChecked attribute and this first record.
        /// </summary>
        private bool CreateNewPasswordXml(stPwd oPwd)
        {
            XmlTextWriter objWriter = null;
            try
            {
                objWriter = new XmlTextWriter(m_sXmlPath, null);
                objWriter.Formatting = System.Xml.Formatting.Indented;
                objWriter.Indentation = 6;
                objWriter.Namespaces = false;
                objWriter.WriteStartDocument();
                objWriter.WriteStartElement("Passwords");
                clsUsers objUserDets = new clsUsers(m_sDataDir);
                stUser objUser = objUserDets.GetUserInfo();
                // The hash is the trimmed user name plus the decrypted stored password, encrypted
                // again, computed the same way as in clsExplorer; it stays empty when GetUserInfo
                // yields no ID.
                string sKey = "";
                if (objUser.ID != null)
                {
                    sKey = objUser.User.Trim() + m_oCommFns.Decrypt(objUser.Password);
                    sKey = m_oCommFns.Encrypt(sKey);
                }
                objWriter.WriteAttributeString(m_oCommFns.IDHASH, sKey);
                objWriter.WriteAttributeString(attribLastChecked, "");
                objWriter.WriteStartElement(ndData);
                objWriter.WriteAttributeString(attribID, oPwd.ID);
                objWriter.WriteAttributeString(attribName, oPwd.Name);
                objWriter.WriteAttributeString(attribDescr, oPwd.Descr);
                objWriter.WriteAttributeString(attribCategoryID, oPwd.CategoryID);
                objWriter.WriteAttributeString(attribUser, oPwd.User);
                objWriter.WriteAttributeString(attribStrength, oPwd.PasswordStrength);
                objWriter.WriteAttributeString(attribExpiry, oPwd.ExpiryDays);
                objWriter.WriteAttributeString(attribWinLogin, oPwd.WindowsUser);
                objWriter.WriteAttributeString(attribCreatedOn, oPwd.CreatedOn);
                objWriter.WriteAttributeString(attribUpdatedOn, oPwd.UpdatedOn);
                objWriter.WriteString(oPwd.Password);
                objWriter.WriteEndElement();
                // The root has no explicit end call; WriteEndDocument closes every element still
                // open.
                objWriter.WriteEndDocument();
                objWriter.Flush();
                objWriter.Close();
                return true;
            }
            catch (Exception er)
            {
                // Releases the file handle before reporting 505.
                if (objWriter != null)
                    objWriter.Close();
                m_oErrorHdlr.ShowException("505: Saving password details failed.", er);
            }
            return false;
        }

        #endregion

        #region Get

        /// <summary>
        /// Returns the first record whose ID matches, or a default stPwd when the file is missing,
        /// nothing matches, or the lookup throws (507).
        /// </summary>
        public stPwd GetPasswordByID(string sPwdID)
        {
            try
            {
                
                stPwd pwd = new stPwd();

                //  Return back to calling method if data file does not exists
                if (!m_oCommFns.DoesFileExist(m_sXmlPath))
                    return pwd;
                XPathNodeIterator NodeIter;
                string xpath = "";
                m_xmlDoc.Load(m_sXmlPath);

                XPathNavigator nav = m_xmlDoc.CreateNavigator();
                xpath = "/Passwords/Data[@ID='"  + sPwdID + "']";
                NodeIter = nav.Select(xpath);
                while (NodeIter.MoveNext())
                {
                    pwd = PopulatePasswordObject(NodeIter);
                    // Stops at the first match, so a later duplicate ID added by AddPassword is
                    // not returned here.
                    break;
                }
                nav = null;
                return pwd;
            } 
            catch (Exception er)
            {
                m_oErrorHdlr.ShowException("507: Failed to retrieve data.", er);
            }
            return new stPwd();
        }

        /// <summary>
        /// Evaluates a caller-supplied XPath, which must select Data elements, and returns one
        /// stPwd per match in document order; an empty list can mean no file, no match, or error
        /// 508.
        /// </summary>
        public ArrayList SearchByParameters(string strCriteria)
        {
            try
            {
                ArrayList alstPwd = new ArrayList();
                //  Return back to calling method if data file does not exist
                if (!m_oCommFns.DoesFileExist(m_sXmlPath))
                    return alstPwd;

                m_xmlDoc.Load(m_sXmlPath);

                XPathNavigator nav = m_xmlDoc.CreateNavigator();
                XPathNodeIterator NodeIter = nav.Select(strCriteria);
                stPwd pwd = new stPwd();
                while (NodeIter.MoveNext())
                {
                    pwd = PopulatePasswordObject(NodeIter);
                    alstPwd.Add(pwd);
                }
                nav = null;
                return alstPwd;
            }
            catch (Exception er)
            {
                m_oErrorHdlr.ShowException("508: Failed to retrieve password details. ", er);
                return new ArrayList();
            }
        }

        /// <summary>
        /// Reads one Data element at the iterator's current position; the cast to XmlNode holds
        /// because the navigator comes from an XmlDocument. A missing attribute throws and yields
        /// an empty stPwd after 1258, so a malformed record appears blank in search results.
        /// </summary>
        private stPwd PopulatePasswordObject(XPathNodeIterator nodeIter)
        {
            try
            {
                stPwd pwd = new stPwd();
                XmlNode objNode = null;

                pwd.Password = nodeIter.Current.Value;

                objNode = (XmlNode)nodeIter.Current.UnderlyingObject;
                pwd.CreatedOn = objNode.Attributes[attribCreatedOn].Value;
                pwd.ID = objNode.Attributes[attribID].Value;
                pwd.Name = objNode.Attributes[attribName].Value;
                pwd.Descr = objNode.Attributes[attribDescr].Value;
                pwd.CategoryID = objNode.Attributes[attribCategoryID].Value;
                pwd.PasswordStrength = objNode.Attributes[attribStrength].Value;
                pwd.ExpiryDays = objNode.Attributes[attribExpiry].Value;
                pwd.WindowsUser = objNode.Attributes[attribWinLogin].Value;
                pwd.UpdatedOn = objNode.Attributes[attribUpdatedOn].Value;
                pwd.User = objNode.Attributes[attribUser].Value;
                return pwd;
            }
            catch (Exception er)
            {
                m_oErrorHdlr.ShowException("1258: Populating password details failed.", er);
            }
            return new stPwd();
        }

        /// <summary>
        /// Returns a value from nMin to nMax - 1: four random bytes form a uint, which is reduced
        /// modulo the range width. For example, GetSecureRandom(8, 12) gives 8 plus a remainder of
        /// 0 to 3, so 8 to 11. nMax must exceed nMin, because equal bounds divide by zero; a
        /// generator is created and disposed on each call.
        /// </summary>
        private static int GetSecureRandom(int nMin, int nMax)
        {
            byte[] abBuffer = new byte[4];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(abBuffer);
            }
            uint nValue = BitConverter.ToUInt32(abBuffer, 0);
            return nMin + (int)(nValue % (uint)(nMax - nMin));
        }

        public string GetNewPassword()
        {
            try
            {
                int nKind = 0;
                int nRandom = 0;
                Char cRand = ' ';
                Char cPrev = ' ';

                StringBuilder sb = new StringBuilder();
                // nLength is 8 to 11, and the loop runs while k <= nLength, so the result has
                // nLength + 1 characters, 9 to 12.
                int nLength = GetSecureRandom(8, 12);
                for (int k = 0; k <= nLength; k++)
                {
                    cPrev = cRand;
                    // nKind from 0 to 99 picks the character class in test order. Multiples of 3
                    // (34 values) give lowercase, the other evens (33) give uppercase, the
                    // remaining multiples of 5 (5, 25, 35, 55, 65, 85, 95) give digits, and the
                    // other 26 give character 33, '!'.
                    nKind = GetSecureRandom(0, 100);
                    if (nKind % 3 == 0)
                    {
                        // The upper bound is exclusive, so codes run from 97 to 121, 'a' to 'y'.
                        nRandom = GetSecureRandom(97, 122);
                        cRand = Convert.ToChar(nRandom);
                    }
                    else if (nKind % 2 == 0)
                    {
                        // Codes 65 to 89, 'A' to 'Y'.
                        nRandom = GetSecureRandom(65, 90);
                        cRand = Convert.ToChar(nRandom);
                    }
                    else if(nKind % 5 == 0)
                    {
                        // Codes 48 to 56, '0' to '8'.
                        nRandom = GetSecureRandom(48, 57);
                        cRand = Convert.ToChar(nRandom);
                    }
                    else
                    {
                        cRand = Convert.ToChar(33);
                    }
                    // A character equal to the previous one is dropped and its position retried,
                    // so neighbours never repeat; for the same reason two '!' never follow each
                    // other. cPrev starts as a space, so the first character is always kept.
                    if (cPrev == cRand)
                        k--;
                    else
                        sb.Append(cRand);
                }
                return sb.ToString();
            }
            catch (Exception er)
            {
                m_oErrorHdlr.ShowException("510: Generating new password failed. ", er);
                return "";
            }
        }

        /// <summary>
        /// Returns the child count of the first node the XPath selects; for example, /Passwords
        /// gives the number of records. It returns -1 when the file is missing, and 0 when nothing
        /// matches, because the null node throws into 1259.
        /// </summary>
        public int GetCount(string xpath)
        {
            try
            {

                if (!m_oCommFns.DoesFileExist(m_sXmlPath))
                    return -1;

                m_xmlDoc.Load(m_sXmlPath);
                XmlNode root = m_xmlDoc.SelectSingleNode(xpath);

                return root.ChildNodes.Count;
            }
            catch (Exception er)
            {
                m_oErrorHdlr.ShowException("1259: Querying data file failed. ", er);
                return 0;
            }
        }

        #endregion
    }
}
