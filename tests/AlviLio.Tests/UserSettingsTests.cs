/*
 * Drives the program's windows in-process through xUnit: the licence window, the login window, the
 * user and settings controls on the advanced options tab, the master key, the File and Help menus,
 * the tray menu and the editors' context menu. Each test starts a window through TestEnv, presses
 * buttons in code, and ends with TestEnv.CloseAll in a finally block. Modal dialogs are answered
 * by Reply timers that record each dialog's text in m_lstShown, which the asserts then read by
 * position. Calls to Application.Exit are caught by an OpenExitGuard form that cancels the close
 * and stores the reason in m_eExit. SetMinimized sets the minimized state through libX11 because
 * the X server used has no window manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace AlviLio.Tests
{
    /// <summary>The licence and login windows, the user and settings on the advanced options tab, the main window's menus and tray.</summary>
    public class UserSettingsTests
    {
        /// <summary>
        /// Text of every dialog that any Reply timer answered during the test, in the order the
        /// answers happened, so asserts that index into it depend on the order in which dialogs
        /// appear.
        /// </summary>
        private readonly List<string> m_lstShown = new List<string>();
        /// <summary>
        /// Close reason the exit guard received; it keeps the enum's default of CloseReason.None
        /// until the guard sees a closing event.
        /// </summary>
        private CloseReason m_eExit;
        /// <summary>
        /// Order in which FillUser fills these boxes, so the entries split from a test string must
        /// follow the same order: name, password, retyped password, hint question, hint answer.
        /// </summary>
        private static readonly string[] m_arrUserFields = { "txtLoginUserName", "txtLoginPwd", "txtRetypedPwd", "txtHintQ", "txtHintA" };

        /// <summary>
        /// Xlib entry points that only SetMinimized uses.
        /// </summary>
        [DllImport("libX11")] private static extern IntPtr XOpenDisplay(IntPtr pName);
        [DllImport("libX11")] private static extern IntPtr XInternAtom(IntPtr pDisplay, string sName, bool bOnlyIfExists);
        [DllImport("libX11")] private static extern int XQueryTree(IntPtr pDisplay, IntPtr hWnd, out IntPtr hRoot, out IntPtr hParent, out IntPtr pChildren, out int nChildren);
        [DllImport("libX11")] private static extern int XChangeProperty(IntPtr pDisplay, IntPtr hWnd, IntPtr nProperty, IntPtr nType, int nFormat, int nMode, IntPtr[] arrData, int nElements);
        [DllImport("libX11")] private static extern int XDeleteProperty(IntPtr pDisplay, IntPtr hWnd, IntPtr nProperty);
        [DllImport("libX11")] private static extern int XCloseDisplay(IntPtr pDisplay);

        /// <summary>
        /// Answers the next dialogs captioned sCaption like TestEnv.Answer (with sText, only input
        /// boxes), pressing the buttons of sButtons ("No|Yes") in turn; keeps what each showed.
        /// </summary>
        private Timer Reply(string sCaption, string sButtons, string sText = null)
        {
            // "No|Yes" becomes the queue No, Yes; each click takes the front item, so the buttons
            // are pressed strictly in the order given.
            Queue<string> queButtons = new Queue<string>(sButtons.Split('|'));
            Timer oTimer = new Timer();
            // A WinForms timer ticks on the UI thread, so it also fires inside the message loop of
            // a modal dialog while PerformClick is still blocked in the caller; the 100 ms
            // interval is the polling rate.
            oTimer.Interval = 100;
            oTimer.Tick += delegate
            {
                // Scans every open form for one that matches this timer's caption.
                foreach (Form oForm in Application.OpenForms)
                {
                    Control[] arrInput = oForm.Controls.Find("txtInput", true);
                    // Without sText any visible form with the caption qualifies, and only the
                    // button text then tells dialogs apart; with sText only forms that contain a
                    // txtInput box qualify.
                    if (oForm.Text != sCaption || !oForm.Visible || (sText != null && arrInput.Length == 0))
                        continue;
                    // Only controls placed directly on the form are checked here, not controls
                    // inside containers.
                    foreach (Control oCtrl in oForm.Controls)
                    {
                        // Mnemonic ampersands are removed, so a button labelled "&Yes" matches
                        // "Yes".
                        if (oCtrl is Button && oCtrl.Text.Replace("&", "") == queButtons.Peek())
                        {
                            queButtons.Dequeue();
                            // Stopping after the last answer means Peek is never called on an
                            // empty queue.
                            if (queButtons.Count == 0)
                                oTimer.Stop();
                            // Uses the private msgbox_text field when the form type has one;
                            // otherwise it takes the text of the first lblPrompt control, which
                            // input boxes provide. For the hint input box this records the hint
                            // question "Pet?".
                            FieldInfo oText = oForm.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                            m_lstShown.Add(oText != null ? (string)oText.GetValue(oForm) : oForm.Controls.Find("lblPrompt", true)[0].Text);
                            // The input is filled before the click so that the dialog returns this
                            // text.
                            if (sText != null)
                                arrInput[0].Text = sText;
                            ((Button)oCtrl).PerformClick();
                            // Only one click is made per tick: the click can close the form and
                            // change OpenForms while it is being enumerated, and any later answer
                            // waits for the next tick.
                            return;
                        }
                    }
                }
            };
            oTimer.Start();
            // Callers dispose the timer in a using block, which stops it when the action returns,
            // so answers left unused cannot press buttons in a later step.
            return oTimer;
        }

        /// <summary>A form that refuses to close, so Application.Exit stops at it and the test host lives on.</summary>
        private void OpenExitGuard()
        {
            Form oGuard = new Form();
            // Application.Exit raises FormClosing on each open form with
            // CloseReason.ApplicationExitCall. Recording that reason lets a test check that the
            // program asked to end even though the exit was cancelled.
            oGuard.FormClosing += delegate (object sender, FormClosingEventArgs e)
            {
                m_eExit = e.CloseReason;
                e.Cancel = true;
            };
            oGuard.Show();
        }

        /// <summary>
        /// Looks up the method on oType, not on the target's runtime type, so protected members
        /// such as Control.OnKeyDown and WndProc, and private handlers on frmCuteAssist, can be
        /// found. A name that is not found gives null, and the Invoke call then throws.
        /// </summary>
        private static void Raise(object oTarget, Type oType, string sMethod, params object[] arrArgs)
        {
            oType.GetMethod(sMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oTarget, arrArgs);
        }

        private static T Get<T>(Form oForm, string sName) where T : Control
        {
            // Searches child controls recursively by Name and returns the first match; if there is
            // no match, indexing [0] throws.
            return (T)oForm.Controls.Find(sName, true)[0];
        }

        /// <summary>Opens the tab, so that its buttons can be pressed.</summary>
        private static void ShowTab(enTabIndex eTab)
        {
            // The enum's integer value is used directly as the tab position.
            TestEnv.Find<TabControl>("tbDataManager").SelectedIndex = (int)eTab;
        }

        private static ToolStripItem LoginStatus()
        {
            // Tests read this item's Text as the logged-in user's name; it is empty after a log
            // off or a delete.
            return TestEnv.Find<ToolStrip>("stStpApp").Items["tsLoginStatus"];
        }

        private static void FillUser(Form oMain, params string[] arrEntry)
        {
            // arrEntry needs at least five entries, and any extra entries are ignored.
            for (int nI = 0; nI < m_arrUserFields.Length; nI++)
                Get<TextBox>(oMain, m_arrUserFields[nI]).Text = arrEntry[nI];
        }

        /// <summary>Minimizes or restores the window as a window manager does (Xvfb has none), and lets the form take it in.</summary>
        private static void SetMinimized(Form oForm, bool bMinimized)
        {
            // XOpenDisplay with a null name uses the DISPLAY environment variable. XQueryTree
            // returns the parent of the form's window, and the state property is changed on that
            // parent rather than on the form's own handle.
            IntPtr pDisplay = XOpenDisplay(IntPtr.Zero), hRoot, hFrame, pChildren;
            int nChildren;
            XQueryTree(pDisplay, oForm.Handle, out hRoot, out hFrame, out pChildren, out nChildren);
            IntPtr nState = XInternAtom(pDisplay, "_NET_WM_STATE", false);
            // Minimizing replaces _NET_WM_STATE with a single 32-bit atom, _NET_WM_STATE_HIDDEN.
            // Restoring deletes the property entirely.
            if (bMinimized)
                XChangeProperty(pDisplay, hFrame, nState, (IntPtr)4, 32, 0, new IntPtr[] { XInternAtom(pDisplay, "_NET_WM_STATE_HIDDEN", false) }, 1);
            else
                XDeleteProperty(pDisplay, hFrame, nState);
            XCloseDisplay(pDisplay);
            // Pumps messages 25 times with a 20 ms pause each, about half a second, so that the
            // form's reaction (hiding, logging off) has happened before the asserts run.
            for (int nI = 0; nI < 25; nI++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>A data folder with the user ann (password sPwd, hint Pet? / Rex).</summary>
        private static string NewUserDir(string sPwd = "Secret1!")
        {
            // The fields are encrypted with clsCommonFunctions.Encrypt and saved through clsUsers
            // into the new folder. The default password matches the one LogIn types.
            string sDir = TestEnv.NewDataDir();
            clsCommonFunctions oCommFns = new clsCommonFunctions();
            stUser oUser = new stUser();
            oUser.User = "ann";
            oUser.Password = oCommFns.Encrypt(sPwd);
            oUser.HintQuestion = oCommFns.Encrypt("Pet?");
            oUser.HintAnswer = oCommFns.Encrypt("Rex");
            new clsUsers(sDir).SaveUser(oUser);
            return sDir;
        }

        /// <summary>Starts on sDir as on a new machine and presses Evaluate: the login window opens.</summary>
        private static void StartToLogin(string sDir)
        {
            TestEnv.NewStart(sDir);
            // Answers the AlviLio message that Evaluate shows; the first test below records this
            // message as the trial notice.
            using (TestEnv.Answer("AlviLio", "OK"))
                TestEnv.Find<Button>("btnEvaluate").PerformClick();
        }

        private static frmCuteAssist LogIn(string sDir)
        {
            StartToLogin(sDir);
            TestEnv.Find<TextBox>("txtLoginPwd").Text = "Secret1!";
            // Logging in is followed by a master key prompt, which is answered with "key".
            using (TestEnv.Answer("Input Master Key", "OK", "key"))
                TestEnv.Find<Button>("btnLogin").PerformClick();
            // Returns the main window as the form that holds the tab control.
            return (frmCuteAssist)TestEnv.Find<TabControl>("tbDataManager").FindForm();
        }

        [Fact]
        public void LicenceWindowChecksOnlyAGivenKeyRefusesAMadeUpOneAndEndsOnEscape()
        {
            try
            {
                frmLicenseChecker oLicence = TestEnv.NewStart(TestEnv.NewDataDir());
                // With the key box left empty, validating raises no AlviLio message, so nothing is
                // recorded.
                using (Reply("AlviLio", "OK"))
                    TestEnv.Find<Button>("btnValidate").PerformClick();
                Assert.Empty(m_lstShown);

                TextBox txtKey = TestEnv.Find<TextBox>("txtLicenseSerial");
                txtKey.Text = "QWERTY-12345-MADEUP";
                // Two OK answers are queued; the last recorded text must be the invalid-key
                // message. The LIC/KEY entry in the INI file next to the program must stay empty,
                // and the licence window must stay open.
                using (Reply("AlviLio", "OK|OK"))
                    TestEnv.Find<Button>("btnValidate").PerformClick();
                Assert.Equal("Invalid license key.", m_lstShown.Last());
                Assert.Equal("", new clsINI(Application.StartupPath).ReadValue("LIC", "KEY"));
                Assert.True(oLicence.Visible);

                OpenExitGuard();
                // Escape is sent through the text box's protected OnKeyDown. It must end the
                // program and dispose the licence window.
                Raise(txtKey, typeof(Control), "OnKeyDown", new KeyEventArgs(Keys.Escape));
                Assert.Equal(CloseReason.ApplicationExitCall, m_eExit);
                Assert.True(oLicence.IsDisposed);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void EvaluateStartsTheTrialAndALaterStartTellsTheDaysLeft()
        {
            try
            {
                // The expected end date is 7 days from now, formatted as a short date the way the
                // message shows it.
                string sEnds = DateTime.Now.AddDays(7).ToShortDateString();
                TestEnv.NewStart(TestEnv.NewDataDir());
                // The first round starts the trial on a fresh folder. The second round reopens the
                // licence window without a new start, so the same state is kept and the message
                // reports the days left. m_lstShown[0] and [1] hold the two notices.
                for (int nStart = 0; nStart < 2; nStart++)
                {
                    if (nStart > 0)
                        new frmLicenseChecker().Show();
                    using (Reply("AlviLio", "OK"))
                    using (TestEnv.Answer("Input Master Key", "OK", "key"))
                        TestEnv.Find<Button>("btnEvaluate").PerformClick();
                    Assert.NotNull(TestEnv.Find<TabControl>("tbDataManager"));
                    TestEnv.CloseAll();
                }
                Assert.StartsWith("Your trial starts today and ends on " + sEnds + ".", m_lstShown[0]);
                Assert.StartsWith("You have 7 day(s) left", m_lstShown[1]);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void APasswordSavedWithSpacesAtItsEndsLogsIn()
        {
            try
            {
                // The stored password and the typed one have the same leading and trailing spaces.
                // No AlviLio message and "ann" in the status show that the login succeeded.
                StartToLogin(NewUserDir(" Secret1! "));
                TestEnv.Find<TextBox>("txtLoginPwd").Text = " Secret1! ";
                using (Reply("AlviLio", "OK"))
                using (TestEnv.Answer("Input Master Key", "OK", "key"))
                    TestEnv.Find<Button>("btnLogin").PerformClick();
                Assert.Empty(m_lstShown);
                Assert.Equal("ann", LoginStatus().Text);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void ClosingTheLoginWindowEndsTheProgram()
        {
            try
            {
                StartToLogin(NewUserDir());
                OpenExitGuard();
                // Closing the login window with Close, not through a button, must still lead to an
                // exit call.
                TestEnv.Find<Button>("btnLogin").FindForm().Close();
                Assert.Equal(CloseReason.ApplicationExitCall, m_eExit);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void LoginRefusesAWrongNameOrPasswordAndRemembersTheRightOnes()
        {
            try
            {
                StartToLogin(NewUserDir());
                // "bob" is an unknown user. "secret1!" differs from the stored password only in
                // case, and it must be refused with code 1063, so the comparison is
                // case-sensitive.
                foreach (string sLogin in new string[] { "bob Secret1!", "ann secret1!" })
                {
                    TestEnv.Find<TextBox>("txtLoginUser").Text = sLogin.Split(' ')[0];
                    TestEnv.Find<TextBox>("txtLoginPwd").Text = sLogin.Split(' ')[1];
                    using (Reply("AlviLio", "OK"))
                        TestEnv.Find<Button>("btnLogin").PerformClick();
                }
                Assert.Equal(new string[] { "User does not exist!", "1063: Wrong password." }, m_lstShown);

                TestEnv.Find<TextBox>("txtLoginPwd").Text = "Secret1!";
                // Remember me is ticked on the successful login. After CloseAll, the licence
                // window is shown again without a new start, and the login window must come back
                // with the password filled in and the box still ticked.
                TestEnv.Find<CheckBox>("chkRememberMe").Checked = true;
                using (TestEnv.Answer("Input Master Key", "OK", "key"))
                    TestEnv.Find<Button>("btnLogin").PerformClick();
                Assert.True(TestEnv.Find<TabControl>("tbDataManager").FindForm().Visible);
                Assert.Equal("ann", LoginStatus().Text);
                TestEnv.CloseAll();

                new frmLicenseChecker().Show();
                using (TestEnv.Answer("AlviLio", "OK"))
                    TestEnv.Find<Button>("btnEvaluate").PerformClick();
                Assert.Equal("Secret1!", TestEnv.Find<TextBox>("txtLoginPwd").Text);
                Assert.True(TestEnv.Find<CheckBox>("chkRememberMe").Checked);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void ForgotPasswordTellsThePasswordOnlyForTheRightAnswerAndExitEnds()
        {
            try
            {
                StartToLogin(NewUserDir());
                LinkLabel lnkForgot = TestEnv.Find<LinkLabel>("lnkForgotPwd");
                // Each link click shows the hint input box, recorded as its prompt "Pet?", and
                // then a result box. That box is captioned "Application Error" for the wrong
                // answer "Fido" and "Help" for "Rex", so the recorded list alternates between
                // prompt and result.
                foreach (string sAnswer in new string[] { "Fido", "Rex" })
                {
                    using (Reply("Enter the answer for your hint question below:", "OK", sAnswer))
                    using (Reply(sAnswer == "Rex" ? "Help" : "Application Error", "OK"))
                        Raise(lnkForgot, typeof(LinkLabel), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(lnkForgot.Links[0]));
                }
                Assert.Equal(new string[] { "Pet?", "1065: Incorrect answer.", "Pet?", "Your password is: Secret1!" }, m_lstShown);

                OpenExitGuard();
                // The login window's close button must end the program.
                TestEnv.Find<Button>("btnClose").PerformClick();
                Assert.Equal(CloseReason.ApplicationExitCall, m_eExit);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void NewUserIsSavedAfterItsChecksAndShownLoggedIn()
        {
            string sDir = TestEnv.NewDataDir();
            try
            {
                frmCuteAssist oMain = TestEnv.StartMainWindow(sDir, "key");
                ShowTab(enTabIndex.ADVOPTIONS);
                Get<Button>(oMain, "btnNewUser").PerformClick();
                ExtendedDotNET.Controls.Progress.ProgressBar pgStrength = Get<ExtendedDotNET.Controls.Progress.ProgressBar>(oMain, "pgBarLoginPwdStrength");
                List<int> lstStrength = new List<int>();
                // Each entry is split on single spaces, so a double space or a trailing space
                // yields an empty field. For example, "ann Secret1! Secret1!  Rex" gives an empty
                // hint question, and " Secret1! ..." gives an empty name. The first five entries
                // each break one rule, in order: no name, the 5-character "Sec1!", mismatched
                // passwords, no hint question, no hint answer. The sixth entry uses the lowercase
                // "secret".
                foreach (string sEntry in new string[] { " Secret1! Secret1! Pet? Rex", "ann Sec1! Sec1! Pet? Rex", "ann Secret1! Secret2! Pet? Rex",
                    "ann Secret1! Secret1!  Rex", "ann Secret1! Secret1! Pet? ", "ann secret secret Pet? Rex", "ann Secret1! Secret1! Pet? Rex" })
                {
                    FillUser(oMain, sEntry.Split(' '));
                    // The strength bar is read after the boxes are filled and before saving. It
                    // shows 100 for every entry except "secret", which shows 20.
                    lstStrength.Add(pgStrength.Value);
                    // Three timers run together: an AlviLio OK, a Confirm Yes, and a Confirm input
                    // answered with "Secret1!". Each one acts only on a dialog that has its
                    // caption and button.
                    using (Reply("AlviLio", "OK"))
                    using (Reply("Confirm", "Yes"))
                    using (Reply("Confirm", "OK", "Secret1!"))
                        Get<Button>(oMain, "btnSaveUser").PerformClick();
                }
                Assert.Equal(new string[] { "User name is a required field.", "Password must be atleast 6 characters.", "Passwords entered do not match.",
                    "Hint question is a required field.", "Hint is a required field." }, m_lstShown.Take(5));
                Assert.StartsWith("Password strength is weak.", m_lstShown[5]);
                // Five rule messages, the weak-strength message and one more dialog make seven
                // recorded texts.
                Assert.Equal(7, m_lstShown.Count);
                Assert.Equal(new int[] { 100, 100, 100, 100, 100, 20, 100 }, lstStrength);

                Assert.Equal("ann", LoginStatus().Text);
                // After the save, the password box is read-only, the ID box shows the stored ID,
                // and the stored password decrypts to "Secret1!".
                Assert.True(Get<TextBox>(oMain, "txtLoginPwd").ReadOnly);
                stUser oSaved = new clsUsers(sDir).GetUserInfo();
                Assert.Equal(oSaved.ID, Get<TextBox>(oMain, "txtLoginID").Text);
                Assert.Equal("Secret1!", new clsCommonFunctions().Decrypt(oSaved.Password));
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void ChoosingToQuitAfterARefusedPasswordDoesNotLogIn()
        {
            try
            {
                frmCuteAssist oMain = TestEnv.StartMainWindow(TestEnv.NewDataDir(), "key");
                clsINI oINI = new clsINI(Application.StartupPath);
                // LOGINTIME is cleared first so that the final assert can show it was never
                // written.
                oINI.WriteValue("SESSIONID", "LOGINTIME", "");
                ShowTab(enTabIndex.ADVOPTIONS);
                Get<Button>(oMain, "btnNewUser").PerformClick();
                FillUser(oMain, "ann", "Secret1!", "Secret1!", "Pet?", "Rex");
                ToolStripItem tsStatus = LoginStatus();

                OpenExitGuard();
                // The Confirm input is answered with "wrong" up to twice, AlviLio messages with OK
                // up to three times, and Confirm questions with No and then Yes. The outcome must
                // be an exit call, an empty status and an empty LOGINTIME, meaning that no login
                // took place.
                using (Reply("Confirm", "OK|OK", "wrong"))
                using (Reply("AlviLio", "OK|OK|OK"))
                using (Reply("Confirm", "No|Yes"))
                    Get<Button>(oMain, "btnSaveUser").PerformClick();
                Assert.Equal(CloseReason.ApplicationExitCall, m_eExit);
                Assert.Equal("", tsStatus.Text);
                Assert.Equal("", oINI.ReadValue("SESSIONID", "LOGINTIME"));
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void EditAndCancelThenDeleteOnlyWithThePassword()
        {
            string sDir = NewUserDir();
            try
            {
                frmCuteAssist oMain = LogIn(sDir);
                ShowTab(enTabIndex.ADVOPTIONS);
                TextBox txtHintQ = Get<TextBox>(oMain, "txtHintQ");
                // Editing asks for the password in a Confirm input box before the fields become
                // editable.
                using (Reply("Confirm", "OK", "Secret1!"))
                    Get<Button>(oMain, "btnEditUser").PerformClick();
                Assert.Equal("Pet?", txtHintQ.Text);
                Assert.False(txtHintQ.ReadOnly);
                txtHintQ.Text = "Car?";
                // Cancelling is confirmed with Yes. After that the fields are read-only again, and
                // the next edit shows "Pet?" again, so the typed "Car?" was not kept.
                using (Reply("Confirm", "Yes"))
                    Get<Button>(oMain, "btnCancelEdit").PerformClick();
                Assert.True(txtHintQ.ReadOnly);
                Assert.False(Get<Button>(oMain, "btnCancelEdit").Visible);

                using (Reply("Confirm", "OK", "Secret1!"))
                    Get<Button>(oMain, "btnEditUser").PerformClick();
                Assert.Equal("Pet?", txtHintQ.Text);
                // The lowercase password must leave the user in place with a non-null ID. The
                // correct password must delete the user, which leaves the ID null. Only the
                // messages with codes starting "12" are compared, and they come from these two
                // attempts.
                foreach (string sPassword in new string[] { "secret1!", "Secret1!" })
                {
                    using (Reply("Confirm", "Yes"))
                    using (Reply("Confirm", "OK", sPassword))
                    using (Reply("AlviLio", "OK"))
                        Get<Button>(oMain, "btnDeleteUser").PerformClick();
                    Assert.Equal(sPassword == "Secret1!", new clsUsers(sDir).GetUserInfo().ID == null);
                }
                Assert.Equal(new string[] { "1200: Incorrect password!", "1203: User deleted sucessfully." }, m_lstShown.Where(s => s.StartsWith("12")));
                Assert.Equal("", LoginStatus().Text);
                Assert.True(Get<Button>(oMain, "btnNewUser").Enabled);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void SettingsAreAppliedRefreshedAndUsedOnTheNextStart()
        {
            try
            {
                frmCuteAssist oMain = TestEnv.StartMainWindow(TestEnv.NewDataDir(), "key");
                ShowTab(enTabIndex.ADVOPTIONS);
                ComboBox cmbStartup = Get<ComboBox>(oMain, "cmbStartupView");
                CheckBox chkLogOff = Get<CheckBox>(oMain, "chkLogOutOnMinimize");
                // Applied values are ADVOPTIONS and log off on minimize. The controls are then
                // changed without applying, and Refresh must bring back the applied values.
                cmbStartup.SelectedIndex = (int)enTabIndex.ADVOPTIONS;
                chkLogOff.Checked = true;
                Get<Button>(oMain, "btnApplySettings").PerformClick();
                cmbStartup.SelectedIndex = (int)enTabIndex.NOTES;
                chkLogOff.Checked = false;
                Get<Button>(oMain, "btnRefreshSettings").PerformClick();
                Assert.Equal((int)enTabIndex.ADVOPTIONS, cmbStartup.SelectedIndex);
                Assert.True(chkLogOff.Checked);
                TestEnv.CloseAll();

                // A new start on the same state must open on the applied tab with the box ticked.
                new frmLicenseChecker().Show();
                oMain = TestEnv.EvaluateAndEnterMasterKey("key");
                Assert.Equal((int)enTabIndex.ADVOPTIONS, TestEnv.Find<TabControl>("tbDataManager").SelectedIndex);
                Assert.True(Get<CheckBox>(oMain, "chkLogOutOnMinimize").Checked);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void StoredSettingsWithoutATabOpenTheFirstTabAndItsList()
        {
            string sDir = TestEnv.NewDataDir();
            // This settings file has an AppSettings element with no start-tab value.
            System.IO.File.WriteAllText(System.IO.Path.Combine(sDir, "Settings.xml"), "<CMNDATA><AppSettings LogOffAlways=\"True\" UpdatedOn=\"1/1/2026 10:00\" /></CMNDATA>");
            try
            {
                TestEnv.NewStart(sDir);
                // Up to three OKs are queued, but Assert.Single requires that exactly one AlviLio
                // message appeared. The window must open on tab 0 with an empty task list.
                using (Reply("AlviLio", "OK|OK|OK"))
                using (TestEnv.Answer("Input Master Key", "OK", "key"))
                    TestEnv.Find<Button>("btnEvaluate").PerformClick();
                Assert.Single(m_lstShown);
                Assert.Equal(0, TestEnv.Find<TabControl>("tbDataManager").SelectedIndex);
                Assert.Equal("No records found", TestEnv.Find<Label>("lblTasksCount").Text);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void AMainWindowWithoutADataFolderReportsWhyItDidNotStart()
        {
            try
            {
                // The main window is shown directly, without a licence or login step. It must
                // report a single failure message with code 1091.
                using (Reply("AlviLio", "OK"))
                    new frmCuteAssist().Show();
                Assert.StartsWith("1091: Application failed to initialize.", m_lstShown.Single());
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void ANewMasterKeyEncryptsTheDataSavedAfterIt()
        {
            string sDir = TestEnv.NewDataDir();
            try
            {
                frmCuteAssist oMain = TestEnv.StartMainWindow(sDir, "key");
                ShowTab(enTabIndex.ADVOPTIONS);
                // After the master key is changed to "other", a password record is saved. It is
                // read back by the ID in the first list row and must decrypt to "pw1" with the
                // pass phrase "other".
                Get<TextBox>(oMain, "txtMasterKey").Text = "other";
                Get<Button>(oMain, "btnOkMasterKey").PerformClick();

                ShowTab(enTabIndex.PASSWORDS);
                Get<Button>(oMain, "btnNewPwd").PerformClick();
                Get<TextBox>(oMain, "txtWebsite").Text = "example.org";
                Get<TextBox>(oMain, "txtUser").Text = "me";
                Get<TextBox>(oMain, "txtPassword").Text = "pw1";
                Get<TextBox>(oMain, "txtConfirmPassword").Text = "pw1";
                Get<Button>(oMain, "btnSavePwd").PerformClick();

                stPwd oSaved = new clsPwd(sDir).GetPasswordByID(Get<ListView>(oMain, "lstVwPasswords").Items[0].Text);
                clsCommonFunctions oCommFns = new clsCommonFunctions();
                oCommFns.m_sPassPhrase = "other";
                // Decrypt runs inside a Reply, so any AlviLio message it raises is answered
                // instead of blocking the test.
                using (Reply("AlviLio", "OK"))
                    Assert.Equal("pw1", oCommFns.Decrypt(oSaved.Password));
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void TestWindowOpensAndAboutTellsTheVersion()
        {
            try
            {
                frmCuteAssist oMain = TestEnv.StartMainWindow(TestEnv.NewDataDir(), "key");
                ShowTab(enTabIndex.ADVOPTIONS);
                // The test window must be open and visible.
                Get<Button>(oMain, "btnTestWindow").PerformClick();
                Assert.Contains(Application.OpenForms.Cast<Form>(), oForm => oForm is frmTestApp && oForm.Visible);

                using (Reply("About AlviLio", "OK"))
                    ((ToolStripMenuItem)oMain.MainMenuStrip.Items["tsHelp"]).DropDownItems["tsAboutAlviLio"].PerformClick();
                Assert.Contains("AlviLio Data Organizer Version 3.5", m_lstShown[0]);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void MinimizingLogsOffWhenSetAndRestoringAsksThePassword()
        {
            try
            {
                frmCuteAssist oMain = LogIn(NewUserDir());
                ShowTab(enTabIndex.ADVOPTIONS);
                // Log off on minimize is applied before minimizing, so minimizing must hide the
                // window and clear the status.
                Get<CheckBox>(oMain, "chkLogOutOnMinimize").Checked = true;
                Get<Button>(oMain, "btnApplySettings").PerformClick();
                SetMinimized(oMain, true);
                Assert.False(oMain.Visible);
                Assert.Equal("", LoginStatus().Text);

                // The tray menu restores the window; the window manager lets it show again.
                SetMinimized(oMain, false);
                // The tray menu is held in a private field, so it is read by reflection.
                ContextMenuStrip ctxtTray = (ContextMenuStrip)typeof(frmCuteAssist).GetField("ctxtmnuSystemTray", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oMain);
                // The wrong-case password must leave the window hidden, and the correct one must
                // show it. In the end the status again names "ann".
                foreach (string sPassword in new string[] { "secret1!", "Secret1!" })
                {
                    using (Reply("Confirm", "OK", sPassword))
                    using (Reply("AlviLio", "OK"))
                        ctxtTray.Items["tsRestore"].PerformClick();
                    Assert.Equal(sPassword == "Secret1!", oMain.Visible);
                }
                Assert.Equal("ann", LoginStatus().Text);

                OpenExitGuard();
                // Closing from the tray is confirmed with Yes. It must end the program and dispose
                // the main window.
                using (Reply("Confirm", "Yes"))
                    ctxtTray.Items["tsClose"].PerformClick();
                Assert.Equal(CloseReason.ApplicationExitCall, m_eExit);
                Assert.True(oMain.IsDisposed);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void FileMenuLogsOutAndExits()
        {
            try
            {
                frmCuteAssist oMain = LogIn(NewUserDir());
                ToolStripMenuItem tsFile = (ToolStripMenuItem)oMain.MainMenuStrip.Items["fileToolStripMenuItem"];
                // Logging out is confirmed with Yes; it hides the window and clears the status.
                // Exit, also confirmed, must end the program and dispose the window.
                using (Reply("Confirm", "Yes"))
                    tsFile.DropDownItems["logoutToolStripMenuItem"].PerformClick();
                Assert.False(oMain.Visible);
                Assert.Equal("", LoginStatus().Text);

                OpenExitGuard();
                using (Reply("Confirm", "Yes"))
                    tsFile.DropDownItems["exitToolStripMenuItem"].PerformClick();
                Assert.Equal(CloseReason.ApplicationExitCall, m_eExit);
                Assert.True(oMain.IsDisposed);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void EditMenuActsOnTheEditorItWasOpenedOn()
        {
            try
            {
                frmCuteAssist oMain = TestEnv.StartMainWindow(TestEnv.NewDataDir(), "key");
                // Opens both a task editor and a note editor, so that each one can take a turn
                // with the same context menu.
                Get<Button>(oMain, "btnNewTask").PerformClick();
                ShowTab(enTabIndex.NOTES);
                Get<Button>(oMain, "btnNewNote").PerformClick();
                foreach (string sEditor in new string[] { "txtTaskDescr", "rtbNotes" })
                {
                    RichTextBox rtbText = Get<RichTextBox>(oMain, sEditor);
                    rtbText.Text = "hello";
                    // The clipboard is set to "x" first, so the expected texts show that a paste
                    // uses the "hello" copied by the menu, not text left on the clipboard.
                    Clipboard.SetText("x");
                    List<string> lstTexts = new List<string>();
                    // Trace of the items: select all gives "hello"; copy puts "hello" on the
                    // clipboard; the first paste replaces the selection, giving "hello"; the
                    // second paste adds at the caret, giving "hellohello"; select all; cut leaves
                    // ""; undo brings back "hellohello".
                    foreach (string sItem in new string[] { "tsSelectAll", "tsCopy", "tsPaste", "tsPaste", "tsSelectAll", "tsCut", "tsUndo" })
                    {
                        // A right click on the editor opens the menu on it (WM_CONTEXTMENU); then the item is clicked.
                        Raise(rtbText, typeof(Control), "WndProc", Message.Create(rtbText.Handle, 0x7B, rtbText.Handle, (IntPtr)(-1)));
                        // The handler receives the strip as sender, so it has to work out which
                        // editor the menu was opened on. Trailing whitespace is removed before the
                        // text is recorded.
                        Raise(oMain, typeof(frmCuteAssist), "ctxtmnuEdit_ItemClicked", rtbText.ContextMenuStrip, new ToolStripItemClickedEventArgs(rtbText.ContextMenuStrip.Items[sItem]));
                        lstTexts.Add(rtbText.Text.TrimEnd());
                    }
                    Assert.Equal("hello|hello|hello|hellohello|hellohello||hellohello", string.Join("|", lstTexts));
                }
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }
    }
}
