/*
 * Runs the password and notes tabs of the main window: it prints decrypted password entries to a
 * preview, generates and bulk deletes passwords, and creates, saves, loads, deletes and searches
 * notes. Notes go from the store m_oNote through PopulateNotesList and AddNoteToList into
 * lstvwNotes. SetNotesViewStatus then selects the row at m_nCurrentNotePos and loads it into the
 * detail controls through GetCurrentNoteInfo and GetNoteByID. Save and delete find the shown row
 * by m_nCurrentNotePos, so each path that rebuilds or reorders a list resets or updates that
 * position. An empty result from Decrypt is treated as a wrong master key, and search terms kept
 * in m_strNotesSearchTerms are highlighted whenever a note is shown.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing.Printing;
using System.Drawing;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Resources;
using Microsoft.Win32;
using AlviLio.Properties;



namespace AlviLio
{
	/// <summary>
	/// Summary description for frmCuteAssist.
	/// </summary>
	public partial class frmCuteAssist : System.Windows.Forms.Form
	{   
		#region Password Functions ----------------------------

		/// <summary>
		/// Print passwords
		/// </summary>
		/// <param name="bPrintAll">Flag to indicate whether all passwords or selected passwords to be printed </param>
		private void PrintPassword(bool bPrintAll)
		{
			try
			{				
				string sPrintData = "";
				stPwd oPwd = new stPwd();
				string sPwd = "";
				string sCategory = "";
				string sPassPhrase = "";

				// The master key is asked for again on each print, and cancelling stops before any
				// entry is read. The typed key goes to a new clsCommonFunctions, so this method
				// decrypts with that key and not with the form's m_oCommFns.
				InputBoxResult oInputBoxResult = InputBox.Show("Enter master key for verification:", "Confirm");
				if (oInputBoxResult.ReturnCode != DialogResult.OK)
				{
					return;
				}
				else
				{
					sPassPhrase = oInputBoxResult.Text;
				}

				Cursor=Cursors.WaitCursor;
				RichTextBoxPrintCtrl.RichTextBoxPrintCtrl oRtfCtrl = new RichTextBoxPrintCtrl.RichTextBoxPrintCtrl();
				clsCommonFunctions oCommFns = new clsCommonFunctions();
				oCommFns.m_sPassPhrase = sPassPhrase;

				// With bPrintAll false, only the entry whose ID is in txtPwdID is printed. With
				// true, the entries that btnPrintPwdList_Click gathered into m_arrlstPrintPwds
				// beforehand are printed.
				if (!bPrintAll)
				{
					// Print the currently selected entry
					if (txtPwdID.Text != "")
					{
						oPwd = m_oPwd.GetPasswordByID(txtPwdID.Text);
						sPwd = oCommFns.Decrypt(oPwd.Password);
						// An empty decrypt result is read as a wrong master key, so the print
						// stops with an error and no preview opens.
						if (sPwd == "")
						{
							Cursor=Cursors.Default;
							MessageBox.Show("Decrypting data failed.", "Invalid Master Key",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}

						// Each entry becomes a block of labelled lines ending in a "---" line and
						// a blank line. For example, an entry for a site with user "bob" prints
						// "User name\password:  bob\" followed by the decrypted password.
						sPrintData += "Website\\Domain:  " + oPwd.Name + "\r\n";
						sPrintData += oPwd.Descr + "\r\n";
						// A blank category ID and a category whose looked-up name is empty both
						// print as "Category: None".
						if(oPwd.CategoryID.Trim() != "")
						{
							sCategory = m_oPwdCategories.GetCategoryInfo(oPwd.CategoryID).m_sCategoryName;
							if (sCategory != "")
							{
								sPrintData += "Category:" + sCategory;
							}
							else
							{
								sPrintData += "Category: None";
							}
						}
						else
						{
							sPrintData += "Category: None";
						}
						sPrintData += "\r\n";
						sPrintData += "User name\\password:  " + oPwd.User + "\\" +sPwd + "\r\n";
						sPrintData += "\r\n";
						sPrintData += "Created on:  " + oPwd.CreatedOn + "           ";
						sPrintData += "Last updated on:  " + oPwd.UpdatedOn + "\r\n";
						sPrintData += "Updated by:  " + oPwd.WindowsUser;
						sPrintData += "\r\n";
						sPrintData += "---\r\n\r\n";

						oRtfCtrl.AppendText(sPrintData);
					}
					else
					{
						m_oMsgHdlr.ShowMessage("Select a password to be printed!", (int)enMessageType.Warning);
						return;
					}
				}
				else
				{
					// Print all available entries
					for (int i=0; i< this.m_arrlstPrintPwds.Count; i++)
					{
						// m_arrlstPrintPwds is an untyped ArrayList of stPwd values, so each item
						// is cast back before its fields are read.
						oPwd = (stPwd)this.m_arrlstPrintPwds[i];
						sPwd = oCommFns.Decrypt(oPwd.Password);
						// A single entry that fails to decrypt ends the whole print, so no partial
						// list is previewed.
						if (sPwd == "")
						{
							Cursor=Cursors.Default;
							MessageBox.Show("Decrypting data failed.", "Invalid Master Key",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}

						sPrintData += "Website\\Domain:  " + oPwd.Name + "\r\n";
						sPrintData += oPwd.Descr + "\r\n";
						if(oPwd.CategoryID.Trim() != "")
						{
							sCategory = m_oPwdCategories.GetCategoryInfo(oPwd.CategoryID).m_sCategoryName;
							if (sCategory != "")
							{
								sPrintData += "Category:" + sCategory;
							}
							else
							{
								sPrintData += "Category: None";
							}
						}
						else
						{
							sPrintData += "Category: None";
						}
						sPrintData += "\r\n";
						sPrintData += "User name\\password:  " + oPwd.User + "\\" +sPwd + "\r\n";
						sPrintData += "\r\n";
						sPrintData += "Created on:  " + oPwd.CreatedOn + "           ";
						sPrintData += "Last updated on:  " + oPwd.UpdatedOn + "\r\n";
						sPrintData += "Updated by:  " + oPwd.WindowsUser;
						sPrintData += "\r\n";
						sPrintData += "---\r\n\r\n";

						oRtfCtrl.AppendText(sPrintData);
					}
				}
			
				Cursor=Cursors.Default;

				// The preview gets the plain text built in sPrintData, wrapped in CTextPrint, and
				// the dialog is shown modally.
				CTextPrint oTxtPrt = new CTextPrint(sPrintData);

				dlgPrintPreviewPwds.Document = oTxtPrt;
				dlgPrintPreviewPwds.ShowDialog();
			}
			catch(Exception oExp)
			{
				// The cursor is reset here so that an exception does not leave the wait cursor
				// showing.
				Cursor=Cursors.Default;
				m_oMsgHdlr.ShowException("1138: Printing passwords failed. Reason:- ", oExp);
			}
		}

		private void btnPrintPwd_Click(object sender, System.EventArgs e)
		{
			try
			{
				// This is checked before PrintPassword runs, so the master key prompt does not
				// appear when no entry is loaded.
				if (this.txtPwdID.Text == "")
				{
					this.m_oMsgHdlr.ShowMessage("Select a record to be printed.", (int)enMessageType.Information);
					return;
				}

				this.PrintPassword(false);
			}
			catch (Exception oExp)
			{
				m_oMsgHdlr.ShowException("1141: Printing selected password details failed. Reason:- ", oExp);
			}
		}

		private void btnGenerateNewPwd_Click(object sender, System.EventArgs e)
		{
            try
            {
                // Both boxes get the same generated value, so the confirmation already matches the
                // password.
                txtPassword.Text = m_oPwd.GetNewPassword();
                txtConfirmPassword.Text = txtPassword.Text;
            }
            catch (Exception oExp)
            {
                m_oMsgHdlr.ShowException("1270: Generating new password failed. Reason:- ", oExp);
            }
		}

		private void btnPrintPwdList_Click(object sender, System.EventArgs e)
		{
			try
			{
				// An empty list returns silently, without a message.
				if (this.lstVwPasswords.Items.Count <= 0)
				{
					return;
				}


				stPwd oPwd = new stPwd();
				// The print list is rebuilt from the rows in the order shown, so the printout
				// follows the current sort.
				m_arrlstPrintPwds.Clear();
			
				for (int i=0; i< lstVwPasswords.Items.Count; i++)
				{                    
					// The first column of each row holds the entry ID. An entry whose lookup gives
					// a null ID is left out of the printout.
					oPwd = m_oPwd.GetPasswordByID(lstVwPasswords.Items[i].Text);

					if (oPwd.ID != null)
					{
						m_arrlstPrintPwds.Add(oPwd);
					}
				}

				this.PrintPassword(true);
			}
			catch (Exception oExp)
			{
				m_oMsgHdlr.ShowException("1144: Printing password list failed. Reason:- ", oExp);
			}
		}

		private void lstVwPasswords_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			try
			{
				// Set the sorting properties
				if (e.Column == lvPwdsSorter.SortColumn)
				{
					// Reverse the current sort direction for this column.
					if (lvPwdsSorter.Order == SortOrder.Ascending)
					{
						lvPwdsSorter.Order = SortOrder.Descending;
					}
					else
					{
						lvPwdsSorter.Order = SortOrder.Ascending;
					}
				}
				else
				{
					// Set the column number that is to be sorted; default to ascending.
					lvPwdsSorter.SortColumn = e.Column;
					lvPwdsSorter.Order = SortOrder.Ascending;
				}

				// Perform the sort with these new sort options.
				lstVwPasswords.Sort();
				// The shown entry's row has moved, and save and delete find it by its position.
				if (lstVwPasswords.SelectedIndices.Count > 0)
				{
					// Only the first selected index is used, because the list keeps a single shown
					// entry.
					m_nCurrentPwdPos = lstVwPasswords.SelectedIndices[0];
				}
			}
			catch (Exception oExp)
			{
				m_oMsgHdlr.ShowException("1216: Sorting password list failed. Reason:- ", oExp);
			}		
		}

		private void btnDeleteAllPwds_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (lstVwPasswords.Items.Count <= 0)
				{
					return;
				}
				// The row count is read before anything is deleted, so the prompt names how many
				// rows will go.
				if (MessageBox.Show("Are you sure you want to delete all the " + lstVwPasswords.Items.Count.ToString() + " records?",
					"Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					Cursor=Cursors.WaitCursor;
					// The loop stops at the first entry that DeletePassword reports as failed. The
					// list view is cleared after the loop in both cases.
					for (int i=0; i< lstVwPasswords.Items.Count; i++)
					{
						if (!DeletePassword(lstVwPasswords.Items[i].Text))
						{
							Cursor=Cursors.Default;
                            m_oMsgHdlr.ShowMessage("1182: Deleting password failed.", (int)enMessageType.Error);
							break;
						}
					}
						
					// Clear the data from the list view
					lstVwPasswords.Items.Clear();
					SetPasswordViewStatus();
					Cursor=Cursors.Default;
				}
			}
			catch(System.Exception oExp)
			{
				m_oMsgHdlr.ShowException("1180: Deleting passwords failed. Reason:- ", oExp);
			}
			// The cursor is reset after the try as well, which covers the exception path where the
			// wait cursor was set.
			Cursor=Cursors.Default;
		}

		#endregion
		
		#region Notes Functions ----------------------------

		private void btnSaveNote_Click(object sender, System.EventArgs e)
		{
			// SaveNote's result is not used here, because validation and failures show their own
			// messages.
			this.SaveNote();
		}

		/// <summary>
		/// Validate note info
		/// </summary>
		private bool ValidateNoteInfo()
		{
			try
			{  
				// The caption and the body must each hold a non-blank character. Only the first
				// rule that fails is reported.
				if (txtNoteCaption.Text.Trim() == "")
				{
                    m_oMsgHdlr.ShowMessage("Note caption is a required field.", (int)enMessageType.Error);
					return false;
				}
				// Text is the plain text of the box, so a body that holds only formatting counts
				// as empty.
				if (rtbNotes.Text.Trim() == "")
				{
					m_oMsgHdlr.ShowMessage("Note cannot be empty.", (int)enMessageType.Error);
					return false;
				}
				return true;
			}
			catch (Exception oExp)
			{
				m_oMsgHdlr.ShowException("1161: Validating note details failed. Reason:- ", oExp);
				return false;
			}			
		}

		/// <summary>
		/// Save note
		/// </summary>
		/// <returns>Success status</returns>
		private bool SaveNote()
		{
			try
			{
				if (!ValidateNoteInfo())
				{
					return false;
				}

				stNote oNote = new stNote();
				
				Cursor=Cursors.WaitCursor;
				// An empty txtNoteID marks a note not yet stored, which gets a new GUID and a
				// creation time. An existing note keeps its ID and is sent an empty creation time
				// string.
				if (txtNoteID.Text.Trim().Equals(""))
				{
					// New entry
					oNote.m_sNoteCreatedOn = System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString();;                                        
					oNote.m_sNoteID = Guid.NewGuid().ToString();
				}
				else
				{
					// Modify entry
					oNote.m_sNoteCreatedOn = "";
					oNote.m_sNoteID = txtNoteID.Text;
				}
				// The RTF markup is stored, not the plain text, so formatting survives. When
				// encryption is on, the whole RTF is encrypted with the form's m_oCommFns, and the
				// "1" flag tells GetNoteByID to decrypt it.
				oNote.m_sNoteDescr = this.rtbNotes.Rtf;
				if (chkEncryptNote.Checked)
				{
					oNote.m_sNoteDescr = m_oCommFns.Encrypt(rtbNotes.Rtf);
					oNote.m_sNoteEncrypted = "1";
				}
				else
				{
					oNote.m_sNoteEncrypted = "0";
				}
				oNote.m_sNoteName = txtNoteCaption.Text;
				// The category name chosen in the combo is turned back into its ID. An empty combo
				// stores an empty ID.
				if (cmbNoteCategories.Text != "")
				{
					oNote.m_sNoteCategoryID = m_oNotesCategories.GetCategoryID(cmbNoteCategories.Text);
				}
				else
				{
					oNote.m_sNoteCategoryID = "";
				}
				// Every save writes the favourite flag as "0".
				oNote.m_sNoteFavourite = "0";
				// The update time is the short date, a space, then the short time, both in the
				// current culture's format.
				oNote.m_sNoteUpdatedOn = System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString();                
				oNote.WindowsUser = System.Environment.UserDomainName + "\\" + System.Environment.UserName;
				m_oNote.SaveNote(oNote);

				// txtNoteID is still empty here for a new note, because this method does not fill
				// it. SetNotesViewStatus below loads the new row and fills it.
				if (txtNoteID.Text.Trim().Equals(""))
				{
					// Add a new entry in the list view
					this.AddNoteToList(oNote);
					// The new row's index becomes the current position, so SetNotesViewStatus
					// selects and reloads this note.
					m_nCurrentNotePos = lstvwNotes.FindItemWithText(oNote.m_sNoteID).Index;
				}
				else
				{               
					// Modify existing entry
					if (lstvwNotes.Items[m_nCurrentNotePos].Text == oNote.m_sNoteID)
					{
						ListViewItem item = lstvwNotes.Items[m_nCurrentNotePos];
						item.SubItems[1].Text = oNote.m_sNoteName;
						item.SubItems[2].Text = m_oNotesCategories.GetCategoryInfo(oNote.m_sNoteCategoryID).m_sCategoryName;
						item.SubItems[3].Text = oNote.m_sNoteUpdatedOn;
						item.SubItems[4].Text = oNote.WindowsUser;
					}   
				}

				// Modified is cleared before SetNotesViewStatus, so GetCurrentNoteInfo does not
				// ask to save the note that was just saved.
				rtbNotes.Modified = false;
				this.SetNotesViewStatus();
 
				Cursor=Cursors.Default;
				return true;
			}
			catch (Exception oExp)
			{
				m_oMsgHdlr.ShowException("1162: Saving note failed. Reason:- ", oExp);
				Cursor=Cursors.Default;
				return false;
			}
		}

		/// <summary>
		/// Set notes tags
		/// </summary>
		/// <param name="sNoteTags">Associated tags with the note</param>
		private bool SetNotesTags(string sNoteTags)
		{
			try
			{
				// Tags arrive as one comma-separated string, and each piece becomes a LinkLabel.
				// For example, "work, home" gives the links "work" and "home", while "a,,b" also
				// yields a link with empty text between them. A blank string shows "None."
				// instead.
				if (sNoteTags.Trim() != "")
				{
					// The panel is emptied first, so tags from the previously shown note do not
					// remain.
					fltpnlNoteTags.Controls.Clear();

					// Create a tag
					// Add as many tags as there are entries in the file
					char[] delimiters = new char[] {','};
					string[] arrKeywords = sNoteTags.Split(delimiters);
                    string sTag = "";
                    foreach(string strKey in arrKeywords)
                    {
                        LinkLabel lnkTag = new LinkLabel();                        

                        // Remove unwanted characters and trim empty spaces
                        sTag = strKey.Replace(",", "").Trim();
                        
                        // Build the tag
                        lnkTag.Text = sTag;
                        fltpnlNoteTags.Controls.Add(lnkTag);
                    }
					

				}
				else
				{
					SetNoTagsFound();
				}
				return true;
			}
			catch (Exception oExp)
			{
				m_oMsgHdlr.ShowException("1163: Displaying tags failed. Reason:- ", oExp);
				return false;
			}
		}

		/// <summary>
		/// Create a tag with the text "None"
		/// </summary>
		private void SetNoTagsFound()
		{
			try
			{
				// Any tags shown are replaced by a single plain Label, which is not a link.
				this.fltpnlNoteTags.Controls.Clear();
				Label lblTag = new Label();
				lblTag.Text = "None.";
				this.fltpnlNoteTags.Controls.Add(lblTag);
			}
			catch (Exception oExp)
			{
				this.m_oMsgHdlr.ShowException("1290: Misc error. Reason:- ", oExp);
			}
		}
				
		/// <summary>
		/// Create a new note. Setup up the UI
		/// </summary>
		private void btnNewNote_Click(object sender, System.EventArgs e)
		{            
			try
			{
                // In trial mode, a new note is refused once the store holds 10 or more. The count
                // is taken from the full notes list on each click.
                if (m_bTrial && (m_oNote.GetNotesList().Count >= 10))
                {
                    this.m_oMsgHdlr.ShowMessage(AlviLio.Properties.Resources.strTrialAccessRestricted, (int)enMessageType.Information);                    
                    return;
                }
				Cursor=Cursors.WaitCursor;
				if (!grpNoteDetails.Enabled)
				{
					// Enabling only when disabled avoids resetting the buttons when they are
					// already on.
					EnableNoteFunctions(true);
				}

				txtNoteCaption.Clear();
				this.rtbNotes.Clear();

				// Populate notes Categories
				if (cmbNoteCategories.Items.Count <= 0)
				{
					// Categories are loaded only while the combo is empty, and the first one is
					// then preselected.
					PopulateNotesCategoriesList();
				}
				if (cmbNoteCategories.Items.Count > 0)
				{
					cmbNoteCategories.SelectedIndex = 0;
				}
				// Clearing txtNoteID makes SaveNote treat the next save as a new note.
				txtNoteID.Clear();
				chkEncryptNote.Checked = false;
				// These labels show the time the form was prepared. SaveNote takes its own
				// timestamps when it runs.
				lblNoteCreatedOn.Text = System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString();						
				lblNoteUpdatedOn.Text = System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString();						
				lblNoteUpdatedBy.Text = System.Environment.UserDomainName + "\\" + System.Environment.UserName;
				txtNoteCaption.Focus();
				this.SetNoTagsFound();

				Cursor=Cursors.Default;
			}
			catch (Exception oExp)
			{
				m_oMsgHdlr.ShowException("1164: Creating new note failed. Reason:- ", oExp);
				Cursor=Cursors.Default;
				return;
			}	
		}

		/// <summary>
		/// Enable or disable note related functions
		/// </summary>
		/// <param name="bEnable">True or False</param>
		/// <returns>Success status</returns>
		private bool EnableNoteFunctions(bool bEnable)
		{
			try
			{
				if (!bEnable)
				{
					// Disabling also clears the detail controls, so a disabled panel never keeps
					// an old note's data.
					ClearNoteDetails();
				}

				btnSaveNote.Enabled = bEnable;                
				btnDelNote.Enabled = bEnable;                
				btnPrintNote.Enabled = bEnable;

				grpNoteDetails.Enabled = bEnable;
				chkEncryptNote.Enabled = bEnable;
				btnDeleteAllNotes.Enabled = bEnable;
				btnPrintAllNotes.Enabled = bEnable;                                                                                
				
				return true;
			}
			catch (Exception oExp)
			{
				m_oMsgHdlr.ShowException("1165: Enabling or disabling note functions failed. Reason:- ", oExp);
				return false;
			}
		}

		/// <summary>
		/// Get current note info
		/// </summary>
		/// <returns>Success status</returns>
		private bool GetCurrentNoteInfo()
		{
			try
			{
				bool bRet = false;

				// Nothing is loaded unless the list is visible and a row is selected; in that case
				// false is returned.
				if (lstvwNotes.Visible)
				{
					if (lstvwNotes.Items.Count > 0)
					{
						if(lstvwNotes.SelectedItems.Count > 0)
						{	
							// Save any existing entries before fetching new entry
							if (rtbNotes.Modified)
							{
                                // Answering No discards the edits. A save that fails returns false
                                // and leaves the current note on screen.
                                if (MessageBox.Show("Changes you made has not been saved. Do you want to save now?", "Confirm", MessageBoxButtons.YesNo,
									MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
								{
									if (!this.SaveNote())
									{
										return false;
									}
								}
							}

							// The note ID is taken from the first column of the selected row.
							string sNoteID = lstvwNotes.SelectedItems[0].Text.Trim();
							bRet = this.GetNoteByID(sNoteID);
							if (bRet)
							{
								// Update current position 
                                m_nCurrentNotePos = lstvwNotes.SelectedIndices[0];  
							}
						}
					}
				}
				return bRet;
			}
			catch (Exception oExp)
			{
				m_oMsgHdlr.ShowException("1166: Could not retrieve the selected note. Reason:- ", oExp);
				return false;
			}
		}

		/// <summary>
		/// Get note by ID
		/// </summary>
		/// <param name="sNoteID">Note ID</param>
		/// <returns>Success status</returns>
		private bool GetNoteByID(string sNoteID)
		{
			try
			{
				bool bRet = false;
				// A note that is not found comes back with a null m_sNoteID, and false is returned
				// with no control changed.
				stNote oNote = this.m_oNote.GetNoteByID(sNoteID);
				if (oNote.m_sNoteID == null)
				{
					return bRet;
				}

				txtNoteCaption.Text = oNote.m_sNoteName;				
				txtNoteID.Text = oNote.m_sNoteID;
				// The caption, ID, tags and dates are filled before the body is decrypted. On a
				// wrong key, EnableNoteFunctions(false) clears them again.
				this.SetNotesTags(oNote.m_sNoteTags);
				lblNoteCreatedOn.Text = oNote.m_sNoteCreatedOn;						
				lblNoteUpdatedOn.Text = oNote.m_sNoteUpdatedOn;						
				lblNoteUpdatedBy.Text = oNote.WindowsUser;

				string sDecrypted;
				if (oNote.m_sNoteEncrypted == "1")
				{
					chkEncryptNote.Checked = true;
					sDecrypted = m_oCommFns.Decrypt(oNote.m_sNoteDescr);
					// An empty decrypt result means a wrong key. Disabling clears the note and its
					// buttons, and resetting Modified keeps the cleared box from counting as an
					// unsaved edit.
					if (sDecrypted == "")
					{
						// Invalid key. Abort
						EnableNoteFunctions(false);
						Cursor=Cursors.Default;
						MessageBox.Show("Decrypting data failed. Enter a valid master key under 'Settings' tab and try again.", "Invalid Master Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
						rtbNotes.Modified = false;
						return false;
					}
					this.rtbNotes.Rtf = sDecrypted;
				}
				else
				{
					chkEncryptNote.Checked = false;
					this.rtbNotes.Rtf = oNote.m_sNoteDescr;
				}
				// Highlighting happens only while btnFindNotes_Click has left search terms in the
				// field.
				if(this.m_strNotesSearchTerms != null)
				{
					this.HighlightSearchTextInNotes();
				}

				// Categories                                                
				if (oNote.m_sNoteCategoryID != "")
				{
					stCategory oCategory = m_oNotesCategories.GetCategoryInfo(oNote.m_sNoteCategoryID);
					cmbNoteCategories.Text = oCategory.m_sCategoryName;
				}
				else
				{
					cmbNoteCategories.Text = "";
					cmbNoteCategories.SelectedIndex = -1;
				}

				this.EnableNoteFunctions(true);
				// Modified is cleared last, so the loaded note and any highlighting are not
				// treated as unsaved edits.
				rtbNotes.Modified = false;
				return true;				
			}
			catch (Exception oExp)
			{
				m_oMsgHdlr.ShowException("1167: Retrieving selected note failed. Reason:- ", oExp);
				return false;
			}
		}
				
		/// <summary>
		/// Refresh notes, categories and tags list
		/// </summary>
		/// <returns>Success status=true; Failure status=false</returns>
		private bool RefreshNotesList()
		{
			try
			{
				Cursor=Cursors.WaitCursor;

				// Populate category list
				PopulateNotesCategoriesList();

				// Select all entries OR Confirm number of top entries to be displayed based on config settings
				ArrayList arrlstNotes = new ArrayList();
				// When the store's count exceeds 300, the user is asked how many notes to show,
				// with 300 offered as the default. Cancelling, or a count of 300 or less, sets -1,
				// which loads every note.
				int nTopEntries = m_oNote.GetCount("//Notes");				
				if (nTopEntries > 300)
				{
					InputBoxResult InputDlgResult = InputBox.Show(AlviLio.Properties.Resources.strTopRecords, "Confirm", '\0', "300");
					if (InputDlgResult.ReturnCode == DialogResult.OK)
					{						
						// Non-numeric input stops the refresh with an error, and the list view
						// keeps what it already showed.
						if (!m_oCommFns.IsNumeric(InputDlgResult.Text))
						{
							Cursor=Cursors.Default;
							m_oMsgHdlr.ShowMessage("Invalid number.",(int)enMessageType.Error);
							SetNotesViewStatus();
							return false;
						}
						nTopEntries = int.Parse(InputDlgResult.Text);
					}
					else
					{
						nTopEntries = -1;
					}
				}
				else
				{
					nTopEntries = -1;
				}
						
				if (nTopEntries == -1)
				{
					arrlstNotes = m_oNote.GetNotesList();
				}
				else
				{
					// For example, entering 50 gives the query //Notes/Note[position() <=50],
					// which returns the first 50 Note elements in document order.
					arrlstNotes = m_oNote.SearchByParameters("//Notes/Note[position() <=" + nTopEntries.ToString() + "]");
				}
					
				PopulateNotesList(arrlstNotes);
				// Clearing the terms here stops search highlighting for notes shown after a plain
				// refresh.
				this.m_strNotesSearchTerms = null;

				Cursor=Cursors.Default;
				return true;
			}
			catch(System.Exception oExp)
			{
				Cursor=Cursors.Default;
				m_oMsgHdlr.ShowException("1168: Refreshing note list failed. Reason:- ", oExp);
				SetNotesViewStatus();
				return false;
			}
		}

		/// <summary>
		/// Populate notes list
		/// </summary>
		/// <param name="arrlstNotes">Note info</param>
		/// <returns>Success status</returns>
		private bool PopulateNotesList(ArrayList arrlstNotes)
		{
			try
			{
				bool bRet = false;
				stNote oNote = new stNote();
					
				// First clear the current data
				lstvwNotes.Items.Clear();

				for(int i =0; i< arrlstNotes.Count; i++)
				{
					oNote = (stNote)arrlstNotes[i];
					bRet = AddNoteToList(oNote);
				}

				// The set now shown is kept in m_arrlstNotes.
				this.m_arrlstNotes = arrlstNotes;			

				bRet = SetNotesViewStatus();
				return bRet;
			}
			catch(System.Exception oExp)
			{
				m_oMsgHdlr.ShowException("1169: Displaying notes list failed. Reason:- ", oExp);
				return false;
			}
		}

		/// <summary>
		/// Set notes view status
		/// </summary>
		/// <returns>Success status</returns>
		private bool SetNotesViewStatus()
		{
			try
			{
				bool bRet = false;

				// Check for empty database error
				if (lstvwNotes.Items.Count <= 0)
				{
					bRet = this.ClearNoteDetails();
					bRet = EnableNoteFunctions(false);
				}
				else
				{
					// Reset position if the database has been refreshed
					if (m_nCurrentNotePos >= lstvwNotes.Items.Count)
					{
						m_nCurrentNotePos = 0;
					}

					// Selecting the row first lets GetCurrentNoteInfo load it, asking to save any
					// pending edit. For example, with 5 rows and a stale position of 7, the
					// position resets to 0 and the first row is shown.
					lstvwNotes.Items[m_nCurrentNotePos].Selected = true;                    
					bRet = EnableNoteFunctions(true);
					bRet = GetCurrentNoteInfo();
				}

				// Modified is cleared on both paths, so an emptied or freshly loaded box does not
				// count as an edit.
				rtbNotes.Modified = false;

				if (lstvwNotes.Items.Count <= 0)
				{
                    lblNotesCount.Text = "No records found";
				}
				else
				{
                    lblNotesCount.Text = lstvwNotes.Items.Count.ToString() + " record(s)";
				}
				return bRet;
			}
			catch(Exception oExp)
			{
				m_oMsgHdlr.ShowException("1169: Populating note list failed. Reason:- ", oExp);
				return false;
			}
		}

		/// <summary>
		/// Add note to list
		/// </summary>
		/// <param name="oNote">Note info</param>
		/// <returns>Success status</returns>
		private bool AddNoteToList(stNote oNote)
		{
			try
			{
				// The columns are ID, caption, category name, update time and user. Other code
				// reads the row's Text as the note ID and writes sub-items 1 to 4 in this order.
				ListViewItem item1 = new ListViewItem(oNote.m_sNoteID);
				item1.SubItems.Add(oNote.m_sNoteName);
				item1.SubItems.Add(m_oNotesCategories.GetCategoryInfo(oNote.m_sNoteCategoryID).m_sCategoryName);
				item1.SubItems.Add(oNote.m_sNoteUpdatedOn);
				item1.SubItems.Add(oNote.WindowsUser);
				lstvwNotes.Items.Add(item1);

				return true;
			}
			catch(System.Exception oExp)
			{
				m_oMsgHdlr.ShowException("1170: Adding note to list failed. Reason:- ", oExp);
				return false;
			}
		}

		/// <summary>
		/// Clear note details
		/// </summary>
		/// <returns>Success status</returns>
		private bool ClearNoteDetails()
		{
			try
			{
				txtNoteCaption.Clear();
				this.rtbNotes.Clear();
				
				// An index of -1 leaves no category selected.
				cmbNoteCategories.SelectedIndex = -1;
				
				txtNoteID.Clear();
				// A dash stands in for each date and user label while no note is shown.
				lblNoteCreatedOn.Text = "-";						

				lblNoteUpdatedOn.Text = "-";						
				lblNoteUpdatedBy.Text = "-";
											
				txtNoteCaption.Focus();
				fltpnlNoteTags.Controls.Clear();
				return true;
			}
			catch(System.Exception oExp)
			{
				m_oMsgHdlr.ShowException("1171: Clearing note details failed. Reason:- ", oExp);
				return false;
			}
		}

		private void btnRefreshNotes_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Resetting to 0 makes the first row the one selected after the reload.
				this.m_nCurrentNotePos = 0;
				this.RefreshNotesList();
			}
			catch (Exception oExp)
			{
				m_oMsgHdlr.ShowException("1172: Refreshing notes failed. Reason:- ", oExp);
			}
		}

		/// <summary>
		/// Delete note
		/// </summary>
		/// <param name="sNoteID">Note ID</param>
		/// <returns>Success status</returns>
		private bool DeleteNote(string sNoteID)
		{
			try
			{
				// A failed store delete shows a message and returns false.
				if (!m_oNote.DeleteNote(sNoteID))
				{
					m_oMsgHdlr.ShowMessage("1174: Failed to delete note.",(int)enMessageType.Error);
					return false;
				}
				return true;
			}
			catch(Exception oExp)
			{
				// After the exception message, execution falls through to the final return false.
				m_oMsgHdlr.ShowException("1173: Deleting note failed. Reason:- ", oExp);
			}
			return false;
		}

		private void btnDelNote_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (txtNoteID.Text.Trim() == "")
				{
					m_oMsgHdlr.ShowMessage("1176: Select a note to be deleted!",(int)enMessageType.Warning);
					return;
				}

				if (MessageBox.Show("Are you sure you want to delete the selected note?",
					"Confirm", MessageBoxButtons.YesNo,
					MessageBoxIcon.Question) == DialogResult.Yes)
				{
					Cursor=Cursors.WaitCursor;
					// When the delete fails, DeleteNote has already shown its own message before
					// this one.
					if (!DeleteNote(txtNoteID.Text))
					{
						m_oMsgHdlr.ShowMessage("1177: Deleting note failed.",(int)enMessageType.Error);
					}
					// Update the list view
					// Delete item from list view only if it was deleted and is the currently selected entry
					else if (lstvwNotes.Items[m_nCurrentNotePos].Text == txtNoteID.Text)
					{
						// After the row is removed, the same position points to the next row. For
						// example, deleting index 2 of 3 rows leaves 2 rows, so SetNotesViewStatus
						// resets the position to 0.
						lstvwNotes.Items.RemoveAt(m_nCurrentNotePos);
					}
					
					// Update list view status
					SetNotesViewStatus();

				}
				Cursor=Cursors.Default;
			}
			catch(System.Exception oExp)
			{
				m_oMsgHdlr.ShowException("1175: Deleting note failed. Reason:- ", oExp);
				Cursor=Cursors.Default;
			}	
		}

		private void btnAdvancedEdit_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Save before opening the adv editor
				if (!this.SaveNote())
				{
					m_oMsgHdlr.ShowMessage("Saving note failed. Please correct the errors and try again.", (int)enMessageType.Information);
					return;
				}
				// The editor gets the note ID, data directory and master key, and is shown without
				// blocking this form. The callback lets it ask this form to reload the note once
				// it changes the note.
				RichTextEditor.frmAdvEdit frmAdvEdit = new RichTextEditor.frmAdvEdit(txtNoteID.Text, this.m_sDataDir, this.m_sMasterKey);
                frmAdvEdit.NotifyUpdateItemCallback += new RichTextEditor.frmAdvEdit.NotifyUpdateItemDelegate(this.NotifyUpdateCallbackFn);
				frmAdvEdit.Show();
			}
			catch(System.Exception oExp)
			{
				m_oMsgHdlr.ShowException("1178: Initializing advanced editor failed. Reason:- ", oExp);
			}	
		}		


        /// <summary>
        /// Callback function which will be called by child windows (advanced editor) to update note from advanced editor
        /// </summary>
        private void NotifyUpdateCallbackFn(string sNoteID)
		{
            // Check if this note is already in edit mode
			if (lstvwNotes.SelectedItems.Count > 0 && lstvwNotes.SelectedItems[0].Text.Trim() == sNoteID)
			{
				// Refresh current note
                this.GetCurrentNoteInfo();
			}
		}


        /// <summary>
		/// Delete all available entries from database
		/// </summary>
		private void btnDeleteAllNotes_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (lstvwNotes.Items.Count <= 0)
				{
					return;
				}
				if (MessageBox.Show("Are you sure you want to delete all the " + lstvwNotes.Items.Count.ToString() + " notes?",
					"Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// The loop stops at the first note DeleteNote reports as failed. The list is
					// cleared either way, and SetNotesViewStatus then disables the note controls
					// because no rows remain.
					for (int i=0; i< lstvwNotes.Items.Count; i++)
					{
						if (!DeleteNote(lstvwNotes.Items[i].Text))
						{
							m_oMsgHdlr.ShowMessage("1184: Deleting note failed.",(int)enMessageType.Error);
							break;
						}
					}

                    
					// Clear the data from the list view
					lstvwNotes.Items.Clear();
					SetNotesViewStatus();

				}
			}
			catch(System.Exception oExp)
			{
				m_oMsgHdlr.ShowException("1183: Deleting notes failed. Reason:- ", oExp);
			}
		}

        private void btnFindNotes_Click(object sender, System.EventArgs e)
		{
			try
			{
				// A blank query does nothing, and the list keeps its current rows.
				if (txtSearchNotes.Text.Trim() == "")
				{
					return;
				}
				Cursor=Cursors.WaitCursor;

				ArrayList arrlstNotes = new ArrayList();
				// The terms are kept in a field so that GetNoteByID can highlight them when a note
				// is shown. RefreshNotesList resets this field to null. Repeated spaces yield no
				// empty terms.
				this.m_strNotesSearchTerms = txtSearchNotes.Text.Trim().ToLower().Split(new char[] {' '}, StringSplitOptions.RemoveEmptyEntries);
				string sQuery = "";

				ArrayList arrlstTempNotes = new ArrayList();
				stNote oNote = new stNote();

				//
                // Search titles and description
                //
                if (this.rdoSearchTags.Checked)
                {
                    foreach (string strKeyword in m_strNotesSearchTerms)
                    {
                        // Each keyword runs its own query. translate lowercases the letters A to Z
                        // in the attribute, and the keyword is lowercased too, so letter case does
                        // not matter. Each result set is passed with the results so far to
                        // FilterDuplicates, whose return becomes the new accumulated list.
                        sQuery = "/Notes/Note[contains(translate(@Tags,'ABCDEFGHIJKLMNOPQRSTUVWXYZ','abcdefghijklmnopqrstuvwxyz')," + ToXPathLiteral(strKeyword.Trim().ToLower()) + ")]";
                        arrlstTempNotes = m_oNote.SearchByParameters(sQuery);
                        arrlstNotes =  FilterDuplicates(arrlstNotes, arrlstTempNotes, (int)arrayElementTypes.Note);
                        arrlstTempNotes = null;
                    }
                }
				else if (rdoSearchAllNotes.Checked)
				{
					// In all-notes mode, tags, then captions, then the text of unencrypted notes,
					// then the decrypted bodies of encrypted notes are searched. All four result
					// sets are merged through FilterDuplicates.
					foreach (string strKeyword in m_strNotesSearchTerms)
					{
						sQuery = "/Notes/Note[contains(translate(@Tags,'ABCDEFGHIJKLMNOPQRSTUVWXYZ','abcdefghijklmnopqrstuvwxyz')," + ToXPathLiteral(strKeyword.Trim().ToLower()) + ")]";
						arrlstTempNotes = m_oNote.SearchByParameters(sQuery);
						arrlstNotes =  FilterDuplicates(arrlstNotes, arrlstTempNotes, (int)arrayElementTypes.Note);
						arrlstTempNotes = null;
					}

					foreach (string strKeyword in m_strNotesSearchTerms)
					{
						sQuery = "/Notes/Note[contains(translate(@Name,'ABCDEFGHIJKLMNOPQRSTUVWXYZ','abcdefghijklmnopqrstuvwxyz')," + ToXPathLiteral(strKeyword.Trim().ToLower()) + ")]";
						arrlstTempNotes = m_oNote.SearchByParameters(sQuery);
						arrlstNotes =  FilterDuplicates(arrlstNotes, arrlstTempNotes, (int)arrayElementTypes.Note);
						arrlstTempNotes = null;
					}

					foreach (string strKeyword in m_strNotesSearchTerms)
					{
						// "." is the string value of the whole Note element. Limiting it to
						// @Encrypted='0' matters because encrypted text cannot match a keyword.
						sQuery = "/Notes/Note[contains(translate(.,'ABCDEFGHIJKLMNOPQRSTUVWXYZ','abcdefghijklmnopqrstuvwxyz')," + ToXPathLiteral(strKeyword.Trim().ToLower()) + ") and @Encrypted='0']";
						arrlstTempNotes = m_oNote.SearchByParameters(sQuery);
						arrlstNotes =  FilterDuplicates(arrlstNotes, arrlstTempNotes, (int)arrayElementTypes.Note);
						arrlstTempNotes = null;
					}

					// Encrypted notes are fetched in one query and decrypted here with the form's
					// key. A note is kept when its decrypted RTF contains any keyword, and the
					// break stops checking further keywords once one matches.
					sQuery = "/Notes/Note[@Encrypted='1']";
					arrlstTempNotes = m_oNote.SearchByParameters(sQuery);
					ArrayList arrlstFiltered = new ArrayList();
					string strTemp = "";
					for (int i=0; i<arrlstTempNotes.Count; i++)
					{
						foreach (string strKeyword in m_strNotesSearchTerms)
						{
							oNote = (stNote)arrlstTempNotes[i];
							strTemp = m_oCommFns.Decrypt(oNote.m_sNoteDescr);
							if (strTemp.ToLower().Contains(strKeyword.ToLower()))
							{
								arrlstFiltered.Add(oNote);
								break;
							}
						}
					}
					arrlstNotes =  FilterDuplicates(arrlstNotes, arrlstFiltered, (int)arrayElementTypes.Note);
					arrlstFiltered = null;
				}
                else if(this.rdoSavedSearches.Checked)
                {
                    // In saved-search mode, each space-separated word names a saved search whose
                    // value is a comma-separated list of note IDs. These words are taken as typed,
                    // not lowercased.
                    char[] chDelims = new char[1] {' '};
                    char[] chIDDelims = new char[1] {','};
                    string[] arrSplitWords = txtSearchNotes.Text.Split(chDelims, StringSplitOptions.RemoveEmptyEntries);
                    string[] arrNoteIDs = null;
                    string sNoteIDs = "";

                    foreach (string strWord in arrSplitWords)
                    {
                        // An empty string means no saved search exists under that word, and the
                        // word is skipped.
                        sNoteIDs = m_oNote.GetSavedSearch(strWord);
                        if (sNoteIDs != "")
                        {
                            arrNoteIDs = sNoteIDs.Split(chIDDelims, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string sNoteID in arrNoteIDs)
                            {
                                oNote = this.m_oNote.GetNoteByID(sNoteID);
                                // Contains compares stNote values through their Equals method, so
                                // each note is kept once even when several words give the same ID. An ID
                                // whose note was deleted finds no note and is left out.
                                if (oNote.m_sNoteID != null && !arrlstTempNotes.Contains(oNote))
                                {
                                    arrlstTempNotes.Add(oNote);
                                }
                            }
                        }
                    }
                    // The collected notes are merged into the still-empty result list through
                    // FilterDuplicates, like the other modes.
                    arrlstNotes =  this.FilterDuplicates(arrlstNotes, arrlstTempNotes, (int)arrayElementTypes.Note);
                }

                // Resetting to 0 selects the first result, and loading it runs the highlighting
                // for the new terms.
                this.m_nCurrentNotePos = 0;
				this.PopulateNotesList(arrlstNotes);
			}

			catch(System.Exception oExp)
			{
				m_oMsgHdlr.ShowException("1189: Searching notes failed. Reason:- ", oExp);
			}
			// The cursor is reset after the try, so both the normal and the exception path restore
			// it.
			Cursor=Cursors.Default;
		}

		/// <summary>
		/// Highlight search text in notes
		/// </summary>
		private void HighlightSearchTextInNotes()
		{
			try
			{
				// Find with RichTextBoxFinds.None does not set MatchCase, so the lowercased terms
				// still match text in any letter case.
				foreach (string strKeyword in this.m_strNotesSearchTerms)
				{
					// Only the first match of each keyword is selected, so only that match turns
					// blue. A keyword with no match has nothing selected to colour.
					int nFound = rtbNotes.Find(strKeyword, 
						RichTextBoxFinds.None);
					if (nFound >= 0)
					{
						// SelectionColor colours only the selected range, so the keyword's text
						// must be selected before the colour is set.
						rtbNotes.Select(nFound, strKeyword.Length);
						rtbNotes.SelectionColor = Color.Blue;
					}
				}
			}
			catch (Exception oExp)
			{
				m_oMsgHdlr.ShowException("1190: Highlighting search keywords failed. Reason:- ", oExp);
			}
		}

		#endregion
	}
}
