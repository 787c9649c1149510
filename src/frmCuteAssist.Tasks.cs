/*
 * Drives the task part of the main form: creating, checking, saving, listing, sorting, showing,
 * deleting and printing task records held by m_oTask, plus a timed due-check and a helper that
 * merges record lists. The list view is the hub: AddTaskToList writes each row with the GUID in
 * column 0. Save, delete and detail display find a record through that GUID and through
 * m_nCurrentPos, the selected row's index, which the sort handlers, ShowTaskDetails and
 * SetTaskViewStatus keep current. GetTaskByID fills the detail controls from a stored record and
 * SaveTask reads them back into an stTask, so both must encode each field the same way. Most
 * methods catch their own exceptions and report them through m_oMsgHdlr with a numbered message
 * and a false or empty result.
 */
using System;
using System.Xml;
using System.Collections;
using System.Drawing;
using System.Net.Mail;
using System.Windows.Forms;
using Microsoft.Win32;
using RichTextBoxPrintCtrl;
using Printing;

namespace AlviLio
{
    ///	<summary>
    /// Main class consisting of all program logic.
    /// </summary>
    /// 
    public partial class frmCuteAssist : System.Windows.Forms.Form
    {
        #region Filtering duplicate keys in multiple collections
        /// <summary>
        /// Appends to arrlstData1 each element of arrlstData2 that it does not already contain, and
        /// returns arrlstData1 itself, so the caller's first list is changed in place. nType picks
        /// the cast, and a value matching none of the four element kinds adds nothing. Contains
        /// compares with Equals, so what counts as a duplicate depends on how these element types
        /// compare. For example, first {A, B} and second {B, C} of a matching kind give {A, B, C}.
        /// An empty second list returns the first unchanged. A failed cast returns a new empty
        /// list, even though the first list may already hold some additions.
        /// </summary>
        ArrayList FilterDuplicates(ArrayList arrlstData1, ArrayList arrlstData2, int nType)
        {
            try
            {
                stTask oTask;

                stNote oNote;

                stExplorer oExplorer;

                stPwd oPwd;

                // With an empty second list the loop is skipped and arrlstData1 comes back as
                // passed.
                if (arrlstData2.Count > 0)
                {
                    for (int i = 0; i < arrlstData2.Count; i++)
                    {
                        if (nType == (int)arrayElementTypes.Task)
                        {
                            oTask = (stTask)arrlstData2[i];
                            // Checked against the growing first list, so a repeat inside the
                            // second list is also added only once.
                            if (!arrlstData1.Contains(oTask))
                            {
                                arrlstData1.Add(oTask);
                            }
                        }
                        else if (nType == (int)arrayElementTypes.Note)
                        {
                            oNote = (stNote)arrlstData2[i];
                            if (!arrlstData1.Contains(oNote))
                            {
                                arrlstData1.Add(oNote);
                            }
                        }
                        else if (nType == (int)arrayElementTypes.Explorer)
                        {
                            oExplorer = (stExplorer)arrlstData2[i];
                            if (!arrlstData1.Contains(oExplorer))
                            {
                                arrlstData1.Add(oExplorer);
                            }
                        }
                        else if (nType == (int)arrayElementTypes.PasswordBook)
                        {
                            oPwd = (stPwd)arrlstData2[i];
                            if (!arrlstData1.Contains(oPwd))
                            {
                                arrlstData1.Add(oPwd);
                            }
                        }
                    }
                }

                return arrlstData1;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1155: Filtering duplicate data failed. Reason:- ", ex);
                return new ArrayList();
            }
        }

        #endregion

        #region Notes - Load notes
        
        /// <summary>
        /// Each click on a header makes that column the sort key. A click on the same column again
        /// flips between ascending and descending. For example, clicking column 2 sorts it
        /// ascending, a second click on column 2 sorts it descending, and a click on column 3 then
        /// starts that column ascending.
        /// </summary>
        private void lstvwNotes_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                // Determine whether Column is the same as the last Column clicked.  If so,
                // flip the sort order.  Otherwise set the sort Column to the selected
                // Column and sort ascending.
                if (e.Column == lvNotesSorter.SortColumn)
                {
                    if (lvNotesSorter.Order == SortOrder.Ascending)
                    {
                        lvNotesSorter.Order = SortOrder.Descending;
                    }
                    else
                    {
                        lvNotesSorter.Order = SortOrder.Ascending;
                    }
                }
                else
                {
                    lvNotesSorter.SortColumn = e.Column;
                    lvNotesSorter.Order = SortOrder.Ascending;
                }

                // Perform the sort with the new sort options.
                this.lstvwNotes.Sort();
                // The shown note's row has moved, and save and delete find it by its position.
                if (lstvwNotes.SelectedIndices.Count > 0)
                {
                    m_nCurrentNotePos = lstvwNotes.SelectedIndices[0];
                }
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1215: Sorting notes failed. Reason:- ", ex);
            }
        }

        #endregion

        #region Tasks - Executive functions

        /// <summary>
        /// Same toggle as for notes, applied to the task list and lvTasksSorter. The selected row's
        /// new index is copied into m_nCurrentPos because SaveTask and the delete handler address
        /// the list by that index.
        /// </summary>
        private void lstvwTasks_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                // Determine whether Column is the same as the last Column clicked.  If so,
                // flip the sort order.  Otherwise set the sort Column to the selected
                // Column and sort ascending.
                if (e.Column == lvTasksSorter.SortColumn)
                {
                    if (lvTasksSorter.Order == SortOrder.Ascending)
                    {
                        lvTasksSorter.Order = SortOrder.Descending;
                    }
                    else
                    {
                        lvTasksSorter.Order = SortOrder.Ascending;
                    }
                }
                else
                {
                    lvTasksSorter.SortColumn = e.Column;
                    lvTasksSorter.Order = SortOrder.Ascending;
                }

                // Perform the sort with the new sort options.
                this.lstvwTasks.Sort();
                // The shown task's row has moved, and save and delete find it by its position.
                if (lstvwTasks.SelectedIndices.Count > 0)
                {
                    m_nCurrentPos = lstvwTasks.SelectedIndices[0];
                }
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1217: Sorting tasks failed. Reason:- ", ex);
            }
        }
       
        /// <summary>
        /// Colours only the selected text in the description, since SelectionColor applies to the
        /// current selection or the insertion point. The colour is kept in the RTF that SaveTask
        /// stores.
        /// </summary>
        private void btnTaskColor_Click(object sender, EventArgs e)
        {
            try
            {
                // Show the dialog and get result.
                if (colorDialog1.ShowDialog() == DialogResult.OK)
                {
                    txtTaskDescr.SelectionColor = colorDialog1.Color;
                }
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1268: Applying selected text color failed. Details: ", ex);
            }
        }

        /// <summary>
        /// Like the colour button, this changes only the selection's font, and the change is kept
        /// through the RTF markup.
        /// </summary>
        private void btnTaskFont_Click(object sender, EventArgs e)
        {
            try
            {
                // Show the dialog and get result.
                if (fontDialog1.ShowDialog() == DialogResult.OK)
                {
                    txtTaskDescr.SelectionFont = fontDialog1.Font;
                }
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1269: Applying selected font failed. Details: ", ex);
            }
        }

        /// <summary>
        /// To create a new task.
        /// </summary>
        ///
         
        private void btnNewTask_Click(object sender, EventArgs e)
        {
            // In trial mode, creation stops once ten tasks exist. For example, with ten stored
            // tasks the message is shown and no form is prepared, even if a search shows only
            // three rows.
            try
            {
                // The stored tasks are counted, since the list may show a found or filtered few.
                if (m_bTrial && m_oTask.GetTasksList().Count >= 10)
                {
                    m_oMsgHdlr.ShowMessage(Properties.Resources.strTrialAccessRestricted, (int)enMessageType.Information);
                    return;
                }
                // Order matters: the buttons and detail group are enabled before the form is
                // reset, and editing is opened last so the new, blank task can be typed into.
                EnableTaskFunctions(true);
                NewTask();
                EnableTaskEditing(true);
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1092: Creating new task failed. Reason:-  ", ex);
            }
        }

        /// <summary>
        /// To prepare forms for a new task entry.
        /// </summary>
        ///
        private bool NewTask()
        {
            // Resets every detail control to the defaults of an unsaved task. Returns false when
            // no new ID can be got. An empty created-on label is what later tells SaveTask and
            // ValidateTask that the record is new.
            try
            {
                this.Cursor = Cursors.WaitCursor;
                txtTaskID.Clear();
                txtTaskName.Clear();
                txtTaskDescr.Clear();
                txtTaskGUID.Clear();

                // A fresh GUID is the record's key. It fills column 0 of the list and is what
                // lookups, updates and deletes use.
                txtTaskGUID.Text = Guid.NewGuid().ToString();

                // Defaults the due time to ten minutes from now, then snaps it to a 5-minute mark.
                // For example, 14:07 plus ten is 14:17, which SetDueDateTime moves to 14:15.
                dtDueDate.Value = DateTime.Now.AddMinutes(10);
                SetDueDateTime();

                // Categories are loaded only when the combo is empty, and the first one is picked
                // when any exist.
                if (cmbTaskCategory.Items.Count <= 0)
                {
                    PopulateTasksCategoriesList();
                }

                if (cmbTaskCategory.Items.Count > 0)
                {
                    cmbTaskCategory.SelectedIndex = 0;
                }

                btnHideOverDueNote.Visible = false;

                // Index 0 of status and index 1 of priority are the defaults. ValidateTask falls
                // back to the same indexes when these boxes are blank.
                cmbTaskStatus.SelectedIndex = 0;
                cmbPriority.SelectedIndex = 1;
                lblCreatedOn.Text = "";
                lblUpdatedOn.Text = "";
                lblTaskUpdatedBy.Text = "";
                txtTaskName.Focus();
                txtReminder.Clear();
                txtTotalTimeTaken.Clear();
                // -1 means no unit is chosen. SaveTask stores this index as text and GetTaskByID
                // parses it back.
                cmbTotalUnitOfTime.SelectedIndex = -1;
                pgTaskProgress.Value = 0;
                chkEncryptTask.Checked = false;

                // The wait cursor is cleared before the result is checked, so it is reset on both
                // the success and the warning path.
                string sNewTaskID = m_oTask.GetNextTaskID();
                this.Cursor = Cursors.Default;

                if (sNewTaskID != "")
                {
                    txtTaskID.Text = sNewTaskID;
                }
                else
                {
                    m_oMsgHdlr.ShowMessage("1307: Generating new Task ID failed. ", (int)enMessageType.Warning);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                m_oMsgHdlr.ShowException("1093: Initializing new task failed. Reason:-  ", ex);
                return false;
            }
        }
        
        /// <summary>
        /// To save task details as an Xml file.
        /// </summary>
        private void btnSaveTask_Click(object sender, EventArgs e)
        {
            SaveTask();
        }

        /// <summary>
        /// Finds stored tasks whose due date or reminder equals the current minute and pops up one
        /// message listing those that are not Completed. The match is on text. The key is the
        /// culture's short date plus short time, which is the same layout the "{0:g}" format in
        /// SaveTask writes. For example, a task due at 9:30 is listed only when this runs during
        /// 9:30. It writes m_arrlstScheduledTasks and m_sCurrentDate, which the form's thread can
        /// also reach.
        /// </summary>
        private void CheckScheduledTasks()
        {
            string sCurrentDate; // Current date
            string sTime;
            DateTime oDateTime = DateTime.Now;
            sCurrentDate = oDateTime.ToShortDateString();
            oDateTime = DateTime.Now;
            sTime = oDateTime.ToShortTimeString();
            string sCurrentDateTime = sCurrentDate + " " + sTime;

            // Single-quoted literal, so the current-minute text is compared against both
            // attributes as a plain string.
            string strQuery = "/Tasks/Task[@DueDate = '" + sCurrentDateTime + "' or @Reminder = '" + sCurrentDateTime + "']";
            // This runs on the schedule thread, so it reads through its own clsTask: m_oTask's
            // document is loaded and saved by the form's thread, and a reload here between the two
            // would drop a task being saved.
            m_arrlstScheduledTasks = new clsTask(m_sDataDir).SearchByParameters(strQuery);
            m_sCurrentDate = sCurrentDate;
            stTask oTask;
            oTask = new stTask();
            string sTasks = "";
            // Each line of the message reads "ID-Name". Completed tasks are left out even when
            // their time matches.
            for (int i = 0; i < m_arrlstScheduledTasks.Count; i++)
            {
                oTask = (stTask)m_arrlstScheduledTasks[i];
                if (oTask.m_sTaskStatus != "Completed")
                {
                    sTasks += oTask.m_sTaskID + "-" + oTask.m_sTaskName + "\r\n";
                }
            }

            if (sTasks != "")
            {
                // The message is shown on the form's thread: under Mono a window drawn on this
                // thread while the form draws on its own can crash the drawing library.
                this.Invoke(new MethodInvoker(delegate
                {
                    m_oMsgHdlr.ShowMessage("The following tasks are currently due:\r\n" + sTasks, (int)enMessageType.Information);
                }));
            }

            // This method ends by aborting the schedule thread and clearing the field, so it
            // expects to be run on m_oScheduleThread. The abort is raised on the running thread
            // itself, so nothing after this point in the method runs when it is called that way.
            m_oScheduleThread.Abort();
            m_oScheduleThread = null;
        }

        /// <summary>
        /// Validates the form, builds an stTask from the controls, stores it through m_oTask, and
        /// then updates the list. A new task gets a new row; an existing task has its row edited in
        /// place. Returns false when validation fails, when the user backs out of marking the task
        /// Completed, or when the store refuses the record.
        /// </summary>
        private bool SaveTask()
        {
            try 
            {
                bool bResult = false;

                if (!ValidateTask())
                {
                    return bResult;
                }
                
                stTask oTask;
                oTask = new stTask();

                // An empty created-on label marks a never-saved task. Only then is a creation time
                // stamped; otherwise the field is sent empty.
                if (lblCreatedOn.Text == "")
                {
                    oTask.m_sTaskCreatedOn = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
                }
                else
                {
                    oTask.m_sTaskCreatedOn = "";
                }
                
                // Completing is treated as final: once a task is stored as Completed, GetTaskByID
                // opens it read-only with Save disabled. Answering No here leaves the form unsaved
                // and untouched.
                if (cmbTaskStatus.Text == "Completed")
                {
                    if (MessageBox.Show("Tasks once closed cannot be edited again. Are you sure you want to mark this task as 'Completed'? ", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return false;
                    }
                }
                this.Cursor = Cursors.WaitCursor;

                // "{0:g}" gives the short date and short time with no seconds, the same text
                // CheckScheduledTasks builds to match due tasks to the minute.
                oTask.m_sTaskDueDate = string.Format("{0:g}", dtDueDate.Value);
                oTask.m_sTaskReminder = txtReminder.Text;

                oTask.m_sTaskName = txtTaskName.Text;
                oTask.m_sTaskPriority = cmbPriority.Text;
                oTask.m_sTaskStatus = cmbTaskStatus.Text;

                oTask.m_sTotalTime = txtTotalTimeTaken.Text.Trim();                
                // The unit is stored as the combo's index, not its text, so "-1" means none.
                // Reordering the combo's items would change the meaning of stored values.
                oTask.m_sUnitofTime = cmbTotalUnitOfTime.SelectedIndex.ToString();
                
                oTask.m_sTaskUpdatedOn = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();

                oTask.m_sTaskID = txtTaskID.Text.Trim();
                oTask.m_sGUID = txtTaskGUID.Text;
                oTask.m_sTaskProgress = pgTaskProgress.Value.ToString();
                // Stored as "True" or "False", the form that bool.Parse in GetTaskByID reads back.
                oTask.m_sEncrypted = chkEncryptTask.Checked.ToString();
                oTask.m_sTicks = DateTime.Now.Ticks.ToString();
                oTask.WindowsUser = Environment.UserDomainName + @"\" + Environment.UserName;
                // When encryption is ticked, the whole RTF description is encrypted with
                // m_oCommFns. The flag stored beside it tells GetTaskByID to decrypt on load.
                if (chkEncryptTask.Checked)
                {
                    oTask.m_sTaskDescr = m_oCommFns.Encrypt(txtTaskDescr.Rtf);
                }
                else
                {
                    oTask.m_sTaskDescr = txtTaskDescr.Rtf;
                }
                        
                // The category is stored by ID, looked up from the shown name. A blank combo
                // stores an empty ID, which GetTaskByID turns back into no selection.
                if (cmbTaskCategory.Text != "")
                {
                    oTask.m_sTaskCategoryID = m_oTaskCategories.GetCategoryID(cmbTaskCategory.Text);
                }
                else
                {
                    oTask.m_sTaskCategoryID = "";
                }

                bResult = m_oTask.SaveTask(oTask);
                
                // On failure the description keeps its Modified flag and the list is left as it
                // was.
                if (!bResult)
                {
                    this.Cursor = Cursors.Default;
                    m_oMsgHdlr.ShowMessage("Saving task failed.", (int)enMessageType.Warning);
                    return bResult;
                }
                // Cleared only once the save got through.
                txtTaskDescr.Modified = false;

                // Repopulate the task list
                if (lblCreatedOn.Text == "")
                {
                    // A sorted list puts the new row in its sorted place, so the current position
                    // is looked up by the GUID in column 0.
                    bResult = AddTaskToList(oTask);
                    m_nCurrentPos = lstvwTasks.FindItemWithText(oTask.m_sGUID).Index;
                }
                else
                {
                    // The in-place update happens only when the row at m_nCurrentPos still holds
                    // this task's GUID in column 0. If the list was changed, the row
                    // keeps its old text until the next refresh. The subitem order here must match
                    // AddTaskToList.
                    if (lstvwTasks.Items[m_nCurrentPos].SubItems[0].Text == oTask.m_sGUID)
                    {
                        ListViewItem oItem = lstvwTasks.Items[m_nCurrentPos];
                        oItem.SubItems[1].Text = oTask.m_sTaskID;
                        oItem.SubItems[2].Text = oTask.m_sTaskName;
                        oItem.SubItems[3].Text = m_oTaskCategories.GetCategoryInfo(oTask.m_sTaskCategoryID).m_sCategoryName;
                        oItem.SubItems[4].Text = oTask.m_sTaskDueDate;
                        oItem.SubItems[5].Text = oTask.m_sTaskStatus;
                        oItem.SubItems[6].Text = oTask.m_sTaskPriority;
                        oItem.SubItems[7].Text = oTask.m_sTaskUpdatedOn;
                        oItem.SubItems[8].Text = oTask.WindowsUser;
                    }
                }
                // Reselects the row at m_nCurrentPos and reloads it from the store, so the form
                // shows the saved values, including the encryption and read-only state of a task
                // just marked Completed.
                SetTaskViewStatus();
                this.Cursor = Cursors.Default;
                return bResult;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1095: Saving task details failed. Reason:- ", ex);
                this.Cursor = Cursors.Default;
                return false;
            }
        }

        /// <summary>
        /// Validate task details
        /// </summary>
        private bool ValidateTask()
        {
            // Checks run in a fixed order and stop at the first failure with a warning: name,
            // description, ID, then reminder and time-taken rules. The due-time rounding and the
            // blank priority or status defaults are corrections, not failures. An unparseable
            // reminder makes DateTime.Parse throw, which lands in the catch and returns false.
            try
            {
                if (txtTaskName.Text.Trim() == "")
                {
                    m_oMsgHdlr.ShowMessage("Task name is a required field.", (int)enMessageType.Warning);
                    return false;
                }

                if (txtTaskDescr.Text.Trim() == "")
                {
                    m_oMsgHdlr.ShowMessage("Task description is a required field.", (int)enMessageType.Warning);
                    return false;
                }
                if (txtTaskID.Text.Trim() == "")
                {
                    m_oMsgHdlr.ShowMessage("Task ID is a required field.", (int)enMessageType.Warning);
                    return false;
                }

                if (cmbTaskStatus.Text != "Completed")
                {
                    // The due time is snapped to 5 minutes and the user is told, but the save goes
                    // on with the snapped value.
                    if (!SetDueDateTime())
                    {
                        m_oMsgHdlr.ShowMessage("Time can only be set in intervals of 5 minutes.", (int)enMessageType.Information);
                    }
                    if (cmbPriority.Text == "")
                    {
                        cmbPriority.SelectedIndex = 1;
                    }
                    if (cmbTaskStatus.Text == "")
                    {
                        cmbTaskStatus.SelectedIndex = 0;
                    }

                }

                 // Reminder limits apply only to unsaved tasks, so an existing task whose reminder
                 // is now in the past can still be saved.
                 if (lblCreatedOn.Text == "" && txtReminder.Text.Trim() != "")
                {
                    // Example: due 10:00 with a reminder of 10:05 fails here. A reminder of 09:45
                    // passes, provided it is not already past.
                    if (dtDueDate.Value < DateTime.Parse(txtReminder.Text))
                    {
                        m_oMsgHdlr.ShowMessage("Reminder cannot be beyond the task due date!", (int)enMessageType.Warning);
                        return false;
                    }
                    if (DateTime.Parse(txtReminder.Text) < DateTime.Now)
                    {
                        m_oMsgHdlr.ShowMessage("Reminder cannot be set in the past!.", (int)enMessageType.Warning);
                        return false;
                    }
                }

                // An amount of time is optional, but once given it must be numeric and have a
                // unit. The unit list is dropped open to prompt for one.
                if (txtTotalTimeTaken.Text.Trim() != "")
                {
                    if (!m_oCommFns.IsNumeric(txtTotalTimeTaken.Text.Trim()))
                    {
                        m_oMsgHdlr.ShowMessage("'Total time taken' must be a numeric value.", (int)enMessageType.Warning);
                        return false;
                    }

                    if (cmbTotalUnitOfTime.Text == "")
                    {
                        m_oMsgHdlr.ShowMessage("Select a unit of time for the efforts spent.", (int)enMessageType.Warning);
                        cmbTotalUnitOfTime.DroppedDown = true;
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1096: Validating task details failed. Reason:- ", ex);
                return false;
            }

        }
        /// <summary>
        /// This function assumes value entered on the due date textbox to be multiples of 5.
        /// If the time does not match the criteria, then it is changed accordingly.
        /// </summary>
        private bool SetDueDateTime()
        {
            // Snaps the due time to a multiple of 5 minutes. Remainders 1 and 2 round down; 3 and
            // 4 round up one minute at a time through recursion. Returns true only when no change
            // was needed. Example: 10:12 becomes 10:10. 10:13 becomes 10:14 and then 10:15, and
            // the outer call still returns false. 10:58 becomes 11:00, since DateTime carries the
            // hour.
            try
            {
                int nMinuteSegment;
                nMinuteSegment = dtDueDate.Value.Minute % 5;

                if (nMinuteSegment != 0)
                {
                    if (nMinuteSegment < 3)
                    {
                        dtDueDate.Value = dtDueDate.Value.AddMinutes(-nMinuteSegment);
                    }
                    else
                    {
                        // Rounding up moves one minute per call. Remainder 3 takes two calls and
                        // remainder 4 takes one, so the recursion is at most two levels deep.
                        dtDueDate.Value = dtDueDate.Value.AddMinutes(1);
                        SetDueDateTime();
                    }
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1097: Rounding set time to the nearest 5-minute interval failed. Reason:- ", ex);
                return false;
            }
        }        
               
        /// <summary>
        /// To populate a list view with tasks list.
        /// </summary>
        /// <param name="arrlstTasks"></param>
        ///
        private bool PopulateTasksList(ArrayList arrlstTasks)
        {
            // Clears the list and rebuilds it from arrlstTasks, stopping at the first row that
            // cannot be added. The same list object then becomes m_arrlstPrintTasks, so printing
            // all works from what was loaded. SetTaskViewStatus then reselects a row and updates
            // the record count.
            try 
            {
                stTask oTask;
                oTask = new stTask();
                bool bResult = false;

                lstvwTasks.Items.Clear();
                // Clears the list m_arrlstPrintTasks held before the reassignment below. If that
                // is the same object passed in as arrlstTasks, the loop sees an empty list.
                m_arrlstPrintTasks.Clear();

                this.Cursor = Cursors.WaitCursor;
                for (int i = 0; i < arrlstTasks.Count; i++)
                {
                    oTask = (stTask)arrlstTasks[i];
                    bResult = AddTaskToList(oTask);
                    if (!bResult)
                    {
                        this.Cursor = Cursors.Default;
                        m_oMsgHdlr.ShowMessage("Adding task " + oTask.m_sTaskID + " failed.", (int)enMessageType.Information);
                        break; 
                    }
                }

                m_arrlstPrintTasks = arrlstTasks;

                bResult = SetTaskViewStatus();
                this.Cursor = Cursors.Default;

                return bResult;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1100: Populating task list failed. Reason:- ", ex);
                this.Cursor = Cursors.Default;
                return false;
            }
        }

        /// <summary>
        /// Brings the buttons, selection and count label in line with the list's rows. With no rows
        /// it clears and disables the details. Otherwise it selects the row at m_nCurrentPos, or
        /// row 0 if that index is now out of range, and loads it. Example: with five rows and
        /// m_nCurrentPos at 4, deleting that row leaves four rows, so the index resets to 0 and the
        /// first task is shown.
        /// </summary>
        private bool SetTaskViewStatus()
        {
            try
            {
                bool bResult = false;
                if (lstvwTasks.Items.Count <= 0)
                {
                    bResult = ClearTaskDetails();
                    bResult = EnableTaskFunctions(false);
                }
                else
                {
                    if (m_nCurrentPos >= lstvwTasks.Items.Count)
                    {
                        m_nCurrentPos = 0;
                    }

                    EnableTaskFunctions(true);
                    lstvwTasks.Items[m_nCurrentPos].Selected = true;
                    bResult = ShowTaskDetails();
                }


                if (lstvwTasks.Items.Count <= 0)
                {
                    lblTasksCount.Text = "No records found";
                }
                else
                {
                    lblTasksCount.Text = lstvwTasks.Items.Count.ToString() + " record(s)";
                }
                return bResult;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1099: Enabling or disabling task functions failed. Reason:- ", ex);
                return false;
            }
        }
        
        /// <summary>
        /// To add a task to the list of tasks.
        /// </summary>
        /// <param name="oTask"></param>
        ///
        private bool AddTaskToList(stTask oTask)
        {
            try
            {
                
                // Column 0 holds the GUID that ShowTaskDetails passes to GetTaskByID and that save
                // and delete compare against. The column order below must match the in-place
                // update in SaveTask.
                ListViewItem currItem = new ListViewItem(oTask.m_sGUID);
 
                currItem.SubItems.Add(oTask.m_sTaskID);
                currItem.SubItems.Add(oTask.m_sTaskName);
                currItem.SubItems.Add(m_oTaskCategories.GetCategoryInfo(oTask.m_sTaskCategoryID).m_sCategoryName);
                currItem.SubItems.Add(oTask.m_sTaskDueDate);
                currItem.SubItems.Add(oTask.m_sTaskStatus);
                currItem.SubItems.Add(oTask.m_sTaskPriority);
                currItem.SubItems.Add(oTask.m_sTaskUpdatedOn);
                currItem.SubItems.Add(oTask.WindowsUser);
                
                lstvwTasks.Items.Add(currItem);
                return true;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1098: Adding task to the display failed. Reason:- ", ex);
                return false;
            }
        }

        /// <summary>
        /// To refresh the current task list.
        /// </summary>
        /// 
        private bool RefreshTaskList()
        {
            // Reloads categories and then tasks. When the count for "//Tasks" is over 300, the
            // user is asked how many to load, defaulting to 300. Cancelling loads all tasks, and
            // invalid input aborts with a warning. nTopLimit of -1 means no limit.
            try
            {
                bool bResult = false;
                
                this.Cursor = Cursors.WaitCursor;
                ArrayList arrlstTasks = new ArrayList();

                PopulateTasksCategoriesList();

                int nTopLimit = m_oTask.GetCount("//Tasks");
                
                if (nTopLimit > 300)
                {
                    InputBoxResult oInputBoxResult = InputBox.Show(Properties.Resources.strTopRecords, "Confirm", '\0', "300");
                    if (oInputBoxResult.ReturnCode == DialogResult.OK)
                    {
                        if (!m_oCommFns.IsNumeric(oInputBoxResult.Text.Trim()))
                        {
                            this.Cursor = Cursors.Default;
                            m_oMsgHdlr.ShowMessage("Invalid number.", (int)enMessageType.Warning);
                            SetTaskViewStatus();
                            return false;
                            
                        }
                        // Int32.Parse can still throw on text that IsNumeric accepted, and that
                        // ends in the catch below, which also resets the view.
                        nTopLimit = Int32.Parse(oInputBoxResult.Text);
                    
                    }
                    else
                    {
                        nTopLimit = -1;
                    }
                }
                else
                {
                    nTopLimit = -1;
                }

                
                // position() counts in document order, so a limit of 100 out of 450 stored tasks
                // loads the first 100 stored, not the newest or the due soonest.
                if (nTopLimit != -1)
                    arrlstTasks = m_oTask.SearchByParameters("//Tasks/Task[position() <=" + nTopLimit.ToString() + "]");                    
                else
                    arrlstTasks = m_oTask.SearchByParameters("//Tasks/Task");

                PopulateTasksList(arrlstTasks);

                this.Cursor = Cursors.Default;
                return bResult;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1101: Refreshing task list failed. Reason:- ", ex);
                SetTaskViewStatus();
                this.Cursor = Cursors.Default;

                return false;
            }
        }

        /// <summary>
        /// To enable or disable task functions.
        /// </summary>
        /// 
        private bool EnableTaskFunctions(bool bEnable)
        {
            // Switches the task buttons and detail group on or off together. Disabling clears the
            // details first, so a disabled panel never shows stale data. Enabling leaves the
            // read-only state to EnableTaskEditing, and GetTaskByID calls this afterwards, then
            // turns the font, colour and save buttons back off for completed tasks.
            try
            {
                if (!bEnable)
                {
                    ClearTaskDetails();
                }
                btnSaveTask.Enabled = bEnable;
                btnDeleteTask.Enabled = bEnable;
                btnPrintTask.Enabled = bEnable;

                
                grpTaskDetails.Enabled = bEnable;
                
                btnTaskFont.Enabled = bEnable;
                btnTaskColor.Enabled = bEnable;


                btnPrintAllTasks.Enabled = bEnable;
                btnDeleteAll.Enabled = bEnable;

                return true;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1101: Enabling or disabling task functions failed. Reason:- ", ex);
                return false;
            }
        }

        /// <summary>
        /// To retrieve a task given the task ID.
        /// </summary>
        ///
        private bool GetTaskByID(string sTaskID)
        {
            // Loads one stored task into the detail controls. Callers pass the GUID, column 0 of a
            // row, though the parameter is named as an ID. A null GUID on the returned record
            // means not found, and the view is reset. The dates, unit index, flag and progress are
            // parsed from their stored text, so a malformed value throws into the catch and leaves
            // the form half filled.
            try
            {
                stTask oTask = m_oTask.GetTaskByID(sTaskID);
                if (oTask.m_sGUID == null)
                {
                    SetTaskViewStatus();
                    return false;
                }
                
                txtTaskGUID.Text = oTask.m_sGUID;
                txtTaskID.Text = oTask.m_sTaskID;
                txtTaskName.Text =  oTask.m_sTaskName;
                cmbPriority.Text = oTask.m_sTaskPriority;
                cmbTaskStatus.Text = oTask.m_sTaskStatus;
                dtDueDate.Value = DateTime.Parse(oTask.m_sTaskDueDate);
                lblCreatedOn.Text = oTask.m_sTaskCreatedOn;
                lblUpdatedOn.Text = oTask.m_sTaskUpdatedOn;
                txtReminder.Text =  oTask.m_sTaskReminder;
                txtTotalTimeTaken.Text = oTask.m_sTotalTime;
                cmbTotalUnitOfTime.SelectedIndex = Int32.Parse(oTask.m_sUnitofTime);
                chkEncryptTask.Checked = bool.Parse(oTask.m_sEncrypted);
                lblTaskUpdatedBy.Text = oTask.WindowsUser;

                // Decrypt returning an empty string is taken as a wrong master key. The details
                // are then cleared and disabled so no ciphertext is shown, and Modified is reset
                // so the blank panel is not taken as an edit.
                if (chkEncryptTask.Checked)
                {
                    string sDecrypted = m_oCommFns.Decrypt(oTask.m_sTaskDescr);

                    if (sDecrypted == "")
                    {
                        EnableTaskFunctions(false);
                        this.Cursor = Cursors.Default;
                        MessageBox.Show(@"Decrypting data failed. Enter a valid master key under 'Settings' tab and try again.", "Invalid Master Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtTaskDescr.Modified = false;
                        return false;
                    }

                    txtTaskDescr.Rtf = sDecrypted; 
                }
                else
                {
                    txtTaskDescr.Rtf = oTask.m_sTaskDescr;
                }

                pgTaskProgress.Value = Int32.Parse(oTask.m_sTaskProgress);

                if (oTask.m_sTaskCategoryID != "")
                {
                    cmbTaskCategory.Text = m_oTaskCategories.GetCategoryInfo(oTask.m_sTaskCategoryID).m_sCategoryName;
                }
                else
                {
                    cmbTaskCategory.Text = "";
                    cmbTaskCategory.SelectedIndex = -1;
                }
                // Only tasks that are not completed can be edited and get the overdue note.
                if (oTask.m_sTaskStatus != "Completed")
                {
                    EnableTaskEditing(true);
                    // The note names the largest non-zero part of the delay. Example: 1 day 3
                    // hours late shows "Overdue by 1 day(s)", and 2 hours 30 minutes shows
                    // "Overdue by 2 hour(s)". A delay under a minute hides the note.
                    if (DateTime.Compare(dtDueDate.Value, DateTime.Now) < 0)
                    {
                        TimeSpan ts = DateTime.Now.Subtract(dtDueDate.Value);
                        String sTime = "";
                        btnHideOverDueNote.Visible = true;
                        if (ts.Days > 0)
                        {
                            sTime = ts.Days + " day(s)";
                            btnHideOverDueNote.Text = "Overdue by " + sTime;
                        }

                        else if (ts.Hours > 0)
                        {
                            sTime = ts.Hours + " hour(s)";
                            btnHideOverDueNote.Text = "Overdue by " + sTime;
                        }
                        else if (ts.Minutes > 0)
                        {
                            sTime = ts.Minutes + " minute(s)";
                            btnHideOverDueNote.Text = "Overdue by " + sTime;
                        }
                        else if (ts.Seconds > 0)
                        {
                            btnHideOverDueNote.Visible = false;
                        }

                    }
                    else
                    {
                        btnHideOverDueNote.Visible = false;
                    }

                }
                else
                {
                    EnableTaskEditing(false);
                    btnHideOverDueNote.Visible = false;
                }
                // Called after EnableTaskEditing, so it re-enables the font, colour and save
                // buttons. That is why completed tasks switch them off again just below.
                EnableTaskFunctions(true);
                // Reset after all fields are loaded, so the freshly shown record starts
                // unmodified.
                txtTaskDescr.Modified = false;
                if (oTask.m_sTaskStatus == "Completed")
                {
                    btnTaskFont.Enabled = false;
                    btnTaskColor.Enabled = false;
                    btnSaveTask.Enabled = false;
                }

                return true;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1102: Could not retrieve selected task details. ", ex);
                return false;
            }
        }

        /// <summary>
        /// To enable or disable editing tasks.
        /// </summary>
         
        private bool EnableTaskEditing(bool bOpen)
        {
            // Sets the read-only or disabled state of every editable task control from one flag.
            // The description's background turns grey when locked, so a closed task looks
            // read-only.
            try
            {
                btnSaveTask.Enabled = bOpen;
                
                txtTaskDescr.ReadOnly = !bOpen;
                txtTaskGUID.ReadOnly = !bOpen;
                txtTaskID.ReadOnly = !bOpen;

                if (!bOpen)
                {
                    txtTaskDescr.BackColor = SystemColors.MenuBar;
                }
                else
                {
                    txtTaskDescr.BackColor = SystemColors.Window;
                }


                txtTaskName.ReadOnly = !bOpen;

                cmbTaskStatus.Enabled = bOpen;
                dtDueDate.Enabled = bOpen;
                cmbPriority.Enabled = bOpen;
                cmbTaskCategory.Enabled = bOpen;
                btnEditTasksCategories.Enabled = bOpen;
                btnSetReminder.Enabled = bOpen;
                txtTotalTimeTaken.ReadOnly = !bOpen;
                cmbTotalUnitOfTime.Enabled = bOpen;
                btnIncreaseProgress.Enabled = bOpen;
                btnDecreaseProgress.Enabled = bOpen;
                btnTaskFont.Enabled = bOpen;
                btnTaskColor.Enabled = bOpen;
                chkEncryptTask.Enabled = bOpen;

                return true;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1103: Enabling or disabling task functions failed. Reason:-  ", ex);
                return false;
            }

        }

        /// <summary>
        /// To show selected task details.
        /// </summary>
        ///
        public bool ShowTaskDetails()
        {
            // Loads the selected row and records its index in m_nCurrentPos for save and delete.
            // With nothing selected it does nothing and still returns true. GetTaskByID's result
            // is not passed back.
            try 
            {
                if (lstvwTasks.SelectedItems.Count > 0)
                {
                    string sTaskID = lstvwTasks.SelectedItems[0].Text.Trim();
                    m_nCurrentPos = lstvwTasks.SelectedIndices[0];

                    GetTaskByID(sTaskID);
                }
                return true;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1356: Retrieving task failed. Reason:-  ", ex);
                return false;
            }
        }

        /// <summary>
        /// To delete selected task.
        /// </summary>
        /// <param name="sTaskID"></param>
        /// 
        private bool DeleteTask(string sTaskID)
        {
            // Thin wrapper that deletes by the key given, which the delete handler passes as the
            // GUID, and shows a warning when the store reports failure.
            try
            {
                bool bResult = m_oTask.DeleteTask(sTaskID);

                if (bResult)
                {
                    return bResult;
                }
                else
                {
                    m_oMsgHdlr.ShowMessage("1105: Selected task could not be deleted.", (int)enMessageType.Warning);
                    return bResult;
                }
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1104: Deleting task failed. Reason:- ", ex);
                return false;
            }
        }

        /// <summary>
        /// Asks for confirmation, deletes the record shown in the form, and removes its row only if
        /// the row at m_nCurrentPos still holds that GUID. SetTaskViewStatus then selects the row
        /// now at that index. Example: deleting row 2 of 5 leaves four rows, and the task that
        /// moved up into row 2 is shown.
        /// </summary>
        private void btnDeleteTask_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty GUID box means no record is loaded, as after ClearTaskDetails, so there
                // is nothing to delete.
                if (txtTaskGUID.Text.Trim() == "")
                {
                    m_oMsgHdlr.ShowMessage("Select a task to be deleted!", (int)enMessageType.Warning);
                    return;
                }
                if (MessageBox.Show("Are you sure you want to permanently delete task " + txtTaskID.Text + "?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.Cursor = Cursors.WaitCursor;
                    if (DeleteTask(txtTaskGUID.Text))
                    {
                        if (lstvwTasks.Items[m_nCurrentPos].SubItems[0].Text == txtTaskGUID.Text)
                        {
                            lstvwTasks.Items.RemoveAt(m_nCurrentPos);
                        }
                    }
                    SetTaskViewStatus();
                }
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1106: Deleting task failed. Reason:- ", ex);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// To clear task details panel.
        /// </summary>
        ///
        private bool ClearTaskDetails()
        {
            // Blanks every detail control. The due date is set to today's midnight, since the
            // picker cannot be empty, and combos go to index -1.
            try
            {
                txtTaskID.Clear();
                txtTaskName.Clear();
                txtTaskDescr.Clear();
                cmbTaskStatus.Text = "";
                cmbPriority.Text = "";
                txtTaskGUID.Clear();
                dtDueDate.Value = DateTime.Today;

                txtReminder.Clear();
                lblCreatedOn.Text = "";
                lblUpdatedOn.Text = "";
                lblTaskUpdatedBy.Text = "";
                cmbTaskCategory.SelectedIndex = -1;
                chkEncryptTask.Checked = false;
                pgTaskProgress.Value = 0;
                cmbTotalUnitOfTime.SelectedIndex = -1;
                txtTotalTimeTaken.Clear();
                btnHideOverDueNote.Visible = false;
                return true;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1108: Clearing task details failed. Reason:- ", ex);
                return false;
            }
        }

        /// <summary>
        /// Prints only the task shown. It is read fresh from the store by its GUID, so unsaved
        /// edits in the form are not printed. The record is passed through m_arrlstPrintTasks,
        /// which is emptied first so only this task is in it.
        /// </summary>
        private void btnPrintTask_Click(object sender, EventArgs e)
        {
            try
            {
                m_arrlstPrintTasks.Clear();
                stTask oTask;
                oTask = new stTask();

                this.Cursor = Cursors.WaitCursor;

                    if (txtTaskGUID.Text != "")
                    {
                        oTask = m_oTask.GetTaskByID(txtTaskGUID.Text);
                    }
                    else
                    {
                        this.Cursor = Cursors.Default;
                        m_oMsgHdlr.ShowMessage("1114: Task details not found! Select a task to be printed.", (int)enMessageType.Warning);
                        return;
                    }
                    m_arrlstPrintTasks.Add(oTask);
                

                this.Cursor = Cursors.Default;
                PrintTask();
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                m_oMsgHdlr.ShowException("1113: Printing task failed. Reason:- ", ex);
            }
        }

        /// <summary>
        /// Turns a timeUnits value into a lower-case word. Any other value, including -1 for no
        /// unit, gives an empty string.
        /// </summary>
        private string GetTimeUnit(int n)
        {
            try
            {
                string sReturn = "";
                if (n == (int)timeUnits.Days)
                    sReturn = "days";
                else if (n == (int)timeUnits.Hours)
                    sReturn = "hours";
                else if (n == (int)timeUnits.Minutes)
                    sReturn = "minutes";
            
                return sReturn;
            }
            catch (Exception ex)
            {
                m_oMsgHdlr.ShowException("1117: Miscellaneous data error.", ex);
                return "";
            }

        }


        #endregion

    }
}
