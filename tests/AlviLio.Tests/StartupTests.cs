/*
 * Drives start-up from the licence window to the main window. The first test starts on a data
 * folder that does not exist yet and expects evaluating with a master key to create it and open an
 * empty main window. The second test saves a user and one task first. Evaluating then shows the
 * login window instead, and logging in with the plain password opens the main window with that
 * user and task. Each test closes every window in finally, so the next test starts with none open.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace AlviLio.Tests
{
    public class StartupTests
    {
        [Fact]
        public void EvaluateOpensTheMainWindowOnANewDataFolder()
        {
            // A subfolder of a fresh folder, so the folder does not exist before start-up and the
            // later Exists check proves start-up created it.
            string sDataDir = System.IO.Path.Combine(TestEnv.NewDataDir(), "AlviLio.Data");
            try
            {
                frmLicenseChecker oLicence = TestEnv.NewStart(sDataDir);
                Assert.True(oLicence.Visible);
                frmCuteAssist oMain = TestEnv.EvaluateAndEnterMasterKey("key");

                Assert.True(System.IO.Directory.Exists(sDataDir));
                Assert.True(oMain.Visible);
                Assert.Equal("key", TestEnv.Find<TextBox>("txtMasterKey").Text);
                // The empty main window shows all six tabs, the empty-list text, and no logged-in
                // user in the status strip.
                Assert.Equal(6, TestEnv.Find<TabControl>("tbDataManager").TabPages.Count);
                Assert.Equal("No records found", TestEnv.Find<Label>("lblTasksCount").Text);
                Assert.Equal("", TestEnv.Find<ToolStrip>("stStpApp").Items["tsLoginStatus"].Text);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }

        [Fact]
        public void WithASavedUserTheLoginWindowComesFirst()
        {
            string sDataDir = TestEnv.NewDataDir();
            clsCommonFunctions oCommFns = new clsCommonFunctions();
            stUser oUser = new stUser();
            oUser.User = "ann";
            // The stored password is the Encrypt output, while the login box later gets the plain
            // text, so login must accept the plain password against the encrypted stored form.
            oUser.Password = oCommFns.Encrypt("Secret1!");
            oUser.UpdatedOn = DateTime.Now.ToString();
            Assert.True(new clsUsers(sDataDir).SaveUser(oUser));
            new clsTask(sDataDir).SaveTask(DataLayerTests.NewTask("first"));
            try
            {
                frmLicenseChecker oLicence = TestEnv.NewStart(sDataDir);
                // Evaluating with a saved user brings up a message titled AlviLio, which is
                // answered OK.
                using (TestEnv.Answer("AlviLio", "OK"))
                    TestEnv.Find<Button>("btnEvaluate").PerformClick();
                // TestEnv.Find returns null here, so the main window has not been opened before
                // login.
                Assert.Null(TestEnv.Find<TabControl>("tbDataManager"));

                TestEnv.Find<TextBox>("txtLoginPwd").Text = "Secret1!";
                // Login asks for the master key in a dialog titled "Input Master Key", which is
                // answered OK.
                using (TestEnv.Answer("Input Master Key", "OK"))
                    TestEnv.Find<Button>("btnLogin").PerformClick();
                Assert.True(TestEnv.Find<TabControl>("tbDataManager").FindForm().Visible);
                Assert.Equal("ann", TestEnv.Find<ToolStrip>("stStpApp").Items["tsLoginStatus"].Text);
                // Column 1 holds the task ID; the only stored task has ID 1001.
                Assert.Equal("1001", TestEnv.Find<ListView>("lstvwTasks").Items[0].SubItems[1].Text);
            }
            finally
            {
                TestEnv.CloseAll();
            }
        }
    }
}
