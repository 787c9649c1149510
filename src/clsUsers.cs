/*
 * Stores one user account as attributes of a User element under a Users root in Users.xml.
 * GetUserInfo reads the file into an stUser. SaveUser rewrites the whole file, and when a user is
 * already saved it keeps that user's ID and creation date. DeleteUser removes the file once the
 * given ID matches. Errors are shown through the error handler, which then returns an empty user
 * or false.
 */
using System;
using System.IO;
using System.Xml;

namespace AlviLio
{
    /// <summary>
    /// Keeps the one login account of the application in Users.xml in the data folder.
    /// </summary>
    internal class clsUsers
    {
        private frmErrorHandler m_oErrorHdlr;
        public string m_sXmlPath = "";

        public clsUsers(string sDataDir)
        {
            m_oErrorHdlr = new frmErrorHandler(sDataDir);
            m_sXmlPath = Path.Combine(sDataDir, "Users.xml");
        }

        /// <summary>Returns the saved user; its ID is null when no user is saved.</summary>
        public stUser GetUserInfo()
        {
            stUser oUser = new stUser();
            try
            {
                if (!File.Exists(m_sXmlPath))
                    return oUser;
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(m_sXmlPath);
                // Only the first User under a Users root is read; a file with any other root gives
                // the empty user.
                XmlElement xmlUser = (XmlElement)xmlDoc.SelectSingleNode("/Users/User");
                if (xmlUser == null)
                    return oUser;
                // GetAttribute returns an empty string for a missing attribute, so a User element
                // without an ID yields "" rather than null and counts as a saved user.
                oUser.ID = xmlUser.GetAttribute("ID");
                oUser.User = xmlUser.GetAttribute("Name");
                oUser.Password = xmlUser.GetAttribute("Password");
                oUser.CreatedOn = xmlUser.GetAttribute("CreatedOn");
                oUser.UpdatedOn = xmlUser.GetAttribute("UpdatedOn");
                oUser.UpdatedBy = xmlUser.GetAttribute("UpdatedBy");
                oUser.HintQuestion = xmlUser.GetAttribute("HintQuestion");
                oUser.HintAnswer = xmlUser.GetAttribute("HintAnswer");
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("2400: Retrieving user details failed.", ex);
            }
            return oUser;
        }

        /// <summary>Creates the user, or updates it when one is saved already.</summary>
        public bool SaveUser(stUser oUser)
        {
            try
            {
                // Read before the file is rebuilt, because the save replaces the whole file and
                // would otherwise lose the stored ID and creation date.
                stUser oSaved = GetUserInfo();
                XmlDocument xmlDoc = new XmlDocument();
                XmlElement xmlUser = xmlDoc.CreateElement("User");
                xmlDoc.AppendChild(xmlDoc.CreateElement("Users")).AppendChild(xmlUser);
                xmlUser.SetAttribute("ID", oSaved.ID != null ? oSaved.ID : Guid.NewGuid().ToString());
                xmlUser.SetAttribute("Name", oUser.User);
                xmlUser.SetAttribute("Password", oUser.Password);
                // On the first save the creation date is the passed UpdatedOn; later saves keep
                // the stored date and ignore oUser.CreatedOn.
                xmlUser.SetAttribute("CreatedOn", oSaved.ID != null ? oSaved.CreatedOn : oUser.UpdatedOn);
                xmlUser.SetAttribute("UpdatedOn", oUser.UpdatedOn);
                xmlUser.SetAttribute("UpdatedBy", oUser.UpdatedBy);
                xmlUser.SetAttribute("HintQuestion", oUser.HintQuestion);
                xmlUser.SetAttribute("HintAnswer", oUser.HintAnswer);
                xmlDoc.Save(m_sXmlPath);
                return true;
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("2401: Saving user details failed.", ex);
                return false;
            }
        }

        /// <summary>
        /// Removes the account by deleting the whole file, but only when sID equals the stored ID.
        /// </summary>
        public bool DeleteUser(string sID)
        {
            try
            {
                if (GetUserInfo().ID != sID)
                    return false;
                // When no user is saved, a null sID matches; File.Delete then finds no file, does
                // nothing, and the method returns true.
                File.Delete(m_sXmlPath);
                return true;
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("2402: Deleting user failed.", ex);
                return false;
            }
        }
    }
}
