using System;
using System.IO;
using System.Windows.Forms;

namespace AlviLio
{
    /// <summary>
    /// The kind of a message shown through frmErrorHandler.ShowMessage.
    /// </summary>
    internal enum enMessageType
    {
        Information = 0,
        Warning = 1,
        Error = 2
    }

    /// <summary>
    /// Shows the application's messages and exceptions, and writes the exceptions to the log
    /// file in the data folder.
    /// </summary>
    internal class frmErrorHandler
    {
        public string m_sLogFilePath = "";

        public frmErrorHandler()
            : this(Application.StartupPath)
        {
        }

        public frmErrorHandler(string sDataDir)
        {
            m_sLogFilePath = Path.Combine(sDataDir, "AlviLio.log");
        }

        public void ShowMessage(string sMessage, int nType)
        {
            MessageBoxIcon oIcon = MessageBoxIcon.Information;
            if (nType == (int)enMessageType.Warning)
                oIcon = MessageBoxIcon.Warning;
            else if (nType == (int)enMessageType.Error)
                oIcon = MessageBoxIcon.Error;
            MessageBox.Show(sMessage, "AlviLio", MessageBoxButtons.OK, oIcon);
        }

        public void ShowException(string sMessage, Exception ex)
        {
            try
            {
                File.AppendAllText(m_sLogFilePath, DateTime.Now.ToString() + " " + sMessage + " " + ex.ToString() + Environment.NewLine);
            }
            catch (Exception)
            {
                // The message is still shown when the log cannot be written.
            }
            ShowMessage(sMessage + " " + ex.Message, (int)enMessageType.Error);
        }
    }
}
