/*
 * Shows a dialog where the user picks one task filter and passes that choice to the owner through
 * FilterTasksItemCallback, as an enumTaskFilter integer plus a string argument. Changing an input
 * control checks its matching radio button, so touching an input selects its option.
 * btnFilter_Click reads only the inputs of the checked radio. On Load, category names come from
 * clsCategories and the full list is kept in m_arrlstCat, so a chosen name can be mapped back to
 * its ID. The owner assigns FilterTasksItemCallback before Filter is clicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AlviLio
{
    /// <summary>
    /// The task filter options sent by frmTaskOptions to FilterTasksItemCallback.
    /// </summary>
    internal enum enumTaskFilter
    {
        /// <summary>
        /// The callback receives these values as their int positions, from DUE_BY = 0 to BYTASKID =
        /// 11, so reordering or inserting members changes what the receiver decodes.
        /// </summary>
        DUE_BY, STATUS, PRIORITY, LASTUPDATEDON, UPDATEDAFTER, UPDATEDBETWEEN,
        CATEGORY, WINLOGIN, ACTIVE, INCOMPLETE, ENCRYPTED, BYTASKID
    }

    public class frmTaskOptions : Form
    {
        private frmErrorHandler m_oErrorHdlr;
		private clsCategories m_objCat;
        private System.ComponentModel.IContainer components;
        private GroupBox grpFilterTasks;
        private DateTimePicker dtDueOn;
        private Button btnFilter;
        private RadioButton rdoTasksByDate;
        private Button btnCancel;
        private DateTimePicker dtUpdatedOnAfter;
        private RadioButton rdoViewByStatus;
        private RadioButton rdoViewByPriority;
        private ComboBox cmbTaskStatus;
        private ComboBox cmbUpdatedOnAfter;
        private RadioButton rdoUpdatedOnAfter;
        private ComboBox cmbPriority;
        private Label lblToDate;
        private DateTimePicker dtToDate;
        private ComboBox cmbCategory;
        private RadioButton rdoByCategory;
        private TextBox txtWinUser;
        private RadioButton rdoUpdatedBy;
        private RadioButton rdoOverDueTasks;
        private RadioButton rdoAllOpenTasks;
        private RadioButton rdoEncrypted;
        private TextBox txtTaskID;
        private RadioButton rdoTaskID;

		/// <summary>
		/// nFilterOption carries an enumTaskFilter value; sValue is empty for options that need
		/// no argument.
		/// </summary>
		public delegate void FilterTasksItemDelegate(int nFilterOption, string sValue);
		/// <summary>
		/// This is invoked directly in btnFilter_Click. If it is unassigned, the call throws
		/// NullReferenceException, which is caught and reported as error 1034, and the dialog stays
		/// open.
		/// </summary>
		public FilterTasksItemDelegate FilterTasksItemCallback;

		/// <summary>
		/// Starts empty, so the category loop in btnFilter_Click simply finds no match if
		/// SetCategoryList never filled it.
		/// </summary>
		private System.Collections.ArrayList m_arrlstCat = new System.Collections.ArrayList();


        public frmTaskOptions(string sDataDir)
        {
            try
            {
				InitializeComponent();

                m_oErrorHdlr = new frmErrorHandler(sDataDir);
                m_objCat = new clsCategories(sDataDir, (int)enCategoryType.TASKS);
            }
            catch (Exception ex)
            {
                // The handler is created after InitializeComponent. If that earlier step throws,
                // the handler is still null and the exception is dropped without any message.
                if(m_oErrorHdlr != null)
                {
                    m_oErrorHdlr.ShowException("1032: Initializing Filter dialog failed.", ex);
                }

            }
        }

        private void frmTaskOptions_Load(object sender, EventArgs e)
        {
            try
            {
				// Each assignment below raises a change event that checks a different radio
				// button. rdoTasksByDate is set last so it stays checked. Index 2 of cmbPriority
				// is "High", and index 1 of cmbTaskStatus is "In Progress".
				cmbPriority.SelectedIndex = 2;
				cmbTaskStatus.SelectedIndex = 1;
				dtDueOn.Value = System.DateTime.Now;
				// Index 0 ("on") goes through cmbUpdatedOnAfter_SelectedIndexChanged, which keeps
				// the "to" date controls hidden.
				cmbUpdatedOnAfter.SelectedIndex = 0;
				dtUpdatedOnAfter.Value = System.DateTime.Now;
				rdoTasksByDate.Checked = true;

				// This runs after the defaults are set. Filling cmbCategory does not change its
				// selection, so rdoByCategory is not checked by the load.
				SetCategoryList();								
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("1033: Displaying filter dialog failed.", ex);
            }
        }

		public void SetCategoryList()
		{
			try
			{
				stCategory oCategory = new stCategory();          
				
				// The list is kept in m_arrlstCat so btnFilter_Click can map the chosen name back
				// to its ID; the combo order matches the list order.
				m_arrlstCat = m_objCat.GetCategoriesList();
				// Clearing first lets this method be called again without duplicating names.
				cmbCategory.Items.Clear();

				for (int i = 0; i < m_arrlstCat.Count; i++)
				{
					oCategory = (stCategory)m_arrlstCat[i];
					cmbCategory.Items.Add(oCategory.m_sCategoryName);
				}

			}
			catch (Exception ex)
			{
				m_oErrorHdlr.ShowException("1332: Reading category list failed.", ex);
			}
		}

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the first checked radio in this chain sends a filter. Validation failures
                // return before Close, so the user can correct the input. After any callback, the
                // dialog closes.
                if(rdoTasksByDate.Checked == true)
                {
                    FilterTasksItemCallback((int)enumTaskFilter.DUE_BY, dtDueOn.Value.ToShortDateString());
                }
                else if(rdoViewByStatus.Checked == true)
                {
                    FilterTasksItemCallback((int)enumTaskFilter.STATUS, cmbTaskStatus.Text);
                }
                else if (rdoViewByPriority.Checked == true)
                {
                    FilterTasksItemCallback((int)enumTaskFilter.PRIORITY, cmbPriority.Text);
                }
                else if(rdoUpdatedOnAfter.Checked == true)
                {
                    // This compares the displayed text with the literal items "on", "after" and
                    // "from" added in InitializeComponent, so renaming those items silently
                    // disables these branches.
                    if(cmbUpdatedOnAfter.Text == "on")
                    {
                        FilterTasksItemCallback((int)enumTaskFilter.LASTUPDATEDON, dtUpdatedOnAfter.Value.ToShortDateString());
                    }
                    else if (cmbUpdatedOnAfter.Text == "after")
                    {
                        FilterTasksItemCallback((int)enumTaskFilter.UPDATEDAFTER, dtUpdatedOnAfter.Value.ToShortDateString());
                    }
                    else if(cmbUpdatedOnAfter.Text == "from")
                    {
                        // This compares full DateTime values, including time of day, not only the
                        // dates shown by the pickers.
                        if(dtToDate.Value < dtUpdatedOnAfter.Value)
                        {
                            m_oErrorHdlr.ShowMessage("Invalid date range selected. The 'To' date is earlier than the 'From' date.", (int)enMessageType.Warning);
                            return;
                        }
                        // The two short dates are joined with a comma, for example
                        // "3/1/2024,3/9/2024" in a US culture. The receiver has to split on the
                        // comma, and the exact format depends on the current culture.
                        FilterTasksItemCallback((int)enumTaskFilter.UPDATEDBETWEEN, dtUpdatedOnAfter.Value.ToShortDateString() + "," + dtToDate.Value.ToShortDateString());
                    }
                }
                else if(rdoByCategory.Checked == true)
                {
                    stCategory oCategory = new stCategory();
                    // This maps the displayed name back to its ID by linear search, and the first
                    // equal name wins. If nothing matches, for example when no category is
                    // selected, no callback is sent but the dialog still closes.
                    for (int i = 0; i < m_arrlstCat.Count; i++)
                    {
                        oCategory = (stCategory)m_arrlstCat[i];
                        if (oCategory.m_sCategoryName == cmbCategory.Text)
                        {
                            FilterTasksItemCallback((int)enumTaskFilter.CATEGORY, oCategory.m_sCategoryID);
                            break;
                        }
                    }
                }
                else if(rdoUpdatedBy.Checked == true)
                {
                    // A name made only of spaces is rejected, but an accepted name is passed
                    // untrimmed.
                    if(txtWinUser.Text.Trim().Length == 0)
                    {
                        m_oErrorHdlr.ShowMessage("Enter the user name to be filtered on.", (int)enMessageType.Warning);
                        txtWinUser.Focus();
                        return;
                    }
                    FilterTasksItemCallback((int)enumTaskFilter.WINLOGIN, txtWinUser.Text);
                }
                else if(rdoAllOpenTasks.Checked == true)
                {
                    // The options ACTIVE, INCOMPLETE and ENCRYPTED need no argument, so an empty
                    // string is sent.
                    FilterTasksItemCallback((int)enumTaskFilter.ACTIVE, "");
                }
                else if(rdoOverDueTasks.Checked == true)
                {
                    FilterTasksItemCallback((int)enumTaskFilter.INCOMPLETE, "");
                }
                else if(rdoEncrypted.Checked == true)
                {
                    FilterTasksItemCallback((int)enumTaskFilter.ENCRYPTED, "");
                }
                else if (rdoTaskID.Checked == true)
                {
                    // The ID is trimmed but not checked, so an empty or non-numeric string reaches
                    // the receiver.
                    FilterTasksItemCallback((int)enumTaskFilter.BYTASKID, txtTaskID.Text.Trim());
                }

                // Close runs only after a callback or a branch that sends nothing. It is skipped
                // by the validation returns above and by exceptions.
                this.Close();
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("1034: Filtering tasks failed.", ex);
            }
        }

        private void dtDueOn_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                rdoTasksByDate.Checked = true;
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("1039: Misc error. Checking an option failed.", ex);
            }
        }

        private void cmbTaskStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                rdoViewByStatus.Checked = true;
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("1038: Misc error. Checking an option failed.", ex);
            }
        }

        private void cmbPriority_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                rdoViewByPriority.Checked = true;
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("1037: Misc error. Checking an option failed.", ex);
            }
        }

        private void cmbUpdatedOnAfter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                rdoUpdatedOnAfter.Checked = true;
                // Index 2 is "from", the only choice that needs an end date. If the "to" date is
                // earlier than the start, it is raised to match, so a fresh range starts valid.
                if(cmbUpdatedOnAfter.SelectedIndex == 2)
                {
                    lblToDate.Visible = true;
                    dtToDate.Visible = true;
                    if(dtToDate.Value < dtUpdatedOnAfter.Value)
                    {
                        dtToDate.Value = dtUpdatedOnAfter.Value;
                    }
                }
                else
                {
                    lblToDate.Visible = false;
                    dtToDate.Visible = false;
                }
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("1036: Misc error. Checking an option failed.", ex);
            }
        }

        private void dtUpdatedOnAfter_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                rdoUpdatedOnAfter.Checked = true;
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("1035: Misc error. Checking an option failed.", ex);
            }
        }

        private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unlike the other auto-select handlers, this one and the two below have no try/catch.
            rdoByCategory.Checked = true;
        }

        /// <summary>
        /// Checks the option when the box gains focus, not when its text changes.
        /// </summary>
        private void txtWinUser_Enter(object sender, EventArgs e)
        {
            rdoUpdatedBy.Checked = true;
        }

        private void txtTaskID_TextChanged(object sender, EventArgs e)
        {
            rdoTaskID.Checked = true;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTaskOptions));
            this.grpFilterTasks = new System.Windows.Forms.GroupBox();
            this.txtTaskID = new System.Windows.Forms.TextBox();
            this.rdoTaskID = new System.Windows.Forms.RadioButton();
            this.rdoEncrypted = new System.Windows.Forms.RadioButton();
            this.rdoOverDueTasks = new System.Windows.Forms.RadioButton();
            this.rdoAllOpenTasks = new System.Windows.Forms.RadioButton();
            this.txtWinUser = new System.Windows.Forms.TextBox();
            this.rdoUpdatedBy = new System.Windows.Forms.RadioButton();
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.rdoByCategory = new System.Windows.Forms.RadioButton();
            this.lblToDate = new System.Windows.Forms.Label();
            this.dtToDate = new System.Windows.Forms.DateTimePicker();
            this.cmbUpdatedOnAfter = new System.Windows.Forms.ComboBox();
            this.rdoUpdatedOnAfter = new System.Windows.Forms.RadioButton();
            this.cmbPriority = new System.Windows.Forms.ComboBox();
            this.rdoViewByPriority = new System.Windows.Forms.RadioButton();
            this.cmbTaskStatus = new System.Windows.Forms.ComboBox();
            this.rdoViewByStatus = new System.Windows.Forms.RadioButton();
            this.dtUpdatedOnAfter = new System.Windows.Forms.DateTimePicker();
            this.rdoTasksByDate = new System.Windows.Forms.RadioButton();
            this.dtDueOn = new System.Windows.Forms.DateTimePicker();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnFilter = new System.Windows.Forms.Button();
            this.grpFilterTasks.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpFilterTasks
            // 
            this.grpFilterTasks.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.grpFilterTasks.Controls.Add(this.txtTaskID);
            this.grpFilterTasks.Controls.Add(this.rdoTaskID);
            this.grpFilterTasks.Controls.Add(this.rdoEncrypted);
            this.grpFilterTasks.Controls.Add(this.rdoOverDueTasks);
            this.grpFilterTasks.Controls.Add(this.rdoAllOpenTasks);
            this.grpFilterTasks.Controls.Add(this.txtWinUser);
            this.grpFilterTasks.Controls.Add(this.rdoUpdatedBy);
            this.grpFilterTasks.Controls.Add(this.cmbCategory);
            this.grpFilterTasks.Controls.Add(this.rdoByCategory);
            this.grpFilterTasks.Controls.Add(this.lblToDate);
            this.grpFilterTasks.Controls.Add(this.dtToDate);
            this.grpFilterTasks.Controls.Add(this.cmbUpdatedOnAfter);
            this.grpFilterTasks.Controls.Add(this.rdoUpdatedOnAfter);
            this.grpFilterTasks.Controls.Add(this.cmbPriority);
            this.grpFilterTasks.Controls.Add(this.rdoViewByPriority);
            this.grpFilterTasks.Controls.Add(this.cmbTaskStatus);
            this.grpFilterTasks.Controls.Add(this.rdoViewByStatus);
            this.grpFilterTasks.Controls.Add(this.dtUpdatedOnAfter);
            this.grpFilterTasks.Controls.Add(this.rdoTasksByDate);
            this.grpFilterTasks.Controls.Add(this.dtDueOn);
            this.grpFilterTasks.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.grpFilterTasks.Location = new System.Drawing.Point(15, 13);
            this.grpFilterTasks.Name = "grpFilterTasks";
            this.grpFilterTasks.Size = new System.Drawing.Size(388, 295);
            this.grpFilterTasks.TabIndex = 18;
            this.grpFilterTasks.TabStop = false;
            this.grpFilterTasks.Text = "Filter Tasks";
            // 
            // txtTaskID
            // 
            this.txtTaskID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTaskID.Location = new System.Drawing.Point(108, 223);
            this.txtTaskID.Name = "txtTaskID";
            this.txtTaskID.Size = new System.Drawing.Size(93, 20);
            this.txtTaskID.TabIndex = 18;
            this.txtTaskID.TextChanged += new System.EventHandler(this.txtTaskID_TextChanged);
            // 
            // rdoTaskID
            // 
            this.rdoTaskID.AutoSize = true;
            this.rdoTaskID.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoTaskID.Location = new System.Drawing.Point(13, 224);
            this.rdoTaskID.Name = "rdoTaskID";
            this.rdoTaskID.Size = new System.Drawing.Size(65, 17);
            this.rdoTaskID.TabIndex = 17;
            this.rdoTaskID.Text = "Task ID:";
            this.rdoTaskID.UseVisualStyleBackColor = true;
            // 
            // rdoEncrypted
            // 
            this.rdoEncrypted.AutoSize = true;
            this.rdoEncrypted.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoEncrypted.Location = new System.Drawing.Point(243, 257);
            this.rdoEncrypted.Name = "rdoEncrypted";
            this.rdoEncrypted.Size = new System.Drawing.Size(72, 17);
            this.rdoEncrypted.TabIndex = 16;
            this.rdoEncrypted.Text = "Encrypted";
            this.rdoEncrypted.UseVisualStyleBackColor = true;
            // 
            // rdoOverDueTasks
            // 
            this.rdoOverDueTasks.AutoSize = true;
            this.rdoOverDueTasks.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoOverDueTasks.Location = new System.Drawing.Point(125, 257);
            this.rdoOverDueTasks.Name = "rdoOverDueTasks";
            this.rdoOverDueTasks.Size = new System.Drawing.Size(93, 17);
            this.rdoOverDueTasks.TabIndex = 15;
            this.rdoOverDueTasks.TabStop = true;
            this.rdoOverDueTasks.Text = "Overdue tasks";
            this.rdoOverDueTasks.UseVisualStyleBackColor = true;
            // 
            // rdoAllOpenTasks
            // 
            this.rdoAllOpenTasks.AutoSize = true;
            this.rdoAllOpenTasks.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoAllOpenTasks.Location = new System.Drawing.Point(10, 257);
            this.rdoAllOpenTasks.Name = "rdoAllOpenTasks";
            this.rdoAllOpenTasks.Size = new System.Drawing.Size(90, 17);
            this.rdoAllOpenTasks.TabIndex = 14;
            this.rdoAllOpenTasks.TabStop = true;
            this.rdoAllOpenTasks.Text = "All open tasks";
            this.rdoAllOpenTasks.UseVisualStyleBackColor = true;
            // 
            // txtWinUser
            // 
            this.txtWinUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtWinUser.Location = new System.Drawing.Point(108, 190);
            this.txtWinUser.Name = "txtWinUser";
            this.txtWinUser.Size = new System.Drawing.Size(93, 20);
            this.txtWinUser.TabIndex = 13;
            this.txtWinUser.Enter += new System.EventHandler(this.txtWinUser_Enter);
            // 
            // rdoUpdatedBy
            // 
            this.rdoUpdatedBy.AutoSize = true;
            this.rdoUpdatedBy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoUpdatedBy.Location = new System.Drawing.Point(13, 191);
            this.rdoUpdatedBy.Name = "rdoUpdatedBy";
            this.rdoUpdatedBy.Size = new System.Drawing.Size(79, 17);
            this.rdoUpdatedBy.TabIndex = 12;
            this.rdoUpdatedBy.Text = "Updated &by";
            this.rdoUpdatedBy.UseVisualStyleBackColor = true;
            // 
            // cmbCategory
            // 
            this.cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbCategory.FormattingEnabled = true;
            this.cmbCategory.Location = new System.Drawing.Point(108, 159);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new System.Drawing.Size(111, 21);
            this.cmbCategory.TabIndex = 11;
            this.cmbCategory.SelectedIndexChanged += new System.EventHandler(this.cmbCategory_SelectedIndexChanged);
            // 
            // rdoByCategory
            // 
            this.rdoByCategory.AutoSize = true;
            this.rdoByCategory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoByCategory.Location = new System.Drawing.Point(13, 159);
            this.rdoByCategory.Name = "rdoByCategory";
            this.rdoByCategory.Size = new System.Drawing.Size(83, 17);
            this.rdoByCategory.TabIndex = 10;
            this.rdoByCategory.TabStop = true;
            this.rdoByCategory.Text = "By &category:";
            this.rdoByCategory.UseVisualStyleBackColor = true;
            // 
            // lblToDate
            // 
            this.lblToDate.AutoSize = true;
            this.lblToDate.Location = new System.Drawing.Point(264, 129);
            this.lblToDate.Name = "lblToDate";
            this.lblToDate.Size = new System.Drawing.Size(16, 13);
            this.lblToDate.TabIndex = 0;
            this.lblToDate.Text = "to";
            this.lblToDate.Visible = false;
            // 
            // dtToDate
            // 
            this.dtToDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtToDate.Location = new System.Drawing.Point(286, 127);
            this.dtToDate.Name = "dtToDate";
            this.dtToDate.Size = new System.Drawing.Size(88, 20);
            this.dtToDate.TabIndex = 9;
            this.dtToDate.Visible = false;
            // 
            // cmbUpdatedOnAfter
            // 
            this.cmbUpdatedOnAfter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUpdatedOnAfter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbUpdatedOnAfter.FormattingEnabled = true;
            this.cmbUpdatedOnAfter.Items.AddRange(new object[] {
            "on",
            "after",
            "from"});
            this.cmbUpdatedOnAfter.Location = new System.Drawing.Point(108, 126);
            this.cmbUpdatedOnAfter.Name = "cmbUpdatedOnAfter";
            this.cmbUpdatedOnAfter.Size = new System.Drawing.Size(54, 21);
            this.cmbUpdatedOnAfter.TabIndex = 7;
            this.cmbUpdatedOnAfter.SelectedIndexChanged += new System.EventHandler(this.cmbUpdatedOnAfter_SelectedIndexChanged);
            // 
            // rdoUpdatedOnAfter
            // 
            this.rdoUpdatedOnAfter.AutoSize = true;
            this.rdoUpdatedOnAfter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoUpdatedOnAfter.Location = new System.Drawing.Point(13, 127);
            this.rdoUpdatedOnAfter.Name = "rdoUpdatedOnAfter";
            this.rdoUpdatedOnAfter.Size = new System.Drawing.Size(65, 17);
            this.rdoUpdatedOnAfter.TabIndex = 6;
            this.rdoUpdatedOnAfter.Text = "&Updated";
            this.rdoUpdatedOnAfter.UseVisualStyleBackColor = true;
            // 
            // cmbPriority
            // 
            this.cmbPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPriority.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbPriority.FormattingEnabled = true;
            this.cmbPriority.Items.AddRange(new object[] {
            "Low",
            "Normal",
            "High"});
            this.cmbPriority.Location = new System.Drawing.Point(108, 92);
            this.cmbPriority.Name = "cmbPriority";
            this.cmbPriority.Size = new System.Drawing.Size(96, 21);
            this.cmbPriority.TabIndex = 5;
            this.cmbPriority.SelectedIndexChanged += new System.EventHandler(this.cmbPriority_SelectedIndexChanged);
            // 
            // rdoViewByPriority
            // 
            this.rdoViewByPriority.AutoSize = true;
            this.rdoViewByPriority.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoViewByPriority.Location = new System.Drawing.Point(13, 92);
            this.rdoViewByPriority.Name = "rdoViewByPriority";
            this.rdoViewByPriority.Size = new System.Drawing.Size(72, 17);
            this.rdoViewByPriority.TabIndex = 4;
            this.rdoViewByPriority.TabStop = true;
            this.rdoViewByPriority.Text = "By &priority:";
            this.rdoViewByPriority.UseVisualStyleBackColor = true;
            // 
            // cmbTaskStatus
            // 
            this.cmbTaskStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTaskStatus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbTaskStatus.FormattingEnabled = true;
            this.cmbTaskStatus.Items.AddRange(new object[] {
            "Not Started",
            "In Progress",
            "Completed",
            "On Hold",
            "Deferred"});
            this.cmbTaskStatus.Location = new System.Drawing.Point(108, 57);
            this.cmbTaskStatus.Name = "cmbTaskStatus";
            this.cmbTaskStatus.Size = new System.Drawing.Size(96, 21);
            this.cmbTaskStatus.TabIndex = 3;
            this.cmbTaskStatus.SelectedIndexChanged += new System.EventHandler(this.cmbTaskStatus_SelectedIndexChanged);
            // 
            // rdoViewByStatus
            // 
            this.rdoViewByStatus.AutoSize = true;
            this.rdoViewByStatus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoViewByStatus.Location = new System.Drawing.Point(13, 57);
            this.rdoViewByStatus.Name = "rdoViewByStatus";
            this.rdoViewByStatus.Size = new System.Drawing.Size(70, 17);
            this.rdoViewByStatus.TabIndex = 2;
            this.rdoViewByStatus.TabStop = true;
            this.rdoViewByStatus.Text = "By &status:";
            this.rdoViewByStatus.UseVisualStyleBackColor = true;
            // 
            // dtUpdatedOnAfter
            // 
            this.dtUpdatedOnAfter.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtUpdatedOnAfter.Location = new System.Drawing.Point(170, 127);
            this.dtUpdatedOnAfter.Name = "dtUpdatedOnAfter";
            this.dtUpdatedOnAfter.Size = new System.Drawing.Size(88, 20);
            this.dtUpdatedOnAfter.TabIndex = 8;
            this.dtUpdatedOnAfter.ValueChanged += new System.EventHandler(this.dtUpdatedOnAfter_ValueChanged);
            // 
            // rdoTasksByDate
            // 
            this.rdoTasksByDate.AutoSize = true;
            this.rdoTasksByDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoTasksByDate.Location = new System.Drawing.Point(13, 22);
            this.rdoTasksByDate.Name = "rdoTasksByDate";
            this.rdoTasksByDate.Size = new System.Drawing.Size(62, 17);
            this.rdoTasksByDate.TabIndex = 0;
            this.rdoTasksByDate.TabStop = true;
            this.rdoTasksByDate.Tag = "1";
            this.rdoTasksByDate.Text = "&Due on:";
            this.rdoTasksByDate.UseVisualStyleBackColor = true;
            // 
            // dtDueOn
            // 
            this.dtDueOn.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtDueOn.Location = new System.Drawing.Point(108, 22);
            this.dtDueOn.Name = "dtDueOn";
            this.dtDueOn.Size = new System.Drawing.Size(88, 20);
            this.dtDueOn.TabIndex = 1;
            this.dtDueOn.ValueChanged += new System.EventHandler(this.dtDueOn_ValueChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Image = global::AlviLio.Properties.Resources.close;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(211, 314);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(73, 41);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "C&lose";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnFilter
            // 
            this.btnFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFilter.Image = global::AlviLio.Properties.Resources.Apply;
            this.btnFilter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFilter.Location = new System.Drawing.Point(121, 314);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(72, 41);
            this.btnFilter.TabIndex = 17;
            this.btnFilter.Text = "&Filter";
            this.btnFilter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // frmTaskOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(415, 377);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnFilter);
            this.Controls.Add(this.grpFilterTasks);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmTaskOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Filter";
            this.Load += new System.EventHandler(this.frmTaskOptions_Load);
            this.grpFilterTasks.ResumeLayout(false);
            this.grpFilterTasks.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
