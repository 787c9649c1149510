/*
 * Login dialog for the single stored user. ShowLoginWindow must be called after m_sDataDir is set:
 * it builds the helpers for that directory, loads the user record, and either prefills the name
 * and any remembered password or, when no user exists, opens the main window with status 0 without
 * showing this form. Login validates the fields and compares the typed password with the decrypted
 * stored one. On success it records the login time, updates the remember-me entry and opens the
 * main window with status 1. The password stays encrypted in the user record and the INI file and
 * is decrypted only for comparison or display.
 */
using System;
using System.Windows.Forms;

namespace AlviLio
{
    public partial class frmLogin : Form
    {
        /// <summary>
        /// Filled by ShowLoginWindow; Login and the hint link read it, so they depend on that call
        /// having run first.
        /// </summary>
        clsUsers m_oUser;
        stUser m_oUserData;
        public string m_sDataDir;
        clsCommonFunctions m_oCommFns;
        /// <summary>
        /// Used if ShowLoginWindow fails before it replaces this handler with one built for the
        /// data directory.
        /// </summary>
        frmErrorHandler m_oErrorHdlr = new frmErrorHandler();
        clsINI m_oINI;

        public frmLogin()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception err)
            {
                MessageBox.Show("1058: Displaying Login screen failed." + err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void ShowLoginWindow()
        {
            try
            {
                m_oUser = new clsUsers(m_sDataDir);
                m_oCommFns = new clsCommonFunctions();
                m_oErrorHdlr = new frmErrorHandler(m_sDataDir);
                m_oINI = new clsINI(Application.StartupPath);

                this.Cursor = Cursors.WaitCursor;

                m_oUserData = m_oUser.GetUserInfo();
                // A null ID means no user record exists, so login is skipped.
                if (m_oUserData.ID != null)
                {
                    txtLoginUser.Text = m_oUserData.User;

                    // Existing one..
                    string sRememberedPwd = m_oINI.ReadValue(m_oCommFns.APPDEFS, m_oCommFns.ID);

                    // Password not there Or Password changed..
                    if (sRememberedPwd != m_oUserData.Password)
                    {
                        // A mismatch covers both an empty remembered value, which is written when
                        // the box is left unchecked, and a password changed since it was
                        // remembered. In both cases the user must type the password.
                        txtLoginPwd.Clear();
                        chkRememberMe.Checked = false;
                        txtLoginPwd.Focus();
                    }
                    else
                    {
                        // The INI holds the same encrypted text as the user record, so a match
                        // means remember-me was used; the value is decrypted into the box.
                        if (sRememberedPwd != "")
                        {
                            txtLoginPwd.Text = m_oCommFns.Decrypt(sRememberedPwd);
                            chkRememberMe.Checked = true;
                            btnLogin.Focus();
                        }
                    }
                    // The form is shown only in this branch; when no user exists it never becomes
                    // visible.
                    txtLoginPwd.SelectAll();
                    base.Show();
                    this.Cursor = Cursors.Default;
                }
                else
                    ShowMainWindow(0);
            }
            catch (Exception err)
            {
                m_oErrorHdlr.ShowException("1059: Application startup failed.", err);
            }
        }

        /// <summary>
        /// The login form is hidden and removed from the taskbar before Close. The main window is
        /// shown first so that frmLogin_FormClosed can find it among the open forms by name and
        /// does not end the program.
        /// </summary>
        private void ShowMainWindow(int nLoginStatus)
        {
            try
            {
                frmCuteAssist oMain = new frmCuteAssist();

                this.Opacity = 0;
                this.ShowInTaskbar = false;

                oMain.m_sDataDir = m_sDataDir;
                oMain.m_nLogInStatus = nLoginStatus;
                oMain.Show();
                this.Close();
            }
            catch (Exception err)
            {
                m_oErrorHdlr.ShowException("1060: Application startup failed.", err);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes all forms and ends the message loop.
                Application.Exit();
            }
            catch (Exception err)
            {
                m_oErrorHdlr.ShowException("1061: Application failed to exit gracefully.", err);
            }
        }

        private void frmLogin_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closed without opening the main window, the program ends as Exit ends it.
            if (Application.OpenForms["frmCuteAssist"] == null)
                btnClose_Click(sender, e);
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            Login();
        }

        /// <summary>
        /// Checks run in order: name present, password present, name matches, password matches.
        /// Names are compared trimmed and case-sensitively. Blank-only passwords count as empty,
        /// but the password comparison uses the untrimmed text, so "pass " differs from "pass".
        /// </summary>
        private void Login()
        {
            try
            {
                if (txtLoginUser.Text.Trim() == "")
                {
                    m_oErrorHdlr.ShowMessage("User name is a required field.", (int)enMessageType.Error);
                    txtLoginUser.Clear();
                    txtLoginUser.Focus();
                    return;
                }
                if (txtLoginPwd.Text.Trim() == "")
                {
                    m_oErrorHdlr.ShowMessage("Password cannot be empty.", (int)enMessageType.Error);
                    txtLoginPwd.Clear();
                    txtLoginPwd.Focus();
                    return;
                }
                if (!txtLoginUser.Text.Trim().Equals(m_oUserData.User.Trim()))
                {
                    m_oErrorHdlr.ShowMessage("User does not exist!", (int)enMessageType.Error);
                    txtLoginUser.SelectAll();
                    txtLoginUser.Focus();
                    return;
                }

                if (txtLoginPwd.Text.Equals(m_oCommFns.Decrypt(m_oUserData.Password)))
                {
                    this.Cursor = Cursors.WaitCursor;

                    // Update login time..
                    m_oINI.WriteValue(m_oCommFns.SESSIONINFO, m_oCommFns.LOGGEDINAT, DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
                    // The checkbox is read before ShowMainWindow closes this form.
                    ProcessRememberMe();
                    ShowMainWindow(1);

                    this.Cursor = Cursors.Default;
                }
                else
                {
                    // The fields are kept so the user can correct and retry.
                    m_oErrorHdlr.ShowMessage("1063: Wrong password.", (int)enMessageType.Error);
                }
            }
            catch (Exception err)
            {
                m_oErrorHdlr.ShowException("1062: Login failed. Reason:-", err);
            }
        }

        /// <summary>
        /// Pressing Enter in either text box submits, just as clicking Login does.
        /// </summary>
        private void txtLoginPwd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                Login();
        }

        private void lnkForgotPwd_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The question, answer and password are all stored encrypted. The answer must
                // match exactly, case included, before the decrypted password is displayed.
                InputBoxResult oInput = InputBox.Show(m_oCommFns.Decrypt(m_oUserData.HintQuestion), "Enter the answer for your hint question below:");
                
                // Check pressed button..
                if (oInput.ReturnCode == DialogResult.OK)
                {
                    if (oInput.Text == m_oCommFns.Decrypt(m_oUserData.HintAnswer))
                    {
                        MessageBox.Show("Your password is: " + m_oCommFns.Decrypt(m_oUserData.Password), "Help", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("1065: Incorrect answer.", "Application Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception err)
            {
                m_oErrorHdlr.ShowException("1066: Retrieving password hint failed.", err);
            }
        }

        private void ProcessRememberMe()
        {
            try
            {
                // Stores the encrypted password exactly as it appears in the user record, which
                // ShowLoginWindow compares on the next start. Unchecking the box writes "", so the
                // next start leaves the password box empty. The timestamp uses the current
                // culture's short date and time format.
                if (chkRememberMe.Checked)
                    m_oINI.WriteValue(m_oCommFns.APPDEFS, m_oCommFns.ID, m_oUserData.Password);
                else
                    m_oINI.WriteValue(m_oCommFns.APPDEFS, m_oCommFns.ID, "");
                m_oINI.WriteValue(m_oCommFns.APPDEFS, m_oCommFns.UPDATED, DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
            }
            catch (Exception err)
            {
                m_oErrorHdlr.ShowException("1067: Processing 'Remember me' failed.", err);
            }
        }

        private void txtLoginUser_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                Login();
        }
    }
}
