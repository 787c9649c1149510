using System;
using System.Collections.Generic;
using System.IO;

namespace AlviLio
{
    /// <summary>
    /// Reads and writes the application's configuration in AlviLio.ini, a text file of
    /// [section] lines followed by key=value lines.
    /// </summary>
    internal class clsINI
    {
        private frmErrorHandler m_oErrorHdlr;
        private string m_sIniPath = "";

        public clsINI(string sFolder)
        {
            m_oErrorHdlr = new frmErrorHandler(sFolder);
            m_sIniPath = Path.Combine(sFolder, "AlviLio.ini");
        }

        /// <summary>Returns the value of the key in the section, or "" when there is none.</summary>
        public string ReadValue(string sSection, string sKey)
        {
            try
            {
                if (!File.Exists(m_sIniPath))
                    return "";
                string sCurrent = "";
                foreach (string sLine in File.ReadAllLines(m_sIniPath))
                {
                    if (sLine.StartsWith("["))
                        sCurrent = sLine;
                    else if (sCurrent == "[" + sSection + "]" && sLine.StartsWith(sKey + "="))
                        return sLine.Substring(sKey.Length + 1);
                }
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("2550: Reading configuration failed.", ex);
            }
            return "";
        }

        /// <summary>Sets the value of the key in the section, adding the key and the section when missing.</summary>
        public void WriteValue(string sSection, string sKey, string sValue)
        {
            try
            {
                List<string> lstLines = new List<string>();
                if (File.Exists(m_sIniPath))
                    lstLines.AddRange(File.ReadAllLines(m_sIniPath));
                int nSection = lstLines.IndexOf("[" + sSection + "]");
                if (nSection < 0)
                {
                    lstLines.Add("[" + sSection + "]");
                    nSection = lstLines.Count - 1;
                }
                int nLine = nSection + 1;
                while (nLine < lstLines.Count && !lstLines[nLine].StartsWith("[") && !lstLines[nLine].StartsWith(sKey + "="))
                    nLine++;
                if (nLine < lstLines.Count && lstLines[nLine].StartsWith(sKey + "="))
                    lstLines[nLine] = sKey + "=" + sValue;
                else
                    lstLines.Insert(nSection + 1, sKey + "=" + sValue);
                File.WriteAllLines(m_sIniPath, lstLines.ToArray());
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("2551: Saving configuration failed.", ex);
            }
        }
    }
}
