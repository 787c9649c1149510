using System;
using System.IO;
using System.Windows.Forms;

namespace AlviLio
{
    /// <summary>
    /// Shown once the licence check has passed: settles the data folder, then opens the login
    /// window on it.
    /// </summary>
    public partial class frmStartup : Form
    {
        frmErrorHandler m_oErrorHdlr;
        clsINI m_oINI;
        clsCommonFunctions m_oCommFns;

        public frmStartup()
        {
            InitializeComponent();
            m_oErrorHdlr = new frmErrorHandler();
            m_oINI = new clsINI(Application.StartupPath);
            m_oCommFns = new clsCommonFunctions();
        }

        private void frmStartup_Load(object sender, EventArgs e)
        {
            try
            {
                // The first time, the program's data goes to a folder of its own, which is
                // remembered for the later starts.
                string sDataDir = m_oINI.ReadValue(m_oCommFns.APPDEFS, m_oCommFns.DATADIR);
                if (sDataDir == "")
                {
                    sDataDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AlviLio.Data");
                    m_oINI.WriteValue(m_oCommFns.APPDEFS, m_oCommFns.DATADIR, sDataDir);
                }
                Directory.CreateDirectory(sDataDir);

                frmLogin oLogin = new frmLogin();
                oLogin.m_sDataDir = sDataDir;
                oLogin.ShowLoginWindow();
                this.Close();
            }
            catch (Exception err)
            {
                m_oErrorHdlr.ShowException("2700: Finding the data folder failed.", err);
            }
        }
    }
}
