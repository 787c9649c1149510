using System;
using System.Windows.Forms;
using AlviLio;

namespace RichTextEditor
{
    /// <summary>
    /// Edits a note's rich text in a larger window. The note is read and saved through clsNotes,
    /// decrypted and encrypted again with the master key when it is an encrypted note.
    /// </summary>
    public partial class frmAdvEdit : Form
    {
        public delegate void NotifyUpdateItemDelegate(string sNoteID);
        public NotifyUpdateItemDelegate NotifyUpdateItemCallback;

        private string m_sNoteID;
        private clsNotes m_oNote;
        private clsCommonFunctions m_oCommFns;
        private frmErrorHandler m_oErrorHdlr;

        public frmAdvEdit(string sNoteID, string sDataDir, string sMasterKey)
        {
            InitializeComponent();
            m_sNoteID = sNoteID;
            m_oNote = new clsNotes(sDataDir);
            m_oErrorHdlr = new frmErrorHandler(sDataDir);
            m_oCommFns = new clsCommonFunctions();
            m_oCommFns.m_sPassPhrase = sMasterKey;
        }

        private void frmAdvEdit_Load(object sender, EventArgs e)
        {
            try
            {
                stNote oNote = m_oNote.GetNoteByID(m_sNoteID);
                this.Text = oNote.m_sNoteName;
                if (oNote.m_sNoteEncrypted == "1")
                    rtbNote.Rtf = m_oCommFns.Decrypt(oNote.m_sNoteDescr);
                else
                    rtbNote.Rtf = oNote.m_sNoteDescr;
            }
            catch (Exception err)
            {
                m_oErrorHdlr.ShowException("2701: Opening the note failed.", err);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                stNote oNote = m_oNote.GetNoteByID(m_sNoteID);
                // An empty creation date makes clsNotes update the note instead of adding it.
                oNote.m_sNoteCreatedOn = "";
                oNote.m_sNoteDescr = rtbNote.Rtf;
                if (oNote.m_sNoteEncrypted == "1")
                    oNote.m_sNoteDescr = m_oCommFns.Encrypt(rtbNote.Rtf);
                oNote.m_sNoteUpdatedOn = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
                if (m_oNote.SaveNote(oNote) && NotifyUpdateItemCallback != null)
                    NotifyUpdateItemCallback(m_sNoteID);
            }
            catch (Exception err)
            {
                m_oErrorHdlr.ShowException("2702: Saving the note failed.", err);
            }
        }
    }
}
