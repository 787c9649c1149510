using System;
using System.IO;
using System.Xml;

namespace AlviLio
{
    /// <summary>
    /// Keeps the application settings in one AppSettings element of Settings.xml in the data
    /// folder, the file whose CMNDATA root also holds the tags of clsTags.
    /// </summary>
    internal class clsSettings
    {
        private frmErrorHandler m_oErrorHdlr;
        private clsCommonFunctions m_oCommFns;
        public string m_sXmlPath = "";

        public clsSettings(string sDataDir)
        {
            m_oErrorHdlr = new frmErrorHandler(sDataDir);
            m_oCommFns = new clsCommonFunctions();
            m_sXmlPath = Path.Combine(sDataDir, m_oCommFns.APPSETTINGSXML);
        }

        /// <summary>Returns the saved settings; UpdatedOn is null when none are saved.</summary>
        public stSettings GetDefaultSettings()
        {
            stSettings oSettings = new stSettings();
            try
            {
                if (!File.Exists(m_sXmlPath))
                    return oSettings;
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(m_sXmlPath);
                XmlElement xmlApp = (XmlElement)xmlDoc.DocumentElement.SelectSingleNode("AppSettings");
                if (xmlApp == null)
                    return oSettings;
                // A tab that was never stored stays null, which the callers read as the first tab.
                oSettings.TabID = xmlApp.HasAttribute("TabID") ? xmlApp.GetAttribute("TabID") : null;
                oSettings.LogOffAlways = xmlApp.GetAttribute("LogOffAlways");
                oSettings.UpdatedOn = xmlApp.GetAttribute("UpdatedOn");
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("2552: Retrieving application settings failed.", ex);
            }
            return oSettings;
        }

        /// <summary>Saves the settings with the current time as UpdatedOn, keeping the tags of the file.</summary>
        public bool SaveSettings(stSettings oSettings)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                if (File.Exists(m_sXmlPath))
                    xmlDoc.Load(m_sXmlPath);
                else
                    xmlDoc.AppendChild(xmlDoc.CreateElement(m_oCommFns.USERDEFINEDDATA));
                XmlElement xmlApp = (XmlElement)xmlDoc.DocumentElement.SelectSingleNode("AppSettings");
                if (xmlApp == null)
                    xmlApp = (XmlElement)xmlDoc.DocumentElement.AppendChild(xmlDoc.CreateElement("AppSettings"));
                xmlApp.SetAttribute("TabID", oSettings.TabID);
                xmlApp.SetAttribute("LogOffAlways", oSettings.LogOffAlways);
                xmlApp.SetAttribute("UpdatedOn", DateTime.Now.ToString());
                xmlDoc.Save(m_sXmlPath);
                return true;
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("2553: Saving application settings failed.", ex);
                return false;
            }
        }
    }
}
