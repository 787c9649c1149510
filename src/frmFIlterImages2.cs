/*
 * Runs a filter dialog in which the user picks one filter and Filter passes it to the owner
 * through FilterImagesItemCallback as an option code and a string value, then closes the form. The
 * codes are 1 updated on a date, 2 updated after a date, 3 a date range sent as "from,to", 4
 * bookmarks and 5 encrypted (both with the value "1"), and 6 the entered user name. Editing the
 * combo box, either date picker or the user text box checks the matching radio button, so the
 * chosen filter follows the control the user last edited.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace AlviLio
{
    public partial class frmFIlterImages2 : Form
    {
        ArrayList m_arrlstCat = new ArrayList();

        //Declare a filter delegate
        public delegate void FilterImagesItemDelegate(int nFilterOption, string sValue);

        //Declare an instance of the delegate filter       
        public FilterImagesItemDelegate FilterImagesItemCallback = null;

        //Error handler declaration
        private frmErrorHandler m_oErrorHdlr;


        /// <summary>Initializes everything for load</summary>
        public frmFIlterImages2(string sDataDir)
        {
            try
            {
                InitializeComponent();
                m_oErrorHdlr = new frmErrorHandler(sDataDir);
            }
            catch (Exception eLoad)
            {
                // InitializeComponent can throw before the error handler is created, so the
                // handler may still be null here and is checked before use.
                if(m_oErrorHdlr != null)
                    m_oErrorHdlr.ShowException("2300: Initializing Filter dialog failed.", eLoad);
            }
        }


        /// <summary>Applies the selected filter and closes the filter form</summary>
        private void btnFilter_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The owner must set FilterImagesItemCallback before Filter is clicked; if it is
                // null, the call throws and the catch below shows error 2302.
                if(this.rdoUpdatedOnAfter.Checked == true)
                {
                    // These literals must match the designer's combo items "on", "after" and
                    // "from". If none of them matches, no callback is made but the form still
                    // closes.
                    if(this.cmbUpdatedOnAfter.Text == "on")
                    {
                        this.FilterImagesItemCallback(1, this.dtUpdatedOnAfter.Value.ToShortDateString());
                    }
                    else if(this.cmbUpdatedOnAfter.Text == "after")
                    {
                        this.FilterImagesItemCallback(2, this.dtUpdatedOnAfter.Value.ToShortDateString());
                    }
                    else if(this.cmbUpdatedOnAfter.Text == "from")
                    {
                        // The check compares full DateTime values, including the time of day,
                        // while the callback receives only the short date strings.
                        if(this.dtToDate.Value < this.dtUpdatedOnAfter.Value)
                        {
                            m_oErrorHdlr.ShowMessage("Invalid date range selected. The 'To' date is earlier than the 'From' date.", (int)enMessageType.Information);
                            return;
                        }
                        // The two short dates are joined with a comma, so the receiver must split
                        // the value on the comma to get the from and to dates.
                        this.FilterImagesItemCallback(3, this.dtUpdatedOnAfter.Value.ToShortDateString() + "," + this.dtToDate.Value.ToShortDateString());
                    }
                }
                else if(this.rdoBookmarks.Checked == true)
                {
                    this.FilterImagesItemCallback(4, "1");
                }
                else if(this.rdoEncrypted.Checked == true)
                {
                    this.FilterImagesItemCallback(5, "1");
                }
                else if(rdoUpdatedBy.Checked == true)
                {
                    // Whitespace-only input is rejected, but the untrimmed text is passed to the
                    // callback.
                    if(txtWinUser.Text.Trim().Length == 0)
                    {
                        m_oErrorHdlr.ShowMessage("Enter the user name to be filtered on.", (int)enMessageType.Information);
                        return;
                    }
                    this.FilterImagesItemCallback(6, this.txtWinUser.Text);               
                }
                // This is reached only after a callback or when no branch matched; both validation
                // failures return early and keep the dialog open.
                this.Close();
            }
            catch (Exception eApplyFIlter)
            {
                m_oErrorHdlr.ShowException("2302: Applying notes filter failed.", eApplyFIlter);
            }
        }


        private void cmbCategory_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }


        /// <summary>Show / hide the end date and format the date  controls</summary>
        private void cmbUpdatedOnAfter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                //Ensure that the radio button is checked
                this.rdoUpdatedOnAfter.Checked = true;

                //Show the end date if from is selected
                if(this.cmbUpdatedOnAfter.SelectedIndex == 2)
                {
                    this.lblToDate.Visible = true;
                    this.dtToDate.Visible = true;

                    //If the to date is earlier than the from date, change the to date to the from date 
                    if(this.dtToDate.Value < this.dtUpdatedOnAfter.Value)
                        this.dtToDate.Value = this.dtUpdatedOnAfter.Value;
                }
                else
                {
                    this.lblToDate.Visible = false;
                    this.dtToDate.Visible = false;
                }
            }
            catch (Exception eFilterDate)
            {
                m_oErrorHdlr.ShowException("2303: Setting options failed.", eFilterDate);
            }
        }


        /// <summary>Highlight the Updated date filter</summary>
        private void dtUpdatedOnAfter_ValueChanged(object sender, System.EventArgs e)
        {
            //Check the radio button
            rdoUpdatedOnAfter.Checked = true;
        }


        /// <summary>Load the form</summary>
        private void frmFIlterImages2_Load(object sender, System.EventArgs e)
        {
            // Setting SelectedIndex to 0 raises cmbUpdatedOnAfter_SelectedIndexChanged, which
            // checks the Updated radio button and hides the To controls. Setting the date raises
            // dtUpdatedOnAfter_ValueChanged, which checks it again.
            try
            {
                //Set defaults
                cmbUpdatedOnAfter.SelectedIndex = 0;
                dtUpdatedOnAfter.Value = DateTime.Now;
                rdoUpdatedOnAfter.Checked = true;
            }
            catch (Exception eLoad)
            {
                m_oErrorHdlr.ShowException("2301: Loading Filter dialog failed.", eLoad);
            }
        }

        private void txtWinUser_Enter(object sender, System.EventArgs e)
        {
            // Focusing the user name box selects the Updated by filter.
            rdoUpdatedBy.Checked = true;
        }

        private void dtToDate_ValueChanged(object sender, System.EventArgs e)
        {
            // Changing the To date selects the Updated date filter.
            rdoUpdatedOnAfter.Checked = true;
        }

    }
}
