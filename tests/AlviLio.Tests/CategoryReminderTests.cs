/*
 * Drives frmCategories and frmReminder through their buttons, as a user would. The category test
 * checks each add, rename and delete against a second clsCategories reading the same data folder.
 * The reminder test checks that a reminder past the due date never reaches AddItemCallback, and
 * that an accepted one arrives as short date and time text. Message boxes raised on the way are
 * answered with TestEnv.Answer.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace AlviLio.Tests
{
    public class CategoryReminderTests
    {
        /// <summary>
        /// The button is looked up by name among the form's direct child controls only. A button
        /// placed inside a panel would give null here and fail the cast.
        /// </summary>
        private static void Click(Form oForm, string sButton)
        {
            ((Button)oForm.Controls[sButton]).PerformClick();
        }

        [Fact]
        public void CategoryIsAddedRenamedAndDeletedInTheDataFile()
        {
            string sDir = TestEnv.NewDataDir();
            int nRefreshed = 0;
            // Each test gets a fresh data folder, so category and task numbering starts from
            // empty.
            frmCategories oForm = new frmCategories(sDir, 1);
            // Counts every refresh the form asks for; the add, the rename and the delete should
            // give one each, hence 3 at the end.
            oForm.RefreshTasksCategoriesCallback = delegate { nRefreshed++; };
            oForm.Show();
            ListBox lstCategories = (ListBox)oForm.Controls["lstCategories"];
            TextBox txtName = (TextBox)oForm.Controls["txtCategoryName"];
            // A separate reader over the same folder, so the assertions see what the form saved
            // rather than what it shows.
            clsCategories oCategories = new clsCategories(sDir, 1);

            txtName.Text = "Work";
            Click(oForm, "btnAdd");
            string sID = oCategories.GetCategoryID("Work");
            Assert.NotEqual("", sID);
            // Adding a category must not use up a task number: an empty folder still gives 1001,
            // as in DataLayerTests.
            Assert.Equal("1001", new clsTask(sDir).GetNextTaskID());

            // The list holds just the one category, so index 0 picks it for the rename and later
            // for the delete.
            lstCategories.SelectedIndex = 0;
            txtName.Text = "Office";
            Click(oForm, "btnEdit");
            Assert.Equal("Office", oCategories.GetCategoryInfo(sID).m_sCategoryName);

            lstCategories.SelectedIndex = 0;
            using (TestEnv.Answer("Confirm", "Yes"))
                Click(oForm, "btnDelete");
            Assert.Empty(oCategories.GetCategoriesList());
            Assert.Equal(3, nRefreshed);
            oForm.Close();
        }

        [Fact]
        public void ReminderAfterTheDueDateIsRefusedAndAGoodOneIsSent()
        {
            // 10:00 lies on a 5-minute mark, so btnOK's rounding leaves it as is, with no interval
            // message. One day earlier is tomorrow at 10:00, which is still in the future.
            DateTime oDue = DateTime.Today.AddDays(2).AddHours(10);
            string sSent = null;
            // Both dates use "{0:g}", the current culture's short date and time, which is what
            // frmReminder parses. The reminder therefore starts equal to the due date.
            frmReminder oForm = new frmReminder(String.Format("{0:g}", oDue), String.Format("{0:g}", oDue), TestEnv.NewDataDir());
            oForm.AddItemCallback = delegate (string sDate) { sSent = sDate; };
            oForm.Show();
            DateTimePicker dtDate = (DateTimePicker)oForm.Controls["dtReminderDate"];

            // Only the date picker changes; the time picker keeps 10:00. btnOK joins this date
            // with that hour and minute: today+3 at 10:00 is after the due date, so it warns and
            // returns before the callback.
            dtDate.Value = oDue.AddDays(1);
            using (Timer oAnswer = TestEnv.Answer("AlviLio", "OK"))
            {
                Click(oForm, "btnOK");
                Assert.False(oAnswer.Enabled);
            }
            Assert.Null(sSent);

            // Today+1 at 10:00 is before the due date and after now, so it passes both checks and
            // is sent.
            dtDate.Value = oDue.AddDays(-1);
            Click(oForm, "btnOK");
            DateTime oSent = oDue.AddDays(-1);
            Assert.Equal(oSent.ToShortDateString() + " " + oSent.ToShortTimeString(), sSent);
            oForm.Close();
        }
    }
}
