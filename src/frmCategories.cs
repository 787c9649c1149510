/*
 * Shows the category names of one kind in a list and edits them through clsCategories. The name
 * box holds either a new name or the selected category's name. Add saves that name under a new
 * GUID, and Rename loads the selected category by its name and saves it with the typed name. Both
 * go through SaveCategory, which first creates the kind's data file when it is missing. After a
 * successful save or delete, RefreshItems reloads the list and calls whichever refresh callbacks
 * the owner has set.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace AlviLio
{
    /// <summary>
    /// Lists the categories of one kind (1 tasks, 2 notes, 3 passwords) and lets the user add,
    /// rename and delete them.
    /// </summary>
    public partial class frmCategories : Form
    {
        #region Private Variables

        frmErrorHandler m_oErrorHdlr = null;
        clsCategories m_oCategories = null;
        clsCommonFunctions m_oCommFns = null;
        string m_sDataDir = "";
        /// <summary>
        /// The kind number selects the root name in CreateDataFile through index m_nType - 1, so
        /// only 1, 2 and 3 get a root there.
        /// </summary>
        int m_nType = 0;

        #endregion

        #region Public Variables

        /// <summary>
        /// Takes no arguments; it only signals that the categories changed so another list can
        /// reload them.
        /// </summary>
        public delegate void RefreshItemsDelegate();
        // Notes, tasks and passwords each set their own callback.
        public RefreshItemsDelegate RefreshNotesCategoriesCallback;
        public RefreshItemsDelegate RefreshTasksCategoriesCallback;
        public RefreshItemsDelegate RefreshPwdCategoriesCallback;

        #endregion

        /// <summary>
        /// Opens the categories of the kind nType kept in the data folder sDataDir.
        /// </summary>
        public frmCategories(string sDataDir, int nType)
        {
            try
            {
                InitializeComponent();

                m_sDataDir = sDataDir;
                m_nType = nType;
                m_oErrorHdlr = new frmErrorHandler(m_sDataDir);
                m_oCategories = new clsCategories(m_sDataDir, m_nType);
                m_oCommFns = new clsCommonFunctions();
            }
            catch (Exception ex)
            {
                // The handler does not exist yet when InitializeComponent itself threw, and the
                // failure then goes unreported.
                if (m_oErrorHdlr != null)
                {
                    m_oErrorHdlr.ShowException("2600: Initializing categories window failed.", ex);
                }
            }
        }

        //fill the list with the names of the categories
        private void PopulateCategoriesList()
        {
            try
            {
                // Cleared first so that a reload does not append the names a second time.
                lstCategories.Items.Clear();
                foreach (stCategory oCategory in m_oCategories.GetCategoriesList())
                {
                    // Only names are listed; Rename and Delete map the selected name back to an ID
                    // with GetCategoryID.
                    lstCategories.Items.Add(oCategory.m_sCategoryName);
                }
                // Clearing the box here means that after any save or delete the next Add starts
                // from an empty name.
                txtCategoryName.Clear();
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("2601: Retrieving categories failed.", ex);
            }
        }

        //save the category under the name typed and refresh this list and the caller's
        private void SaveCategory(stCategory oCategory)
        {
            try
            {
                // A blank or whitespace-only name stops with a warning before any file is created
                // or changed.
                if (txtCategoryName.Text.Trim() == "")
                {
                    m_oErrorHdlr.ShowMessage("Category name is a required field.", (int)enMessageType.Warning);
                    return;
                }
                // The categories are kept in the clsCategories data file, so that file is created
                // first when it is missing.
                if (!m_oCommFns.DoesFileExist(m_oCategories.m_sXmlPath))
                {
                    CreateDataFile();
                }
                oCategory.m_sCategoryName = txtCategoryName.Text.Trim();
                // The g format is the current culture's short date followed by its short time.
                oCategory.m_sUpdatedOn = String.Format("{0:g}", DateTime.Now);
                // Add and Rename both end here, and the lists reload only when UpdateCategory
                // reports success.
                if (m_oCategories.UpdateCategory(oCategory))
                {
                    RefreshItems();
                }
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("2602: Saving category failed.", ex);
            }
        }

        //refresh this list and the category lists of the main form
        private void RefreshItems()
        {
            try
            {
                // This form's list reloads first, then each callback that is set, in the order
                // notes, tasks, passwords.
                PopulateCategoriesList();
                if (RefreshNotesCategoriesCallback != null)
                {
                    RefreshNotesCategoriesCallback();
                }
                if (RefreshTasksCategoriesCallback != null)
                {
                    RefreshTasksCategoriesCallback();
                }
                if (RefreshPwdCategoriesCallback != null)
                {
                    RefreshPwdCategoriesCallback();
                }
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("2603: Refreshing category lists failed.", ex);
            }
        }

        //the categories live in the kind's data file, which is written only with its first item;
        //create it empty, with the root its data class writes
        private void CreateDataFile()
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // The root name follows the kind: 1 Tasks, 2 Notes, 3 Passwords.
                XmlElement xmlRoot = xmlDoc.CreateElement(new string[] { "Tasks", "Notes", "Passwords" }[m_nType - 1]);
                xmlDoc.AppendChild(xmlRoot);
                if (m_nType == (int)enCategoryType.TASKS)
                {
                    // clsTask gives the next task LastID + 1, so the first task still gets 1001.
                    xmlRoot.SetAttribute("LastID", "1000");
                }
                // The same hash as the data classes write when they create the file.
                stUser oUser = new clsUsers(m_sDataDir).GetUserInfo();
                // Stays empty when no user is saved, so the new file then carries an empty hash
                // attribute.
                string sHashID = "";
                if (oUser.ID != null)
                {
                    // The value encrypts the trimmed user name joined to the decrypted password,
                    // both through the same clsCommonFunctions.
                    sHashID = m_oCommFns.Encrypt(oUser.User.Trim() + m_oCommFns.Decrypt(oUser.Password));
                }
                xmlRoot.SetAttribute(m_oCommFns.IDHASH, sHashID);
                // Notes files also get an empty SavedSearches element and password files an empty
                // LastChecked attribute; task files have only the LastID set above.
                if (m_nType == (int)enCategoryType.NOTES)
                {
                    xmlRoot.AppendChild(xmlDoc.CreateElement("SavedSearches"));
                }
                else if (m_nType == (int)enCategoryType.PASSWORDS)
                {
                    xmlRoot.SetAttribute("LastChecked", "");
                }
                // A failure here is shown, and SaveCategory then still goes on to UpdateCategory.
                xmlDoc.Save(m_oCategories.m_sXmlPath);
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("2604: Creating the data file failed.", ex);
            }
        }

        #region Events Codes

        private void frmCategories_Load(object sender, EventArgs e)
        {
            PopulateCategoriesList();
        }

        private void lstCategories_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting a name copies it into the box, so Rename starts from the current name.
            txtCategoryName.Text = lstCategories.Text;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                stCategory oCategory = new stCategory();
                // A fresh GUID and an empty description; SaveCategory fills in the name and the
                // update time.
                oCategory.m_sCategoryID = Guid.NewGuid().ToString();
                oCategory.m_sCategoryDescr = "";
                SaveCategory(oCategory);
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("2605: Adding category failed.", ex);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a selection there is nothing to rename, and no message is shown.
                if (lstCategories.SelectedIndex < 0)
                {
                    return;
                }
                // Looks up the ID by the selected name and loads that category, so SaveCategory
                // changes only its name and update time.
                SaveCategory(m_oCategories.GetCategoryInfo(m_oCategories.GetCategoryID(lstCategories.Text)));
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("2606: Renaming category failed.", ex);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstCategories.SelectedIndex < 0)
                {
                    return;
                }
                // Deletion goes ahead only when the user answers Yes.
                if (MessageBox.Show("Are you sure you want to delete the category '" + lstCategories.Text + "'?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                // Deletes by the ID of the selected name; the lists reload only when
                // DeleteCategory reports success.
                if (m_oCategories.DeleteCategory(m_oCategories.GetCategoryID(lstCategories.Text)))
                {
                    RefreshItems();
                }
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("2607: Deleting category failed.", ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Escape does the same, because btnClose is the form's CancelButton.
            this.Close();
        }

        #endregion
    }
}
