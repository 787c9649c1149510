/*
 * Exercises the Tasks tab of the main window through its controls. Each test builds a data folder
 * whose Tasks.xml has LastID 1000 and category "Work" with ID 7, opens the main window with a
 * master key, then clicks buttons, sets values and raises protected On-methods by reflection.
 * Messages and modal dialogs are handled by a TestEnv.Answer or TestEnv.OnDialog set up before the
 * click that opens them. Results are checked both in the list view's columns and in what a fresh
 * clsTask reads back from the file. Every test closes all windows in finally.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace AlviLio.Tests
{
    public class TasksTabTests
    {
        /// <summary>
        /// Reaches non-public instance members: protected On-methods, the PrintPage delegate field
        /// and the form's private timer and dialogs.
        /// </summary>
        private const BindingFlags m_nHidden = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>A data folder whose task file holds the category "Work" and the tasks arrTasks.</summary>
        private static string DataDir(params stTask[] arrTasks)
        {
            string sDir = TestEnv.NewDataDir();
            // LastID 1000 makes the first saved task 1001; the category ID 7 is the one the filter
            // test gives its "old" task.
            File.WriteAllText(Path.Combine(sDir, "Tasks.xml"), "<Tasks LastID=\"1000\" IDHASH=\"\"><Category ID=\"7\" Name=\"Work\" Desc=\"\" Updated=\"\" /></Tasks>");
            foreach (stTask oTask in arrTasks)
                new clsTask(sDir).SaveTask(oTask);
            return sDir;
        }

        private static stTask Task(string sName)
        {
            return DataLayerTests.NewTask(sName);
        }

        private static T Ctl<T>(string sName) where T : Control
        {
            return TestEnv.Find<T>(sName);
        }

        private static void Click(string sButton)
        {
            Ctl<Button>(sButton).PerformClick();
        }

        /// <summary>Raises the control's event sEvent as the user's action would.</summary>
        private static void Raise(object oCtrl, string sEvent, EventArgs e)
        {
            // For ColumnClick this calls OnColumnClick, which runs the handlers attached to the
            // event; the Timer's protected OnTick works the same way. A misspelt event name gives
            // a null MethodInfo and Invoke throws.
            oCtrl.GetType().GetMethod("On" + sEvent, m_nHidden).Invoke(oCtrl, new object[] { e });
        }

        /// <summary>Presses sButton; true when a message of the program came up (it is answered).</summary>
        private static bool Refused(string sButton)
        {
            using (Timer oAnswer = TestEnv.Answer("AlviLio", "OK"))
            {
                Click(sButton);
                // A timer still enabled after the click means no AlviLio message was answered;
                // disposing the timer ends the waiting answer.
                return !oAnswer.Enabled;
            }
        }

        private static T In<T>(Form oForm, string sName) where T : Control
        {
            // Searches all nested children; unlike TestEnv.Find, which returns null for a missing
            // control, indexing [0] throws when nothing is found.
            return (T)oForm.Controls.Find(sName, true)[0];
        }

        /// <summary>The listed tasks' texts in column nColumn, joined by commas.</summary>
        private static string Listed(int nColumn)
        {
            string sValues = "";
            foreach (ListViewItem oRow in Ctl<ListView>("lstvwTasks").Items)
                sValues += (sValues == "" ? "" : ",") + oRow.SubItems[nColumn].Text;
            return sValues;
        }

        private static stTask Stored(string sDir, int nIndex)
        {
            // nIndex counts tasks in file order, as GetTasksList returns them.
            return (stTask)new clsTask(sDir).GetTasksList()[nIndex];
        }

        /// <summary>New task named sName with the description sDescr.</summary>
        private static void NewTask(string sName, string sDescr)
        {
            Click("btnNewTask");
            Ctl<TextBox>("txtTaskName").Text = sName;
            Ctl<RichTextBox>("txtTaskDescr").Text = sDescr;
        }

        /// <summary>The text that the print preview oPreview shows: the rich text its document prints.</summary>
        private static string Previewed(Form oPreview)
        {
            PrintDocument oDoc = ((PrintPreviewDialog)oPreview).Document;
            // PrintPage is a field-like event, so its private field holds the delegate; the
            // handler's Target is the closure object it captured, or null when no handler is
            // attached.
            return Captured(typeof(PrintDocument).GetField("PrintPage", m_nHidden).GetValue(oDoc) is Delegate oPrint ? oPrint.Target : null);
        }

        /// <summary>The rich text box that the handler's closure oTarget holds.</summary>
        private static string Captured(object oTarget)
        {
            // Returns the first RichTextBox found, or recurses into nested closures, whose type
            // names begin with "<>"; null when neither is found.
            foreach (FieldInfo oField in oTarget.GetType().GetFields())
            {
                object oValue = oField.GetValue(oTarget);
                if (oValue is RichTextBox)
                    return ((RichTextBox)oValue).Text;
                if (oField.FieldType.Name.StartsWith("<>"))
                    return Captured(oValue);
            }
            return null;
        }

        [Fact]
        public void NewTaskIsSavedListedShownAndEdited()
        {
            string sDir = DataDir();
            try
            {
                TestEnv.StartMainWindow(sDir, "key");
                Click("btnNewTask");
                // A save with neither name nor description is refused, and a save with a name
                // alone is refused too, so both fields are required.
                Assert.True(Refused("btnSaveTask"));
                Ctl<TextBox>("txtTaskName").Text = "Report";
                Assert.True(Refused("btnSaveTask"));
                Ctl<RichTextBox>("txtTaskDescr").Text = "For the board";
                DateTime dtDue = DateTime.Today.AddDays(2).AddHours(9);
                Ctl<DateTimePicker>("dtDueDate").Value = dtDue;
                // As the asserted row shows, priority index 2 is High, status index 1 is In
                // Progress, category index 0 is Work (the only category) and time unit index 1 is
                // Hours.
                Ctl<ComboBox>("cmbPriority").SelectedIndex = 2;
                Ctl<ComboBox>("cmbTaskStatus").SelectedIndex = 1;
                Ctl<ComboBox>("cmbTaskCategory").SelectedIndex = 0;
                Ctl<TextBox>("txtTotalTimeTaken").Text = "3";
                Ctl<ComboBox>("cmbTotalUnitOfTime").SelectedIndex = 1;
                Click("btnSaveTask");
                // The due date is compared in the "g" format (short date and short time) that the
                // list uses; the ID 1001 follows from LastID 1000.
                Assert.Equal("1001|Report|Work|" + String.Format("{0:g}", dtDue) + "|In Progress|High",
                    String.Join("|", Listed(1), Listed(2), Listed(3), Listed(4), Listed(5), Listed(6)));

                Click("btnRefresh");
                Ctl<ListView>("lstvwTasks").Items[0].Selected = true;
                // Selecting a reloaded row fills the editors from the file; Trim allows for
                // whitespace the rich text box adds around the text.
                Assert.Equal("For the board", Ctl<RichTextBox>("txtTaskDescr").Text.Trim());
                Assert.Equal("3 Hours", Ctl<TextBox>("txtTotalTimeTaken").Text + " " + Ctl<ComboBox>("cmbTotalUnitOfTime").Text);
                Ctl<TextBox>("txtTaskName").Text = "Annual report";
                Click("btnSaveTask");
                Assert.Equal("Annual report", Listed(2));
                // The edit is saved in place: the task stays at index 0 in the file with its new
                // name, and no second task is added.
                Assert.Equal("Annual report", Stored(sDir, 0).m_sTaskName);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void TasksAreSortedDeletedRefreshedAndAllDeleted()
        {
            // Stored in the order b, c, a.
            string sDir = DataDir(Task("b"), Task("c"), Task("a"));
            try
            {
                TestEnv.StartMainWindow(sDir, "key");
                ListView lstvwTasks = Ctl<ListView>("lstvwTasks");
                // The first click on column 2 sorts ascending, and a second click on the same
                // column reverses the order.
                Raise(lstvwTasks, "ColumnClick", new ColumnClickEventArgs(2));
                Assert.Equal("a,b,c", Listed(2));
                Raise(lstvwTasks, "ColumnClick", new ColumnClickEventArgs(2));
                Assert.Equal("c,b,a", Listed(2));

                // The editor still shows b, the first stored task, not c, the first row after
                // sorting.
                Assert.Equal("b", Ctl<TextBox>("txtTaskName").Text);
                using (TestEnv.Answer("Confirm", "Yes"))
                    Click("btnDeleteTask");
                // The task in the editor, b, is the one deleted.
                Assert.Equal("c,a", Listed(2));
                NewTask("d", "Sorted in");
                Click("btnSaveTask");
                // The new task d is placed by the descending sort that is still active and stays
                // selected in the editor.
                Assert.Equal("d,c,a", Listed(2));
                Assert.Equal("d", Ctl<TextBox>("txtTaskName").Text);

                // A task added straight to the file appears only after Refresh, sorted in with the
                // rest.
                new clsTask(sDir).SaveTask(Task("e"));
                Click("btnRefresh");
                Assert.Equal("e,d,c,a", Listed(2));
                using (TestEnv.Answer("Confirm", "Yes"))
                    Click("btnDeleteAll");
                Assert.Equal("No records found", Ctl<Label>("lblTasksCount").Text);
                // Delete All empties both the list and the file.
                Assert.Empty(new clsTask(sDir).GetTasksList());
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void FindListsTheTasksWithTheTextByButtonAndEnterKey()
        {
            string sDir = DataDir(Task("alpha"), Task("beta"), Task("gamma"));
            try
            {
                TestEnv.StartMainWindow(sDir, "key");
                TextBox txtFind = Ctl<TextBox>("txtFndTaskByDescr");
                txtFind.Text = "beta";
                Click("btnFindTask");
                Assert.Equal("beta", Listed(2));
                // The Enter key runs the same search as the button. "GAMMA" finding gamma shows
                // case is ignored, and each space-separated word is matched on its own.
                txtFind.Text = "GAMMA alpha";
                Raise(txtFind, "KeyDown", new KeyEventArgs(Keys.Enter));
                Assert.Equal("gamma,alpha", Listed(2));
                // The double space yields an empty word, and only beta is listed, so the empty
                // word does not match every task.
                txtFind.Text = "beta  delta";
                Click("btnFindTask");
                Assert.Equal("beta", Listed(2));
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void EachAdvancedFilterOptionListsItsTasks()
        {
            // A fixed past date, so the updated-on filters can tell "old" apart from tasks saved
            // today.
            DateTime dtOld = new DateTime(2024, 3, 5);
            stTask oOld = Task("old");
            oOld.m_sTaskStatus = "Completed";
            oOld.m_sTaskPriority = "High";
            oOld.m_sTaskCategoryID = "7";
            // The filter text "BOB" later matches this value, so that filter ignores case and
            // needs no domain part.
            oOld.WindowsUser = @"dom\Bob";
            oOld.m_sTaskUpdatedOn = String.Format("{0:g}", dtOld);
            stTask oLate = Task("late");
            oLate.m_sTaskDueDate = String.Format("{0:g}", DateTime.Now.AddDays(-1));
            oLate.m_sEncrypted = "True";
            // Encrypted with "key", the same master key the window opens with.
            oLate.m_sTaskDescr = new clsCommonFunctions { m_sPassPhrase = "key" }.Encrypt(@"{\rtf1 late}");
            // IDs follow argument order: new 1001, old 1002, late 1003, so the ID filter for 1002
            // lists only "old".
            string sDir = DataDir(Task("new"), oOld, oLate);
            try
            {
                TestEnv.StartMainWindow(sDir, "key");
                void Expect(string sNames, Action<Form> oSet)
                {
                    // The handler sets the options in the Filter dialog and presses its own Filter
                    // button; the main window's Filter button opens the dialog.
                    using (TestEnv.OnDialog("Filter", f => { oSet(f); In<Button>(f, "btnFilter").PerformClick(); }))
                        Click("btnFilter");
                    Assert.Equal(sNames, Listed(2));
                }
                // From the expectations below: index 0 lists tasks updated on dtFrom, index 1
                // those after it, and index 2 those between dtFrom and dtToDate.
                void Updated(Form f, int nIndex, DateTime dtFrom)
                {
                    In<ComboBox>(f, "cmbUpdatedOnAfter").SelectedIndex = nIndex;
                    In<DateTimePicker>(f, "dtUpdatedOnAfter").Value = dtFrom;
                }
                Expect("late", f => In<DateTimePicker>(f, "dtDueOn").Value = DateTime.Now.AddDays(-1));
                Expect("old", f => In<ComboBox>(f, "cmbTaskStatus").SelectedIndex = 2);
                Expect("old", f => In<RadioButton>(f, "rdoViewByPriority").Checked = true);
                Expect("old", f => Updated(f, 0, dtOld));
                // dtOld plus one day excludes "old" (updated on dtOld) and keeps the two tasks
                // saved today.
                Expect("new,late", f => Updated(f, 1, dtOld.AddDays(1)));
                Expect("old", f => { Updated(f, 2, dtOld.AddDays(-1)); In<DateTimePicker>(f, "dtToDate").Value = dtOld; });
                // Index 0 is Work, ID 7, which only "old" belongs to.
                Expect("old", f => In<ComboBox>(f, "cmbCategory").SelectedIndex = 0);
                Expect("old", f => { In<RadioButton>(f, "rdoUpdatedBy").Checked = true; In<TextBox>(f, "txtWinUser").Text = "BOB"; });
                // "old" is Completed, so only the other two count as open.
                Expect("new,late", f => In<RadioButton>(f, "rdoAllOpenTasks").Checked = true);
                Expect("late", f => In<RadioButton>(f, "rdoOverDueTasks").Checked = true);
                Expect("late", f => In<RadioButton>(f, "rdoEncrypted").Checked = true);
                Expect("old", f => In<TextBox>(f, "txtTaskID").Text = "1002");
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void CategoriesAreAddedRenamedAndDeletedAndTheTabFollows()
        {
            string sDir = DataDir();
            try
            {
                TestEnv.StartMainWindow(sDir, "key");
                Click("btnNewTask");
                // The handler adds Home, renames it to House, deletes Work after confirming, and
                // closes the dialog.
                using (TestEnv.OnDialog("Categories", f =>
                {
                    ListBox lstCategories = In<ListBox>(f, "lstCategories");
                    In<TextBox>(f, "txtCategoryName").Text = "Home";
                    In<Button>(f, "btnAdd").PerformClick();
                    lstCategories.SelectedItem = "Home";
                    In<TextBox>(f, "txtCategoryName").Text = "House";
                    In<Button>(f, "btnEdit").PerformClick();
                    lstCategories.SelectedItem = "Work";
                    using (TestEnv.Answer("Confirm", "Yes"))
                        In<Button>(f, "btnDelete").PerformClick();
                    In<Button>(f, "btnClose").PerformClick();
                }))
                    Click("btnEditTasksCategories");
                // After the dialog closes, the task's category box holds only House, so it is
                // reloaded from the edited categories.
                Assert.Equal("House", Assert.Single(Ctl<ComboBox>("cmbTaskCategory").Items));
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void ProgressSetsTheStatusAndStatusChangesAreSaved()
        {
            string sDir = DataDir();
            try
            {
                TestEnv.StartMainWindow(sDir, "key");
                NewTask("Paint", "The fence");
                ComboBox cmbTaskStatus = Ctl<ComboBox>("cmbTaskStatus");
                // One click from zero stores progress 5, as the later save shows, so 20 clicks
                // reach 100 and set Completed. Sixteen clicks down leave 20 with the status still
                // Completed, and four more reach 0 and set Not Started.
                for (int i = 0; i < 20; i++)
                    Click("btnIncreaseProgress");
                Assert.Equal("Completed", cmbTaskStatus.Text);
                for (int i = 0; i < 16; i++)
                    Click("btnDecreaseProgress");
                Assert.Equal("Completed", cmbTaskStatus.Text);
                for (int i = 0; i < 4; i++)
                    Click("btnDecreaseProgress");
                Assert.Equal("Not Started", cmbTaskStatus.Text);

                Click("btnIncreaseProgress");
                // The status is chosen by hand after the progress click and is saved as chosen,
                // with progress 5.
                cmbTaskStatus.SelectedIndex = 1;
                Click("btnSaveTask");
                Assert.Equal("In Progress 5", Stored(sDir, 0).m_sTaskStatus + " " + Stored(sDir, 0).m_sTaskProgress);
                cmbTaskStatus.SelectedIndex = 2;
                // Choosing Completed asks for confirmation. The save then stores progress 100, and
                // the save button is disabled for the completed task.
                using (TestEnv.Answer("Confirm", "Yes"))
                    Click("btnSaveTask");
                Assert.Equal("Completed 100", Stored(sDir, 0).m_sTaskStatus + " " + Stored(sDir, 0).m_sTaskProgress);
                Assert.Equal("Completed", Listed(5));
                Assert.False(Ctl<Button>("btnSaveTask").Enabled);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void ReminderIsSetAndSavedAndADueTaskIsAnnounced()
        {
            // Saved first, so it is index 0 and the new task "Call" is index 1.
            stTask oDue = Task("due now");
            string sDir = DataDir(oDue);
            try
            {
                frmCuteAssist oMain = TestEnv.StartMainWindow(sDir, "key");
                NewTask("Call", "The bank");
                string sDue = String.Format("{0:g}", Ctl<DateTimePicker>("dtDueDate").Value);
                using (TestEnv.OnDialog("Set Reminder", f => In<Button>(f, "btnOK").PerformClick()))
                    Click("btnSetReminder");
                Assert.Equal(sDue, Ctl<TextBox>("txtReminder").Text);
                // The reminder is already in the file although Save was never clicked.
                Assert.Equal(sDue, Stored(sDir, 1).m_sTaskReminder);

                // The first task falls due now (an update: no created-on), and the schedule timer ticks.
                oDue.m_sTaskCreatedOn = "";
                oDue.m_sTaskDueDate = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
                new clsTask(sDir).SaveTask(oDue);
                // The private schedule timer is ticked directly instead of waiting for its
                // interval.
                Timer tmrScheduleTasks = (Timer)typeof(frmCuteAssist).GetField("tmrScheduleTasks", m_nHidden).GetValue(oMain);
                using (Timer oAnswer = TestEnv.Answer("AlviLio", "OK"))
                {
                    Raise(tmrScheduleTasks, "Tick", EventArgs.Empty);
                    DateTime dtLimit = DateTime.Now.AddSeconds(10);
                    // Messages are pumped for up to ten seconds, which allows for the announcement
                    // appearing after Raise returns; the timer going disabled means it came and
                    // was answered.
                    while (oAnswer.Enabled && DateTime.Now < dtLimit)
                        Application.DoEvents();
                    Assert.False(oAnswer.Enabled);
                }
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void AReminderOffTheFiveMinuteMarksIsKeptToThem()
        {
            try
            {
                TestEnv.StartMainWindow(DataDir(), "key");
                NewTask("Call", "The bank");
                // Four minutes before the due date; both the dialog's date and time pickers get
                // this value.
                DateTime oOff = Ctl<DateTimePicker>("dtDueDate").Value.AddMinutes(-4);
                using (TestEnv.Answer("AlviLio", "OK"))
                using (TestEnv.OnDialog("Set Reminder", f =>
                {
                    In<DateTimePicker>(f, "dtReminderDate").Value = In<DateTimePicker>(f, "dtReminderTime").Value = oOff;
                    In<Button>(f, "btnOK").PerformClick();
                }))
                    Click("btnSetReminder");
                // The reminder is moved back one more minute, and an AlviLio message is answered.
                // For example, a due time of 10:00 gives 09:56, and the expected reminder is
                // 09:55.
                Assert.Equal(String.Format("{0:g}", oOff.AddMinutes(-1)), Ctl<TextBox>("txtReminder").Text);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void PrintPreviewsEachTasksHeaderAndDescription()
        {
            string sDir = DataDir();
            try
            {
                TestEnv.StartMainWindow(sDir, "key");
                NewTask("Plan", "Pick a date");
                Click("btnSaveTask");
                // The second task is encrypted, yet both previews contain its plain description.
                NewTask("Safe", "Code 1234");
                Ctl<CheckBox>("chkEncryptTask").Checked = true;
                Click("btnSaveTask");
                string sSelected = null, sAll = null;
                // The handler reads the previewed text and closes the preview.
                using (TestEnv.OnDialog("", f => { sSelected = Previewed(f); f.Close(); }))
                    Click("btnPrintTask");
                using (TestEnv.OnDialog("", f => { sAll = Previewed(f); f.Close(); }))
                    Click("btnPrintAllTasks");

                // After the second save "Safe" is selected, so the selected-task print holds only
                // it: name, a dash rule, then its ID 1002.
                Assert.StartsWith("Safe\r\n----------\r\nTask ID:  1002 ", sSelected);
                Assert.Contains("Code 1234", sSelected);
                Assert.DoesNotContain("Plan", sSelected);
                // [^$]* matches any run of characters without a dollar sign, line breaks included,
                // so the text must hold Plan's header, ID and description before Safe's, with Safe
                // starting on a new line.
                Assert.Matches("^Plan\r\n[^$]*Task ID:  1001 [^$]*Pick a date[^$]*\nSafe\r\n[^$]*Task ID:  1002 [^$]*Code 1234", sAll);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void DescriptionFontAndColourAreAppliedAndSaved()
        {
            string sDir = DataDir();
            try
            {
                frmCuteAssist oMain = TestEnv.StartMainWindow(sDir, "key");
                NewTask("Note", "Bold red");
                RichTextBox txtTaskDescr = Ctl<RichTextBox>("txtTaskDescr");
                txtTaskDescr.SelectAll();
                ((FontDialog)typeof(frmCuteAssist).GetField("fontDialog1", m_nHidden).GetValue(oMain)).Font = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold);
                ((ColorDialog)typeof(frmCuteAssist).GetField("colorDialog1", m_nHidden).GetValue(oMain)).Color = Color.Red;
                // The private font and colour dialogs were preset above, so answering OK applies
                // 14-point bold and red to the selected description text.
                using (TestEnv.Answer("Font", "OK"))
                    Click("btnTaskFont");
                using (TestEnv.Answer("Color", "OK"))
                    Click("btnTaskColor");
                Click("btnSaveTask");
                Click("btnRefresh");
                // After save and reload the first four characters, "Bold", still carry the font
                // and colour, so the description is stored as rich text.
                txtTaskDescr.Select(0, 4);
                Assert.Equal("14 True", txtTaskDescr.SelectionFont.Size + " " + txtTaskDescr.SelectionFont.Bold);
                Assert.Equal(Color.Red.ToArgb(), txtTaskDescr.SelectionColor.ToArgb());
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void EncryptedDescriptionIsStoredEncryptedAndShownOnlyUnderTheSameKey()
        {
            string sDir = DataDir(Task("plain"));
            try
            {
                TestEnv.StartMainWindow(sDir, "k1");
                NewTask("Safe", "Code 1234");
                Ctl<CheckBox>("chkEncryptTask").Checked = true;
                Click("btnSaveTask");
                // Index 1 because "plain" is stored first. The stored text must not show the
                // secret, while decrypting with k1 must yield text containing it.
                string sStored = Stored(sDir, 1).m_sTaskDescr;
                Assert.DoesNotContain("1234", sStored);
                Assert.Contains("Code 1234", new clsCommonFunctions { m_sPassPhrase = "k1" }.Decrypt(sStored));
                Click("btnRefresh");
                Ctl<ListView>("lstvwTasks").Items[1].Selected = true;
                Assert.Equal("Code 1234", Ctl<RichTextBox>("txtTaskDescr").Text.Trim());
                // The window is closed and reopened under a different master key.
                TestEnv.CloseAll();

                TestEnv.StartMainWindow(sDir, "k2");
                using (TestEnv.Answer("AlviLio", "OK"))
                using (Timer oRefused = TestEnv.Answer("Invalid Master Key", "OK"))
                {
                    Ctl<ListView>("lstvwTasks").Items[1].Selected = true;
                    // Selecting the encrypted task under k2 brings up an "Invalid Master Key"
                    // message, and an AlviLio message is answered too.
                    Assert.False(oRefused.Enabled);
                }
                Assert.Equal("", Ctl<RichTextBox>("txtTaskDescr").Text);
                // Under the wrong key the description stays empty and the task cannot be saved.
                Assert.False(Ctl<Button>("btnSaveTask").Enabled);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void HintsButtonShowsTheTaskHints()
        {
            try
            {
                TestEnv.StartMainWindow(DataDir(), "key");
                Click("btnTasksHint");
                Label lblHints = Ctl<Label>("lblHints");
                Assert.True(lblHints.FindForm().Visible);
                // The hints window is shown, and its label contains the first task hint from the
                // resources.
                Assert.Contains(Properties.Resources.strTaskHint1, lblHints.Text);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void TrialRefusesAnEleventhTaskAlsoWhenTheListShowsFewer()
        {
            // Ten stored tasks, t0 to t9 with IDs 1001 to 1010, fill the trial.
            stTask[] arrTasks = new stTask[10];
            for (int i = 0; i < arrTasks.Length; i++)
                arrTasks[i] = Task("t" + i);
            string sDir = DataDir(arrTasks);
            try
            {
                TestEnv.StartMainWindow(sDir, "key");
                Assert.True(Refused("btnNewTask"));
                Ctl<TextBox>("txtFndTaskByDescr").Text = "t3";
                Click("btnFindTask");
                Assert.Equal("t3", Listed(2));
                // Still refused while the list shows only t3, so the limit counts stored tasks,
                // not listed rows.
                Assert.True(Refused("btnNewTask"));

                using (TestEnv.Answer("Confirm", "Yes"))
                    Click("btnDeleteTask");
                Assert.False(Refused("btnNewTask"));
                // After t3 (1004) is deleted a new task is allowed, and its ID continues from the
                // last ID instead of reusing 1004: 1010 plus one gives 1011.
                Assert.Equal("1011", Ctl<TextBox>("txtTaskID").Text);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }
    }
}
