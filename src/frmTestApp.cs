using System;
using System.Windows.Forms;

namespace AlviLio
{
    /// <summary>
    /// The test window opened from the advanced options tab.
    /// </summary>
    public partial class frmTestApp : Form
    {
        public frmTestApp(string sDataDir)
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                new frmErrorHandler(sDataDir).ShowException("2559: Initializing test window failed.", ex);
            }
        }
    }
}
