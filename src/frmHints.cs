/*
 * Fills a fixed-size tool window with one feature's hint texts from the application resources and
 * shows it without blocking the caller. The constructor creates the error handler for the given
 * data folder before it builds the controls. Failures in either step are then written to that
 * folder's log and shown as numbered error messages.
 */
using System;
using System.Windows.Forms;

namespace AlviLio
{
    /// <summary>
    /// A small window showing the hints of one feature.
    /// </summary>
    public partial class frmHints : Form
    {
        private frmErrorHandler m_oErrorHdlr;

        public frmHints(string sDataDir)
        {
            // This is created first so that a failure in InitializeComponent can already be
            // logged.
            m_oErrorHdlr = new frmErrorHandler(sDataDir);
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("2557: Initializing hints window failed.", ex);
            }
        }

        /// <summary>Shows the hints of the feature: 1 tasks, 2 notes, 3 passwords, 4 to-do, 5 pictures.</summary>
        public void DisplayText(int nFeature)
        {
            try
            {
                string[] sHints = null;
                // Any number outside 1 to 5 leaves sHints null, which makes string.Join throw, so
                // the catch below reports error 2558.
                switch (nFeature)
                {
                    case 1:
                        sHints = new string[] { Properties.Resources.strTaskHint1, Properties.Resources.strTaskHint3 };
                        break;
                    case 2:
                        sHints = new string[] { Properties.Resources.strNoteHint1, Properties.Resources.strNoteHint2, Properties.Resources.strNoteHint3 };
                        break;
                    case 3:
                        sHints = new string[] { Properties.Resources.strPwdHint1, Properties.Resources.strPwdHint2, Properties.Resources.strPwdHint3 };
                        break;
                    case 4:
                        sHints = new string[] { Properties.Resources.strToDoHint1, Properties.Resources.strToDoHint2, Properties.Resources.strToDoHint3 };
                        break;
                    case 5:
                        sHints = new string[] { Properties.Resources.strPVHint1, Properties.Resources.strPVHint2, Properties.Resources.strPVHint3, Properties.Resources.strPVHint4 };
                        break;
                }
                // Two line breaks put a blank line between hints, so three hints show as three
                // paragraphs.
                lblHints.Text = string.Join(Environment.NewLine + Environment.NewLine, sHints);
                // Calling DisplayText again on an open window replaces its text.
                Show();
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("2558: Showing hints failed.", ex);
            }
        }
    }
}
