/*
 * Handles the task tab's printing, filtering, word search, progress and reminder actions, and the
 * user tab's create, edit, save and log-in steps, for the main form. Filtering and searching fetch
 * tasks from m_oTask, either through XPath queries over /Tasks/Task or by loading every task and
 * testing it in memory, and both reset m_nCurrentPos to 0 before handing the result to
 * PopulateTasksList. Printing reads m_arrlstPrintTasks, which btnPrintAllTasks_Click fills from
 * the list view just before it calls PrintTask. User fields switch between a view mode that keeps
 * the hint texts encrypted and masked and an edit mode that shows them decrypted, so
 * SetEditMode(true) may only run when the hint boxes hold ciphertext. One timer waits for a minute
 * divisible by five and then hands over to a second timer that starts a new scheduling thread on
 * each tick.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RichTextBoxPrintCtrl;
using System.Threading;
using System.Collections;

namespace AlviLio
{
    /// <summary>
    /// AlviLio program - Main form controller
    /// </summary>
    public partial class frmCuteAssist : Form
    {
        /// <summary>
        /// Function to print the current task list.
        /// Each task is printed with a header holding its task info.
        /// </summary>
        private void PrintTask()
        {
            // Every task goes into one rich text document, rtbHeader: a plain-text header, the
            // task's own RTF description, then a plain-text footer, followed by the next task.
            try
            {
                // The wait cursor is cleared on success, on the decryption-failure return and in
                // the catch block.
                this.Cursor = Cursors.WaitCursor;
                RichTextBoxPrintCtrl.RichTextBoxPrintCtrl rtbHeader = new RichTextBoxPrintCtrl.RichTextBoxPrintCtrl();
                // rtbTmp is loaded with each description only so that its Font can be copied onto
                // the inserted description.
                RichTextBoxPrintCtrl.RichTextBoxPrintCtrl rtbTmp= new RichTextBoxPrintCtrl.RichTextBoxPrintCtrl();
                string sData = "";
                stTask arrstTask = new stTask();
                string strCategory = "";
                // Tasks print in the order of m_arrlstPrintTasks, which is the list view order
                // when filled by btnPrintAllTasks_Click.
                for (int i = 0; i < m_arrlstPrintTasks.Count; i++)
                {
                    arrstTask = (stTask)m_arrlstPrintTasks[i];
                    sData = arrstTask.m_sTaskName.Trim() + "\r\n";
                    // The loop runs Length + 1 times and adds two dashes each time, so a
                    // four-character name gets a rule of ten dashes.
                    for (int j = 0; j <= arrstTask.m_sTaskName.Trim().Length; j++)
                    {
                        sData += "--";
                    }
                    sData += "\r\n";
                    sData += "Task ID:  " + arrstTask.m_sTaskID + "                ";
                    sData += "Priority:  " + arrstTask.m_sTaskPriority + "         ";
                    sData += "Status:  " + arrstTask.m_sTaskStatus + "             ";

                    // A category name is shown only when the task has a category ID and the lookup
                    // returns a non-empty name. A blank ID and an empty name both print "None".
                    if (arrstTask.m_sTaskCategoryID.Trim() != "")
                    {
                        strCategory = m_oTaskCategories.GetCategoryInfo(arrstTask.m_sTaskCategoryID).m_sCategoryName;
                        if (strCategory != "")
                        {
                            sData += "Category:" + strCategory;
                        }
                        else
                        {
                            sData += "Category: None";
                        }
                    }
                    else
                    {
                        sData += "Category: None";
                    }
                    sData += "\r\n";

                    // int.Parse throws if the unit field is not a number. The catch block then
                    // reports error 1118 and nothing is printed.
                    if (arrstTask.m_sTotalTime != "")
                    {
                        sData += "Total Effort:  " + arrstTask.m_sTotalTime + " " + GetTimeUnit(int.Parse(arrstTask.m_sUnitofTime)) + "             ";
                    }
                    else
                    {
                        sData += "Total Effort: Not Specified    ";
                    }
                    sData += "% completed:  " + arrstTask.m_sTaskProgress + "             ";
                    sData += "Due Date:  " + arrstTask.m_sTaskDueDate;
                    sData += "\r\n";
                    // bool.Parse accepts only "True" or "False", ignoring case. Any other value
                    // throws and the whole print is abandoned.
                    if (bool.Parse(arrstTask.m_sEncrypted)==true)
                    {
                        arrstTask.m_sTaskDescr = m_oCommFns.Decrypt(arrstTask.m_sTaskDescr);
                        // An empty decryption result counts as a failed key. Printing stops for
                        // every task, not only this one, and task functions are turned off until a
                        // valid key is entered.
                        if (arrstTask.m_sTaskDescr == "")
                        {
                            EnableTaskFunctions(false);
                            this.Cursor = Cursors.Default;
                            MessageBox.Show("Decrypting data failed. Enter a valid master key under 'Settings' tab and try again.", "Print Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                    }

                    // The header is appended as plain text, and the description RTF then replaces
                    // the empty selection at the end of the document, so each task's description
                    // follows its own header.
                    rtbTmp.Rtf = arrstTask.m_sTaskDescr;
                    rtbHeader.AppendText(sData);
                    rtbHeader.SelectedRtf = arrstTask.m_sTaskDescr;
                    rtbHeader.SelectionFont = rtbTmp.Font;

                    // The footer starts with a line break because the description RTF may not end
                    // with one.
                    sData = "\r\n";
                    sData += "Created on:  " + arrstTask.m_sTaskCreatedOn + "      ";
                    sData += "Updated on:  " + arrstTask.m_sTaskUpdatedOn + "\r\n";

                    sData += "Updated by:  " + arrstTask.WindowsUser + "\r\n";
                    sData += "\r\n";
                    sData += "---\r\n\r\n";
                    rtbHeader.AppendText(sData);
                }
                this.Cursor = Cursors.Default;
                // Printing starts only after the whole document is built, so a failure part way
                // through prints nothing.
                frmPrint oPrint = new frmPrint();
                oPrint.PrintRichEditContents(rtbHeader, true);
                rtbHeader.Dispose();
                rtbTmp.Dispose();
            }
            catch (System.Exception Ex)
            {
                m_oMsgHdlr.ShowException("1118: Printing task failed. Reason:- ", Ex);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Handles the click event of the task filter button
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog gets the data directory, and its choices come back through
                // FilterTasksItemCallbackFn. The handler is attached before ShowDialog, so it is
                // in place while the modal dialog is open.
                frmTaskOptions oFilter = new frmTaskOptions(m_sDataDir);
                oFilter.FilterTasksItemCallback += new frmTaskOptions.FilterTasksItemDelegate(FilterTasksItemCallbackFn);
                oFilter.ShowDialog();
                oFilter.Dispose();
            }
            catch (System.Exception Ex)
            {
                m_oMsgHdlr.ShowException("1156: Processing advanced task filter failed. Reason:- ", Ex);
            }
        }

        /// <summary>
        /// Callback function for task processing in Advanced Task Options
        /// </summary>
        /// <param name="nFilterOption">option chosen for processing tasks</param>
        /// <param name="sValue">filter value</param>
        public void FilterTasksItemCallbackFn(int nFilterOption, string sValue)
        {
            // Each filter option either builds an XPath query in strSearchParameter, which runs
            // once at the end, or builds arrlstTasks directly in memory and leaves the query
            // empty. An option that matches no branch leaves both empty, so the list is filled
            // with no tasks.
            try
            {
                this.Cursor = Cursors.WaitCursor;
                string strSearchParameter = "";
                DateTime dtStartDate, dtEndDate;
                
                ArrayList arrlstTasks=new ArrayList();

                if (nFilterOption == (int)enumTaskFilter.DUE_BY)
                {
                    // contains() is a substring test on the stored due-date text, so the value
                    // must match the way dates are written in the file.
                    strSearchParameter = @"/Tasks/Task[contains(@DueDate, " + ToXPathLiteral(sValue) + @")]";
                }
                else if (nFilterOption == (int)enumTaskFilter.STATUS)
                {
                    strSearchParameter = @"/Tasks/Task[@Status = " + ToXPathLiteral(sValue) + @"]";
                }
                else if (nFilterOption == (int)enumTaskFilter.WINLOGIN)
                {
                    // translate() lowercases the ASCII letters of the stored login, and the value
                    // is lowercased too, so the match ignores letter case and accepts any part of
                    // the login.
                    strSearchParameter = @"/Tasks/Task[contains(translate(@WinLogin,'ABCDEFGHIJKLMNOPQRSTUVWXYZ','abcdefghijklmnopqrstuvwxyz'), " + ToXPathLiteral(sValue.Trim().ToLower()) + @")]";
                }
                else if (nFilterOption == (int)enumTaskFilter.PRIORITY)
                {
                    strSearchParameter = @"/Tasks/Task[@Priority = " + ToXPathLiteral(sValue.Trim()) + @"]";
                }
                else if (nFilterOption == (int)enumTaskFilter.LASTUPDATEDON)
                {
                    strSearchParameter = @"/Tasks/Task[contains(@UpdatedOn ," + ToXPathLiteral(sValue) + @")]";
                }
                else if (nFilterOption == (int)enumTaskFilter.UPDATEDAFTER)
                {
                    
                    // Comparing only the .Date parts makes the start day inclusive whatever its
                    // time. A task updated at any hour on the start day passes.
                    dtStartDate = DateTime.Parse(sValue).Date;

                    ArrayList arrlstAllTasks = m_oTask.GetTasksList();
                    DateTime dtDate;
                    stTask arrstTask = new stTask();

                    for (int i = 0; i < arrlstAllTasks.Count; i++)
                    {
                        arrstTask = (stTask)arrlstAllTasks[i];
                        // DateTime.Parse throws on an unreadable UpdatedOn value. The catch block
                        // then reports error 1157 and the list is not repopulated.
                        dtDate = DateTime.Parse(arrstTask.m_sTaskUpdatedOn);
                        if (dtDate.Date >= dtStartDate)
                        {
                            arrlstTasks.Add(arrstTask);
                        }
                    }
                }
                else if (nFilterOption == (int)enumTaskFilter.UPDATEDBETWEEN)
                {
                    // The value must hold two dates separated by a comma: start first, then end. A
                    // value without a comma throws an IndexOutOfRangeException, which the catch
                    // block reports.
                    string[] arrstrBetween = sValue.Split(',');
                    dtStartDate = DateTime.Parse(arrstrBetween[0]).Date;
                    dtEndDate = DateTime.Parse(arrstrBetween[1]).Date;

                    ArrayList arrlstAllTasks = m_oTask.GetTasksList();
                    DateTime dtDate;
                    stTask arrstTask = new stTask();

                    for (int i = 0; i < arrlstAllTasks.Count; i++)
                    {
                        arrstTask = (stTask)arrlstAllTasks[i];
                        dtDate = DateTime.Parse(arrstTask.m_sTaskUpdatedOn);
                        // Both ends are inclusive by calendar day. A start and end on the same day
                        // select tasks updated at any time on that day.
                        if (dtDate .Date>= dtStartDate && dtDate.Date <=dtEndDate)
                        {
                            arrlstTasks.Add(arrstTask);
                        }
                    }
                }
                else if (nFilterOption == (int)enumTaskFilter.CATEGORY)
                {
                    strSearchParameter = @"/Tasks/Task[@CategoryID = " + ToXPathLiteral(sValue) + @"]";
                }
                else if (nFilterOption == (int)enumTaskFilter.INCOMPLETE)
                {
                    // The query first keeps tasks whose status is not Completed. The loop then
                    // keeps only those whose due date and time are already past, compared to the
                    // current moment.
                    ArrayList arrlstTask = m_oTask.SearchByParameters("/Tasks/Task[@Status != 'Completed']");
                    stTask oTask = new stTask();
                    for (int i = 0; i < arrlstTask.Count; i++)
                    {
                        oTask = (stTask)arrlstTask[i];
                        DateTime dtTaskDueDate = DateTime.Parse(oTask.m_sTaskDueDate);
                        if (dtTaskDueDate < DateTime.Now)
                        {
                            arrlstTasks.Add(oTask);
                        }
                    }
                }
                else if (nFilterOption == (int)enumTaskFilter.ACTIVE)
                {
                    strSearchParameter = "/Tasks/Task[@Status != 'Completed']";
                }
                else if (nFilterOption == (int)enumTaskFilter.ENCRYPTED)
                {
                    strSearchParameter = "/Tasks/Task[@Encrypted='True']";
                }
                else if (nFilterOption == (int)enumTaskFilter.BYTASKID)
                {
                    strSearchParameter = "/Tasks/Task[@ID = " + ToXPathLiteral(sValue) + @"]";
                }

                // Only the query-based options reach this search. The in-memory options leave the
                // query empty and keep the list they built.
                if (strSearchParameter != "")
                {
                    arrlstTasks = m_oTask.SearchByParameters(strSearchParameter);

                }
                // The current position is reset because the list being shown is a new one.
                m_nCurrentPos = 0;

                PopulateTasksList(arrlstTasks);
            }
            catch (System.Exception Ex)
            {
                m_oMsgHdlr.ShowException("1157: Filtering tasks failed. Reason:- ", Ex);
            }
            // This runs after the try and catch, so the cursor is restored whether filtering
            // succeeded or failed.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Handles the key down event of time taken textbox
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void txtTotalTimeTaken_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys D0 to D9 are the top-row digit keys. Every other key is suppressed here unless
            // the next check lets it through.
            if (e.KeyValue < (int)Keys.D0 || e.KeyValue > (int)Keys.D9)
            {
                e.SuppressKeyPress = true;// the key is ignored anywhere
            }

            // Editing and caret keys are allowed back through after the digit check. Number-pad
            // digits fall outside D0 to D9 and stay suppressed.
            if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
            {
                e.SuppressKeyPress = false;
            }
        }

        /// <summary>
        /// Handles the click event of increase progress button
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void btnIncreaseProgress_Click(object sender, EventArgs e)
        {
            try
            {
                // Progress moves in steps of 5, and no step is taken at 100. Starting from 95, one
                // click gives 100, and SetTaskStatus then selects status index 2.
                if (pgTaskProgress.Value < 100)
                {
                    pgTaskProgress.Value = pgTaskProgress.Value + 5;
                    // Tag holds the progress value as a string. This handler and the decrease
                    // handler update it, but the status combo handler does not.
                    pgTaskProgress.Tag = pgTaskProgress.Value.ToString();
                }
                SetTaskStatus();
            }
            catch (System.Exception Ex)
            {
                m_oMsgHdlr.ShowException("1158: Setting task progress failed. Reason:- ", Ex);
            }
        }

        /// <summary>
        /// Automatically sets task status to Completed if progress percent becomes 100%
        /// </summary>
        private void SetTaskStatus()
        {
            try
            {
                // Only the two ends change the status: 100 selects index 2 and 0 selects index 0.
                // Values in between leave the current status as it is.
                if (pgTaskProgress.Value == 100)
                {
                    // Changing SelectedIndex raises cmbTaskStatus_SelectedIndexChanged, which sets
                    // the progress to the same end value. Neither handler calls the other again,
                    // so this does not loop.
                    cmbTaskStatus.SelectedIndex = 2;
                    return;
                }
                else if (pgTaskProgress.Value == 0)
                {
                    cmbTaskStatus.SelectedIndex = 0;
                    return;
                }

            }
            catch (System.Exception Ex)
            {
                m_oMsgHdlr.ShowException("1159: Setting task status based on progress failed. Reason:- ", Ex);
            }
        }

        /// <summary>
        /// Handles the click event of decrease progress button
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void btnDecreaseProgress_Click(object sender, EventArgs e)
        {
            try
            {
                // Progress is never stepped below 0. At 0 the click only re-applies the status for
                // 0.
                if (pgTaskProgress.Value > 0)
                {
                    pgTaskProgress.Value = pgTaskProgress.Value - 5;
                    pgTaskProgress.Tag = pgTaskProgress.Value.ToString();
                }
                SetTaskStatus();
            }
            catch (System.Exception Ex)
            {
                m_oMsgHdlr.ShowException("1160: Setting task progress failed. Reason:- ", Ex);
            }
        }

        /// <summary>
        /// Handles the click event of edit tasks categories link button
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void btnEditTasksCategories_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog is opened for the task category type. The list on this form is
                // refreshed through RefreshTasksCategoriesCallbackFn.
                frmCategories oCategories = new frmCategories(m_sDataDir, (int)enCategoryType.TASKS);
                // The delegate is assigned rather than added, so this dialog instance has only
                // this one refresh handler.
                oCategories.RefreshTasksCategoriesCallback = new frmCategories.RefreshItemsDelegate(RefreshTasksCategoriesCallbackFn);
                oCategories.ShowDialog();
                oCategories.Dispose();
            }
            catch (System.Exception Ex)
            {
                m_oMsgHdlr.ShowException("1229: Editing task categories failed. Reason:- ", Ex);
            }
        }

        /// <summary>
        /// Refreshes the task category list in the task form
        /// </summary>
        public void RefreshTasksCategoriesCallbackFn()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The name in the combo box is saved before PopulateTasksCategoriesList clears the
                // items, so it can be selected again afterwards.
                string sCategorySelected = "";
                if (cmbTaskCategory.Text != "")
                {
                    sCategorySelected = cmbTaskCategory.Text;
                }
                PopulateTasksCategoriesList();

                if (cmbTaskCategory.Items.Count > 0)
                {
                    // The list is dropped open so the user sees the refreshed categories. The old
                    // name is restored only if a category with exactly that text still exists. A
                    // renamed or deleted category leaves nothing selected.
                    cmbTaskCategory.DroppedDown = true;
                    if (cmbTaskCategory.Items.Contains(sCategorySelected))
                    {
                        cmbTaskCategory.SelectedIndex = cmbTaskCategory.Items.IndexOf(sCategorySelected);
                        cmbTaskCategory.Text = sCategorySelected;
                    }
                }
            }
            catch (System.Exception Ex)
            {
                m_oMsgHdlr.ShowException("1221: Refreshing task category list failed. Reason:- ", Ex);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Populates the task category list box
        /// </summary>
        private void PopulateTasksCategoriesList()
        {
            try
            {
                // The items are rebuilt from scratch in the order GetCategoriesList returns them.
                // Only names are added, so callers find categories by their display text.
                ArrayList arrlstCategories = m_oTaskCategories.GetCategoriesList();
                cmbTaskCategory.Items.Clear();
                stCategory arrstCategory= new stCategory();
                for(int i=0;i<arrlstCategories.Count;i++)
                {
                    arrstCategory = (stCategory)arrlstCategories[i];
                    cmbTaskCategory.Items.Add(arrstCategory.m_sCategoryName);
                }
            }
            catch (System.Exception Ex)
            {
                m_oMsgHdlr.ShowException("1223: Populating task category list failed. Reason:- ", Ex);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Automatically set progress bar based on the status 
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void cmbTaskStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Choosing index 2 forces progress to 100 and choosing index 0 forces it to 0.
                // Other statuses leave the progress bar untouched.
                if (cmbTaskStatus.SelectedIndex == 2)
                {
                    pgTaskProgress.Value = 100;
                    return;
                }
                else if (cmbTaskStatus.SelectedIndex == 0)
                {
                    pgTaskProgress.Value = 0;
                    return;
                }
            }
            catch (System.Exception Ex)
            {
                m_oMsgHdlr.ShowException("1224: Setting task progress failed. Reason:- ", Ex);
            }
        }

        /// <summary>
        /// Handles the Tab page change event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void tbDataManager_SelectedIndexChanged(object sender, EventArgs e)
        {
            ProcessSelectedTab();
        }

        /// <summary>
        /// Handles the click event of refresh button
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // The position is reset before reloading, so selection tracking starts at the top
                // of the refreshed list.
                m_nCurrentPos = 0;
                RefreshTaskList();
            }
            catch (System.Exception Ex)
            {
                m_oMsgHdlr.ShowException("1146: Refreshing task list failed. Reason:- ", Ex);
            }
        }

        /// <summary>
        /// Handles the click event of set reminder button
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void btnSetReminder_Click(object sender, EventArgs e)
        {
            try
            {
                // The enabled state of the save button is used to tell whether the current task is
                // open for editing. A disabled button means no reminder can be set.
                if (!btnSaveTask.Enabled)
                {
                    m_oMsgHdlr.ShowMessage("Reminders cannot be set for closed tasks.", (int)enMessageType.Information);
                    return;
                }
                // The due date must be later than the current moment, not just later today.
                if (dtDueDate.Value <= DateTime.Now)
                {
                    m_oMsgHdlr.ShowMessage("Due date is in the past. Reminders can be set for future tasks only.", (int)enMessageType.Information);
                    return;
                }

                // The task is saved before the dialog opens, so the reminder belongs to a stored
                // task. If saving fails, no dialog is shown.
                if (SaveTask())
                {
                    string strDate = dtDueDate.Value.ToShortDateString() + " " + dtDueDate.Value.ToShortTimeString();
                    // The due date goes to the dialog in two text forms: short date plus short
                    // time, and the general "g" pattern of the current culture.
                    frmReminder oReminder = new frmReminder(strDate, String.Format("{0:g}", dtDueDate.Value), m_sDataDir);
                    oReminder.AddItemCallback = new frmReminder.AddItemDelegate(AddItemCallbackFn);
                    oReminder.ShowDialog();
                    oReminder.Dispose();
                }
                else
                {
                    m_oMsgHdlr.ShowMessage("Saving task failed. Task must be saved before you can set a reminder.", (int)enMessageType.Warning);
                }
            }
            catch (System.Exception Ex)
            {
                m_oMsgHdlr.ShowException("1147: Setting task reminder failed. Details:", Ex);
            }
        }

        /// <summary>
        /// Callback function for the set reminder dialog
        /// </summary>
        /// <param name="sDate">reminder date chosen in the dialog</param>
        public void AddItemCallbackFn(string sDate)
        {
            try
            {
                // The chosen reminder goes into txtReminder and the task is saved again, so the
                // reminder is stored along with the task.
                txtReminder.Text = sDate;
                SaveTask();
            }
            catch (System.Exception Ex)
            {
                m_oMsgHdlr.ShowException("1148: Setting task reminder failed. Reason:- ", Ex);
            }
        }

        /// <summary>
        /// Event handler for the Scheduled tasks reminder timer
        /// Starts the scheduling thread on every tick
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void tmrScheduleTasks_Tick(object sender, EventArgs e)
        {
            StartSchedulingTasks();
        }

        /// <summary>
        /// Starts the thread to schedule the reminders in the task list
        /// </summary>
        private void StartSchedulingTasks()
        {
            try
            {
                // Each call creates and starts a new thread and overwrites m_oScheduleThread with
                // it. The check runs off the UI thread.
                m_oScheduleThread = new Thread(new ThreadStart(CheckScheduledTasks));
                m_oScheduleThread.Start();
            }
            catch (System.Exception Ex)
            {
                m_oMsgHdlr.ShowException("1149: Check for scheduled tasks failed. Reason:- ", Ex);
            }
        }

        /// <summary>
        /// Event handler to check the time until it reaches a multiple of 5 (mins), then starts the schedule tasks timer
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void tmrCheckTime_Tick(object sender, EventArgs e)
        {
            try
            {
                // This timer keeps ticking until the clock minute is divisible by five. At such a
                // minute, for example minute 25, it stops itself, starts the repeating schedule
                // timer and runs one check at once, so the first check is not delayed by a full
                // interval.
                if (System.DateTime.Now.Minute % 5 == 0)
                {
                    tmrCheckTime.Stop();
                    tmrScheduleTasks.Start();
                    StartSchedulingTasks();
                }
            }
            catch (Exception Ex)
            {
                m_oMsgHdlr.ShowException("1150: Check for scheduled tasks failed. Reason:- ", Ex);
            }
        }

        /// <summary>
        /// Handles the click event of print all tasks
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void btnPrintAllTasks_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty list view ends the handler before anything is cleared.
                if (lstvwTasks.Items.Count <= 0)
                {
                    return;
                }
                // The print list is cleared first so that tasks from an earlier print are not
                // printed again.
                m_arrlstPrintTasks.Clear();
                stTask arrstTask = new stTask();
                this.Cursor = Cursors.WaitCursor;
                for (int i = 0; i < lstvwTasks.Items.Count; i++)
                {

                    // Each list view item's text is used as the task ID, and the full task is
                    // loaded again from m_oTask rather than copied from the list view's columns.
                    arrstTask = m_oTask.GetTaskByID(lstvwTasks.Items[i].Text);
                    m_arrlstPrintTasks.Add(arrstTask);
                }
                this.Cursor=Cursors.Default;
                PrintTask();
            }
            catch (System.Exception Ex)
            {
                this.Cursor = Cursors.Default;
                m_oMsgHdlr.ShowException("1151: Printing task list failed. Reason:- ", Ex);
            }
        }

        /// <summary>
        ///  Handles the selected index changed event of tasks list box
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void lstvwTasks_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The list must be visible, not empty and have a selection. Deselection also
                // raises this event, and it then does nothing.
                if (lstvwTasks.Visible && lstvwTasks.Items.Count > 0)
                {
                    if (lstvwTasks.SelectedItems.Count > 0)
                    {
                        // Only unsaved description changes prompt here. Answering No discards them
                        // and loads the newly selected task, and a failed save keeps the current
                        // task on screen.
                        if (txtTaskDescr.Modified)
                        {
                            if (MessageBox.Show("Changes you made has not been saved. Would you like to save now?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            {
                                if (!SaveTask())
                                {
                                    return;
                                }
                            }
                        }
                        string sTaskID = (lstvwTasks.SelectedItems[0]).Text.Trim();
                        // This is the form's own GetTaskByID, which shows the task and returns
                        // whether it succeeded. The position is updated only when it did.
                        bool bResult = GetTaskByID(sTaskID);
                        if (bResult)
                        {
                            m_nCurrentPos = lstvwTasks.SelectedIndices[0];
                        }
                    }
                }
            }
            catch (System.Exception Ex)
            {
                m_oMsgHdlr.ShowException("1153: Retrieving selected task details failed. Reason:- ", Ex);
            }
        }

        /// <summary>
        /// Handles the click event of the find task button
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void btnFindTask_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtFndTaskByDescr.Text.Trim().Equals(""))
                {
                    return;
                }
                this.Cursor = Cursors.WaitCursor;
                ArrayList arrlstTasks = new ArrayList();
                // Lowercasing the search text here, and lowercasing stored text through
                // translate() in XPath, makes every pass ignore case.
                string sSearchPara = txtFndTaskByDescr.Text.Trim().ToLower();

                // The search text is split into its words. A result matches when any one word
                // matches, so the search is an OR across words.
                string[] spSearch = sSearchPara.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                string strFindTask = "";
                ArrayList arrlstTmpTasks = new ArrayList();
                // First pass: tasks whose name contains any of the words. Each word's results are
                // merged into arrlstTasks through FilterDuplicates.
                foreach (string sSP in spSearch)
                {
                    strFindTask = @"/Tasks/Task[contains(translate(@Name,'ABCDEFGHIJKLMNOPQRSTUVWXYZ','abcdefghijklmnopqrstuvwxyz')," + ToXPathLiteral(sSP.Trim().ToLower()) + ")]";
                    arrlstTmpTasks = m_oTask.SearchByParameters(strFindTask);
                    arrlstTasks = FilterDuplicates(arrlstTasks, arrlstTmpTasks, (int)arrayElementTypes.Task);
                    arrlstTmpTasks = null;
                }

                foreach (string sSP in spSearch)
                {
                    // Second pass: the string value of each unencrypted Task element, which is all
                    // of its text content and does not include its attributes, is searched for
                    // each word.
                    strFindTask = @"/Tasks/Task[contains(translate(.,'ABCDEFGHIJKLMNOPQRSTUVWXYZ','abcdefghijklmnopqrstuvwxyz')," + ToXPathLiteral(sSP.Trim().ToLower()) + ") and @Encrypted='False']";
                    arrlstTmpTasks = m_oTask.SearchByParameters(strFindTask);
                    arrlstTasks = FilterDuplicates(arrlstTasks, arrlstTmpTasks, (int)arrayElementTypes.Task);
                    arrlstTmpTasks = null;
                }
                {
                    // Third pass: encrypted descriptions cannot be matched by XPath, so every
                    // encrypted task is loaded and decrypted in memory.
                    strFindTask = @"/Tasks/Task[@Encrypted='True']";
                    arrlstTmpTasks = m_oTask.SearchByParameters(strFindTask);

                    {   ArrayList arrlstTasksMatch = new ArrayList();
                        {   string sTask;

                            {   stTask oTask = new stTask();
                                {   for (int i = 0; i < arrlstTmpTasks.Count; i++)
                                    {
                                        // The break after the first matching word adds each
                                        // encrypted task to arrlstTasksMatch at most once.
                                        foreach (string sSP in spSearch)
                                        {
                                            oTask = (stTask)arrlstTmpTasks[i];
                                            sTask = m_oCommFns.Decrypt(oTask.m_sTaskDescr);
                                            if (sTask.ToLower().Contains(sSP.ToLower()) == true)
                                            {
                                                arrlstTasksMatch.Add(oTask);
                                                break;
                                            }
                                        }
                                    }
                                    // The merged result of all three passes is shown once here,
                                    // with the position reset to the top.
                                    arrlstTasks = FilterDuplicates(arrlstTasks, arrlstTasksMatch, (int)arrayElementTypes.Task);
                                    arrlstTasksMatch = null;
                                    m_nCurrentPos = 0;
                                    PopulateTasksList(arrlstTasks);
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception Ex)
            {
                m_oMsgHdlr.ShowException("1154: Searching tasks failed. Reason:- ", Ex);
            }
            // This runs after the try and catch, so the cursor is restored on success, on error
            // and on the early return for empty search text.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Handles the delete all button click event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void btnDeleteAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstvwTasks.Items.Count <= 0)
                {
                    return;
                }
                // The confirmation shows the number of tasks in the list view, so only the tasks
                // currently listed, for example a filtered set, are deleted.
                if (MessageBox.Show("Are you sure you want to delete all the " + lstvwTasks.Items.Count.ToString() + " record(s)?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.Cursor=Cursors.WaitCursor;
                    for (int i = 0; i < lstvwTasks.Items.Count; i++)
                    {
                        // Each task is deleted by the ID in its item text. The loop stops at the
                        // first failure and leaves the rest of the tasks in place.
                        if (!DeleteTask(lstvwTasks.Items[i].Text))
                        {
                            this.Cursor = Cursors.Default;
                            m_oMsgHdlr.ShowMessage("1186: Deleting task failed. Refresh to see the updated list of tasks.", (int)enMessageType.Error);
                            break;
                        }
                    }
                    // The list view is cleared even after a failed deletion, which is why the
                    // failure message asks the user to refresh.
                    lstvwTasks.Items.Clear();
                    SetTaskViewStatus();
                }
                this.Cursor = Cursors.Default;
            }
            catch (System.Exception Ex)
            {
                m_oMsgHdlr.ShowException("1187: Deleting tasks failed. Reason:- ", Ex);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Handles the new user button click event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void btnNewUser_Click(object sender, EventArgs e)
        {
            try
            {
                // Fields are cleared before edit mode starts, so the empty hint boxes skip
                // decryption in SetEditMode.
                ClearUserDetails();
                SetEditMode(true);
                txtLoginUserName.Focus();
            }
            catch (System.Exception Ex)
            {
                m_oMsgHdlr.ShowException("1191: Creating new user failed. Reason:- ", Ex);
            }
        }

        /// <summary>
        /// Clears the user detail fields
        /// </summary>
        /// <returns>True - successful, False - failed</returns>
        private bool ClearUserDetails()
        {
            try
            {
                // Only the user fields and labels are reset. Read-only states and buttons are left
                // to SetNoUserMode or SetEditMode.
                txtLoginUserName.Clear();
                txtHintQ.Clear();
                txtHintA.Clear();
                txtLoginPwd.Clear();
                txtRetypedPwd.Clear();
                txtLoginID.Clear();
                lblUserCreatedOn.Text = "";
                lblUserUpdatedOn.Text = "";
                lblUserUpdatedBy.Text = "";
                pgBarLoginPwdStrength.Value = 0;

                return true;
            }
            catch (System.Exception Ex)
            {
                m_oMsgHdlr.ShowException("1192: Resetting fields failed. Reason:- ", Ex);
                return false;
            }
        }

        /// <summary>
        /// Processes no user mode
        /// </summary>
        /// <returns>True - successful, False - failed</returns>
        private bool SetNoUserMode()
        {
            try
            {
                // With no stored user, every field is emptied and locked, and New is the only
                // enabled user button.
                ClearUserDetails();

                txtLoginUserName.ReadOnly = true;
                txtHintQ.ReadOnly = true;
                txtHintA.ReadOnly = true;
                txtLoginPwd.ReadOnly = true;
                txtRetypedPwd.ReadOnly = true;
                pgBarLoginPwdStrength.Enabled = false;

                btnSaveUser.Enabled = false;
                btnDeleteUser.Enabled = false;
                btnEditUser.Enabled = false;
                btnNewUser.Enabled = true;
                btnCancelEdit.Visible = false;

                return true;
            }
            catch (System.Exception Ex)
            {
                m_oMsgHdlr.ShowException("1193: User edit mode failed. Reason:- ", Ex);
                return false;
            }
        }


        /// <summary>
        /// Controls if the selected control is in edit mode or view mode
        /// </summary>
        /// <param name="bOn">enable or disable edit mode</param>
        /// <returns>True - successful, False - failed</returns>
        private bool SetEditMode(bool bOn)
        {
            try
            {
                // Each field is editable exactly when bOn is true.
                txtLoginUserName.ReadOnly = !bOn;
                txtHintQ.ReadOnly = !bOn;
                txtHintA.ReadOnly = !bOn;
                txtLoginPwd.ReadOnly = !bOn;
                txtRetypedPwd.ReadOnly = !bOn;
                pgBarLoginPwdStrength.Enabled = bOn;

                clsCommonFunctions oCommFns = new clsCommonFunctions();
                if (bOn == true)
                {
                    // Turning edit mode on unmasks the hints and decrypts whatever text they hold.
                    // The boxes must contain ciphertext at this point, as they do after
                    // ShowUserDetails or a successful save; running this twice would decrypt plain
                    // text a second time.
                    txtHintQ.PasswordChar = '\0';
                    txtHintA.PasswordChar = '\0';
                    if (txtHintQ.Text.Trim() != "")
                    {
                        txtHintQ.Text = oCommFns.Decrypt(txtHintQ.Text.Trim());
                    }
                    if (txtHintA.Text.Trim()!="")
                    {
                        txtHintA.Text = oCommFns.Decrypt(txtHintA.Text.Trim());
                    }
                    
                }
                else
                {
                    // View mode masks the hints but keeps the ciphertext in the boxes.
                    txtHintQ.PasswordChar = '*';
                    txtHintA.PasswordChar = '*';
                }

                btnSaveUser.Enabled = bOn;
                btnDeleteUser.Enabled = bOn;
                btnEditUser.Enabled = (!bOn);
                // New is disabled in both modes. Only SetNoUserMode enables it again.
                btnNewUser.Enabled = false;
                btnCancelEdit.Visible = bOn;

                return true;
            }
            catch (System.Exception Ex)
            {
                m_oMsgHdlr.ShowException("1195: User view\\edit mode failed. Reason:- ", Ex);
                return false;
            }
        }

        /// <summary>
        /// Handles the save user click event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void btnSaveUser_Click(object sender, EventArgs e)
        {
            SaveUserInfo();
        }
        /// <summary>
        /// Saves current user information
        /// </summary>
        private void SaveUserInfo()
        {
            try
            {
                // Checks run in a fixed order and stop at the first failure, moving focus to the
                // field at fault.
                if (txtLoginUserName.Text.Trim().Length <= 0)
                {
                    m_oMsgHdlr.ShowMessage("User name is a required field.", (int)enMessageType.Information);
                    txtLoginUserName.Focus();
                    return;
                }
                if (txtLoginPwd.Text.Trim().Length <= 0)
                {
                    m_oMsgHdlr.ShowMessage("Password cannot be empty.", (int)enMessageType.Information);
                    txtLoginPwd.Focus();
                    return;
                }
                // Length is checked on the trimmed password, but the untrimmed text is compared
                // and stored. For example, five letters followed by a space are rejected here.
                if (txtLoginPwd.Text.Trim().Length < 6)
                {
                    m_oMsgHdlr.ShowMessage("Password must be atleast 6 characters.", (int)enMessageType.Information);
                    txtLoginPwd.Focus();
                    return;
                }
                // A mismatch clears both password boxes so that both are typed again.
                if (txtLoginPwd.Text.Equals(txtRetypedPwd.Text) == false)
                {
                    m_oMsgHdlr.ShowMessage("Passwords entered do not match.", (int)enMessageType.Information);
                    txtLoginPwd.Clear();
                    txtRetypedPwd.Clear();
                    txtLoginPwd.Focus();
                    return;
                }
                if (txtHintQ.Text.Trim().Length <= 0)
                {
                    m_oMsgHdlr.ShowMessage("Hint question is a required field.", (int)enMessageType.Information);
                    txtHintQ.Focus();
                    return;
                }
                if (txtHintA.Text.Trim().Length <= 0)
                {
                    m_oMsgHdlr.ShowMessage("Hint is a required field.", (int)enMessageType.Information);
                    txtHintA.Focus();
                    return;
                }
                // A strength score of 30 or lower asks for confirmation. Answering No saves the
                // weak password as entered.
                if (pgBarLoginPwdStrength.Value <= 30)
                {
                    if (MessageBox.Show("Password strength is weak. It is recommended to have a strong password to best protect your data. A good password consists of a combination of lower case, upper case, numbers and atleast one special character. Do you want to go back and edit the password again? Press 'No' to save it as it is.", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        txtLoginPwd.Focus();
                        return;
                    }
                }
                this.Cursor = Cursors.WaitCursor;
                stUser oUser = new stUser();
                // An empty ID is passed through as it stands when a new user is created. How
                // SaveUser handles it depends on m_oUser.
                oUser.ID = txtLoginID.Text.Trim();
                clsCommonFunctions oCommFns = new clsCommonFunctions();
                oUser.HintQuestion = oCommFns.Encrypt(txtHintQ.Text.Trim());
                oUser.HintAnswer = oCommFns.Encrypt(txtHintA.Text.Trim());
                oUser.User = txtLoginUserName.Text.Trim();
                oUser.Password = oCommFns.Encrypt(txtLoginPwd.Text);
                oUser.UpdatedOn = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
                // The editor is recorded as domain and Windows account name joined by a backslash.
                oUser.UpdatedBy = Environment.UserDomainName + "\\" + Environment.UserName;
                if (m_oUser.SaveUser(oUser))
                {
                    // The encrypted hints are written back into the text boxes once saved. View
                    // mode expects ciphertext, and SetEditMode(true) decrypts it.
                    txtHintQ.Text = oUser.HintQuestion;
                    txtHintA.Text = oUser.HintAnswer;
                    SetEditMode(false);
                    // The current user is refreshed from storage, so it reflects what SaveUser
                    // wrote.
                    m_oCurrentUser = m_oUser.GetUserInfo();

                    // A log-in status other than 1 forces a log-in before the form shows the user
                    // as logged in. If that log-in is abandoned, the method returns with the
                    // cursor already reset.
                    if (this.m_nLogInStatus != 1)
                    {
                        this.Cursor = Cursors.Default;
                        if (!ForcedLoginSuccessful())
                        {
                            return;
                        }
                    }
                    DisplayLoginStatus(true);
                    ShowUserDetails();
                }
            }
            catch (System.Exception Ex)
            {
                m_oMsgHdlr.ShowException("1196: Saving login details failed.", Ex);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Starts a new login process
        /// </summary>
        private bool ForcedLoginSuccessful()
        {
            try
            {
                // After a failed or cancelled password prompt the user chooses between quitting
                // and trying again. Trying again calls this method again, so it repeats until a
                // log-in succeeds or the application exits.
                if (!AuthenticateUser("You are not currently logged in. Enter your password to proceed:"))
                {
                    if (MessageBox.Show("Would you like to quit the application and try logging in again? The Forgot Password utility can then be used to retrieve the password by answering the hint question right.", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        ExitApp();
                        return false;
                    }
                    else
                    {
                        return ForcedLoginSuccessful();
                    }
                }
                else
                {
                    return true;
                }
            }
            catch (System.Exception Ex)
            {
                m_oMsgHdlr.ShowException("1272: Log in failed.", Ex);
                return false;
            }
        }

        /// <summary>
        /// Handles the login pwd text changed event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void txtLoginPwd_TextChanged(object sender, EventArgs e)
        {
            ShowLoginPasswordStrength();
        }

        /// <summary>
        /// Displays the password strength in the progress bar
        /// </summary>
        private void ShowLoginPasswordStrength()
        {
            try
            {
                // A blank or all-space password resets the bar and its caption instead of being
                // scored.
                if (txtLoginPwd.Text.Trim().Length == 0)
                {
                    pgBarLoginPwdStrength.Value = 0;
                    pgBarLoginPwdStrength.Caption = "";
                    return;
                }

                // The score is calculated on the trimmed password, and the caption is chosen from
                // that score.
                pgBarLoginPwdStrength.Value = m_oCommFns.GetPasswordStrength(txtLoginPwd.Text.Trim());
                pgBarLoginPwdStrength.Caption = GetPasswordStrengthCaption(pgBarLoginPwdStrength.Value);
            }
            catch (System.Exception Ex)
            {
                m_oMsgHdlr.ShowException("1197: Displaying password strength failed.", Ex);
            }
        }

        /// <summary>
        /// Shows user information in edit fields
        /// </summary>
        /// <returns>True - successful, False - failed</returns>
        private bool ShowUserDetails()
        {
            try
            {
                stUser oUser = m_oUser.GetUserInfo();
                bool bRet = false;
                clsCommonFunctions oCommFns = new clsCommonFunctions();
                // A null ID means no user is stored, which switches the tab to its locked no-user
                // state.
                if (oUser.ID != null)
                {
                    txtLoginID.Text = oUser.ID;
                    // The password is decrypted into both boxes so that the match check in
                    // SaveUserInfo passes unless one is edited. Setting the text also raises
                    // TextChanged, which recalculates the strength bar.
                    txtLoginPwd.Text = oCommFns.Decrypt(oUser.Password);
                    txtRetypedPwd.Text = txtLoginPwd.Text;
                    // The hints are loaded as ciphertext, which SetEditMode(false) masks and
                    // SetEditMode(true) later decrypts.
                    txtHintQ.Text = oUser.HintQuestion;
                    txtHintA.Text = oUser.HintAnswer;
                    lblUserUpdatedOn.Text = oUser.UpdatedOn;
                    lblUserCreatedOn.Text = oUser.CreatedOn;
                    lblUserUpdatedBy.Text = oUser.UpdatedBy;
                    txtLoginUserName.Text = oUser.User;
                    bRet = SetEditMode(false);
                }
                else
                {
                    bRet = SetNoUserMode();
                }
                return bRet;
            }
            catch (System.Exception Ex)
            {
                m_oMsgHdlr.ShowException("1198: Displaying user details failed.", Ex);
                return false;
            }
        }

        /// <summary>
        /// Function to authenticate the user log in
        /// </summary>
        /// <param name="strMsg">Message to be prompted on input dialog box</param>
        /// <returns>True - password is correct, False - wrong password or Cancel</returns>
        private bool AuthenticateUser(string strMsg)
        {
            try
            {
                stUser oUser = m_oUser.GetUserInfo();
                // When no user exists there is nothing to check, so access is granted without a
                // prompt.
                if (oUser.ID == null)
                {
                    //no existing user
                    return true;
                }
                clsCommonFunctions oCommFns = new clsCommonFunctions();
                string sPwd = oCommFns.Decrypt(oUser.Password);
                InputBoxResult oResult = InputBox.Show(strMsg, "Confirm");
                if (oResult.ReturnCode == DialogResult.OK)
                {
                    // The typed text must match the decrypted stored password exactly, including
                    // case and spaces. Cancel returns false without a message, and a wrong
                    // password shows one.
                    if (oResult.Text == sPwd)
                    {
                        return true;
                    }
                    else
                    {
                        m_oMsgHdlr.ShowMessage("1200: Incorrect password!", (int)enMessageType.Information);
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception Ex)
            {
                m_oMsgHdlr.ShowException("1199: Authenticating user details failed.", Ex);
                return false;
            }
        }

        /// <summary>
        /// Switches to user edit mode
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event arguments</param>
        private void btnEditUser_Click(object sender, EventArgs e)
        {
            try
            {
                if (AuthenticateUser("Enter password to proceed:"))
                {
                    // Details are reloaded before edit mode, which resets the hint boxes to
                    // ciphertext, so SetEditMode(true) decrypts them exactly once. With no stored
                    // user the ID box stays empty and edit mode is not entered.
                    ShowUserDetails();
                    if (txtLoginID.Text != "")
                    {
                        SetEditMode(true);
                    }
                }
            }
            catch (System.Exception Ex)
            {
                m_oMsgHdlr.ShowException("1201: User edit mode failed.", Ex);
            }
        }
    }
}
