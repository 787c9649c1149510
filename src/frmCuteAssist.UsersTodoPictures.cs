/*
 * Handles part of the main form: deleting the user and tracking login state, exiting, a to-do grid
 * stored in an XML file, and a picture viewer that keeps a description, bookmark flag and tags for
 * each image through m_oExplorer. Login state is held in m_nLogInStatus (1 while logged in), and
 * m_bFormClosing lets the closing prompt be skipped once ExitApp has run. The to-do grid is bound
 * to dsTodo; each cell edit stamps the row and rewrites the whole file, and a refresh clears the
 * table and reads it back. Browsing, tag search and filters all fill m_arrlstImages with
 * stExplorer entries, and SetBrowsingStatus maps them onto the 1-based trkImages track bar.
 * ProcessSelectedImage then loads the picture and its stored record into the controls.
 * txtFileDesc.Modified marks unsaved description edits that the navigation buttons offer to save.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections;
using System.Security.Principal;

namespace AlviLio
{
    public partial class frmCuteAssist : Form
    {
        private void btnDeleteUser_Click(object sender, EventArgs e)
        {
            try
            {
                //check for acceptable user ID
                if (txtLoginID.Text.Trim().Length <= 0)
                {
                    // An empty or all-blank login ID stops here before any confirmation is asked.
                    m_oMsgHdlr.ShowMessage("1204: User not found!", (int)enMessageType.Error);
                    return;
                }
                if (MessageBox.Show("Are you sure you want to permanently delete this user ID?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The password check comes after the Yes answer, so cancelling the dialog
                    // never prompts for it.
                    if (!AuthenticateUser("Enter password for verification:"))
                        return;
                    this.Cursor = Cursors.WaitCursor;
                    // On failure the wait cursor is reset here because the early return skips the
                    // reset at the end of the method.
                    if (!m_oUser.DeleteUser(txtLoginID.Text))
                    {
                        this.Cursor = Cursors.Default;
                        m_oMsgHdlr.ShowMessage("User could not be deleted.", (int)enMessageType.Error);
                        return;
                    }
                }
                else
                    return;
                //check if any user exists and refresh the GUI
                m_oCurrentUser = m_oUser.GetUserInfo();
                // The stored ID is blanked and m_nLogInStatus is set to 0 before
                // DisplayLoginStatus(false), so no logout time is written and the logout menu item
                // is hidden.
                m_oINI.WriteValue(m_oCommFns.APPDEFS, m_oCommFns.ID, "");
                m_nLogInStatus = 0;
                DisplayLoginStatus(false);
                SetNoUserMode();
                m_oMsgHdlr.ShowMessage("1203: User deleted sucessfully.", (int)enMessageType.Information);
            }
            catch (Exception ex)
            {
                // Any exception from the deletion or the GUI refresh lands here, and the cursor is
                // still reset below.
                m_oMsgHdlr.ShowException("1202: Deleting user failed.", ex);
            }
            this.Cursor = Cursors.Default;
        }


        private void btnCancelEdit_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Editing in progress. Any changes made will be lost. Are you sure you want to cancel?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Reloading the user details overwrites the edited fields, which is how the
                // changes are discarded.
                ShowUserDetails();
            }
        }

        private void DisplayLoginStatus(bool bLoggedIn)
        {
            try
            {
                // Status 1 means logged in; going offline writes the logout time only when the
                // status was 1, then moves it to POSTPONE.
                if (!bLoggedIn)
                {
                    tsLoginStatus.Image = Properties.Resources.status_offline;
                    tsLoginStatus.Text = "";
                    if (m_nLogInStatus == 1)
                    {
                        m_oINI.WriteValue(m_oCommFns.SESSIONINFO, m_oCommFns.LASTLOGOUT, DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
                        m_nLogInStatus = (int)enLoginStatus.POSTPONE;
                    }
                    // The menu item is hidden only if the status is 0 at this point, which is the
                    // case after a user deletion sets it to 0 first.
                    if (m_nLogInStatus == 0)
                        logoutToolStripMenuItem.Visible = false;
                }
                else
                {
                    // The login time is written as the short date and short time joined by a
                    // space, using the current culture's formats.
                    m_oINI.WriteValue(m_oCommFns.SESSIONINFO, m_oCommFns.LOGGEDINAT, System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString());
                    tsLoginStatus.Image = Properties.Resources.status_online;
                    // Shows the name of m_oCurrentUser, so that field must be set before the
                    // method is called with true.
                    tsLoginStatus.Text = m_oCurrentUser.User;
                    logoutToolStripMenuItem.Visible = true;
                    m_nLogInStatus = 1;
                }
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1205: Setting login status failed.", ex);
            }
        }

        private void logoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Are you sure you want to logout? ", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // LogOff records the logout and hides the form in the tray; the application
                    // keeps running.
                    LogOff();
                }
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1206: Logout failed.", ex);
            }
        }

        private void LogOff()
        {
            DisplayLoginStatus(false);
            MinimizeToTray(true);
        }


        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Do you really want to exit this application?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // ExitApp sets m_bFormClosing before Application.Exit, so the FormClosing handler
                // that follows returns without asking again.
                ExitApp();
            }
        }

        private void frmCuteAssist_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Set by ExitApp; this makes the close raised by Application.Exit pass straight
                // through with no second prompt and no Cancel change.
                if (m_bFormClosing)
                {
                    return;
                }
                if (MessageBox.Show("Do you really want to exit this application?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Cancel is cleared explicitly before ExitApp starts the application shutdown
                    // from inside this close event.
                    e.Cancel = false;
                    ExitApp();
                    return;
                }
                // A No answer keeps the form open.
                e.Cancel = true;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1207: Application could not exit gracefully.", ex);
            }
        }

        private bool ExitApp()
        {
            try
            {
                // The flag is set first, so the FormClosing raised by Application.Exit below sees
                // it.
                m_bFormClosing = true;
                // A logged-in session gets its logout time written before the application exits.
                if (m_nLogInStatus == 1)
                {
                    DisplayLoginStatus(false);
                }
                // Disposing the tray icon removes it from the notification area at once instead of
                // leaving it there after the process ends.
                notifySysTray.Dispose();
                Application.Exit();
                return true;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1208: Application could not exit gracefully.", ex);
                return false;
            }
        }

        private void bindingNavigatorAddNewItem_Click(object sender, EventArgs e)
        {
            try
            {
                // In trial mode the grid is limited: at 10 or more rows the list is reloaded from
                // the file, so only stored rows are shown.
                if (m_bTrial && (dgvwTodoList.Rows.Count >= 10))
                {
                    m_oMsgHdlr.ShowMessage(Properties.Resources.strTrialAccessRestricted, (int)enMessageType.Information);
                    RefreshTodoList();
                    return;
                }

                // The row just added is made the current row (Mono's AddNew leaves the old one
                // current) and committed to the table at once, so the next edit saves it. The grid
                // is then rebuilt from the list, because Mono's grid adds a second row when a new
                // row is committed. The row just added is then the last row. It is stamped with
                // the current date and time.
                bndSrcTodoList.MoveLast();
                bndSrcTodoList.EndEdit();
                bndSrcTodoList.ResetBindings(false);
                // The date column of the last row gets the current short date and time joined by a
                // space, the same format SaveTodoList uses.
                dgvwTodoList.Rows[dgvwTodoList.RowCount - 1].Cells["dateDataGridViewTextBoxColumn"].Value = System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString();
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1209: Adding new row in todo list failed.", ex);
            }
        }

        private void WriteTodoList()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The whole dataset is rewritten to m_sTodoXmlPath on each save; nothing is
                // appended.
                dsTodo.WriteXml(m_sTodoXmlPath);
                this.Cursor = Cursors.Default;
            }
            catch (ConstraintException ex)
            {
                m_oMsgHdlr.ShowException("1210: Data validation failed. Reason:- ", ex);
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1211: Updating todo list failed. Reason:- ", ex);
            }
            // Reached after both the success path and either catch, so the wait cursor never stays
            // on.
            this.Cursor = Cursors.Default;
        }

        private bool SetRowStyle(int iRowIndex)
        {
            try
            {
                // Both styles are built on each call from the grid's current font: one struck
                // through for done rows, one regular for pending rows.
                System.Windows.Forms.DataGridViewCellStyle oDoneStyle = new DataGridViewCellStyle();
                oDoneStyle.Font = new System.Drawing.Font(dgvwTodoList.Font, System.Drawing.FontStyle.Strikeout);
                DataGridViewCellStyle oPendingStyle = new DataGridViewCellStyle();
                oPendingStyle.Font = new Font(dgvwTodoList.Font, FontStyle.Regular);

                // Cell 3 holds the row's done flag. A negative index or a null flag returns false,
                // and RefreshTodoList stops styling at the first false.
                if (iRowIndex < 0 || dgvwTodoList.Rows[iRowIndex].Cells[3].Value == null)
                    return false;
                // The cast assumes the cell holds a bool; any other type throws, and the catch
                // reports it and returns false.
                if ((bool)dgvwTodoList.Rows[iRowIndex].Cells[3].Value == true)
                {
                    dgvwTodoList.Rows[iRowIndex].DefaultCellStyle = oDoneStyle;
                }
                else
                {
                    dgvwTodoList.Rows[iRowIndex].DefaultCellStyle = oPendingStyle;
                }
                return true;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1212: Setting row style failed. Reason:- ", ex);
                return false;
            }
        }
        private void RefreshTodoList()
        {
            try
            {
                // EndEdit commits a cell still in edit mode, which raises CellEndEdit and saves
                // through SaveTodoList.
                dgvwTodoList.EndEdit();
                // If m_bEditingInProgress is still set after EndEdit, nothing is reloaded and the
                // user is asked to finish the record.
                if (m_bEditingInProgress)
                {
                    m_oMsgHdlr.ShowMessage("Editing in progress. Click or press Enter to save the current record.", (int)enMessageType.Information);
                    return;
                }
                // The table is cleared first because ReadXml adds rows to existing data; without
                // the clear every refresh would duplicate the list.
                dtTodo.Clear();
                //remove filter
                bndSrcTodoList.RemoveFilter();
                // When the file is missing the table stays empty and the completed column keeps
                // its current visibility.
                if (m_oCommFns.DoesFileExist(m_sTodoXmlPath))
                {
                    this.Cursor = Cursors.WaitCursor;
                    dsTodo.ReadXml(m_sTodoXmlPath);
                    dgvwTodoList.Refresh();
                    //set row style
                    for (int i = 0; i < dgvwTodoList.RowCount; i++)
                    {
                        if (!SetRowStyle(i))
                            break;
                    }
                    dgvwTodoList.Columns["completedDataGridViewCheckBoxColumn"].Visible = true;
                }
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1213: Refreshing todo list failed. Reason:- ", ex);
            }
            this.Cursor = Cursors.Default;
        }

        private void dgvwTodoList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Each finished cell edit stamps the current row and rewrites the whole file, then
            // clears the editing flag.
            SaveTodoList();
            m_bEditingInProgress = false;
        }

        private void bindingNavigatorDeleteItem_Click(object sender, EventArgs e)
        {
            // Writes the dataset to the XML file so the row removal from the navigator is stored.
            WriteTodoList();
        }

        private void SaveTodoList()
        {
            try
            {
                // Cell 4 of the current row gets the modification time. A null CurrentRow throws
                // here, and the catch reports it before anything is written.
                dgvwTodoList.Rows[dgvwTodoList.CurrentRow.Index].Cells[4].Value = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
                WriteTodoList();
                // The row is restyled after the write, so toggling its done flag switches it
                // between struck-through and regular text.
                SetRowStyle(dgvwTodoList.CurrentRow.Index);
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1214: Saving todo list failed. Reason:- ", ex);
            }
        }

        private bool ShowImage(string sPath)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Path.GetExtension includes the dot, and the comparison ignores case; for example
                // ".JPG" passes, while a file with no extension gets an empty string and is
                // rejected.
                string sExt = Path.GetExtension(sPath);
                if (sExt.ToLower() == ".jpeg" || sExt.ToLower() == ".png" || sExt.ToLower() == ".gif" || sExt.ToLower() == ".jpg")
                {
                    // A load failure such as a missing file is caught below; the caller ignores
                    // this result and still shows the stored record.
                    picMyImage.Load(sPath);
                    this.Cursor = Cursors.Default;
                    return true;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                    // The file info fields are cleared so the previous image's description is not
                    // left showing next to a rejected file.
                    m_oMsgHdlr.ShowMessage("1233: File not supported! Path:" + sPath + " - Images of type jpeg,jpg,gif and png can only be loaded.", (int)enMessageType.Error);
                    ClearFileInfo();
                    return false;
                }
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1232: Loading image failed. Reason:-  ", ex);
            }
            this.Cursor = Cursors.Default;
            return false;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            SelectFileDir();
        }

        private void SelectFileDir()
        {
            try
            {
                // Multiselect lets several pictures be chosen at once; the dialog returns all of
                // them from one folder.
                OpenFileDialog dlgOpenDir = new OpenFileDialog();
                dlgOpenDir.Title = "Select one or more pictures:";
                dlgOpenDir.DefaultExt = "jpg";
                dlgOpenDir.Filter = "JPG|*.jpg|JPEG|*.jpeg|PNG|*.png|GIF|*.gif";
                dlgOpenDir.FileName = string.Empty;
                dlgOpenDir.Multiselect = true;
                if (dlgOpenDir.ShowDialog() == DialogResult.OK)
                {
                    // The folder shown is taken from the first selected file.
                    FileInfo fileInfo = new FileInfo(dlgOpenDir.FileNames[0]);
                    txtImageDir.Text = fileInfo.DirectoryName;
                    if (chkOpenPictureFolder.Checked)
                    {
                        // The default picture folder is saved only when chkOpenPictureFolder is
                        // checked; RefreshPictureViewer reads it back when txtImageDir is empty.
                        m_oINI.WriteValue(m_oCommFns.APPDEFS, m_oCommFns.DEFAULTPICTUREFOLDER, txtImageDir.Text);
                    }
                    // The selected files replace the browse list, and the first one is shown.
                    GetSelectedFilesInfo(dlgOpenDir.FileNames);
                }
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1234 - Selecting image directory failed. Details: ", ex);
            }
        }

        private bool PopulateFileInfo(string sPath)
        {
            try
            {
                stExplorer oStExplorer;
                // A record whose m_sFileName is null means nothing is stored for this path, and
                // the fields are cleared.
                oStExplorer = m_oExplorer.GetFileInfoByPath(sPath);
                if (oStExplorer.m_sFileName != null)
                {
                    txtSelectedFile.Text = oStExplorer.m_sFileName;
                    // Throws FormatException unless the stored flag reads "True" or "False",
                    // ignoring case. The catch below then reports it and the method returns false.
                    // SaveFileInfo writes this flag with bool.ToString().
                    chkEncryptImageDescr.Checked = Boolean.Parse(oStExplorer.m_sEncrypted);
                    if (chkEncryptImageDescr.Checked)
                    {
                        string sDecryptedData = m_oCommFns.Decrypt(oStExplorer.m_sDescr);
                        // An empty result is taken to mean decryption failed, usually because the
                        // master key is wrong. Because of this, an encrypted empty description
                        // cannot be told apart from a failure, and SaveFileInfo never saves an
                        // empty description.
                        if (sDecryptedData == "")
                        {
                            //failed to decrypt as the key could be wrong..so clear the descr section
                            ClearFileInfo();
                            this.Cursor = Cursors.Default;
                            System.Windows.Forms.MessageBox.Show("Decrypting data failed. Enter a valid master key under 'Settings' tab and try again.", "Invalid Master Key", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            // Modified is reset so the cleared description is not offered for
                            // saving when the user navigates.
                            txtFileDesc.Modified = false;
                            return false;
                        }
                        txtFileDesc.Text = sDecryptedData;
                    }
                    else
                        txtFileDesc.Text = oStExplorer.m_sDescr;
                    // Created and updated times, the Windows user and the folder come straight
                    // from the stored record.
                    lblFileInfoCreated.Text = oStExplorer.m_sCreatedOn;
                    lblFileInfoUpdated.Text = oStExplorer.m_sUpdatedOn;
                    lblFileUpdatedBy.Text = oStExplorer.WindowsUser;
                    txtImageDir.Text = oStExplorer.m_sDirName;

                    // The Tag is what SaveFileInfo stores, so it follows the record shown. Values
                    // other than "1" or "0" leave the bookmark button image unchanged.
                    btnBookmarkPicture.Tag = oStExplorer.m_sBookMarked;
                    if (oStExplorer.m_sBookMarked == "1")
                    {
                        btnBookmarkPicture.Image = Properties.Resources.Bookmark;
                    }
                    else if (oStExplorer.m_sBookMarked == "0")
                        btnBookmarkPicture.Image = Properties.Resources.Bookmark_disabled;
                    // Tags are read again by full path and shown as links in the tag panel.
                    GetFileTags(Path.Combine(oStExplorer.m_sDirName, oStExplorer.m_sFileName));
                    txtFileDesc.Focus();
                    txtFileDesc.SelectionLength = 0;
                }
                else
                {
                    ClearFileInfo();
                }
                // Reset on both the found and not-found paths, so showing a record never counts as
                // an unsaved edit.
                txtFileDesc.Modified = false;
                return true;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1235: Displaying file information failed. Reason:- ", ex);
            }
            return false;
        }

        private bool ClearFileInfo()
        {
            try
            {
                txtFileDesc.Clear();
                chkEncryptImageDescr.Checked = false;
                lblFileInfoCreated.Text = "";
                lblFileInfoUpdated.Text = "";
                lblFileUpdatedBy.Text = "";
                // Tag "0" means not bookmarked; SaveFileInfo stores this Tag, so a picture without
                // a record is saved unbookmarked unless toggled.
                btnBookmarkPicture.Tag = "0";
                btnBookmarkPicture.Image = Properties.Resources.Bookmark_disabled;
                // The tag links are removed as well, so no links from the previous picture stay
                // clickable.
                ClearTagLinks();
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1236: Clearing file information failed. Reason:- ", ex);
                return false;
            }
            return true;
        }

        private bool GetSelectedFilesInfo(string[] filenames)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The list is replaced, not added to; the files are not checked for existence or
                // type here.
                m_arrlstImages.Clear();
                for (int i = 0; i < filenames.GetLength(0); i++)
                {
                    FileInfo fileInfo = new FileInfo(filenames[i]);
                    stExplorer oStExp = new stExplorer();
                    oStExp.m_sDirName = fileInfo.DirectoryName;
                    oStExp.m_sFileName = fileInfo.Name;
                    m_arrlstImages.Add(oStExp);
                    // Only the folder and file name are filled; the stored description is read
                    // later by PopulateFileInfo when an entry is shown.
                    fileInfo = null;
                }
                SetBrowsingStatus();
                this.Cursor = Cursors.Default;
                return true;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1303 - Retrieving basic file information failed. Details: ", ex);
                this.Cursor = Cursors.Default;
                return false;
            }
        }

        private bool ProcessDirectoryForImages(string sDir)
        {
            try
            {
                // A missing folder leaves m_arrlstImages and the viewer as they were.
                if (!Directory.Exists(sDir))
                {
                    m_oMsgHdlr.ShowMessage(sDir + " does not exist!", (int)enMessageType.Error);
                    return false;
                }
                DirectoryInfo dirInfo = new DirectoryInfo(sDir);
                // GetFiles lists only the folder's own files, not those in subfolders.
                FileInfo[] fileInfo = dirInfo.GetFiles();
                m_arrlstImages.Clear();
                string sFilter = "JPG|*.jpg|JPEG|*.jpeg|PNG|*.png|GIF|*.gif";
                for (int iCntr = 0; iCntr < fileInfo.GetLength(0); iCntr++)
                {
                    // The extension must match one of the filter's patterns whole.
                    if ((sFilter + "|").ToLower().Contains("*" + fileInfo[iCntr].Extension.ToLower() + "|"))
                    {
                        stExplorer oStExp = new stExplorer();
                        oStExp.m_sDirName = fileInfo[iCntr].DirectoryName;
                        oStExp.m_sFileName = fileInfo[iCntr].Name;
                        m_arrlstImages.Add(oStExp);
                    }
                }
                // Called even when no image matched, so an empty result disables the viewer.
                SetBrowsingStatus();
                return true;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1238: Processing directory for images failed. Reason:- ", ex);
                return false;
            }
        }

        private bool SetBrowsingStatus()
        {
            try
            {
                if (m_arrlstImages.Count > 0)
                {
                    // This resets the track bar to 0..0, sets the count label to "No images
                    // found." and clears the fields; the lines after it then overwrite those
                    // values.
                    SetPictureViewerStatus(true);
                    // Maximum is set before Minimum so the range never has a minimum above its
                    // maximum.
                    trkImages.Maximum = m_arrlstImages.Count;
                    trkImages.Minimum = 1;
                    trkImages.Value = 1;
                    lblImagesCount.Text = trkImages.Maximum.ToString() + " image(s) found.";
                    // The track bar is 1-based and the list 0-based: with three images the range
                    // is 1..3, Value is 1 and entry 0 is shown.
                    ProcessSelectedImage(trkImages.Value - 1);
                }
                else
                    SetPictureViewerStatus(false);
                return true;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1263: Enabling picture viewer failed. Reason:- ", ex);
                return false;
            }
        }

        private bool SetPictureViewerStatus(bool bOn)
        {
            try
            {
                // Both ends are set to 0 so the range is emptied before the caller sets a new one.
                trkImages.Maximum = trkImages.Minimum = 0;
                // Navigation, saving, bookmark and encryption controls all follow bOn together.
                btnDeleteImageInfo.Enabled = chkEncryptImageDescr.Enabled = btnBookmarkPicture.Enabled = btnSaveFileInfo.Enabled = trkImages.Enabled = btnPrevPicture.Enabled = btnNextPicture.Enabled = btnFirstPic.Enabled = btnLastPicture.Enabled = bOn;
                // The print-all checkbox is checked when the viewer is turned on and unchecked
                // when it is turned off.
                btnPrintPictureInfo.Enabled = btnEditPictureTags.Enabled = chkPrintAllImagesInfo.Checked = bOn;
                if (!bOn)
                {
                    // With no images the picture box shows its error image at normal size;
                    // otherwise pictures are zoomed to fit.
                    picMyImage.Image = picMyImage.ErrorImage;
                    picMyImage.SizeMode = PictureBoxSizeMode.Normal;
                }
                else
                    picMyImage.SizeMode = PictureBoxSizeMode.Zoom;
                lblImagesCount.Text = "No images found.";
                ClearFileInfo();
                return false;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1239: Enabling or disabling navigation functions failed. Reason:- ", ex);
                return false;
            }
        }

        private void btnSaveFileInfo_Click(object sender, EventArgs e)
        {
            SaveFileInfo();
            // The record is read back after saving so the stored times and user show, whether or
            // not the save succeeded.
            PopulateFileInfo(txtImageDir.Text + "\\\\" + txtSelectedFile.Text);
        }

        private bool SaveFileInfo()
        {
            try
            {
                if (m_bTrial)
                {
                    // In trial mode saving stops once GetCount for "//files" reports 10 or more.
                    int iCounter = m_oExplorer.GetCount("//files");
                    if (iCounter >= 10)
                    {
                        m_oMsgHdlr.ShowMessage(AlviLio.Properties.Resources.strTrialAccessRestricted, (int)enMessageType.Information);
                        return false;
                    }
                }

                // The checks run in this order and stop at the first failure: no file selected, no
                // image loaded, blank description.
                if (txtSelectedFile.Text == "")
                {
                    m_oMsgHdlr.ShowMessage("Select an image to add a description.", (int)enMessageType.Error);
                    return false;
                }
                if (picMyImage.ImageLocation == "")
                {
                    m_oMsgHdlr.ShowMessage("Image not found!", (int)enMessageType.Error);
                    return false;
                }
                if (txtFileDesc.Text.Trim() == "")
                {
                    m_oMsgHdlr.ShowMessage("Description is a required field.", (int)enMessageType.Error);
                    txtFileDesc.Focus();
                    return false;
                }

                this.Cursor = Cursors.WaitCursor;
                stExplorer oStExplorer;
                oStExplorer = new stExplorer();
                if (chkEncryptImageDescr.Checked)
                    oStExplorer.m_sDescr = m_oCommFns.Encrypt(txtFileDesc.Text.Trim());
                else
                    oStExplorer.m_sDescr = txtFileDesc.Text.Trim();
                oStExplorer.m_sDirName = txtImageDir.Text;
                // bool.ToString gives "True" or "False"; PopulateFileInfo parses it and filter
                // option 5 matches "True".
                oStExplorer.m_sEncrypted = chkEncryptImageDescr.Checked.ToString();
                oStExplorer.m_sFileName = txtSelectedFile.Text;
                oStExplorer.m_sBookMarked = btnBookmarkPicture.Tag.ToString();
                // The updater is recorded as domain and user name joined by a backslash; filter
                // option 6 searches this value.
                oStExplorer.WindowsUser = Environment.UserDomainName + "\\" + Environment.UserName;
                // When the store fails, an error is shown and the description stays modified.
                if (!m_oExplorer.SaveFileInfo(oStExplorer))
                {
                    this.Cursor = Cursors.Default;
                    m_oMsgHdlr.ShowMessage("1241: Saving file description failed.", (int)enMessageType.Error);
                    return false;
                }
                // Cleared only after a successful store, so a failed save still counts as unsaved
                // when the user navigates.
                txtFileDesc.Modified = false;
                this.Cursor = Cursors.Default;
                return true;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1240: Saving file info failed. Details: ", ex);
                this.Cursor = Cursors.Default;
                return false;
            }
        }

        /// <summary>
        /// Takes the tag links off the panel and disposes them once the message being handled is
        /// done: a link's own click shows another picture, and the link is still used after it.
        /// </summary>
        private void ClearTagLinks()
        {
            // The links are copied out before Clear, because once the collection is emptied
            // nothing else holds references to dispose them.
            Control[] arrLinks = new Control[fltpnlPictureTags.Controls.Count];
            fltpnlPictureTags.Controls.CopyTo(arrLinks, 0);
            fltpnlPictureTags.Controls.Clear();
            if (arrLinks.Length > 0)
                BeginInvoke(new MethodInvoker(delegate { foreach (Control oLink in arrLinks) oLink.Dispose(); }));
        }

        private bool GetFileTags(string sPath)
        {
            try
            {
                // Old links are removed first, so a picture without tags shows an empty panel.
                ClearTagLinks();
                stExplorer oStExplorer;
                oStExplorer = m_oExplorer.GetFileInfoByPath(sPath);
                // A record without a file name or with blank tags adds no links.
                if (oStExplorer.m_sFileName != null && oStExplorer.m_sTags.Trim() != "")
                {
                    char[] cs = { ',' };
                    // Tags are comma-separated; for example "sea, Sun" gives the links "sea" and
                    // "Sun", and an empty entry between two commas gives a link with no text.
                    string[] arrTags = oStExplorer.m_sTags.Split(cs);
                    foreach (string s in arrTags)
                    {
                        LinkLabel lnklblTag = new LinkLabel();
                        lnklblTag.Text = s.Replace(",", "").Trim();
                        // Adding the link raises ControlAdded, which hooks its click to the tag
                        // search.
                        fltpnlPictureTags.Controls.Add(lnklblTag);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1242: Retrieving tags associated with this file failed. Details: ", ex);
                return false;
            }
        }

        private bool CheckIfUserCanNavigate()
        {
            // Only a modified description prompts; unmodified pictures navigate freely.
            if (txtFileDesc.Modified == true)
            {
                if (MessageBox.Show("Changes you made has not been saved. Would you like to save now?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // Answering No to the first prompt leaves the edits unsaved and lets
                    // navigation continue.
                    if (!SaveFileInfo())
                    {
                        // Navigation is refused only when saving fails and the user chooses to go
                        // back.
                        if (MessageBox.Show("Save failed. Do you want to continue navigating to other images? Press 'No' to go back and correct the errors and try saving again.", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            return true;
                        else
                            return false;
                    }
                }
            }
            return true;
        }

        private void btnNextPicture_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CheckIfUserCanNavigate())
                    return;
                // At the last position nothing happens; for example at 3 of 3 the value stays 3.
                if (trkImages.Value < trkImages.Maximum)
                {
                    trkImages.Value += 1;
                    // Value minus one converts the 1-based track bar position to the 0-based list
                    // index.
                    if (!ProcessSelectedImage(trkImages.Value - 1))
                        ClearFileInfo();
                }
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1243: Navigating to the next image failed. Details: ", ex);
            }
        }


        private void btnPrevPicture_Click(object sender, EventArgs e)
        {
            if (!CheckIfUserCanNavigate())
                return;
            NavigateToPreviousImage();
        }

        private void NavigateToPreviousImage()
        {
            try
            {
                // At the first position nothing happens.
                if (trkImages.Value > trkImages.Minimum)
                {
                    trkImages.Value -= 1;
                    if (!ProcessSelectedImage(trkImages.Value - 1))
                        ClearFileInfo();
                }
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1245: Navigating to the previous image failed. Details: ", ex);
            }
        }

        private bool ProcessSelectedImage(int nPos)
        {
            try
            {
                // nPos must be within 0..Count-1, or the catch reports the error.
                stExplorer oStExp = (stExplorer)m_arrlstImages[nPos];
                txtImageDir.Text = oStExp.m_sDirName;
                txtSelectedFile.Text = oStExp.m_sFileName;
                // The full path is built with Path.Combine, the same way PopulateFileInfo looks up
                // tags.
                string sPath = Path.Combine(oStExp.m_sDirName, oStExp.m_sFileName);
                // The image result is ignored; the return value reflects only whether the stored
                // record could be shown.
                ShowImage(sPath);
                return PopulateFileInfo(sPath);
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1246: Processing selected image failed. Details: ", ex);
                return false;
            }
        }

        private void trkImages_Scroll(object sender, EventArgs e)
        {
            try
            {
                // Scrolling moves straight to the new position without calling
                // CheckIfUserCanNavigate, so unsaved description edits are not offered for saving.
                ProcessSelectedImage(trkImages.Value - 1);
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1247: Processing selected image failed. Details: ", ex);
            }
        }

        private void btnViewLog_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the log file with the application associated with its file type.
                Process.Start(m_oMsgHdlr.m_sLogFilePath);
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1273: Opening log file failed. Details: ", ex);
            }
        }

        private void btnTestWindow_Click(object sender, EventArgs e)
        {
            // The test window is non-modal and receives the data folder.
            frmTestApp frmApp = new frmTestApp(m_sDataDir);
            frmApp.Show();
        }

        private void fltpnlPictureTagsControl_Click(object sender, EventArgs e)
        {
            try
            {
                // The type name is compared, so only LinkLabel senders start a search; other
                // controls on the panel are ignored.
                if (sender.GetType().Name == "LinkLabel")
                {
                    SearchImagesByTag(((LinkLabel)sender).Text);
                }
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1261: Search based on tags failed. Details: ", ex);
            }
        }
        private void SearchImagesByTag(string sTag)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Both sides are lowered, the attribute by translate on A to Z only, so for
                // example "Beach" matches tags "Summer,BEACH" and also "beaches", since contains
                // matches substrings.
                string sSrc = "/files/file[contains(translate(@tags,'ABCDEFGHIJKLMNOPQRSTUVWXYZ','abcdefghijklmnopqrstuvwxyz')," + ToXPathLiteral(sTag.Trim().ToLower()) + ")]";
                // The result replaces the browse list, and SetBrowsingStatus shows its first entry
                // or disables the viewer when it is empty.
                m_arrlstImages = m_oExplorer.SearchByParameters(sSrc);
                SetBrowsingStatus();
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                m_oMsgHdlr.ShowException("1262: Search by tags failed. Details: ", ex);
            }
        }

        private void fltpnlPictureTags_ControlAdded(object sender, ControlEventArgs e)
        {
            try
            {
                // Every control added to the tag panel gets the click handler, which is how the
                // links from GetFileTags start a search.
                e.Control.Click += new EventHandler(fltpnlPictureTagsControl_Click);
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1260: Processing tags failed. Details: ", ex);
            }
        }

        private void btnRefreshImages_Click(object sender, EventArgs e)
        {
            RefreshPictureViewer();
        }

        private void RefreshPictureViewer()
        {
            try
            {
                string sDefaultDir = "";
                // An empty folder box falls back to the default folder saved in the INI file, and
                // the box shows it if it is not blank.
                if (txtImageDir.Text == "")
                {
                    sDefaultDir = m_oINI.ReadValue(m_oCommFns.APPDEFS, m_oCommFns.DEFAULTPICTUREFOLDER);
                    sDefaultDir = sDefaultDir.Trim();
                    if (sDefaultDir != "")
                        txtImageDir.Text = sDefaultDir;
                }
                else
                    sDefaultDir = txtImageDir.Text;
                if (sDefaultDir != "")
                {
                    // A folder that no longer exists is reported and the viewer is disabled.
                    if (!Directory.Exists(sDefaultDir))
                    {
                        m_oMsgHdlr.ShowMessage(sDefaultDir + " not found!", (int)enMessageType.Error);
                        SetPictureViewerStatus(false);
                        return;
                    }
                    if (MessageBox.Show("Do you want to retrieve all the pictures from " + txtImageDir.Text + "?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        // The whole folder is loaded only on Yes; answering No, or having no
                        // folder at all, disables the viewer.
                        ProcessDirectoryForImages(sDefaultDir);
                        return;
                    }
                }
                SetPictureViewerStatus(false);
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1284: Application error. Details:", ex);
            }
        }

        private void notifySysTray_DoubleClick(object sender, EventArgs e)
        {
            ProcessSystemTrayEvent();
        }

        private void btnFilterPictures_Click(object sender, EventArgs e)
        {
            frmFIlterImages2 frmPictures = new frmFIlterImages2(m_sDataDir);
            // The dialog reports its choice through FilterImagesItemCallbackFn.
            frmPictures.FilterImagesItemCallback += new frmFIlterImages2.FilterImagesItemDelegate(FilterImagesItemCallbackFn);
            frmPictures.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            frmPictures.Dispose();
        }

        public void FilterImagesItemCallbackFn(int nFilterOption, string sValue)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                string sXpath = "";
                ArrayList arrlstSrc = new ArrayList();
                // Options 1 and 6 match substrings in @updated and, ignoring case, in @WinLogin;
                // options 2 and 3 filter by date in memory; options 4 and 5 match the bookmark and
                // encryption flags.
                if (nFilterOption == 1)
                    sXpath = "/files/file[contains(@updated," + ToXPathLiteral(sValue) + ")]";
                else if (nFilterOption == 6)
                    sXpath = "/files/file[contains(translate(@WinLogin,'ABCDEFGHIJKLMNOPQRSTUVWXYZ','abcdefghijklmnopqrstuvwxyz')," + ToXPathLiteral(sValue.Trim().ToLower()) + ")]";
                else
                {
                    if (nFilterOption == 2)
                    {
                        // Option 2 keeps records updated on or after the given day, comparing
                        // dates only, so the time of day is ignored.
                        DateTime dtStart = DateTime.Parse(sValue).Date;
                        ArrayList arrInfo = m_oExplorer.SearchByParameters("/files/file");
                        stExplorer oInfo;
                        for (int i = 0; i < arrInfo.Count; i++)
                        {
                            oInfo = (stExplorer)arrInfo[i];
                            // Dates are parsed with the current culture; an unparsable stored date
                            // throws, and the catch leaves the browse list unchanged.
                            DateTime dt = DateTime.Parse(oInfo.m_sUpdatedOn);
                            if (dt.Date >= dtStart)
                                arrlstSrc.Add(oInfo);
                        }
                    }
                    else if (nFilterOption == 3)
                    {
                        char[] c = { ',' };
                        // Option 3 expects "from,to"; both ends are inclusive by date, and a value
                        // without a comma throws on sVal[1].
                        string[] sVal = sValue.Split(c);
                        DateTime dtFrom = DateTime.Parse(sVal[0]).Date;
                        DateTime dtTo = DateTime.Parse(sVal[1]).Date;
                        ArrayList arrInfo = m_oExplorer.SearchByParameters("/files/file");
                        stExplorer oInfo;
                        for (int i = 0; i < arrInfo.Count; i++)
                        {
                            oInfo = (stExplorer)arrInfo[i];
                            DateTime dt = DateTime.Parse(oInfo.m_sUpdatedOn);
                            if (dt.Date >= dtFrom && dt.Date <= dtTo)
                                arrlstSrc.Add(oInfo);
                        }
                    }
                    else if (nFilterOption == 4)
                        sXpath = "/files/file[@marked ='1']";
                    else if (nFilterOption == 5)
                        sXpath = "/files/file[@encrypted='True']";
                }
                // An unknown option builds no query and leaves arrlstSrc empty, so the viewer is
                // disabled.
                if (sXpath != "")
                    arrlstSrc = m_oExplorer.SearchByParameters(sXpath);
                m_nCurrentNotePos = 0;
                // The filtered list replaces the browse list, and SetBrowsingStatus shows its
                // first entry.
                m_arrlstImages = arrlstSrc;
                SetBrowsingStatus();
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1337: Filtering notes failed. Reason:- ", ex);
            }
            this.Cursor = Cursors.Default;
        }
    }
}
