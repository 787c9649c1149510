using System;
using System.Windows.Forms;
using Xunit;

namespace AlviLio.Tests
{
    public class StartupTests
    {
        /// <summary>
        /// The licence window as Program.Main starts it, on a machine where the trial has not
        /// started and the data folder points at sDataDir.
        /// </summary>
        internal static frmLicenseChecker NewStart(string sDataDir)
        {
            clsINI oINI = new clsINI(Application.StartupPath);
            clsCommonFunctions oCommFns = new clsCommonFunctions();
            oINI.WriteValue("LIC", "KEY", "");
            oINI.WriteValue("LIC", "TRIALKEY", "");
            oINI.WriteValue(oCommFns.APPDEFS, oCommFns.DATADIR, sDataDir);
            oINI.WriteValue(oCommFns.APPDEFS, oCommFns.ID, "");
            frmLicenseChecker oLicence = new frmLicenseChecker();
            oLicence.Show();
            return oLicence;
        }

        internal static T Find<T>(string sName) where T : Control
        {
            foreach (Form oForm in Application.OpenForms)
            {
                Control[] arrFound = oForm.Controls.Find(sName, true);
                if (arrFound.Length > 0)
                    return (T)arrFound[0];
            }
            return null;
        }

        internal static void CloseAll()
        {
            while (Application.OpenForms.Count > 0)
                Application.OpenForms[Application.OpenForms.Count - 1].Dispose();
        }

        /// <summary>Evaluate, then the master key prompt, answered as a user would.</summary>
        internal static frmCuteAssist EvaluateAndEnterMasterKey(frmLicenseChecker oLicence)
        {
            using (TestEnv.Answer("AlviLio", "OK"))
            using (TestEnv.Answer("Input Master Key", "OK"))
                Find<Button>("btnEvaluate").PerformClick();
            return (frmCuteAssist)Find<TabControl>("tbDataManager").FindForm();
        }

        [Fact]
        public void EvaluateOpensTheMainWindowOnANewDataFolder()
        {
            string sDataDir = System.IO.Path.Combine(TestEnv.NewDataDir(), "AlviLio.Data");
            try
            {
                frmLicenseChecker oLicence = NewStart(sDataDir);
                Assert.True(oLicence.Visible);
                frmCuteAssist oMain = EvaluateAndEnterMasterKey(oLicence);

                Assert.True(System.IO.Directory.Exists(sDataDir));
                Assert.True(oMain.Visible);
                Assert.Equal(6, Find<TabControl>("tbDataManager").TabPages.Count);
                Assert.Equal("No records found", Find<Label>("lblTasksCount").Text);
                Assert.Equal("", Find<ToolStrip>("stStpApp").Items["tsLoginStatus"].Text);
            }
            finally
            {
                CloseAll();
            }
        }

        [Fact]
        public void WithASavedUserTheLoginWindowComesFirst()
        {
            string sDataDir = TestEnv.NewDataDir();
            clsCommonFunctions oCommFns = new clsCommonFunctions();
            stUser oUser = new stUser();
            oUser.User = "ann";
            oUser.Password = oCommFns.Encrypt("Secret1!");
            oUser.UpdatedOn = DateTime.Now.ToString();
            Assert.True(new clsUsers(sDataDir).SaveUser(oUser));
            new clsTask(sDataDir).SaveTask(DataLayerTests.NewTask("first"));
            try
            {
                frmLicenseChecker oLicence = NewStart(sDataDir);
                using (TestEnv.Answer("AlviLio", "OK"))
                    Find<Button>("btnEvaluate").PerformClick();
                Assert.Null(Find<TabControl>("tbDataManager"));

                Find<TextBox>("txtLoginPwd").Text = "Secret1!";
                using (TestEnv.Answer("Input Master Key", "OK"))
                    Find<Button>("btnLogin").PerformClick();
                Assert.True(Find<TabControl>("tbDataManager").FindForm().Visible);
                Assert.Equal("ann", Find<ToolStrip>("stStpApp").Items["tsLoginStatus"].Text);
                Assert.Equal("1001", Find<ListView>("lstvwTasks").Items[0].SubItems[1].Text);
            }
            finally
            {
                CloseAll();
            }
        }
    }
}
