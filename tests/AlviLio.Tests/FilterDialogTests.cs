/*
 * Tests three filter dialogs by setting one option in each as a user would, pressing Filter, and
 * capturing what the dialog hands its callback as "option|value". Each case builds a fresh form in
 * a local Expect, because the shared Filter helper disposes the form whatever happens. The Notes
 * and Tasks dialogs get a data folder whose XML file holds one category, so picking index 0 of the
 * category combo must send that category's ID. Dates are compared as short date strings in the
 * current culture.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace AlviLio.Tests
{
    public class FilterDialogTests
    {
        private static readonly DateTime m_dtFrom = new DateTime(2024, 3, 5);
        private static readonly DateTime m_dtTo = new DateTime(2024, 3, 9);
        private static readonly string m_sFrom = m_dtFrom.ToShortDateString();
        /// <summary>
        /// The between-dates value is both short dates joined by a single comma with no space,
        /// "&lt;from&gt;,&lt;to&gt;", the form the filters below expect for option 3 and
        /// UPDATEDBETWEEN.
        /// </summary>
        private static readonly string m_sRange = m_sFrom + "," + m_dtTo.ToShortDateString();

        /// <summary>A data folder whose sRoot file holds the category "Work" with ID 7.</summary>
        private static string DataDirWithCategory(string sRoot)
        {
            string sDir = TestEnv.NewDataDir();
            // The file is named after its root element: "Tasks" gives Tasks.xml with a <Tasks>
            // root. The tests rely on the dialogs reading their category list from there.
            File.WriteAllText(Path.Combine(sDir, sRoot + ".xml"),
                "<" + sRoot + "><Category ID=\"7\" Name=\"Work\" Desc=\"\" Updated=\"\" /></" + sRoot + ">");
            return sDir;
        }

        private static T Ctl<T>(Form oForm, string sName) where T : Control
        {
            // Searching all children reaches controls inside group boxes and panels. A misspelt
            // name leaves the array empty, and [0] then throws, which fails the test.
            return (T)oForm.Controls.Find(sName, true)[0];
        }

        /// <summary>
        /// Shows the dialog, lets oSet choose an option as a user would, presses Filter and checks
        /// that the dialog closed.
        /// </summary>
        private static void Filter(Form oForm, Action<Form> oSet)
        {
            // The finally block disposes the form even when an assertion fails, so no shown form
            // is left behind for the next case.
            try
            {
                oForm.Show();
                Assert.NotNull(oForm.Icon);
                oSet(oForm);
                Ctl<Button>(oForm, "btnFilter").PerformClick();
                // Close on a modeless form that was shown also disposes it, so IsDisposed proves
                // that pressing Filter closed the dialog.
                Assert.True(oForm.IsDisposed);
            }
            finally
            {
                oForm.Dispose();
            }
        }

        /// <summary>
        /// nIndex picks the date mode in the combo: 0 on, 1 after, 2 between, as the expectations
        /// below show. The to date matters only for between.
        /// </summary>
        private static void UpdatedDate(Form oForm, int nIndex)
        {
            Ctl<ComboBox>(oForm, "cmbUpdatedOnAfter").SelectedIndex = nIndex;
            Ctl<DateTimePicker>(oForm, "dtUpdatedOnAfter").Value = m_dtFrom;
            if (nIndex == 2)
                Ctl<DateTimePicker>(oForm, "dtToDate").Value = m_dtTo;
        }

        private static void Check(Form oForm, string sRadio)
        {
            Ctl<RadioButton>(oForm, sRadio).Checked = true;
        }

        private static void UpdatedBy(Form oForm, string sUser)
        {
            // The radio must be checked so that the typed user name is the value sent.
            Check(oForm, "rdoUpdatedBy");
            Ctl<TextBox>(oForm, "txtWinUser").Text = sUser;
        }

        [Fact]
        public void TaskFilterSendsEachOptionAsTheMainFormReadsIt()
        {
            string sDir = DataDirWithCategory("Tasks");
            void Expect(Action<Form> oSet, enumTaskFilter nOption, string sValue)
            {
                // sGot stays null if the callback never fires, so the assertion fails instead of
                // matching a stale value.
                string sGot = null;
                frmTaskOptions oForm = new frmTaskOptions(sDir);
                oForm.FilterTasksItemCallback = (n, s) => sGot = n + "|" + s;
                Filter(oForm, oSet);
                // The callback formats the enum as its integer, so the expected text is built from
                // the same cast.
                Assert.Equal((int)nOption + "|" + sValue, sGot);
            }
            Expect(f => Ctl<DateTimePicker>(f, "dtDueOn").Value = m_dtFrom, enumTaskFilter.DUE_BY, m_sFrom);
            Expect(f => Ctl<ComboBox>(f, "cmbTaskStatus").SelectedIndex = 2, enumTaskFilter.STATUS, "Completed");
            Expect(f => Ctl<ComboBox>(f, "cmbPriority").SelectedIndex = 0, enumTaskFilter.PRIORITY, "Low");
            Expect(f => UpdatedDate(f, 0), enumTaskFilter.LASTUPDATEDON, m_sFrom);
            Expect(f => UpdatedDate(f, 1), enumTaskFilter.UPDATEDAFTER, m_sFrom);
            Expect(f => UpdatedDate(f, 2), enumTaskFilter.UPDATEDBETWEEN, m_sRange);
            // The only category is picked, and the dialog must send its ID, not its name "Work".
            Expect(f => Ctl<ComboBox>(f, "cmbCategory").SelectedIndex = 0, enumTaskFilter.CATEGORY, "7");
            Expect(f => UpdatedBy(f, "bob"), enumTaskFilter.WINLOGIN, "bob");
            // Options chosen by a radio alone send an empty value in the task dialog.
            Expect(f => Check(f, "rdoAllOpenTasks"), enumTaskFilter.ACTIVE, "");
            Expect(f => Check(f, "rdoOverDueTasks"), enumTaskFilter.INCOMPLETE, "");
            Expect(f => Check(f, "rdoEncrypted"), enumTaskFilter.ENCRYPTED, "");
            // Spaces around the typed ID must be trimmed before it is sent.
            Expect(f => Ctl<TextBox>(f, "txtTaskID").Text = " 1002 ", enumTaskFilter.BYTASKID, "1002");
        }

        [Fact]
        public void NotesFilterSendsOptionNumberAndValue()
        {
            string sDir = DataDirWithCategory("Notes");
            // This dialog sends plain option numbers: 1 on, 2 after, 3 between, 4 category, 5
            // encrypted, 6 updated by.
            void Expect(Action<Form> oSet, string sSent)
            {
                string sGot = null;
                frmFilterImages oForm = new frmFilterImages(sDir);
                oForm.FilterNotesItemCallback = (n, s) => sGot = n + "|" + s;
                Filter(oForm, oSet);
                Assert.Equal(sSent, sGot);
            }
            Expect(f => UpdatedDate(f, 0), "1|" + m_sFrom);
            Expect(f => UpdatedDate(f, 1), "2|" + m_sFrom);
            Expect(f => UpdatedDate(f, 2), "3|" + m_sRange);
            Expect(f => Ctl<ComboBox>(f, "cmbCategory").SelectedIndex = 0, "4|7");
            // Unlike the task dialog, the encrypted option here sends "1" rather than an empty
            // value.
            Expect(f => Check(f, "rdoEncrypted"), "5|1");
            Expect(f => UpdatedBy(f, "bob"), "6|bob");
        }

        [Fact]
        public void PicturesFilterSendsOptionNumberAndValue()
        {
            // The pictures dialog has no category option, so an empty data folder is enough.
            // Option 4 is bookmarks instead.
            string sDir = TestEnv.NewDataDir();
            void Expect(Action<Form> oSet, string sSent)
            {
                string sGot = null;
                frmFIlterImages2 oForm = new frmFIlterImages2(sDir);
                oForm.FilterImagesItemCallback = (n, s) => sGot = n + "|" + s;
                Filter(oForm, oSet);
                Assert.Equal(sSent, sGot);
            }
            Expect(f => UpdatedDate(f, 0), "1|" + m_sFrom);
            Expect(f => UpdatedDate(f, 1), "2|" + m_sFrom);
            Expect(f => UpdatedDate(f, 2), "3|" + m_sRange);
            Expect(f => Check(f, "rdoBookmarks"), "4|1");
            Expect(f => Check(f, "rdoEncrypted"), "5|1");
            Expect(f => UpdatedBy(f, "bob"), "6|bob");
        }
    }
}
