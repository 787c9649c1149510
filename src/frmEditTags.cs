/*
 * Shows the tags of one item, a file when m_nType is 1 or a note when it is 2, and lets the user
 * add comma-separated keywords with autocomplete before saving them back. The caller sets
 * m_sItemID and m_nType after construction and before the form loads, because the Load handler
 * reads them to fill txtEntries from the item's record. Load also builds the autocomplete list
 * from the tag store. Pressing Enter in txtTag appends keywords and registers new ones at once.
 * Save calls UpdateXmls, which writes the edited list into the stored record and registers any
 * remaining unknown keywords, then closes.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace AlviLio
{
    /// <summary>
    /// This class displays the tags of an item and allows you to add new tags.
    /// </summary>
    public partial class frmEditTags : Form
    {
        #region Private Variables

        /// <summary>
        /// Helpers built in the constructor from the same data directory; every catch block reports
        /// through m_oErrorHdlr.
        /// </summary>
        frmErrorHandler m_oErrorHdlr = null;
        clsExplorer m_oExplorer = null;
        clsNotes m_oNote = null;
        clsTags m_oTags = null;
        clsCommonFunctions m_oCommFns = null;

        /// <summary>
        /// Struct copies of the record read at load time; UpdateXmls changes their tag field and
        /// passes them back to be saved.
        /// </summary>
        stExplorer m_oFileInfo;
        stNote m_oNoteInfo;

        /// <summary>
        /// Grows as AddTag adds keywords, so words added in this session are offered by
        /// autocomplete straight away.
        /// </summary>
        AutoCompleteStringCollection m_strCollKeywords = null;
        #endregion

        #region Public Variables

        public string m_sDataDir;
        /// <summary>
        /// A file path when m_nType is 1, or a note ID when m_nType is 2.
        /// </summary>
        public string m_sItemID;
        public int m_nType;

        #endregion

        #region Public Methods

        /// <summary>
        /// This constructor initializes base directory to each of the classes 
        /// called. 
        /// </summary>
        /// <param name="sDataDir">Base directory of the app is sent as a 
        /// parameter. Each of the following classes will locate the folders 
        /// within this folder.</param>
        public frmEditTags(string sDataDir)
        {
            try
            {
                InitializeComponent();

                m_sDataDir = sDataDir;
                m_oErrorHdlr = new frmErrorHandler(m_sDataDir);
                m_oExplorer = new clsExplorer(m_sDataDir);
                m_oTags = new clsTags(m_sDataDir);
                m_oCommFns = new clsCommonFunctions();
                m_oNote = new clsNotes(m_sDataDir);
                m_strCollKeywords = new AutoCompleteStringCollection();
            }
            catch (Exception ex)
            {
                // The error handler is created first so later failures can be reported; if the
                // failure happens before it exists, no message is shown.
                if( m_oErrorHdlr != null )
                {
                    m_oErrorHdlr.ShowException("1288: Initializing edit tag window failed.",ex);
                }
            }
        }

        /// <summary>
        /// This function reads the tags of the current item and all the 
        /// known tags used for auto completion.
        /// </summary>
        private void frmEditTags_Load(object sender, EventArgs e)
        {
            try
            {
                // Any other m_nType value leaves txtEntries empty, but the autocomplete list is
                // still loaded.
                if (m_nType == 1)
                {
                    ReadFileTags();
                }
                else if (m_nType == 2)
                {
                    ReadNotesTags();
                }
                // The store is scanned only while the collection is empty, so a form instance
                // fills it only once.
                if(m_strCollKeywords.Count == 0)
                {
                    ReadAllTags();
                }
                txtTag.AutoCompleteCustomSource = m_strCollKeywords;
                txtTag.Focus();
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("1291: Reading tags failed. Details: ", ex);
            }
        }

        /// <summary>
        /// This function is used to read the tags of the current note.
        /// </summary>
        private void ReadNotesTags()
        {
            try
            {
                // The returned note is kept in m_oNoteInfo so UpdateXmls can save it again with
                // new tags.
                m_oNoteInfo = m_oNote.GetNoteByID(m_sItemID);
                txtEntries.Clear();
                txtEntries.Text = m_oNoteInfo.m_sNoteTags;
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("1289: Reading notes tags failed. Details: ", ex);
            }
        }

        /// <summary>
        /// This function is used to read all keywords from the 
        /// Tags xml file. The keywords are stored in a string collection
        /// that serves as the source of our auto complete textbox control.
        /// </summary>
        private void ReadAllTags()
        {
            try
            {
                // Hidden again only if the scan finishes without an exception.
                lblPrepare.Visible = true;
                string sAlpha = "";
                ArrayList lst;
                string[] strArr = null;
                stTag oTag;
                // Runs 26 lookups, one per letter bucket "/" + USERDEFINEDDATA + "/" + letter.
                // Only the first result's comma-separated tag string is used. For example, "apple,
                // art,,ant" yields apple, art and ant, and blank pieces are dropped.
                for (int nLetter = 'a'; nLetter <= 'z'; nLetter++)
                {
                    sAlpha = Convert.ToChar(nLetter).ToString();
                    lst = m_oTags.SearchByParams("/" + m_oCommFns.USERDEFINEDDATA +
                                                             "/" + sAlpha);
                    if (lst.Count > 0)
                    {
                        oTag = (stTag)lst[0];
                        strArr = oTag.tag.Split(new char[] { ',' });
                        foreach (string value in strArr)
                        {
                            if (value.Trim() != "")
                            {
                                m_strCollKeywords.Add(value.Trim());
                            }
                        }
                    }
                }
                //get all the tags that contain special characters.
                lst = m_oTags.SearchByParams("/" + m_oCommFns.USERDEFINEDDATA +
                                                         "/" + m_oCommFns.SPLCHARS);
                // Keywords whose first character is not a letter are stored in the SPLCHARS
                // bucket, so they are read in one extra lookup.
                if (lst.Count > 0)
                {
                    oTag = (stTag)lst[0];
                    strArr = oTag.tag.Split(new char[] { ',' });
                    foreach (string value in strArr)
                    {
                        if (value.Trim() != "")
                        {
                            m_strCollKeywords.Add(value.Trim());
                        }
                    }
                }
                lblPrepare.Visible = false;
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("1286: Retrieving tags failed. Details: ", ex);
            }
        }

        /// <summary>
        /// This function is used to add new tags to Tag category xml file.
        /// This function is called when the user presses Enter in the
        /// tag textbox.
        /// </summary>
        private void AddTag()
        {
            try
            {
                // Writing the trimmed text back means input made only of spaces counts as empty,
                // and the box is left as it was.
                txtTag.Text = txtTag.Text.Trim();
                if (txtTag.Text != "")
                {
                    char[] arrParam = { ',' };
                    // "Red, blue ,," splits into "Red" and "blue". The blank pieces are skipped.
                    // Each word is appended to txtEntries in its typed case, with a comma before
                    // it only when the box already has text.
                    string[] sArr = txtTag.Text.Trim().Split(arrParam);
                    foreach (string sTagItem in sArr)
                    {
                        string sTagName = sTagItem.Trim();
                        if (sTagName == "")
                        {
                            continue;
                        }
                        if (txtEntries.Text.Trim() != "")
                        {
                            txtEntries.AppendText("," + sTagName);
                        }
                        else
                        {
                            txtEntries.AppendText(sTagName);
                        }
                        // Existence is checked on the lowercase form. A new tag's bucket is its
                        // first character lowercased, so "Blue" goes to "b", or SPLCHARS when that
                        // character is not a letter, as with "#x".
                        if (!m_oTags.CheckIfTagExists(sTagName.ToLower()))
                        {
                            stTag oTag = new stTag();
                            oTag.alpha = sTagName.Substring(0, 1).ToLower();
                            if( !m_oCommFns.IsLowerCase(oTag.alpha) && !m_oCommFns.IsUpperCase(oTag.alpha))
                            {
                                oTag.alpha = m_oCommFns.SPLCHARS;
                            }
                            oTag.tag = sTagName.ToLower();
                            // Prevents duplicate entries in the autocomplete list.
                            if (!m_strCollKeywords.Contains(oTag.tag))
                            {
                                m_strCollKeywords.Add(oTag.tag);
                            }
                            m_oTags.SaveTag(oTag);
                        }
                    }
                    // Cleared only after a non-empty entry has been processed.
                    txtTag.Clear();
                }
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("1274: Adding file tags failed. Details: ", ex);
            }
        }

        /// <summary>
        /// This function is used to update tags to Tag category xml file.
        /// </summary>
        private void UpdateXmls()
        {
            try
            {
                // The cursor is reset after the try/catch, so it returns to normal even when
                // saving throws.
                this.Cursor = Cursors.WaitCursor;
                bool bSaved = false;
                if (m_nType == 1)
                {
                    // A null file name means ReadFileTags found no record; nothing is saved and
                    // bSaved stays false.
                    if (m_oFileInfo.m_sFileName != null)
                    {
                        m_oFileInfo.m_sTags = txtEntries.Text.ToLower();
                        bSaved = m_oExplorer.SaveFileInfo(m_oFileInfo);
                    }
                }
                else if (m_nType == 2)
                {
                    if (m_oNoteInfo.m_sNoteID != null)
                    {
                        m_oNoteInfo.m_sNoteTags = txtEntries.Text.ToLower();
                        m_oNoteInfo.m_sNoteCreatedOn = "";
                        bSaved = m_oNote.SaveNote(m_oNoteInfo);
                    }
                }
                // Also shown when m_nType is neither 1 nor 2, since bSaved is then never set.
                if (!bSaved)
                {
                    m_oErrorHdlr.ShowMessage("Tags not updated in the respective data file.", (int)enMessageType.Warning);
                }
                //save each tag that is not known yet in the tags file.
                string sKeywords = txtEntries.Text.Trim().ToLower();
                string[] arrKeywords = sKeywords.Split(new char[] { ',' });
                string sKeywordTemp = "";
                stTag oTag;
                foreach (string sKeyword in arrKeywords)
                {
                    sKeywordTemp = sKeyword.Trim();
                    if (sKeywordTemp != "" && (!m_oTags.CheckIfTagExists(sKeywordTemp) ))
                    {
                        oTag = new stTag();
                        oTag.alpha = sKeywordTemp.Substring(0, 1).ToLower();
                        if (!m_oCommFns.IsLowerCase(oTag.alpha) && !m_oCommFns.IsUpperCase(oTag.alpha))
                        {
                            oTag.alpha = m_oCommFns.SPLCHARS;
                        }
                        oTag.tag = sKeywordTemp;
                        m_oTags.SaveTag(oTag);
                    }
                }
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("1283: Updating tags failed. Details: ", ex);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// This function is used to read the tags of the current file.
        /// </summary>
        private void ReadFileTags()
        {
            try
            {
                m_oFileInfo = m_oExplorer.GetFileInfoByPath(m_sItemID);
                // If the path is not found, txtEntries keeps whatever text it had.
                if (m_oFileInfo.m_sFileName != null)
                {
                    txtEntries.Clear();
                    txtEntries.Text = m_oFileInfo.m_sTags;
                }
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("1275: Reading file tags failed. Details: ", ex);
            }
        }

        #endregion

        #region Events Codes
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtTag_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                AddTag();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // UpdateXmls handles its own exceptions, so the form closes even when saving
                // failed.
                UpdateXmls();
                this.Close();
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("1275: Closing window failed. Details: ", ex);
            }
        }
        #endregion
    }
}
