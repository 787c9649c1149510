/*
 * Handles the form's file search, tag editing, settings, to-do printing and password-store events.
 * Password records come back from XPath queries on m_oPwd as ArrayLists of stPwd.
 * PopulatePasswordsList loads them into lstVwPasswords and the print list. SetPasswordViewStatus
 * then selects the row at m_nCurrentPwdPos and shows it through ShowSelectedPasswordDetails and
 * ShowPasswordByID. txtWebsite.Modified acts as the unsaved-changes flag for the whole password
 * editor; changing the password text raises it, so it is reset after programmatic fills.
 * btnShowHidePwd.Tag holds the masking state, and list column 0 holds each record's ID at zero
 * width.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ExtendedDotNET.Controls;
using System.Xml.Serialization;



namespace AlviLio
{
    public partial class frmCuteAssist : Form
    {

        #region "Button Events"

        /// <summary>
        /// Collects files whose text or tags contain the words typed in txtSearchImages and makes
        /// them the current image set. The input is lowered and split on spaces, so "Cat  Dog"
        /// yields the terms "cat" and "dog". Each term gets its own query, and its hits are passed
        /// with the running list through FilterDuplicates.
        /// </summary>
        private void btnSearchFiles_Click(object sender, EventArgs e)
        {

            try
            {
                string sQuery = "";
                
                // A blank or spaces-only box returns here, before the wait cursor is set, so
                // nothing needs restoring.
                if (txtSearchImages.Text.Trim().Equals(""))
                {
                    return;
                }

                this.Cursor = Cursors.WaitCursor;

                ArrayList arrlstFilesFound;

                ArrayList arrlstTemp = new ArrayList();
                string[] sSrchFor = txtSearchImages.Text.Trim().ToLower().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                if (chkSearchPictureTagsOnly.Checked)
                {
                    foreach (string s in sSrchFor)
                    {
                        // translate folds only the 26 ASCII capitals and the term is already
                        // lowered, so matching ignores case for those letters. This branch looks
                        // at the tags attribute alone and ignores the bookmark and encryption
                        // flags.
                        sQuery = "/files/file[contains(translate(@tags,'ABCDEFGHIJKLMNOPQRSTUVWXYZ','abcdefghijklmnopqrstuvwxyz')," +
                                 ToXPathLiteral(s.Trim().ToLower()) + ")]";

                        arrlstFilesFound = m_oExplorer.SearchByParameters(sQuery);
                        arrlstTemp = FilterDuplicates(arrlstTemp, arrlstFilesFound, (int)arrayElementTypes.Explorer);
                        arrlstFilesFound = null;
                    }
                }
                else
                {
                    foreach (string s in sSrchFor)
                    {
                        // Plain-text matching runs only on files flagged unencrypted, because an
                        // encrypted description cannot be matched inside the XPath query. With the
                        // bookmark box checked, only marked files are considered.
                        if (chkIncludeBookmarkedItems.Checked)
                        {
                            sQuery = "/files/file[contains(translate(.,'ABCDEFGHIJKLMNOPQRSTUVWXYZ'," +
                                "'abcdefghijklmnopqrstuvwxyz')," + ToXPathLiteral(s.Trim().ToLower()) + ") and @marked ='1' and @encrypted='False']";
                        }
                        else
                        {
                            sQuery = "/files/file[contains(translate(.,'ABCDEFGHIJKLMNOPQRSTUVWXYZ'," +
                                "'abcdefghijklmnopqrstuvwxyz')," + ToXPathLiteral(s.Trim().ToLower()) + ") and @encrypted='False']";
                        }

                        arrlstFilesFound = m_oExplorer.SearchByParameters(sQuery);
                        arrlstTemp = FilterDuplicates(arrlstTemp, arrlstFilesFound, (int)arrayElementTypes.Explorer);
                        arrlstFilesFound = null;
                    }

                    // Encrypted files are fetched as a whole set, limited to marked ones when
                    // bookmarks are included, and are matched in memory below after decryption.
                    if (!chkIncludeBookmarkedItems.Checked)
                    {
                        sQuery = "/files/file[@encrypted='True']";
                    }
                    else
                    {
                        sQuery = "/files/file[@encrypted='True' and @marked ='1']";
                    }

                    
                    //searching encrypted descriptions
                    ArrayList arrlstFound = new ArrayList();
                    arrlstFilesFound = m_oExplorer.SearchByParameters(sQuery);
                    stExplorer oExp;

                    // Each encrypted file's description is decrypted and tested against the terms
                    // in turn. Any single term found anywhere in the lowered text is enough to add
                    // the file.
                    for (int i = 0; i < arrlstFilesFound.Count; i++)
                    {
                        foreach (string s in sSrchFor)
                        {
                            oExp = (stExplorer)arrlstFilesFound[i];
                            string sDescr = m_oCommFns.Decrypt(oExp.m_sDescr);
                            if (sDescr.ToLower().Contains(s.Trim().ToLower()))
                            { arrlstFound.Add(oExp);
                              // The break stops after the first matching word, so a file is added
                              // to arrlstFound at most once.
                              break;   
                            }
                        }
                    }

                    arrlstTemp = FilterDuplicates(arrlstTemp, arrlstFound, (int)arrayElementTypes.Explorer);
                }

                // Replacing m_arrlstImages and calling SetBrowsingStatus makes the matches the set
                // being browsed, even when no file matched.
                m_arrlstImages = arrlstTemp;
                SetBrowsingStatus();
            }
            catch (Exception Ex)
            {
                m_oMsgHdlr.ShowException("1349: Searching file descriptions failed. Details: ", Ex);    
            }

            // Reached after success and after a caught exception alike, so the wait cursor is
            // cleared whenever it was set.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Tags are keyed by the full path of the selected file, so the file details must save
        /// successfully before the tag dialog opens.
        /// </summary>
        private void btnEditPictureTags_Click(object sender, EventArgs e)
        {
            try
            {
                if (SaveFileInfo() == false)
                {
                    m_oMsgHdlr.ShowMessage("Save failed. File details must be saved successfully to add or edit tags.",(int)enMessageType.Error);   
                    return;
                }

                // The path is the folder box, a backslash and the file name. The same string is
                // later passed to GetFileTags.
                string sFilePath = txtImageDir.Text + "\\" + txtSelectedFile.Text;
                m_wndEditTags.m_sItemID = sFilePath;
                m_wndEditTags.m_nType = 1;

                // ShowDialog blocks until the dialog closes, so GetFileTags reloads the tags only
                // after any edits were made.
                m_wndEditTags.ShowDialog();

                GetFileTags(sFilePath);
                
            }
            catch (Exception Ex)
            {
                m_oMsgHdlr.ShowException("1285: Displaying tags failed. Details: ", Ex);
            }

        }

        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtImageDir.Text != "")
                {
                    // Process.Start with a folder path hands it to the Windows shell, which opens
                    // it in a file window. An empty box is skipped, and a folder that cannot be
                    // opened ends in the exception message.
                    System.Diagnostics.Process.Start(txtImageDir.Text);
                }
            }
            catch (Exception Ex)
            {
                m_oMsgHdlr.ShowException("1302: Could not open the selected folder. Details: ", Ex);
            }
        }

        private void btnApplySettings_Click(object sender, EventArgs e)
        {
            try
            {
                // The startup view is saved as the combo's index in text form, for example "2".
                // The log-off choice is saved as "True" or "False".
                m_oAppSettings.TabID = cmbStartupView.SelectedIndex.ToString();
                m_oAppSettings.LogOffAlways = chkLogOutOnMinimize.Checked.ToString();

                m_oSettings.SaveSettings(m_oAppSettings);
            }
            catch (Exception Ex)
            {
                m_oMsgHdlr.ShowException("1300: Saving application settings failed. Details: ", Ex);
            }
        }

        private void btnRefreshSettings_Click(object sender, EventArgs e)
        {
            // Reads the stored settings back into the controls, which replaces any unapplied
            // changes.
            ReadAndSetApplicationSettings();
        }

        private void tsPrintTodoList_Click(object sender, EventArgs e)
        {
            // EndEdit commits any cell still being edited, so the filter and the preview see its
            // value.
            dgvwTodoList.EndEdit();

            //Show all the records that are not completed only.
            bool bShow = ShowPendingItems();

            // The completed column is hidden only for the preview; RefreshTodoList shows it again.
            // With nothing to print, the filter is taken off at once.
            if (bShow)
            {
                dgvwTodoList.Columns["completedDataGridViewCheckBoxColumn"].Visible = false;
                dlgPrintPreviewTodoList.ShowDialog(this);

                RefreshTodoList();
            }
            else
                bndSrcTodoList.RemoveFilter();
        }

        /// <summary>
        /// Applies a filter that shows only records not completed and reports whether anything
        /// remains to print. It returns false when a row is still being edited or when no rows are
        /// left, and the caller then removes the filter.
        /// </summary>
        private bool ShowPendingItems()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                dgvwTodoList.EndEdit();

                if (m_bEditingInProgress)
                {
                    this.Cursor = Cursors.Default;
                    m_oMsgHdlr.ShowMessage("Editing in progress. Click or press Enter to save the current record.", (int)enMessageType.Information);
                    return false;
                }

                // Without the to-do file no filter is set, and the row count below is taken from
                // the unfiltered grid.
                if (m_oCommFns.DoesFileExist(m_sTodoXmlPath))
                {
                    this.Cursor = Cursors.WaitCursor;
                    bndSrcTodoList.Filter = "Completed='False'";
                }

                this.Cursor = Cursors.Default;

                // RowCount is read after the filter, so it counts only pending rows; zero means
                // nothing to preview.
                if (dgvwTodoList.RowCount <= 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception Ex)
            {
                this.Cursor = Cursors.Default;
                m_oMsgHdlr.ShowException("1267: Displaying or printing todo list failed. Details: ", Ex);
                return false;
            }
        }

        #region "Password Functions"

        /// <summary>
        /// Refreshes the strength bar and its caption from the password box. The text is trimmed
        /// first, so a password of spaces alone reads as empty and shows zero with no caption.
        /// </summary>
        private void ShowPasswordStrength()
        {
            try
            {
                if (txtPassword.Text.Trim().Length == 0)
                {
                    pgBarPwdStrength.Value = 0;
                    pgBarPwdStrength.Caption = "";
                    return;
                }

                // The numeric score from GetPasswordStrength drives both the bar value and,
                // through GetPasswordStrengthCaption, the word shown on the bar.
                pgBarPwdStrength.Value = m_oCommFns.GetPasswordStrength(txtPassword.Text.Trim());
                pgBarPwdStrength.Caption = GetPasswordStrengthCaption(pgBarPwdStrength.Value);
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1120: Setting password strength failed. Reason:- ", ex);
            }
        }

        /// <summary>
        /// Maps a score to a band: up to 30 is Weak, 31 to 60 Medium, 61 to 80 Strong and above 80
        /// Very Strong. For example, 45 gives "Medium" and 81 gives "Very Strong". The strength
        /// filter in btnFilterPwd_Click and the list's strength column use the same limits.
        /// </summary>
        private string GetPasswordStrengthCaption(int nPasswordStrength)
        {
            try
            {
                string sCaption = "";

                if (nPasswordStrength <= 30) { sCaption = "Weak"; }
                else if (nPasswordStrength <= 60) { sCaption = "Medium"; }
                else if (nPasswordStrength <= 80) { sCaption = "Strong"; }
                else { sCaption = "Very Strong"; }

                return sCaption;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1121: Displaying password strength failed. Reason:- ", ex);
                return "";
            }

        }

        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            // txtWebsite.Modified is the editor's single dirty flag, so a password edit marks the
            // record unsaved even though the website box is untouched. Programmatic writes to the
            // password box also pass through here, which is why the loaders reset the flag
            // afterwards.
            txtWebsite.Modified = true;
            ShowPasswordStrength();
        }

        /// <summary>
        /// Prepares the editor for a new entry. The record counts as new because ClearPwdDetails
        /// empties txtPwdID, which SavePassword reads to choose between creating and updating.
        /// </summary>
        private void btnNewPwd_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_bTrial == true)
                {
                    // In trial mode, a new entry is refused once 10 entries are stored, however
                    // many the list shows.
                    if (m_oPwd.SearchByParameters("/Passwords/Data").Count >= 10)
                    {
                        m_oMsgHdlr.ShowMessage(Properties.Resources.strTrialAccessRestricted,(int)enMessageType.Information);
                        return;
                    }
                }
                // A disabled editor group is turned on first. EnablePasswordEdit(true) does not
                // clear the fields, so ClearPwdDetails follows.
                if (grpEditPwd.Enabled == false)
                {
                    EnablePasswordEdit(true);
                }
                ClearPwdDetails();
                txtWebsite.Focus();
                m_bNewPwd = true;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1122: Creating new password failed. Reason:- ", ex);
            }
        }

        /// <summary>
        /// Empties every editor field and label and resets the strength bar. Clearing txtPassword
        /// raises TextChanged, which sets txtWebsite.Modified, so the flag is reset last. Moving
        /// that reset earlier would leave a blank form marked unsaved.
        /// </summary>
        private bool ClearPwdDetails()
        {
            try
            {
                txtWebsite.Clear();
                txtDomainDescr.Clear();
                txtUser.Clear();
                txtPassword.Clear();
                // The category list is loaded on demand so that the first category can be
                // preselected. If loading still yields no items, the combo keeps no selection.
                if (cmbPwdCategories.Items.Count <= 0)
                {
                    PopulatePwdCategoriesList();
                }
                if (cmbPwdCategories.Items.Count > 0)
                {
                    cmbPwdCategories.SelectedIndex = 0;
                }
                
                txtConfirmPassword.Clear();
                txtPwdID.Clear();
                pgBarPwdStrength.Value = 0;
                lblPwdUpdatedOn.Text = "";
                lblPwdCreatedOn.Text = "";
                lblPwdUpdatedBy.Text = "";
                txtExpiresAfter.Clear();
                txtWebsite.Modified = false;

                return true;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1123: Clearing password details failed. Reason:- ", ex);
                // On failure the new-entry state is dropped as well.
                m_bNewPwd = false;
                return false;
            }
        }

        /// <summary>
        /// Toggles masking of both password boxes, using the button's Tag as the state. "0" means
        /// masked, so the boxes switch to plain text and the Tag becomes "1". Any other value masks
        /// them again with '*' and sets the Tag to "0".
        /// </summary>
        private bool ShowHidePassword()
        {
            try
            {
                if (btnShowHidePwd.Tag.ToString() == "0")
                {
                    // A PasswordChar of '\0' turns masking off, so the text shows as typed.
                    txtPassword.PasswordChar = '\0';
                    txtConfirmPassword.PasswordChar = '\0';
                    btnShowHidePwd.Image = Properties.Resources.Unlock ;
                    btnShowHidePwd.Tag = "1";
                }
                else
                {
                    txtPassword.PasswordChar = '*';
                    txtConfirmPassword.PasswordChar = '*';
                    btnShowHidePwd.Image = Properties.Resources.Lock;
                    btnShowHidePwd.Tag = "0";
                }
                return true;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1124: Displaying ot hiding password failed. Reason:- ", ex);
                return false;
            }
        }

        private void btnShowHidePwd_Click(object sender, EventArgs e)
        {
            ShowHidePassword();
        }

        private void btnSavePwd_Click(object sender, EventArgs e)
        {
            SavePassword();
        }

        /// <summary>
        /// Validates the editor, builds an stPwd and stores it, then updates the list and reselects
        /// the row. Checks run in the order website, password, confirmation, user, expiry. The
        /// first failure focuses its field and returns false without saving.
        /// </summary>
        private bool SavePassword()
        {
            try
            {
                stPwd oPwdDtls = new stPwd();
                if (txtWebsite.Text.Trim().Length <= 0)
                {
                    m_oMsgHdlr.ShowMessage("Website or domain name is  a required field.",(int)enMessageType.Error);
                    txtWebsite.Focus();
                    return false;
                }

                if (txtPassword.Text.Trim().Length <= 0)
                {
                    m_oMsgHdlr.ShowMessage("Password cannot be empty.", (int)enMessageType.Error);
                    txtPassword.Focus();
                    return false;
                }

                // The comparison uses the untrimmed text, so stray spaces on one side count as a
                // mismatch. The password is stored trimmed.
                if (txtPassword.Text != txtConfirmPassword.Text)
                {
                    m_oMsgHdlr.ShowMessage("Passwords do not match.",(int)enMessageType.Error);
                    txtConfirmPassword.SelectAll();
                    txtConfirmPassword.Focus();
                    return false;
                }

                if (txtUser.Text.Trim().Length <= 0)
                {
                    m_oMsgHdlr.ShowMessage("User name is a required field.",(int)enMessageType.Error);
                    txtUser.Focus();
                    return false;
                }

                // A blank expiry means none and is stored as "". Otherwise it must parse as an int
                // above zero: "30" is accepted and stored as typed after trimming, while "0", "-5"
                // or "abc" are refused.
                if (txtExpiresAfter.Text.Trim()!= "")
                {
                    int nExpiryDays;
                    if(!int.TryParse(txtExpiresAfter.Text.Trim(), out nExpiryDays) || nExpiryDays <= 0)
                    {
                        m_oMsgHdlr.ShowMessage("Days field can only take numeric values and must be greater than 0.",(int)enMessageType.Information);
                    txtExpiresAfter.Focus();
                    return false;
                    }
                    oPwdDtls.ExpiryDays = txtExpiresAfter.Text.Trim();
                }
                else
                {
                    oPwdDtls.ExpiryDays = "";
                }

                this.Cursor = Cursors.WaitCursor;

                clsPwd oPwd = new clsPwd(m_sDataDir);

                // An empty ID box marks a new record, which gets a fresh GUID and a creation
                // stamp. An existing record keeps its ID and sends an empty CreatedOn.
                if (txtPwdID.Text.Trim().Equals(""))
                {
                    oPwdDtls.ID = Guid.NewGuid().ToString();
                    // Stamps join the current culture's short date and short time with a space.
                    // The expiry date parsing and the date filter's prefix match both depend on
                    // this layout.
                    oPwdDtls.CreatedOn = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
                }
                else
                {
                    oPwdDtls.ID = txtPwdID.Text;
                    oPwdDtls.CreatedOn = "";
                }
                if (cmbPwdCategories.Text != "")
                {
                    // The record stores the category ID looked up from the displayed name, not the
                    // name itself.
                    oPwdDtls.CategoryID = m_oPwdCategories.GetCategoryID(cmbPwdCategories.Text);
                }
                else
                {
                    oPwdDtls.CategoryID = "";
                }
                oPwdDtls.Name = txtWebsite.Text.Trim();
                oPwdDtls.User = txtUser.Text.Trim();
                oPwdDtls.Descr = txtDomainDescr.Text.Trim();
                oPwdDtls.Password = txtPassword.Text.Trim();
                // Only the encrypted form of the password is stored; ShowPasswordByID decrypts it
                // when the record is loaded.
                oPwdDtls.Password = m_oCommFns.Encrypt(oPwdDtls.Password);
                // The strength stored is the bar's current value, which reflects the last
                // ShowPasswordStrength run on the text.
                oPwdDtls.PasswordStrength = pgBarPwdStrength.Value.ToString();
                oPwdDtls.WindowsUser = System.Environment.UserDomainName + "\\" + System.Environment.UserName;
                oPwdDtls.UpdatedOn = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();

                // The save goes through a new clsPwd over m_sDataDir, while the reads in this form
                // go through m_oPwd.
                if (oPwd.SavePassword(oPwdDtls))
                {
                    if (txtPwdID.Text.Trim().Equals(""))
                    {
                        // A sorted list puts the new row in its sorted place, so the position is
                        // looked up by the ID in column 0 and SetPasswordViewStatus selects that row.
                        AddPwdToList(oPwdDtls);
                        m_nCurrentPwdPos = lstVwPasswords.FindItemWithText(oPwdDtls.ID).Index;
                    }
                    else
                    {
                        // The row at m_nCurrentPwdPos is patched only if its hidden ID still
                        // matches the saved record, so a shifted list is left unchanged. The
                        // subitem indexes follow the layout built by AddPwdToList: ID, name, user,
                        // category, strength caption, updated on, Windows user.
                        if (lstVwPasswords.Items[m_nCurrentPwdPos].Text == oPwdDtls.ID)
                        {
                            System.Windows.Forms.ListViewItem oItem = lstVwPasswords.Items[m_nCurrentPwdPos];
                            oItem.SubItems[1].Text = oPwdDtls.Name;
                            oItem.SubItems[2].Text = oPwdDtls.User;
                            if (oPwdDtls.CategoryID.Trim() != "")
                            {
                                oItem.SubItems[3].Text = m_oPwdCategories.GetCategoryInfo(oPwdDtls.CategoryID).m_sCategoryName;
                            }
                            else
                            {
                                oItem.SubItems[3].Text = "";
                            }
                            oItem.SubItems[4].Text = GetPasswordStrengthCaption(int.Parse(oPwdDtls.PasswordStrength));
                            oItem.SubItems[5].Text = oPwdDtls.UpdatedOn;
                            oItem.SubItems[6].Text = oPwdDtls.WindowsUser;
                        }
                    }

                    m_bNewPwd = false;
                    txtWebsite.Modified = false;

                    // Reselecting the current row reloads the editor from the store. This also
                    // fills txtPwdID for a new record, so a later save updates it instead of
                    // creating another.
                    SetPasswordViewStatus();

                    this.Cursor = Cursors.Default;

                    return true;
                }

                this.Cursor = Cursors.Default;
                return false;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1125: Saving password details failed. Reason:- ", ex);
                this.Cursor = Cursors.Default;
                return false;
            }
        }

        /// <summary>
        /// Reloads categories and passwords from the store. Above 300 records the user is asked how
        /// many to show, with 300 as the default. OK with a number limits the list to that many
        /// records in document order, and Cancel shows all. For example, with 500 records and 100
        /// entered, the query keeps the Data elements at positions 1 to 100.
        /// </summary>
        private bool RefreshPasswordsList()
        {
            try
            {
                // Categories are loaded first so that AddPwdToList can turn each record's category
                // ID into a name.
                PopulatePwdCategoriesList();
                int nTopNRecords = m_oPwd.GetCount("//Passwords");
                if (nTopNRecords > 300)
                {
                    InputBoxResult oInputBoxResult;
                    oInputBoxResult = InputBox.Show(Properties.Resources.strTopRecords, "Confirm", '\0', "300");
                    if (oInputBoxResult.ReturnCode == DialogResult.OK)
                    {
                        // Text that IsNumeric rejects stops the refresh with a message and leaves
                        // the list contents as they were.
                        if (!m_oCommFns.IsNumeric(oInputBoxResult.Text))
                        {
                            m_oMsgHdlr.ShowMessage("Invalid number!", (int)enMessageType.Error);
                            SetPasswordViewStatus();
                            return false;
                        }
                        else
                        {
                            nTopNRecords = int.Parse(oInputBoxResult.Text);
                        }
                    }
                    else
                    {
                        // -1 stands for no limit and selects the unrestricted query below.
                        nTopNRecords = -1;
                    }
                }
                else
                {
                    nTopNRecords = -1;
                }


                this.Cursor = Cursors.WaitCursor;

                ArrayList arrlstPwds;
                if (nTopNRecords != -1)
                {
                    arrlstPwds = m_oPwd.SearchByParameters("//Passwords/Data[position()<=" + nTopNRecords.ToString() + "]");
                }
                else
                {
                    arrlstPwds = m_oPwd.SearchByParameters("//Passwords/Data");
                }

                PopulatePasswordsList(arrlstPwds);
                this.Cursor = Cursors.Default;
                return true;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                m_oMsgHdlr.ShowException("1126: Refreshing password list failed. Reason:- ", ex);
                SetPasswordViewStatus();
                return false;
            }

        }

        /// <summary>
        /// Clears the list view and adds one row per record, then keeps the same ArrayList as
        /// m_arrlstPrintPwds so that printing covers what is shown. A row that fails to add is
        /// reported and skipped, and the remaining rows still load.
        /// </summary>
        private bool PopulatePasswordsList(ArrayList arrlstPwds)
        {
            try
            {
                lstVwPasswords.Items.Clear();
                stPwd oPwd = new stPwd();

                m_arrlstPrintPwds.Clear();
                for (int i = 0; i < arrlstPwds.Count; i++)
                {
                    oPwd = (stPwd)arrlstPwds[i];
                    AddPwdToList(oPwd);
                }

                m_arrlstPrintPwds = arrlstPwds;
                SetPasswordViewStatus();
                return true;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1127: Populating password list failed. Reason:- ", ex);
                return false;
            }

        }

        /// <summary>
        /// Brings the list and the editor into step. An empty list clears and disables the editor.
        /// Otherwise the row at m_nCurrentPwdPos is selected and loaded, falling back to the first
        /// row when the position is past the end. For example, deleting the last of five rows
        /// leaves position 4 against a count of 4, so row 0 is shown.
        /// </summary>
        private bool SetPasswordViewStatus()
        {
            try
            {
                // Column 0 carries the record ID and is kept at zero width;
                // lstVwPasswords_ColumnWidthChanging stops users from widening it.
                lstVwPasswords.Columns[0].Width = 0;

                if (lstVwPasswords.Items.Count <= 0)
                {
                    ClearPwdDetails();
                    EnablePasswordEdit(false);
                }
                else
                {
                    if (m_nCurrentPwdPos >= lstVwPasswords.Items.Count)
                    { m_nCurrentPwdPos = 0; }

                    lstVwPasswords.Items[m_nCurrentPwdPos].Selected = true;
                    EnablePasswordEdit(true);
                    // Loading is called directly, so the editor is filled whether or not setting
                    // Selected raised a selection event.
                    ShowSelectedPasswordDetails();
                    // Loading the record wrote the password box, whose TextChanged set the dirty
                    // flag. The flag is cleared so the freshly shown record is not treated as
                    // unsaved.
                    txtWebsite.Modified = false;
                }

                if (lstVwPasswords.Items.Count <= 0)
                {
                    lblPasswordListCount.Text = "No records found";
                }
                else
                {
                    lblPasswordListCount.Text = lstVwPasswords.Items.Count.ToString() + " record(s)";
                }

                return true;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1128: Displaying records failed. Reason:- ", ex);
                return false;
            }
        }

        /// <summary>
        /// Builds one row whose item text is the record ID, the key that later lookups compare
        /// against. It is followed by name, user, category name, strength caption, update stamp and
        /// Windows user.
        /// </summary>
        private bool AddPwdToList(stPwd oPwd)
        {
            try
            {
                System.Windows.Forms.ListViewItem oItem = new System.Windows.Forms.ListViewItem(oPwd.ID);
                oItem.SubItems.Add(oPwd.Name);
                oItem.SubItems.Add(oPwd.User);

                oItem.SubItems.Add(m_oPwdCategories.GetCategoryInfo(oPwd.CategoryID).m_sCategoryName);

                // The stored strength text is parsed as a number. Text that is not an integer
                // throws, the row is not added and the error is shown.
                string sPwdStrength = GetPasswordStrengthCaption(int.Parse(oPwd.PasswordStrength));
                oItem.SubItems.Add(sPwdStrength);

                oItem.SubItems.Add(oPwd.UpdatedOn);
                oItem.SubItems.Add(oPwd.WindowsUser);

                lstVwPasswords.Items.Add(oItem);

                return true;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1129: Adding password to the display failed. Reason:- ", ex);
                return false;
            }
        }

        private void btnRefreshPwdList_Click(object sender, EventArgs e)
        {
            RefreshPasswordsList();
        }

        /// <summary>
        /// Loads the stored record with the given ID into the editor and returns true. It returns
        /// false when the record's ID is null, decryption fails or an exception occurs.
        /// </summary>
        private bool ShowPasswordByID(string sPwdID)
        {
            try
            {
                stPwd oPwd = m_oPwd.GetPasswordByID(sPwdID);
                // A record whose ID is null is taken as not found, and the method falls through to
                // return false.
                if (oPwd.ID != null)
                {
                    txtPwdID.Text = oPwd.ID;
                    txtWebsite.Text = oPwd.Name;
                    txtUser.Text = oPwd.User;
                    
                    string sPwd = m_oCommFns.Decrypt(oPwd.Password);
                    // An empty decryption result is read as a wrong master key. The editor is
                    // disabled, which also clears it, and the user is pointed to the Settings tab.
                    if (sPwd == "")
                    {
                        EnablePasswordEdit(false);
                        this.Cursor = Cursors.Default;
                        System.Windows.Forms.MessageBox.Show("Decrypting data failed. Enter a valid master key under \'Settings\' tab and try again.", "Invalid Master Key", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        txtWebsite.Modified = false;
                        return false;
                    }
                    // Setting the password box raises TextChanged, which recomputes the strength
                    // and marks the record modified. The bar is then overwritten with the stored
                    // strength, and the flag is cleared at the end.
                    txtPassword.Text = sPwd;

                    if (oPwd.CategoryID != "")
                    {
                        stCategory oCategory = m_oPwdCategories.GetCategoryInfo(oPwd.CategoryID);
                        cmbPwdCategories.Text = oCategory.m_sCategoryName;
                    }
                    else
                    {
                        cmbPwdCategories.Text = "";
                        cmbPwdCategories.SelectedIndex = -1;
                    }
                    // Copying the password into the confirmation box lets an unedited record pass
                    // the match check when saved.
                    txtConfirmPassword.Text = txtPassword.Text;
                    txtDomainDescr.Text = oPwd.Descr;
                    pgBarPwdStrength.Value = int.Parse(oPwd.PasswordStrength);
                    txtExpiresAfter.Text = oPwd.ExpiryDays;
                    lblPwdCreatedOn.Text = oPwd.CreatedOn;
                    lblPwdUpdatedOn.Text = oPwd.UpdatedOn;
                    lblPwdUpdatedBy.Text = oPwd.WindowsUser;

                    // Expiry is counted from the last update: the stamp is parsed in the current
                    // culture and the day count is added. A record updated at 10:00 with 30 days
                    // expires at 10:00 thirty days later. It is flagged from day 31 onward,
                    // because today's date at midnight must be later than the expiry moment.
                    int nDays = 0;
                    DateTime oDtExpiresOn;
                    if (oPwd.ExpiryDays != "")
                    {
                        nDays = int.Parse(oPwd.ExpiryDays);
                        oDtExpiresOn = DateTime.Parse(oPwd.UpdatedOn).AddDays(nDays);

                        if (DateTime.Now.Date > oDtExpiresOn )
                        {
                            lblPwdExpiredInfo.Text = "Password expired on " + oDtExpiresOn.Date.ToShortDateString();
                            lblPwdExpiredInfo.Visible = true;
                        }
                        else
                        {
                            lblPwdExpiredInfo.Visible = false;
                        }
                    }
                    else
                    {
                        lblPwdExpiredInfo.Visible = false;
                    }
                    
                    EnablePasswordEdit(true);
                    txtWebsite.Modified = false;
                    return true;
                }

            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1130: Could not retrieve selected password details. ", ex);
            }
            return false;
        }

        /// <summary>
        /// Loads the first selected row's record into the editor and stores its index in
        /// m_nCurrentPwdPos, but only when the load succeeds. Afterwards a password left visible is
        /// masked again, so switching records does not leave plain text showing.
        /// </summary>
        private bool ShowSelectedPasswordDetails()
        {
            try
            {
                if (lstVwPasswords.SelectedItems.Count > 0)
                {
                    string sPwdID = lstVwPasswords.SelectedItems[0].Text.Trim();
                    if (ShowPasswordByID(sPwdID))
                    {
                        m_nCurrentPwdPos = lstVwPasswords.SelectedIndices[0];
                    }
                }
                if (txtPassword.PasswordChar == '\0')
                {
                    ShowHidePassword();
                }
                return true;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1131: Could not display selected password details. ", ex);
                return false;
            }
        }

        /// <summary>
        /// Deletes the record shown in the editor after a Yes/No confirmation; an empty ID box
        /// means no record is selected.
        /// </summary>
        private void btnDeletePwd_Click(object sender, EventArgs e)
        {
            try
            {
                if ((txtPwdID.Text != ""))
                {
                    if ((System.Windows.Forms.MessageBox.Show("Are you sure you want to permanently delete the selected record?", "Confirm", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes))
                    {
                        bool bReturn = DeletePassword(txtPwdID.Text);
                        if (bReturn)
                        {
                            //remove the row from the list
                            if (lstVwPasswords.Items[m_nCurrentPwdPos].Text == txtPwdID.Text)
                            {
                                // The row is removed only if the row at m_nCurrentPwdPos still
                                // carries the deleted ID. SetPasswordViewStatus then shows the row
                                // that moved into that position, or the first row if the deleted
                                // one was last.
                                lstVwPasswords.Items.RemoveAt(m_nCurrentPwdPos);
                            }
                            SetPasswordViewStatus();
                        }
                    }
                }
                else
                {
                    m_oMsgHdlr.ShowMessage("Select a record to be deleted!", (int)enMessageType.Warning);
                }
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1132: Deleting password details failed. Reason:-  ", ex);
            }
        }

        /// <summary>
        /// Wraps the store's delete so that an exception is reported and turns into false, which
        /// keeps the list row in place.
        /// </summary>
        private bool DeletePassword(string sPwdID)
        {
            try
            {
                return m_oPwd.DeletePassword(sPwdID);
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1133: Deleting password details failed. Reason:- ", ex);
                return false;
            }
        }

        /// <summary>
        /// Switches the editor and its buttons on or off together. Disabling clears the fields
        /// first, so a disabled editor does not keep showing a record; enabling leaves the current
        /// contents alone.
        /// </summary>
        private bool EnablePasswordEdit(bool bEnable)
        {
            try
            {
                if (bEnable == false)
                {
                    ClearPwdDetails();
                }

                btnSavePwd.Enabled = bEnable;
                btnDeletePwd.Enabled = bEnable;
                btnPrintPwd.Enabled = bEnable;
                grpEditPwd.Enabled = bEnable;
                btnDeleteAllPwds.Enabled = bEnable;
                btnPrintPwdList.Enabled = bEnable;

                return true;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1134: Enabling or disabling edit functions failed. Reason:- ", ex);
                return false;
            }
        }

        /// <summary>
        /// Cancels any width change on column 0, so the hidden ID column stays at the zero width
        /// set in SetPasswordViewStatus.
        /// </summary>
        private void lstVwPasswords_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            if (e.ColumnIndex == 0)
            { e.Cancel = true; }
        }

        /// <summary>
        /// Acts only while the list is visible and has a selection. A pass with no selected item,
        /// such as while the old row is deselected, does nothing. With unsaved changes the user may
        /// save first, and if that save fails the new selection is not loaded. Answering No
        /// discards the changes as the new record loads.
        /// </summary>
        private void lstVwPasswords_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstVwPasswords.Visible)
            {
                if (lstVwPasswords.Items.Count > 0)
                {
                    if (lstVwPasswords.SelectedItems.Count > 0)
                    {
                        if (txtWebsite.Modified)
                        {
                            if ((System.Windows.Forms.MessageBox.Show("Changes you made has not been saved. Do you want to save now?", "Confirm", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes))
                            {
                                if (!SavePassword())
                                { return; }
                            }
                        }

                        ShowSelectedPasswordDetails();
                    }
                }
            }
        }

        private void dtFilterPwdFrom_ValueChanged(object sender, EventArgs e)
        {
            // Picking a From date switches the filter mode to date.
            rdoFilterPwdByDate.Checked = true;
        }

        private void dtFilterPwdTo_ValueChanged(object sender, EventArgs e)
        {
            rdoFilterPwdByDate.Select();
        }
        
        private void cmbPwdStrengths_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Choosing a strength switches the filter mode to strength.
            rdoFilterByPwdStrength.Checked = true;
        }


        /// <summary>
        /// Builds one query from the filter mode chosen with the radio buttons, runs it and shows
        /// the result in place of the list. A category whose name yields no ID produces no query,
        /// so the result stays empty and the list shows "No records found".
        /// </summary>
        private void btnFilterPwd_Click(object sender, EventArgs e)
        {
            try
            {
                string sQuery = "";
                ArrayList arrFilteredList = new ArrayList();

                if (cmbFilterPwdCategories.Text == "" && rdoPwdCategory.Checked)
                {
                    m_oMsgHdlr.ShowMessage("Select a category to be filtered on.", (int)enMessageType.Information);
                    return;
                }

                this.Cursor = Cursors.WaitCursor;

                if (rdoFilterPwdByDate.Checked)
                {
                    // The stored date text must start with the From date's short-date string and
                    // the space before the time, so that only that day matches. The culture
                    // formats must match the ones used at save time.
                    sQuery = "/Passwords/Data[starts-with(@UpdatedOn,'" + dtFilterPwdFrom.Value.ToShortDateString() + " ')]";

                    arrFilteredList = m_oPwd.SearchByParameters(sQuery);
                }
                else if (rdoFilterByPwdStrength.Checked)
                {
                    if (cmbPwdStrengths.Text == "")
                    {
                        this.Cursor = Cursors.Default;
                        m_oMsgHdlr.ShowMessage("Select a password strength to filter by.", (int)enMessageType.Information);
                        cmbPwdStrengths.Focus();
                        return;
                    }

                    // The four combo entries match the caption bands: index 0 is up to 30, 1 is
                    // over 30 to 60, 2 is over 60 to 80 and 3 is over 80.
                    if (cmbPwdStrengths.SelectedIndex == 0)
                    {
                        sQuery = "/Passwords/Data[@Strength<=30]";
                    }
                    else if (cmbPwdStrengths.SelectedIndex == 1)
                    {
                        sQuery = "/Passwords/Data[@Strength>30 and @Strength <=60]";
                    }
                    else if (cmbPwdStrengths.SelectedIndex == 2)
                    {
                        sQuery = "/Passwords/Data[@Strength>60 and @Strength <=80]";
                    }
                    else if (cmbPwdStrengths.SelectedIndex == 3)
                    {
                        sQuery = "/Passwords/Data[@Strength>80]";
                    }
                    arrFilteredList = m_oPwd.SearchByParameters(sQuery);
                }
                else if (rdoShowExpiredPwds.Checked)
                {
                    // Expiry needs date arithmetic on each record, so expired records are worked
                    // out in code by GetExpiredPasswordsList.
                    arrFilteredList = GetExpiredPasswordsList();

                }
                else if (rdoPwdCategory.Checked)
                {
                    // The chosen name is turned into the category ID that records store. A name
                    // that yields "" leaves the query empty, and no search runs.
                    string sCategoryID = m_oPwdCategories.GetCategoryID(cmbFilterPwdCategories.Text);

                    if ((sCategoryID) != "")
                    {
                        sQuery = "/Passwords/Data[@CategoryID= \'" + sCategoryID + "\']";
                    }

                    if (sQuery != "")
                    {
                        arrFilteredList = m_oPwd.SearchByParameters(sQuery);
                    }
                }


                PopulatePasswordsList(arrFilteredList);

            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1136: Filtering passwords failed. Reason:- ", ex);
            }
            // The cursor is reset after success or a caught error. The early returns either come
            // before the wait cursor is set or reset it themselves.
            this.Cursor = Cursors.Default;


        }

        /// <summary>
        /// Returns the records whose expiry is set and has passed, using the same rule as
        /// ShowPasswordByID: update stamp plus days, compared with today's date at midnight. One
        /// unparsable stamp or day count ends the whole search with a message and an empty list.
        /// </summary>
        private ArrayList GetExpiredPasswordsList()
        {

            try
            {
                // The query skips records whose Expiry attribute is empty.
                string sQuery = "/Passwords/Data[@Expiry != \"\"]";
                ArrayList arrlstExpiredPasswords = new ArrayList();

                int nDays = 0;
                DateTime oDtExpiresOn;
                stPwd oPwd = new stPwd();

                ArrayList arrlstPwdsWithExpiry = m_oPwd.SearchByParameters(sQuery);

                for (int i = 0; i < arrlstPwdsWithExpiry.Count; i++)
                {
                    oPwd = (stPwd)arrlstPwdsWithExpiry[i];

                    nDays = int.Parse(oPwd.ExpiryDays);
                    oDtExpiresOn = DateTime.Parse(oPwd.UpdatedOn).AddDays(nDays);

                    if (DateTime.Now.Date > oDtExpiresOn)
                    {
                        arrlstExpiredPasswords.Add(oPwd);
                    }
                }

                return arrlstExpiredPasswords;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1352: Could not retrieve list of passwords that have expired. Reason:- ", ex);
                return new ArrayList();
            }


        }

        /// <summary>
        /// Searches one attribute, chosen by radio button (website, user or description), for the
        /// whole trimmed text as a single case-folded substring. Unlike the file search, the text
        /// is not split into words. A blank box does nothing.
        /// </summary>
        private void btnFindPwd_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtFindByText.Text.Trim() == "")
                { return; }

                string sQuery = "";
                if (rdoFindByWebsite.Checked)
                {
                    sQuery = "/Passwords/Data[contains(translate(@Domain,'ABCDEFGHIJKLMNOPQRSTUVWXYZ'," +
                        "'abcdefghijklmnopqrstuvwxyz')," + ToXPathLiteral(txtFindByText.Text.Trim().ToLower()) + ")]";
                }
                else if (rdoFindByUser.Checked)
                {
                    sQuery = "/Passwords/Data[contains(translate(@User,'ABCDEFGHIJKLMNOPQRSTUVWXYZ'," +
                        "'abcdefghijklmnopqrstuvwxyz')," + ToXPathLiteral(txtFindByText.Text.Trim().ToLower()) + ")]";
                }
                else if (rdoFindByPwdDescr.Checked)
                {
                    sQuery = "/Passwords/Data[contains(translate(@Descr,'ABCDEFGHIJKLMNOPQRSTUVWXYZ'," +
                        "'abcdefghijklmnopqrstuvwxyz')," + ToXPathLiteral(txtFindByText.Text.Trim().ToLower()) + ")]";
                }
                // The matches replace the list contents, and SetPasswordViewStatus inside
                // PopulatePasswordsList resets the selection and the count label.
                ArrayList arrlstFilteredList = m_oPwd.SearchByParameters(sQuery);

                PopulatePasswordsList(arrlstFilteredList);
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1137: Searching passwords failed. Reason:- ", ex);
            }
        }

        #endregion

        #endregion

    }
}
