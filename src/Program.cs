/*
 * Starts the Windows Forms app with visual styles and runs the license checker form until it
 * closes.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Resources;
using ExtendedDotNET.Controls;

namespace AlviLio
{
	static class Program
	{

		/// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, or Windows Forms throws.
            Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new frmLicenseChecker());
        }
    }
}
