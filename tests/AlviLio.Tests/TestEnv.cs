using System;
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

        /// <summary>
        /// Answers the next modal dialog whose caption is sCaption by pressing its button
        /// sButton, as a user would; the returned timer keeps looking until it finds one.
        /// </summary>
        public static Timer Answer(string sCaption, string sButton)
        {
            Timer oTimer = new Timer();
            oTimer.Interval = 100;
            oTimer.Tick += delegate
            {
                foreach (Form oForm in Application.OpenForms)
                {
                    if (oForm.Text != sCaption || !oForm.Visible)
                        continue;
                    foreach (Control oCtrl in oForm.Controls)
                    {
                        if (oCtrl is Button && oCtrl.Text.Replace("&", "") == sButton)
                        {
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
    }
}
