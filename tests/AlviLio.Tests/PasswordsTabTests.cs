/*
 * Drives the Passwords tab of the main window through its real controls. Entries are added,
 * validated, rated, sorted, searched, filtered, categorised, printed and checked for expiry, and
 * results are checked in the list and, through clsPwd, in the stored file. Seed writes entries
 * straight to the data folder with a chosen update date, so date and expiry filters have older
 * entries to find. Said and Printed run an action while a 100 ms WinForms timer polls the open
 * forms. The timer reads the shown text through a non-public field and closes the window so the
 * blocking call returns. Raise calls the main form's private handlers by name.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace AlviLio.Tests
{
    public class PasswordsTabTests
    {
        // The main window on a new data folder with the master key "key", on the Passwords tab.
        private static string Start()
        {
            string sDir = TestEnv.NewDataDir();
            TestEnv.StartMainWindow(sDir, "key");
            // Index 2 of the main tab control is the Passwords tab.
            TestEnv.Find<TabControl>("tbDataManager").SelectedIndex = 2;
            return sDir;
        }

        private static void Click(string sButton)
        {
            TestEnv.Find<Button>(sButton).PerformClick();
        }

        private static void Type(string sBox, string sText)
        {
            // Looking the box up as a plain Control lets this set any control's text.
            TestEnv.Find<Control>(sBox).Text = sText;
        }

        // New, the details typed, Save.
        private static void Add(string sSite, string sUser, string sPwd, string sDescr = "", string sDays = "")
        {
            Click("btnNewPwd");
            Type("txtWebsite", sSite);
            Type("txtDomainDescr", sDescr);
            Type("txtUser", sUser);
            Type("txtPassword", sPwd);
            // The same text goes into both password boxes, so the confirmation check passes.
            Type("txtConfirmPassword", sPwd);
            Type("txtExpiresAfter", sDays);
            Click("btnSavePwd");
        }

        private static ListView List()
        {
            return TestEnv.Find<ListView>("lstVwPasswords");
        }

        // The websites listed, in list order.
        private static string Sites()
        {
            string s = "";
            foreach (ListViewItem oItem in List().Items)
                s += oItem.SubItems[1].Text + ";";
            return s;
        }

        // An entry stored as the program stores it, last updated nDaysAgo days ago.
        private static void Seed(string sDir, string sSite, int nDaysAgo, string sDays)
        {
            // The password is encrypted with the same passphrase the main window is started with,
            // so the window can decrypt it.
            clsCommonFunctions oCommFns = new clsCommonFunctions();
            oCommFns.m_sPassPhrase = "key";
            // A negative offset dates the entry in the past. For example, 40 days ago with 30
            // expiry days gives an expired entry, while 10 days ago with 30 does not.
            DateTime oWhen = DateTime.Now.AddDays(-nDaysAgo);
            stPwd oPwd = new stPwd();
            oPwd.ID = Guid.NewGuid().ToString();
            oPwd.Name = sSite;
            oPwd.User = "u";
            oPwd.Descr = oPwd.CategoryID = oPwd.WindowsUser = "";
            oPwd.Password = oCommFns.Encrypt("pw");
            oPwd.PasswordStrength = "20";
            oPwd.ExpiryDays = sDays;
            // Both dates are written as short date and short time in the current culture, which
            // the date filter test depends on.
            oPwd.CreatedOn = oPwd.UpdatedOn = oWhen.ToShortDateString() + " " + oWhen.ToShortTimeString();
            // SavePassword must report success, or the test stops before the window is started.
            Assert.True(new clsPwd(sDir).SavePassword(oPwd));
        }

        // Runs the action, answering with OK the "AlviLio" message it shows; returns the message
        // (kept by Mono's message box in msgbox_text), null when none came.
        private static string Said(Action oAction)
        {
            string sText = null;
            using (Timer oTimer = new Timer())
            {
                oTimer.Interval = 100;
                // The timer ticks on the UI thread while the modal message box pumps messages. It
                // stops before reading, so one message is captured and answered. If no matching
                // form is seen, the result stays null.
                oTimer.Tick += delegate
                {
                    foreach (Form oForm in Application.OpenForms)
                    {
                        if (oForm.Text == "AlviLio" && oForm.Visible)
                        {
                            oTimer.Stop();
                            sText = (string)oForm.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oForm);
                            ((Button)oForm.Controls[0]).PerformClick();
                            return;
                        }
                    }
                };
                oTimer.Start();
                oAction();
            }
            return sText;
        }

        // The text the print preview was given, the preview closed; null when none opened.
        private static string Printed(Action oAction)
        {
            string sText = null;
            using (Timer oTimer = new Timer())
            {
                oTimer.Interval = 100;
                oTimer.Tick += delegate
                {
                    foreach (Form oForm in Application.OpenForms)
                    {
                        PrintPreviewDialog oPreview = oForm as PrintPreviewDialog;
                        if (oPreview != null && oPreview.Visible)
                        {
                            oTimer.Stop();
                            // The preview's document is read as a CTextPrint, and its text field
                            // holds everything sent to print. Closing the preview lets the print
                            // click return.
                            sText = (string)typeof(CTextPrint).GetField("m_sText", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oPreview.Document);
                            oPreview.Close();
                            return;
                        }
                    }
                };
                oTimer.Start();
                oAction();
            }
            return sText;
        }

        private static void Raise(string sHandler, object oArgs)
        {
            frmCuteAssist oMain = (frmCuteAssist)List().FindForm();
            // Handlers take (sender, e), and the main form itself is passed as the sender.
            typeof(frmCuteAssist).GetMethod(sHandler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oMain, new object[] { oMain, oArgs });
        }

        [Fact]
        public void NewEntryIsSavedListedShownDecryptedAndUpdated()
        {
            try
            {
                string sDir = Start();
                Add("mail.example", "ann", "abc", "my mail", "30");
                Add("bank.example", "bob", "Abc1!");
                Assert.Equal("mail.example;bank.example;", Sites());
                // Sub-item 4 shows strength: "abc" is rated Weak and "Abc1!" Very Strong.
                Assert.Equal("Weak", List().Items[0].SubItems[4].Text);
                Assert.Equal("Very Strong", List().Items[1].SubItems[4].Text);
                // SearchByParameters takes an XPath. "//Data" returns every entry, and the stored
                // password must differ from the typed one.
                Assert.NotEqual("abc", ((stPwd)new clsPwd(sDir).SearchByParameters("//Data")[0]).Password);

                List().Items[0].Selected = true;
                Assert.Equal("mail.example", TestEnv.Find<TextBox>("txtWebsite").Text);
                // Selecting an entry shows its password decrypted in the edit box.
                Assert.Equal("abc", TestEnv.Find<TextBox>("txtPassword").Text);
                Assert.Equal("my mail", TestEnv.Find<TextBox>("txtDomainDescr").Text);
                Assert.Equal("30", TestEnv.Find<TextBox>("txtExpiresAfter").Text);

                Type("txtUser", "anna");
                // Saving the selected entry with a new user updates it in place in the list and
                // the file, and the count stays at two.
                Click("btnSavePwd");
                Assert.Equal("anna", List().Items[0].SubItems[2].Text);
                Assert.Equal("anna", ((stPwd)new clsPwd(sDir).SearchByParameters("//Data[@Domain='mail.example']")[0]).User);
                Assert.Equal(2, List().Items.Count);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void MissingWebsiteOrPasswordOrDifferentConfirmationIsRefused()
        {
            try
            {
                string sDir = Start();
                Click("btnNewPwd");
                Type("txtUser", "ann");
                // The checks run in order: website first, then the password, then its
                // confirmation. Each refusal names the problem, and nothing is listed or written
                // to the file.
                Assert.StartsWith("Website", Said(() => Click("btnSavePwd")));
                Type("txtWebsite", "mail.example");
                Assert.StartsWith("Password cannot", Said(() => Click("btnSavePwd")));
                Type("txtPassword", "abc");
                Type("txtConfirmPassword", "abd");
                Assert.StartsWith("Passwords do not", Said(() => Click("btnSavePwd")));
                Assert.Empty(List().Items);
                Assert.False(System.IO.File.Exists(sDir + "/pwds.xml"));
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void StrengthFollowsThePasswordAndShowHideUnmasksIt()
        {
            try
            {
                Start();
                Click("btnNewPwd");
                ExtendedDotNET.Controls.Progress.ProgressBar pgBar = TestEnv.Find<ExtendedDotNET.Controls.Progress.ProgressBar>("pgBarPwdStrength");
                TextBox txtPassword = TestEnv.Find<TextBox>("txtPassword");
                txtPassword.Text = "abc";
                // The strength caption follows the typed text: "abc" is Weak, and adding an
                // upper-case letter and a digit makes it Strong.
                Assert.Equal("Weak", pgBar.Caption);
                txtPassword.Text = "abcD1";
                Assert.Equal("Strong", pgBar.Caption);
                Click("btnGenerateNewPwd");
                // A generated password fills both boxes with the same text, at least nine
                // characters long.
                Assert.Equal(txtPassword.Text, TestEnv.Find<TextBox>("txtConfirmPassword").Text);
                Assert.True(txtPassword.Text.Length >= 9);

                Click("btnShowHidePwd");
                // Show sets PasswordChar to '\0', which unmasks the text, and a second click masks
                // it again with '*'.
                Assert.Equal('\0', txtPassword.PasswordChar);
                Click("btnShowHidePwd");
                Assert.Equal('*', txtPassword.PasswordChar);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void DeleteDeleteAllRefreshAndSort()
        {
            try
            {
                Start();
                Add("b.example", "u", "pw");
                Add("a.example", "u", "pw");
                Add("c.example", "u", "pw");
                // A click on column 1 sorts by website ascending; a second click reverses it.
                Raise("lstVwPasswords_ColumnClick", new ColumnClickEventArgs(1));
                Assert.Equal("a.example;b.example;c.example;", Sites());
                Raise("lstVwPasswords_ColumnClick", new ColumnClickEventArgs(1));
                Assert.Equal("c.example;b.example;a.example;", Sites());
                // The editor still holds c.example, the last entry added, so this save renames it
                // without changing the sorted order.
                Type("txtWebsite", "c2.example");
                Click("btnSavePwd");
                Assert.Equal("c2.example;b.example;a.example;", Sites());
                // A new entry goes to the top of the list and is left shown in the editor.
                Add("d.example", "u", "pw");
                Assert.Equal("d.example;c2.example;b.example;a.example;", Sites());
                Assert.Equal("d.example", TestEnv.Find<TextBox>("txtWebsite").Text);

                List().Items[1].Selected = true;
                using (TestEnv.Answer("Confirm", "Yes"))
                    Click("btnDeletePwd");
                Assert.Equal("d.example;b.example;a.example;", Sites());
                // The list is emptied by hand, so the three entries that come back can only have
                // been reloaded from the file.
                List().Items.Clear();
                Click("btnRefreshPwdList");
                Assert.Equal(3, List().Items.Count);

                using (TestEnv.Answer("Confirm", "Yes"))
                    Click("btnDeleteAllPwds");
                Assert.Empty(List().Items);
                Click("btnRefreshPwdList");
                // After Delete All, a refresh finds nothing and the count label says so.
                Assert.Equal("No records found", TestEnv.Find<Label>("lblPasswordListCount").Text);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void FindByWebsiteUserOrDescriptionWithButtonAndEnter()
        {
            try
            {
                Start();
                Add("Mail.example", "ann", "pw", "letters");
                Add("bank.example", "bob", "pw", "money");
                // The website search ignores case, so "MAIL" finds Mail.example.
                Type("txtFindByText", "MAIL");
                Click("btnFindPwd");
                Assert.Equal("Mail.example;", Sites());
                TestEnv.Find<RadioButton>("rdoFindByUser").Checked = true;
                Type("txtFindByText", "bob");
                Raise("txtFindByText_KeyDown", new KeyEventArgs(Keys.Enter));
                Assert.Equal("bank.example;", Sites());
                TestEnv.Find<RadioButton>("rdoFindByPwdDescr").Checked = true;
                // Description search matches part of a word, so "lett" finds "letters".
                Type("txtFindByText", "lett");
                Raise("txtFindByText_KeyDown", new KeyEventArgs(Keys.Enter));
                Assert.Equal("Mail.example;", Sites());
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void FilterByDateStrengthExpiryAndCategory()
        {
            try
            {
                string sDir = TestEnv.NewDataDir();
                // Both entries are seeded before the window starts so they are loaded with it.
                // Both have the strength Seed stores, and only the first has an expiry period.
                Seed(sDir, "old.example", 40, "30");
                Seed(sDir, "noexpiry.example", 40, "");
                TestEnv.StartMainWindow(sDir, "key");
                TestEnv.Find<TabControl>("tbDataManager").SelectedIndex = 2;
                Add("new.example", "u", "Abc1!");

                // With the filter's initial settings, only the entry added in this run is listed;
                // the two seeded 40 days back are not.
                Click("btnFilterPwd");
                Assert.Equal("new.example;", Sites());
                // Index 0 of the strength combo matches the strength Seed stores, and index 3
                // matches the "Abc1!" entry.
                TestEnv.Find<ComboBox>("cmbPwdStrengths").SelectedIndex = 0;
                Click("btnFilterPwd");
                Assert.Equal("old.example;noexpiry.example;", Sites());
                TestEnv.Find<ComboBox>("cmbPwdStrengths").SelectedIndex = 3;
                Click("btnFilterPwd");
                Assert.Equal("new.example;", Sites());
                TestEnv.Find<DateTimePicker>("dtFilterPwdFrom").Value = DateTime.Now.AddDays(-40);
                Click("btnFilterPwd");
                Assert.Equal("old.example;noexpiry.example;", Sites());
                // Of the two entries from 40 days back, only the one with 30 expiry days is
                // expired.
                TestEnv.Find<RadioButton>("rdoShowExpiredPwds").Checked = true;
                Click("btnFilterPwd");
                Assert.Equal("old.example;", Sites());

                frmCategories oCategories = OpenCategories();
                Type("txtCategoryName", "Bank");
                Click("btnAdd");
                oCategories.Close();
                // Save assigns the new category to the entry still shown in the editor, which the
                // category filter then shows to be old.example.
                TestEnv.Find<ComboBox>("cmbPwdCategories").SelectedIndex = 0;
                Click("btnSavePwd");
                Click("btnRefreshPwdList");
                TestEnv.Find<ComboBox>("cmbFilterPwdCategories").SelectedIndex = 0;
                Click("btnFilterPwd");
                Assert.Equal("old.example;", Sites());
                Assert.Equal("Bank", List().Items[0].SubItems[3].Text);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void DateFilterListsThatDayAloneWhereDatesHaveNoLeadingZeros()
        {
            CultureInfo oCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // en-US short dates have no leading zeros, so the month-2 date's text is contained in
            // the text of the month-12 date with the same day and year. The filter must match the
            // whole date and list only the month-2 entry. The caller's culture is restored in
            // finally.
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                string sDir = TestEnv.NewDataDir();
                // The day count is taken from now, so each seeded update lands on its chosen day.
                Seed(sDir, "feb.example", (DateTime.Now - new DateTime(2025, 2, 1)).Days, "");
                Seed(sDir, "dec.example", (DateTime.Now - new DateTime(2025, 12, 1)).Days, "");
                TestEnv.StartMainWindow(sDir, "key");
                TestEnv.Find<TabControl>("tbDataManager").SelectedIndex = 2;
                TestEnv.Find<DateTimePicker>("dtFilterPwdFrom").Value = new DateTime(2025, 2, 1);
                Click("btnFilterPwd");
                Assert.Equal("feb.example;", Sites());
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = oCulture;
                TestEnv.CloseAll();
            }
        }

        private static frmCategories OpenCategories()
        {
            Click("btnPwdCategories");
            return (frmCategories)TestEnv.Find<ListBox>("lstCategories").FindForm();
        }

        [Fact]
        public void CategoriesAreAddedRenamedAndDeletedAndBothListsFollow()
        {
            try
            {
                Start();
                Click("btnNewPwd");
                frmCategories oCategories = OpenCategories();
                ComboBox cmbPwd = TestEnv.Find<ComboBox>("cmbPwdCategories");
                ComboBox cmbFilter = TestEnv.Find<ComboBox>("cmbFilterPwdCategories");
                Type("txtCategoryName", "Bank");
                Click("btnAdd");
                // An added category appears in both the entry's combo and the filter combo.
                // Renaming and deleting update both lists as well.
                Assert.Equal("Bank", cmbPwd.Items[0]);
                Assert.Equal("Bank", cmbFilter.Items[0]);
                // Edit works on the selected list item, so item 0 is selected before the new name
                // is typed.
                TestEnv.Find<ListBox>("lstCategories").SelectedIndex = 0;
                Type("txtCategoryName", "Banks");
                Click("btnEdit");
                Assert.Equal("Banks", cmbPwd.Items[0]);
                Assert.Equal("Banks", cmbFilter.Items[0]);
                TestEnv.Find<ListBox>("lstCategories").SelectedIndex = 0;
                using (TestEnv.Answer("Confirm", "Yes"))
                    Click("btnDelete");
                Assert.Empty(cmbPwd.Items);
                Assert.Empty(cmbFilter.Items);
                oCategories.Close();
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void PrintAsksTheMasterKeyAndRefusesAWrongOne()
        {
            try
            {
                Start();
                Add("mail.example", "ann", "abc");
                Add("bank.example", "bob", "xyz");
                string sText;
                // Printing first asks for the master key in a Confirm dialog, answered here with
                // typed text. A wrong key brings an invalid key message and another message, and
                // no preview opens, so Printed returns null.
                using (TestEnv.Answer("Invalid Master Key", "OK"))
                using (TestEnv.Answer("AlviLio", "OK"))
                using (TestEnv.Answer("Confirm", "OK", "wrong"))
                    sText = Printed(() => Click("btnPrintPwd"));
                Assert.Null(sText);

                // With the right key, Print prints only the shown entry, the last added, with user
                // and password separated by one backslash.
                using (TestEnv.Answer("Confirm", "OK", "key"))
                    sText = Printed(() => Click("btnPrintPwd"));
                Assert.Contains("bank.example", sText);
                Assert.Contains("bob\\xyz", sText);
                Assert.DoesNotContain("mail.example", sText);

                // Print List prints every entry.
                using (TestEnv.Answer("Confirm", "OK", "key"))
                    sText = Printed(() => Click("btnPrintPwdList"));
                Assert.Contains("ann\\abc", sText);
                Assert.Contains("bob\\xyz", sText);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void ExpiredPasswordsAreAnnouncedOncePerDay()
        {
            try
            {
                string sDir = TestEnv.NewDataDir();
                Seed(sDir, "old.example", 40, "30");
                Seed(sDir, "fresh.example", 10, "30");
                TestEnv.StartMainWindow(sDir, "key");
                // The first check lists the entry updated 40 days ago with 30 expiry days, not the
                // one updated 10 days ago.
                string sSaid = Said(() => Raise("tmrPwdExpiryChecker_Tick", EventArgs.Empty));
                Assert.Contains("old.example", sSaid);
                Assert.DoesNotContain("fresh.example", sSaid);
                // A second check on the same day must show no message at all.
                Assert.Null(Said(() => Raise("tmrPwdExpiryChecker_Tick", EventArgs.Empty)));
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void HintsShowThePasswordHints()
        {
            try
            {
                Start();
                Click("btnPasswordHints");
                Assert.Contains(Properties.Resources.strPwdHint1, TestEnv.Find<Label>("lblHints").Text);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void TheTrialHoldsTenEntriesEvenWhenFewerAreListed()
        {
            try
            {
                Start();
                for (int i = 0; i < 10; i++)
                    Add("site" + i, "u", "pw");
                // Ten stored entries fill the trial, so New is refused with the trial message.
                Assert.Equal(Properties.Resources.strTrialAccessRestricted, Said(() => Click("btnNewPwd")));
                Type("txtFindByText", "site1");
                Click("btnFindPwd");
                Assert.Single(List().Items);
                // New is still refused while a search lists only one entry, so the limit counts
                // stored entries, not listed ones.
                Assert.Equal(Properties.Resources.strTrialAccessRestricted, Said(() => Click("btnNewPwd")));
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }
    }
}
