/*
 * Event handlers for the main form's notes, note tags, picture descriptions, to-do grid,
 * password-expiry timer, tray menu and help. Notes come from m_oNote and category names from
 * m_oNotesCategories; picture descriptions come from m_oExplorer, and m_oCommFns decrypts
 * encrypted text. Every search builds an XPath query over /Notes/Note, or filters the full list in
 * memory, then resets m_nCurrentNotePos to 0 and passes the result to PopulateNotesList. Printing
 * builds a RichTextBoxPrintCtrl document and passes it to frmPrint. Most handlers catch every
 * exception and report it through m_oMsgHdlr with a numbered message, so failures do not reach the
 * message loop.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlClient;
using System.Diagnostics;
using Microsoft.Win32;
using System.IO.Compression;
using System.Drawing.Printing;
using System.Net.Mail;
using System.Security.AccessControl;
using System.Security.Principal;
using AlviLio.Properties;

namespace AlviLio
{
    public partial class frmCuteAssist : Form
    {

        #region Notes
        private void btnManageCategories_Click(object sender, EventArgs e)
        {

            try
            {
                // The category window is opened modelessly with Show, so this handler returns at
                // once. The note combo box is refreshed later through the callback, not after this
                // call.
                frmCategories frmNoteCategories = new frmCategories(m_sDataDir, (int)enCategoryType.NOTES);
                frmNoteCategories.RefreshNotesCategoriesCallback = new frmCategories.RefreshItemsDelegate(RefreshNotesCategoriesCallbackFn);
                frmNoteCategories.Show();

            }
            catch (Exception theException)
            {
                // Only errors raised while creating or showing the window land here; later errors
                // inside the category window are not caught by this handler.
                m_oMsgHdlr.ShowException("1218: Updating note category list failed. Reason:- ", theException);
            }

        }

        /// <summary>
        /// Keeps the user's current category choice across a refresh. The text is captured before
        /// the list is rebuilt, because clearing the items can reset it. Example: with "Work"
        /// selected, the list is reloaded, the drop-down is opened, and "Work" is selected again if
        /// it still exists. If it was deleted, the combo keeps whatever text the reload left.
        /// </summary>
        public void RefreshNotesCategoriesCallbackFn()
        {
            try
            {
                string sLastSelection = "";
                if (cmbNoteCategories.Text != "")
                {
                    sLastSelection = cmbNoteCategories.Text;
                }
                PopulateNotesCategoriesList();
                if (cmbNoteCategories.Items.Count > 0)
                {
                    // The drop-down only opens when at least one category exists, so an empty list
                    // never opens an empty drop-down.
                    cmbNoteCategories.DroppedDown = true;
                    if (cmbNoteCategories.Items.Contains(sLastSelection))
                    {
                        // Text is also set after SelectedIndex so the edit portion shows the same
                        // name as the selected item.
                        cmbNoteCategories.SelectedIndex = cmbNoteCategories.Items.IndexOf(sLastSelection);
                        cmbNoteCategories.Text = sLastSelection;
                    }
                }
            }
            catch (Exception theException)
            {
                m_oMsgHdlr.ShowException("1220: Refreshing note category list failed. Reason:- ", theException);
            }

        }

        private void PopulateNotesCategoriesList()
        {
            try
            {
                // The category list is fetched before the items are cleared. If the fetch throws,
                // the combo box keeps its previous entries instead of ending up empty.
                ArrayList arrlstCategories = m_oNotesCategories.GetCategoriesList();
                cmbNoteCategories.Items.Clear();
                stCategory stCat = new stCategory();
                for (int nCtr = 0; nCtr < arrlstCategories.Count; nCtr++)
                {
                    stCat = (stCategory)arrlstCategories[nCtr];
                    // Only names are added, so callers that need the category ID must look it up
                    // from the name.
                    cmbNoteCategories.Items.Add(stCat.m_sCategoryName);
                }
            }
            catch (Exception theException)
            {
                m_oMsgHdlr.ShowException("1222: Populating note category list failed. Reason:- ", theException);
            }
        }

        private void btnPrintNote_Click(object sender, EventArgs e)
        {
            try
            {
                stNote oNote = new stNote();
                ArrayList arrlstPrintWhat = new ArrayList();
                // The note is identified by the hidden ID text box rather than by the list view
                // selection. An empty ID means no note is loaded.
                if (txtNoteID.Text != "")
                {
                    oNote = m_oNote.GetNoteByID(txtNoteID.Text);
                }
                else
                {
                    m_oMsgHdlr.ShowMessage("Select a note to be printed!", (int)enMessageType.Warning);
                    return;
                }

                arrlstPrintWhat.Add(oNote);
                // A single note goes through the same list-based print path as "print all", so
                // both produce the same layout.
                PrintNotes(arrlstPrintWhat);
            }
            catch (Exception theException)
            {
                m_oMsgHdlr.ShowException("1225: Printing note failed. Reason:- ", theException);
            }
        }

        /// <summary>
        /// Builds one rich-text document for all given notes, in list order. Each note gets its
        /// title, an underline, its category, its RTF body, its tags, its dates and the user who
        /// updated it, followed by a "---" separator. The finished document is sent to frmPrint. If
        /// any encrypted note fails to decrypt, the method returns before frmPrint is created, so
        /// nothing at all is printed.
        /// </summary>
        private void PrintNotes(ArrayList arrlstPrintWhat)
        {
            try
            {
               string sResult = "";             

                this.Cursor = Cursors.WaitCursor;

                stNote theNote = new stNote();
                RichTextBoxPrintCtrl.RichTextBoxPrintCtrl rtfNoteContent = new RichTextBoxPrintCtrl.RichTextBoxPrintCtrl();
                RichTextBoxPrintCtrl.RichTextBoxPrintCtrl rtfNoteDescr = new RichTextBoxPrintCtrl.RichTextBoxPrintCtrl();
                string sCategory = "";
                for (int nI = 0; nI < arrlstPrintWhat.Count; nI++)
                {
                    theNote = (stNote)arrlstPrintWhat[nI];

                    sResult = theNote.m_sNoteName.Trim() + "\r\n";
                    // The loop runs length + 1 times and adds two dashes each time. For a title
                    // "Shopping" (8 characters) that gives 9 passes and 18 dashes, a bit wider
                    // than the title.
                    for (int nK = 0; nK <= theNote.m_sNoteName.Trim().Length; nK++)
                    {
                        sResult += "--";
                    }
                    sResult += "\r\n";
                    if (theNote.m_sNoteCategoryID.Trim() != "")
                    {
                        // A category ID that no longer resolves to a name produces an empty name,
                        // which is printed as "None", the same as a note with no category.
                        sCategory = m_oNotesCategories.GetCategoryInfo(theNote.m_sNoteCategoryID).m_sCategoryName;
                        if (sCategory.Trim() != "")
                        {
                            sResult += "Category:  " + sCategory;
                        }
                        else
                        {
                            sResult += "Category: None";
                        }
                    }
                    else
                    {
                        sResult += "Category: None";
                    }

                    sResult += "\r\n";

                    rtfNoteContent.AppendText(sResult);

                    //decrypt the note description if it is encrypted
                    if (theNote.m_sNoteEncrypted =="1")
                    {
                        theNote.m_sNoteDescr = m_oCommFns.Decrypt(theNote.m_sNoteDescr);                    
                        // An empty result from Decrypt is the only failure signal checked. Note
                        // functions are disabled and the cursor is reset before the message box,
                        // because the method returns right after it.
                        if (theNote.m_sNoteDescr == "")
                        {
                            EnableNoteFunctions(false);
                            this.Cursor = Cursors.Default;
                            MessageBox.Show("Decrypting data failed. Enter a valid master key under 'Settings' tab and try again.", "Print Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    
                    // rtfNoteDescr is never printed. It only parses the RTF so that its Font can
                    // be read for the selection below.
                    rtfNoteDescr.Rtf = theNote.m_sNoteDescr;
                    // The body is inserted as RTF at the caret of the combined document, which
                    // sits after the header just appended, so the formatting of the body is kept.
                    rtfNoteContent.SelectedRtf = theNote.m_sNoteDescr;
                    rtfNoteContent.SelectionFont = rtfNoteDescr.Font;
                    sResult = "\r\n";
                    if (theNote.m_sNoteTags.Trim() != "")
                    {
                        sResult += "Tags: " + theNote.m_sNoteTags;
                    }
                    else
                    {
                        sResult += "Tags: None.";
                    }
                    sResult += "\r\n";
                    sResult += "Created on:  " + theNote.m_sNoteCreatedOn + "           ";
                    sResult += "Last updated on:  " + theNote.m_sNoteUpdatedOn + "\r\n";
                    sResult += "Updated by:  " + theNote.WindowsUser + "\r\n";

                    sResult += "\r\n";
                    sResult += "---\r\n\r\n";
                    rtfNoteContent.AppendText(sResult);
                }
            
                // The cursor is restored before the print dialog opens, so the user does not see a
                // wait cursor while choosing printer settings.
                this.Cursor = Cursors.Default;
                frmPrint frmPrint = new frmPrint();
                frmPrint.PrintRichEditContents(rtfNoteContent, true);
            }
            catch (Exception theException)
            {
                // The cursor is reset here too, because the exception may have skipped the reset
                // above.
                this.Cursor = Cursors.Default;
                m_oMsgHdlr.ShowException("1227: Printing note failed. Reason:- ", theException);

            }
        }

       
        private void lstvwNotes_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Each selection change reloads the note details. When the selection is cleared,
                // GetCurrentNoteInfo is still called, with no item selected.
                GetCurrentNoteInfo();
            }
            catch (Exception theException)
            {
                m_oMsgHdlr.ShowException("1231: Could not retrieve selected note details. Reason:- ", theException);
            }

        }
      
        private void btnPrintAllNotes_Click(object sender, EventArgs e)
        {
            try
            {
                // With no notes listed, the method returns quietly and shows no message.
                if (lstvwNotes.Items.Count <= 0)
                {
                    return;
                }
                stNote oNote = new stNote();
                ArrayList arrlstPrintWhat = new ArrayList();                
                for (int nCtr = 0; nCtr < lstvwNotes.Items.Count; nCtr++)
                {
                    // Each list view item's Text holds a note ID. Notes that no longer resolve, so
                    // their m_sNoteID is null, are skipped rather than printed blank.
                    oNote = m_oNote.GetNoteByID(lstvwNotes.Items[nCtr].Text);
                    if (oNote.m_sNoteID != null)
                    {
                        arrlstPrintWhat.Add(oNote);
                    }
                    
                }
                // If every lookup failed, an empty list is passed on. PrintNotes then sends an
                // empty document to frmPrint.
                PrintNotes(arrlstPrintWhat);
            }
            catch (Exception theException)
            {
                m_oMsgHdlr.ShowException("1249: Printing note list failed. Details: ", theException);
            }

        }

       
      
        #endregion

        #region notetags

        private void fltpnlNoteTags_ControlAdded(object sender, ControlEventArgs e)
        {
            try
            {
                // Every control added to the tag panel gets the shared click handler. This is how
                // tag links created at run time become clickable without wiring each one by hand.
                e.Control.Click += new EventHandler(fltpnlNoteTagsControl_Click);
            }
            catch (Exception theException)
            {
                m_oMsgHdlr.ShowException("1264: Event proceesing error. Details: ", theException);
            }
        }

        private void fltpnlNoteTagsControl_Click(object sender, EventArgs e)
        {
            try
            {
                LinkLabel lnklblTag = new LinkLabel();
                // The type name must be exactly "LinkLabel". Other controls in the panel, and
                // classes derived from LinkLabel, are ignored.
                if (sender.GetType().Name == "LinkLabel")
                {
                    lnklblTag = (LinkLabel)sender;
                    SearchNotesByTag(lnklblTag.Text);
                }
            }
            catch (Exception theException)
            {
                m_oMsgHdlr.ShowException("1265: Search based on tags failed. Details: ", theException);
            }
        }

        //build an XPath string literal that is safe for any quote characters.
        private static string ToXPathLiteral(string sValue)
        {
            // Null is treated as the empty string, so the result is always a valid XPath literal.
            if (sValue == null)
            {
                sValue = "";
            }
            if (!sValue.Contains("'"))
            {
                // The common case is no apostrophe, so the value is wrapped in single quotes.
                // "home" becomes 'home'.
                return "'" + sValue + "'";
            }
            if (!sValue.Contains("\""))
            {
                // A value with an apostrophe but no double quote is wrapped in double quotes
                // instead. O'Neil becomes "O'Neil".
                return "\"" + sValue + "\"";
            }
            // A value with both quote kinds is split at each apostrophe and rejoined with concat.
            // For a'b"c the Replace gives a',"'",'b"c, so the result is concat('a',"'",'b"c').
            return "concat('" + sValue.Replace("'", "',\"'\",'") + "')";
        }

        /// <summary>
        /// Finds notes whose Tags attribute contains the tag text, ignoring case. It then resets
        /// the navigation position and shows the matches in the notes list. The cursor is restored
        /// after the try/catch, so it is reset whether or not the search throws.
        /// </summary>
        private void SearchNotesByTag(string sTag)
        {
            try
            {

                this.Cursor = Cursors.WaitCursor;
                ArrayList arrlstNotes = new ArrayList();
                string sSearchXPath = "";

                //remove the comma at the end.
                if (sTag.Contains(","))
                {
                    // Tag links can carry a trailing separator. Every comma is removed, not only
                    // the last one, so "work," searches for "work".
                    sTag = sTag.Replace(",", "").Trim();
                }

                // XPath 1.0 has no lower-case function, so translate maps only the ASCII letters A
                // to Z in the attribute, and the search text is lowered in C#. The test is a
                // substring match, so the tag "work" also matches a note tagged "homework".
                sSearchXPath = "/Notes/Note[contains(translate(@Tags,'ABCDEFGHIJKLMNOPQRSTUVWXYZ','abcdefghijklmnopqrstuvwxyz')," + ToXPathLiteral(sTag.Trim().ToLower()) + ")]";
                arrlstNotes = m_oNote.SearchByParameters(sSearchXPath);
                
                // The position is reset so that navigation starts from the first note of the new
                // result set rather than an index into the old one.
                m_nCurrentNotePos = 0;                
                PopulateNotesList(arrlstNotes);
            }
            catch (Exception theException)
            {
                m_oMsgHdlr.ShowException("1266: Search by tags failed. Details: ", theException);
            }
            this.Cursor = Cursors.Default;
        }

        private void btnEditNotesTags_Click(object sender, EventArgs e)
        {
            try
            {
                //save the note first.
                bool bResult = SaveNote();

                // The tag editor works on the saved note ID. A new or changed note must be saved
                // first, or the editor would work on a missing or outdated record.
                if (bResult == false)
                {
                    m_oMsgHdlr.ShowMessage("Saving note failed. Note must be saved successfully to add or edit tags.", (int)enMessageType.Warning);
                    return;
                }

                m_wndEditTags.m_sItemID = txtNoteID.Text;
                m_wndEditTags.m_nType = 2;
                // The tag editor is modal. The note is re-read only after it closes, so the tags
                // shown reflect what the editor stored.
                m_wndEditTags.ShowDialog();

                stNote oNote = m_oNote.GetNoteByID(txtNoteID.Text);
                // A null ID means the note could not be read back. In that case the tag display is
                // left unchanged.
                if (oNote.m_sNoteID != null)
                {
                    //update the text box
                    SetNotesTags(oNote.m_sNoteTags);
                }

            }
            catch (Exception theException)
            {
                m_oMsgHdlr.ShowException("1287: Displaying tags failed. Details: ", theException);
            }
        }

        #endregion

        #region pictures

        private void btnPrintPictureInfo_Click(object sender, EventArgs e)
        {
            try
            {
                ArrayList arrlstImages = new ArrayList();
                stExplorer oFileInfo;
                this.Cursor = Cursors.WaitCursor;

                // With the checkbox cleared, only the file named in the selected-file box is
                // printed. With it checked, every entry in m_arrlstImages is looked up again by
                // its directory and file name.
                if (chkPrintAllImagesInfo.Checked == false)
                {
                    oFileInfo = m_oExplorer.GetFileInfoByPath(txtImageDir.Text + "\\" + txtSelectedFile.Text);

                    // A null creation date means no description is stored for the file. In single
                    // mode this stops with an error message; in the loop such files are skipped
                    // without a message.
                    if (oFileInfo.m_sCreatedOn != null)
                    {
                        arrlstImages.Add(oFileInfo);
                    }
                    else
                    {
                        this.Cursor = Cursors.Default;
                        m_oMsgHdlr.ShowMessage("File description not found for " + txtSelectedFile.Text, (int)enMessageType.Error);
                        return;
                    }
                }
                else
                {
                    this.Cursor = Cursors.WaitCursor;
                    for (int nCtr = 0; nCtr < m_arrlstImages.Count; nCtr++)
                    {
                        oFileInfo = (stExplorer)m_arrlstImages[nCtr];
                        oFileInfo = m_oExplorer.GetFileInfoByPath(oFileInfo.m_sDirName + "\\" + oFileInfo.m_sFileName);
                        if (oFileInfo.m_sCreatedOn != null)
                        {
                            arrlstImages.Add(oFileInfo);
                        }
                    }
                    this.Cursor = Cursors.Default;
                }

                // If no file had a stored description, nothing is printed and no message is shown.
                if (arrlstImages.Count > 0)
                {
                    PrintImageInfo(arrlstImages);
                }
               
                this.Cursor = Cursors.Default;

            }
            catch (Exception theException)
            {
                m_oMsgHdlr.ShowException("1314: Printing images failed. Details: ", theException);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds one printable document with a block for each picture: its full path, the image
        /// itself, the description (decrypted when flagged), tags, dates and the updating user. The
        /// document is sent to frmPrint, and the cursor is restored after the try/catch on every
        /// path.
        /// </summary>
        private void PrintImageInfo(ArrayList arrlstImages)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                string sResult = "";


                stExplorer oFileInfo;

                RichTextBoxPrintCtrl.RichTextBoxPrintCtrl rtfImageInfo = new RichTextBoxPrintCtrl.RichTextBoxPrintCtrl();

                Image oImage = null;

                for (int nI = 0; nI < arrlstImages.Count; nI++)
                {
                    oFileInfo = (stExplorer)arrlstImages[nI];
                    sResult = oFileInfo.m_sDirName + "\\" + oFileInfo.m_sFileName;
                    sResult += "\r\n";
                    rtfImageInfo.AppendText(sResult);


                    // Image.FromFile keeps the file open until the image is disposed, which
                    // happens once it has been pasted.
                    oImage = Image.FromFile(Path.Combine(oFileInfo.m_sDirName, oFileInfo.m_sFileName));

                    // The image is placed into the rich text box through the system clipboard, so
                    // the clipboard holds the last printed image after the loop.
                    Clipboard.SetImage(oImage);
                    System.Windows.Forms.DataFormats.Format dataFormat = System.Windows.Forms.DataFormats.GetFormat(System.Windows.Forms.DataFormats.Bitmap);
                    if (rtfImageInfo.CanPaste(dataFormat))
                    {                        
                        rtfImageInfo.Paste();                        
                    }
                    oImage.Dispose();


                    sResult = "\r\n";
                    // Picture descriptions mark encryption with a Boolean string such as "True",
                    // while notes use "1". bool.Parse throws on any other value, and that
                    // exception ends the whole print through the catch below.
                    if (bool.Parse(oFileInfo.m_sEncrypted) == true)
                    {
                        // Unlike the note path, an empty decryption result is not checked here, so
                        // an undecryptable description prints as an empty line.
                        sResult += m_oCommFns.Decrypt(oFileInfo.m_sDescr);
                    }
                    else
                    {
                        sResult += oFileInfo.m_sDescr;
                    }

                    sResult += "\r\n";
                    if (oFileInfo.m_sTags.Trim() != "")
                    {
                        sResult += "Tags: " + oFileInfo.m_sTags;
                    }
                    else
                    {
                        sResult += "Tags: None.";
                    }
                    sResult += "\r\n";
                    sResult += "\r\n";

                    sResult += "Created on:  " + oFileInfo.m_sCreatedOn + "           ";
                    sResult += "Updated on:  " + oFileInfo.m_sUpdatedOn + "\r\n";
                    sResult += "Updated by:  " + oFileInfo.WindowsUser + "\r\n";

                    sResult += "---\r\n\r\n\r\n";
                    rtfImageInfo.AppendText(sResult);
                }

                frmPrint frmPrint = new frmPrint();
                frmPrint.PrintRichEditContents(rtfImageInfo, true);

            }
            catch (Exception theException)
            {
                m_oMsgHdlr.ShowException("1312: Printing images failed. Details: ", theException);
            }
            this.Cursor = Cursors.Default;

        }
       
        #endregion       

        private void button4_Click(object sender, EventArgs e)
        {
            
            // This button only starts task scheduling. All of that logic is in
            // StartSchedulingTasks.
            StartSchedulingTasks();
        }       

        #region filter notes
        private void btnAdvancedNoteSearch_Click(object sender, EventArgs e)
        {
             // The same filter dialog class is used for notes. It is modal and is disposed as soon
             // as it closes, so any filtering is done through the callback while it is still open.
             frmFilterImages frmFilter = new frmFilterImages(m_sDataDir);             
             frmFilter.FilterNotesItemCallback +=new frmFilterImages.FilterNotesItemDelegate(FilterNotesItemCallbackFn);             
             frmFilter.ShowDialog();
             frmFilter.Dispose();
        }

       

        /// <summary>
        /// Applies a filter chosen in the filter dialog. Options 1, 4, 5 and 6 build an XPath
        /// query. Options 2 and 3 parse dates and filter the full note list in memory. Any other
        /// option number leaves both the query and the result empty, so the notes list is cleared.
        /// </summary>
        public void FilterNotesItemCallbackFn(int nFilterOption, string sValue)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                
                string sSearchXPath = "";
                ArrayList arrlstNotes = new ArrayList();                
                if (nFilterOption == 1)             //by last modified date
                {
                    // This is a plain substring test on the stored UpdatedOn text, so it only
                    // matches when sValue is formatted the same way as the stored dates.
                    sSearchXPath = "/Notes/Note[contains(@UpdatedOn ," + ToXPathLiteral(sValue) + ")]";
                }
                else if (nFilterOption == 6)        //by last updated by
                {
                    sSearchXPath = "/Notes/Note[contains(translate(@WinLogin,'ABCDEFGHIJKLMNOPQRSTUVWXYZ','abcdefghijklmnopqrstuvwxyz')," + ToXPathLiteral(sValue.Trim().ToLower()) + ")]";
                }
                else
                {
                    if (nFilterOption == 2)         //last week
                    {
                        // Only the date part is kept, so a note updated at any time on the given
                        // day passes the >= test below.
                        DateTime dtMyDate = DateTime.Parse(sValue).Date;
                        ArrayList arrlstAllNotes = m_oNote.GetNotesList();
                        stNote theNote = new stNote();
                        for (int nCtr = 0; nCtr < arrlstAllNotes.Count; nCtr++)
                        {
                            theNote = (stNote)arrlstAllNotes[nCtr];
                            // DateTime.Parse uses the current culture. A stored date that cannot
                            // be parsed throws, and that aborts the whole filter.
                            DateTime dtDBDate = DateTime.Parse(theNote.m_sNoteUpdatedOn);
                           
                            if (dtDBDate.Date >= dtMyDate)
                            {
                                arrlstNotes.Add(theNote);
                            }                            
                        }
                    }
                    else if (nFilterOption == 3) //user selected date range
                    {
                        char[] cDateRange = { ',' };
                        // sValue must hold "from,to". With no comma, ssDates has a single element,
                        // so reading ssDates[1] throws and the catch shows the failure message.
                        string[] ssDates = sValue.Split(cDateRange);
                        DateTime dtMyDateFrom = DateTime.Parse(ssDates[0]).Date;
                        DateTime dtMyDateTo = DateTime.Parse(ssDates[1]).Date;
                        ArrayList arrlstAllNotes = m_oNote.GetNotesList();
                        stNote theNote = new stNote();
                        for (int nCtr = 0; nCtr < arrlstAllNotes.Count; nCtr++)
                        {
                            theNote = (stNote)arrlstAllNotes[nCtr];
                            DateTime dtDBDate = DateTime.Parse(theNote.m_sNoteUpdatedOn);
                            

                            // Both ends are inclusive at day level. The range 1 to 3 of a month
                            // matches notes updated at any time on the 1st, 2nd or 3rd.
                            if (dtDBDate.Date >= dtMyDateFrom && dtDBDate.Date <= dtMyDateTo)
                            {
                                arrlstNotes.Add(theNote);
                            }                            
                        }

                    }
                    else if (nFilterOption == 4)    //note category
                    {                        
                        // The category match is exact and case-sensitive, unlike the tag and user
                        // searches.
                        sSearchXPath = "/Notes/Note[@CategoryID = " + ToXPathLiteral(sValue) + "]";
                       
                    }
                    else if (nFilterOption == 5)    //encrypted notes
                    {                                                
                        sSearchXPath = "/Notes/Note[@Encrypted='1']";                        
                    }

                }
                // The date options leave the query empty and keep the list built in memory. Only
                // the XPath options replace the list with query results.
                if (sSearchXPath !="")
                {                    
                    arrlstNotes = m_oNote.SearchByParameters(sSearchXPath);
                }
                m_nCurrentNotePos = 0;                
                PopulateNotesList(arrlstNotes);                
            }
            catch (Exception theException)
            {
                m_oMsgHdlr.ShowException("1337: Filtering notes failed. Reason:- ", theException);
            }
            this.Cursor = Cursors.Default;
        }

        #endregion


        private void btnLastPicture_Click(object sender, EventArgs e)
        {
            try
            {
                if (CheckIfUserCanNavigate() == false)
                {
                    return;
                }
                // The track bar is 1-based while image indexes are 0-based, hence Value - 1 below.
                // If the image cannot be processed, the details pane is cleared so it does not
                // keep the previous image's data.
                trkImages.Value = trkImages.Maximum;
                if (ProcessSelectedImage(trkImages.Value - 1) == false)
                {
                    ClearFileInfo();
                }
            }
            catch (Exception theException)
            {
                m_oMsgHdlr.ShowException("1340: Navigating to the last image failed. Details: ", theException);
            }
        }

        private void btnFirstPic_Click(object sender, EventArgs e)
        {
            try
            {
                if (CheckIfUserCanNavigate() == false)
                {
                    return;
                }
                // Minimum maps to index Minimum - 1. With a minimum of 1 that is the first image
                // at index 0.
                trkImages.Value = trkImages.Minimum;
                if (ProcessSelectedImage(trkImages.Value - 1) == false)
                {
                    ClearFileInfo();
                }
            }
            catch (Exception theException)
            {
                m_oMsgHdlr.ShowException("1341: Navigating to the first image failed. Details: ", theException);
            }
        }
       
        private void btnNoteColor_Click(object sender, EventArgs e)
        {
            try
            {
                if (colorDialog1.ShowDialog() == DialogResult.OK)
                {
                    // The color is applied to the current selection only. With nothing selected it
                    // applies to the text typed next at the caret.
                    rtbNotes.SelectionColor = colorDialog1.Color;
                }
            }
            catch (Exception theException)
            {
                m_oMsgHdlr.ShowException("1342: Applying selected text color failed. Details: ", theException);
            }
        }

        private void btnNoteFont_Click(object sender, EventArgs e)
        {
            try
            {
                if (fontDialog1.ShowDialog() == DialogResult.OK)
                {
                    // Like the color button, this affects only the selection or the text typed
                    // next.
                    rtbNotes.SelectionFont = fontDialog1.Font;
                }
            }
            catch (Exception theException)
            {
                m_oMsgHdlr.ShowException("1343: Applying selected text color failed. Details: ", theException);
            }
        }

        private void btnSaveSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // Both checks must pass: a search phrase must be present, and the search must have
                // produced listed results.
                if (txtSearchNotes.Text.Trim().Equals(""))
                {
                    MessageBox.Show("Enter a search phrase, and then click 'Find'. If the search yields results, then click the Save button to save the search results for faster searching in the future.", "Search Text Not Found", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (lstvwNotes.Items.Count <= 0)
                {
                    MessageBox.Show("Enter a search phrase, and then click 'Find'. If the search yields results, then click the Save button to save the search results for faster searching in the future.", "No Search Results Found", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                this.Cursor = Cursors.WaitCursor;
                char[] cArray = { ' ' };
                // The phrase is split on spaces with empty entries dropped, so "tax  return"
                // yields the two words "tax" and "return".
                string[] ssSearchPhrases = txtSearchNotes.Text.Split(cArray, StringSplitOptions.RemoveEmptyEntries);
                stNote theNote = new stNote();
                string sAllSearchResults = "";

                // The IDs come from m_arrlstNotes, the current result set, not from the list view.
                // Each ID is followed by a comma, so IDs 3 and 7 give "3,7,".
                for (int nI = 0; nI < m_arrlstNotes.Count; nI++)
                {
                    theNote = (stNote)m_arrlstNotes[nI];
                    sAllSearchResults += theNote.m_sNoteID + ",";
                }

                foreach (string sSearchedWord in ssSearchPhrases)
                {
                    // Each word is saved with the same full result list. Searching "tax return"
                    // stores two entries, both mapping to the IDs of the combined search.
                    m_oNote.SaveSearch(sSearchedWord.Trim(), sAllSearchResults);
                }
                this.Cursor = Cursors.Default;
            }
            catch (Exception theException)
            {
                this.Cursor = Cursors.Default;
                m_oMsgHdlr.ShowException("1348: Saving search failed. Details: ", theException);
            }
        }

        private void btnBookmarkPicture_Click(object sender, EventArgs e)
        {
            // The button's Tag holds the bookmark state as the string "0" or "1", and the icon is
            // swapped to match. A Tag with any other value is left as it is.
            if (btnBookmarkPicture.Tag.ToString() == "0")
            {
                btnBookmarkPicture.Tag = "1";
                btnBookmarkPicture.Image = Resources.Bookmark;
            }
            else if (btnBookmarkPicture.Tag.ToString() == "1")
            {
                btnBookmarkPicture.Tag = "0";
                btnBookmarkPicture.Image = Resources.Bookmark_disabled;
            }
        }
       
        #region todolist event handlers

        // only allow numbers
        private void txtExpiresAfter_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys.D0 to Keys.D9 are the top-row digit keys. Every other key, including numeric
            // keypad digits, is suppressed unless it is one of the editing or caret keys let
            // through below.
            if (e.KeyValue < (int)Keys.D0 || e.KeyValue > (int)Keys.D9)
            {
                // Suppressing the key press stops the character from being entered, but KeyDown
                // itself has already run.
                e.SuppressKeyPress = true;
            }
            // This runs after the digit check, so these keys are re-allowed even though they fall
            // outside the digit keys.
            if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
            {
                e.SuppressKeyPress = false;
            }
        }      

        private void tsAboutAlviLio_Click(object sender, EventArgs e)
        {
            string sResult = "Copyright © 2010 AlviLio Data Organizer " + m_sVersion + "\r\n";
            sResult += "All rights reserved.\r\n";
            sResult += "For more information, contact support@dataorganizer.example";
            MessageBox.Show(sResult, "About AlviLio", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
       

        private void dgvwTodoList_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Styling stops at the first row that SetRowStyle reports as failed, so rows after it
            // keep their default look.
            for (int nI = 0; nI < dgvwTodoList.RowCount; nI++)
            {
                if (SetRowStyle(nI) == false)
                {
                    return;
                }
            }
        }

        private void ctxtmnuEdit_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // A single menu is shared by the task description box and the notes editor. The
                // action is picked by the clicked item's name and the target by the name of the
                // control that opened the menu. Any other source control is ignored.
                if (e.ClickedItem.Name == "tsCut")
                {
                    if (ctxtmnuEdit.SourceControl.Name == "txtTaskDescr")
                    {
                        txtTaskDescr.Cut();
                    }
                    else if (ctxtmnuEdit.SourceControl.Name == "rtbNotes")
                    {
                        rtbNotes.Cut();
                    }
                }
                else if (e.ClickedItem.Name == "tsCopy")
                {
                    if (ctxtmnuEdit.SourceControl.Name == "txtTaskDescr")
                    {
                        txtTaskDescr.Copy();
                    }
                    else if (ctxtmnuEdit.SourceControl.Name == "rtbNotes")
                    {
                        rtbNotes.Copy();
                    }
                }
                else if (e.ClickedItem.Name == "tsPaste")
                {
                    if (ctxtmnuEdit.SourceControl.Name == "txtTaskDescr")
                    {
                        txtTaskDescr.Paste();
                    }
                    else if (ctxtmnuEdit.SourceControl.Name == "rtbNotes")
                    {
                        rtbNotes.Paste();
                    }

                }
                // This starts a new if chain rather than continuing the else-if chain above;
                // because the item names differ, only one branch runs per click.
                if (e.ClickedItem.Name == "tsUndo")
                {
                    if (ctxtmnuEdit.SourceControl.Name == "txtTaskDescr")
                    {
                        txtTaskDescr.Undo();
                    }
                    else if (ctxtmnuEdit.SourceControl.Name == "rtbNotes")
                    {
                        rtbNotes.Undo();
                    }
                }
                if (e.ClickedItem.Name == "tsSelectAll")
                {
                    if (ctxtmnuEdit.SourceControl.Name == "txtTaskDescr")
                    {
                        txtTaskDescr.SelectAll();
                    }
                    else if (ctxtmnuEdit.SourceControl.Name == "rtbNotes")
                    {
                        rtbNotes.SelectAll();
                    }
                }                
            }
            catch (Exception theException)
            {
                m_oMsgHdlr.ShowException("1350: Context menu processing error. Details: ", theException);
            }
        }
        #endregion

        private void tmrPwdExpiryChecker_Tick(object sender, EventArgs e)
        {
            // The timer only triggers the check. Limiting it to one run per day happens inside
            // CheckForExpiredPasswords.
            CheckForExpiredPasswords();
        }

        private void CheckForExpiredPasswords()
        {
            try
            {
                stPwd oExpiredPwd = new stPwd();

                //check expiry only once per day.
                string sCurrentPwdCheckerDate = m_oPwd.GetCurrentPwdCheckerDate();
                // The stored date is compared as a short date string with today's, so both must
                // use the same culture format for the daily skip to work.
                if (DateTime.Now.ToShortDateString().Equals(sCurrentPwdCheckerDate))
                {
                    return;
                }
                string sResult = "Passwords of the following domains have expired: \r\n";                
                ArrayList arrlstExpired = GetExpiredPasswordsList();
                if (arrlstExpired.Count > 0)
                {
                    for (int nI = 0; nI < arrlstExpired.Count; nI++)
                    {
                        oExpiredPwd = (stPwd)arrlstExpired[nI];
                        sResult += oExpiredPwd.Name + "\r\n";
                    }
                    // The checker date is written only when some password has expired. If none
                    // has, the date stays unchanged and the next tick repeats the full check.
                    m_oPwd.UpdatePwdCheckerDate();
                    m_oMsgHdlr.ShowMessage(sResult, (int)enMessageType.Information);
                }
            }
            catch (Exception theException)
            {
                m_oMsgHdlr.ShowException("1351: Check for expired paswords encountered error. Details: ", theException);
            }
        }

        private void dgvwTodoList_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The flag is set whenever the user begins editing any cell. Other code can read it to
            // know that an edit is underway.
            m_bEditingInProgress = true;
        }
        
        #region systray functions

        private void tsRestore_Click(object sender, EventArgs e)
        {
            // The tray menu items reuse the existing handlers, so restoring and exiting behave
            // exactly as a double-click on the tray icon and the File menu's Exit.
            notifySysTray_DoubleClick(sender, e);
        }

        private void tsClose_Click(object sender, EventArgs e)
        {
            exitToolStripMenuItem_Click(sender, e);
        }

        private void tsShowPendingItems_Click(object sender, EventArgs e)
        {
            ShowPendingItems();
        }

        private void tsRefreshTodoList_Click(object sender, EventArgs e)
        {
            RefreshTodoList();
        }
       
        #endregion

        private void dgvwTodoList_DataError(object sender, DataGridViewDataErrorEventArgs anError)
        {
            // Handling this event replaces the grid's default error dialog with a message naming
            // the failed operation, taken from the error context.
            m_oMsgHdlr.ShowMessage(anError.Context.ToString() + " error. Data could not be committed.", (int)enMessageType.Information);
        }

        private void btnHideOverDueNote_Click(object sender, EventArgs e)
        {
            btnHideOverDueNote.Visible = false;
        }

        private void lstvwTasks_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            // disallow user from resizing column 0.
            if (e.ColumnIndex == 0)
            {
                // Cancelling the width change keeps column 0 at its designed width.
                e.Cancel = true;
            }
        }

        private void dgvwTodoList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            //mark a task as complete if user checks the todo task column.
            if (e.ColumnIndex == 3)
            {
                // Column 3 is the completion checkbox. A click restyles that row at once, without
                // waiting for value-change events.
                SetRowStyle(e.RowIndex);                
            }
        }

        private void rtbNotes_TextChanged(object sender, EventArgs e)
        {
            // The Modified flag is set on every text change, including changes made by code, so
            // any programmatic load also marks the control as changed.
            rtbNotes.Modified=true;
        }

        private void txtTaskDescr_TextChanged(object sender, EventArgs e)
        {
            txtTaskDescr.Modified = true;
        }

        private void txtWebsite_TextChanged(object sender, EventArgs e)
        {
            txtWebsite.Modified = true;
        }

        private void txtUser_TextChanged(object sender, EventArgs e)
        {
            txtWebsite.Modified = true;
        }

        private void txtExpiresAfter_TextChanged(object sender, EventArgs e)
        {
            txtWebsite.Modified = true;
        }

        private void txtFileDesc_TextChanged(object sender, EventArgs e)
        {
            txtFileDesc.Modified = true;
        }

        private void btnOkMasterKey_Click(object sender, EventArgs e)
        {
            // Whatever is typed is passed on unchecked. Validation, if any, is left to
            // SetMasterKey.
            SetMasterKey(txtMasterKey.Text);
        }

        private void txtConfirmPassword_TextChanged(object sender, EventArgs e)
        {
            txtWebsite.Modified = true;
        }

        private void dgvwTodoList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Value changes during data binding or loading while the form is hidden are ignored.
            // DataBindingComplete styles the rows in that case.
            if (this.Visible == false)
            {
                //Do not proceed if form is not visible.
                return;
            }
            if (e.ColumnIndex == 3)
            {
                // The row is restyled and the grid redrawn so the completed look shows
                // immediately.
                SetRowStyle(e.RowIndex);
                dgvwTodoList.Invalidate();
            }
        }

        private void dgvwTodoList_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            //Commit the todo checkbox change right away so that the row style is updated.
            if (dgvwTodoList.IsCurrentCellDirty && dgvwTodoList.CurrentCell.ColumnIndex == 3)
            {
                // A checkbox cell otherwise stays dirty until focus leaves it. Committing here
                // makes CellValueChanged fire on the click itself.
                dgvwTodoList.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }
               
              

        private void tsHowDoI_Click(object sender, EventArgs e)
        {
            try
            {
                LaunchHelp();
            }
            catch (Exception theException)
            {
                m_oMsgHdlr.ShowException("1361: Displaying Help failed. Details: ", theException);
            }
        }		
       
        public void LaunchHelp()
        {
            try
            {
                // The help file is kept under the common application data folder in an AlviLio
                // subfolder.
                string sHelpFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\AlviLio\Help.chm";
                string sHelpDir = Path.GetDirectoryName(sHelpFile);
                // The file is extracted from the embedded resource only when it is missing. An
                // existing copy is never overwritten, so a changed resource is not written out
                // again while the old file is present.
                if (!File.Exists(sHelpFile))
                {
                    if (!(Directory.Exists(sHelpDir)))
                    {
                        Directory.CreateDirectory(sHelpDir);
                    }
                    Byte[] arrHelpData = (Byte[])(Properties.Resources.ResourceManager.GetObject("alviliohelper"));

                    // CreateNew throws if the file appears between the existence check and this
                    // call, which the catch below reports.
                    using (BinaryWriter oWriter = new BinaryWriter(File.Open(sHelpFile, FileMode.CreateNew)))
                    {
                        oWriter.Write(arrHelpData);
                    }
                }
                // The .chm file is opened through its shell association rather than through a
                // specific viewer.
                System.Diagnostics.Process.Start(sHelpFile);
            }
            catch (Exception theException)
            {
                m_oMsgHdlr.ShowException("1361: Displaying Help failed. Details: ", theException);
            }
        }	
        #region Pictures

        private void btnDeleteImageInfo_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty creation label means no description is loaded for the current image, so
                // there is nothing to delete.
                if (lblFileInfoCreated.Text.Trim() == "")
                {
                    m_oMsgHdlr.ShowMessage("Image description not found!", (int)enMessageType.Warning);
                    return;
                }
                if (MessageBox.Show("Are you sure you want to delete this image description? Clicking Yes deletes the description only and not the image itself.", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.Cursor = Cursors.WaitCursor;

                    // Only the stored description for this path is removed; the image file is not
                    // touched.
                    if (m_oExplorer.DeleteFileInfo(txtImageDir.Text + @"\" + txtSelectedFile.Text) == false)
                    {
                        m_oMsgHdlr.ShowMessage("Could not delete image description", (int)enMessageType.Warning);
                    }

                    //refresh results
                    if (ProcessSelectedImage(trkImages.Value - 1) == false)
                    {
                        ClearFileInfo();
                    }

                }
                this.Cursor = Cursors.Default;
            }
            catch (Exception theException)
            {
                m_oMsgHdlr.ShowException("1362: Deleting file information failed. Reason:- ", theException);
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region passwords

        private void btnGo_Click(object sender, EventArgs e)
        {
            string sWebSiteName = txtWebsite.Text.Trim();
            try
            {
                // The text is handed to the shell, so a URL opens in the default browser and a
                // local path opens with its associated program.
                System.Diagnostics.Process.Start(sWebSiteName);
            }
            catch (System.ComponentModel.Win32Exception Ex)
            {
                // A Win32Exception is what the shell raises when it cannot open the target. It is
                // reported with the same message as any other failure.
                m_oMsgHdlr.ShowException("2100: Could not start " + sWebSiteName, Ex);
            }
            catch (Exception theException)
            {
                m_oMsgHdlr.ShowException("2100: Could not start " + sWebSiteName, theException);
            }
        }
        
        private void btnPwdCategories_Click(object sender, EventArgs e)
        {
            try
            {
                frmCategories oCategories = new frmCategories(m_sDataDir, (int)enCategoryType.PASSWORDS);
                // The password categories get a separate callback from the notes one.
                oCategories.RefreshPwdCategoriesCallback = new frmCategories.RefreshItemsDelegate(RefreshPwdCategoriesCallbackFn);
             
                // The password category window is also modeless, so this method returns right away
                // and the list is refreshed later through the callback.
                oCategories.Show();

            }
            catch (Exception theException)
            {
                m_oMsgHdlr.ShowException("1364: Updating category list failed. Reason:- ", theException);
            }
        }
        #endregion
    }
}
