using System;
using System.Windows.Forms;

namespace AlviLio
{
    /// <summary>
    /// Lets the user pick the date and time of a task's reminder, no later than the task's due
    /// date and not in the past.
    /// </summary>
    public partial class frmReminder : Form
    {
        #region Private Variables

        frmErrorHandler m_oErrorHdlr = null;
        DateTime m_oDueDate;

        #endregion

        #region Public Variables

        public delegate void AddItemDelegate(string sDate);
        public AddItemDelegate AddItemCallback;

        #endregion

        /// <summary>
        /// Opens the window at sReminderDate; both dates are in the current culture's short date
        /// and time format.
        /// </summary>
        public frmReminder(string sReminderDate, string sDueDate, string sDataDir)
        {
            try
            {
                InitializeComponent();

                m_oErrorHdlr = new frmErrorHandler(sDataDir);
                m_oDueDate = DateTime.Parse(sDueDate);
                dtReminderDate.Value = dtReminderTime.Value = DateTime.Parse(sReminderDate);
            }
            catch (Exception ex)
            {
                if (m_oErrorHdlr != null)
                {
                    m_oErrorHdlr.ShowException("2620: Initializing reminder window failed.", ex);
                }
            }
        }

        #region Events Codes

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The due-task check runs at the 5-minute marks, so the reminder is kept to them as
                // the due date is: the minute is rounded to the nearest mark.
                int nMinutes = (int)Math.Round(dtReminderTime.Value.Minute / 5.0) * 5;
                if (nMinutes != dtReminderTime.Value.Minute)
                {
                    m_oErrorHdlr.ShowMessage("Time can only be set in intervals of 5 minutes.", (int)enMessageType.Information);
                }
                DateTime oReminder = dtReminderDate.Value.Date.AddHours(dtReminderTime.Value.Hour).AddMinutes(nMinutes);
                if (oReminder > m_oDueDate)
                {
                    m_oErrorHdlr.ShowMessage("Reminder cannot be beyond the task due date!", (int)enMessageType.Warning);
                    return;
                }
                if (oReminder < DateTime.Now)
                {
                    m_oErrorHdlr.ShowMessage("Reminder cannot be set in the past!", (int)enMessageType.Warning);
                    return;
                }
                // The same short date and time text that the scheduler matches the reminder with.
                AddItemCallback(oReminder.ToShortDateString() + " " + oReminder.ToShortTimeString());
                this.Close();
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("2621: Setting reminder failed.", ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion
    }
}
