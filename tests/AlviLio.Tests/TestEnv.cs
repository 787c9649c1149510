using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlviLio.Tests
{
    /// <summary>A new, empty data folder for one test.</summary>
    internal static class TestEnv
    {
        public static string NewDataDir()
        {
            string sDir = Path.Combine(Path.GetTempPath(), "alvilio-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sDir);
            return sDir;
        }

        /// <summary>Runs oAct on the next visible form captioned sCaption, as the user acts in it.</summary>
        public static Timer OnDialog(string sCaption, Action<Form> oAct)
        {
            Timer oTimer = new Timer();
            oTimer.Interval = 100;
            oTimer.Tick += delegate
            {
                foreach (Form oForm in Application.OpenForms)
                {
                    if ((oForm.Text == sCaption || oForm.GetType().Name == sCaption) && oForm.Visible)
                    {
                        oTimer.Stop();
                        oAct(oForm);
                        return;
                    }
                }
            };
            oTimer.Start();
            return oTimer;
        }

        /// <summary>
        /// Answers the next modal dialog whose caption is sCaption by typing sText into its text
        /// box (when given) and pressing its button sButtons, as a user would; the returned timer
        /// keeps looking until it finds one. With "Yes|No", the next two are answered in turn.
        /// </summary>
        public static Timer Answer(string sCaption, string sButtons, string sText = null)
        {
            Queue<string> queButtons = new Queue<string>(sButtons.Split('|'));
            Timer oTimer = new Timer();
            oTimer.Interval = 100;
            oTimer.Tick += delegate
            {
                foreach (Form oForm in Application.OpenForms)
                {
                    if (oForm.Text != sCaption || !oForm.Visible)
                        continue;
                    if (sText != null)
                        oForm.Controls.Find("txtInput", true)[0].Text = sText;
                    foreach (Control oCtrl in oForm.Controls)
                    {
                        if (oCtrl is Button && oCtrl.Text.Replace("&", "") == queButtons.Peek())
                        {
                            queButtons.Dequeue();
                            if (queButtons.Count == 0)
                                oTimer.Stop();
                            ((Button)oCtrl).PerformClick();
                            return;
                        }
                    }
                }
            };
            oTimer.Start();
            return oTimer;
        }

        /// <summary>
        /// The licence window as Program.Main starts it, on a machine where the trial has not
        /// started and the data folder points at sDataDir.
        /// </summary>
        public static frmLicenseChecker NewStart(string sDataDir)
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

        public static T Find<T>(string sName) where T : Control
        {
            foreach (Form oForm in Application.OpenForms)
            {
                Control[] arrFound = oForm.Controls.Find(sName, true);
                if (arrFound.Length > 0)
                    return (T)arrFound[0];
            }
            return null;
        }

        public static void CloseAll()
        {
            while (Application.OpenForms.Count > 0)
                Application.OpenForms[Application.OpenForms.Count - 1].Dispose();
        }

        /// <summary>
        /// The main window on sDataDir, started as the program starts it on a new machine:
        /// Evaluate, then the master key sKey.
        /// </summary>
        public static frmCuteAssist StartMainWindow(string sDataDir, string sKey)
        {
            NewStart(sDataDir);
            return EvaluateAndEnterMasterKey(sKey);
        }

        /// <summary>Evaluate, then the master key sKey, answered as a user would.</summary>
        public static frmCuteAssist EvaluateAndEnterMasterKey(string sKey)
        {
            using (Answer("AlviLio", "OK"))
            using (Answer("Input Master Key", "OK", sKey))
                Find<Button>("btnEvaluate").PerformClick();
            return (frmCuteAssist)Find<TabControl>("tbDataManager").FindForm();
        }
    }
}
