/*
 * Runs a filter dialog where the user picks one criterion and reports it through a callback as an
 * integer code plus a string value. The constructor builds the controls, the error handler and the
 * category source. Load sets defaults and fills the category combo from a list kept in a field, so
 * the Filter click can map the chosen name back to its ID. Editing any criterion control checks
 * its radio button, and the Filter click acts on whichever radio is checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

namespace AlviLio
{
    public class frmFilterImages : Form
    {
        /// <summary>
        /// Codes sent: 1 updated on date, 2 updated after date, 3 range as "from,to", 4 category
        /// ID, 5 encrypted with value "1", 6 user name; dates use the short date string.
        /// </summary>
        public delegate void FilterNotesItemDelegate(int nFilterOption, string sValue);

        /// <summary>
        /// Invoked without a null check, so if it is unset the click throws and the error handler
        /// reports it.
        /// </summary>
        public FilterNotesItemDelegate FilterNotesItemCallback;
        frmErrorHandler m_oErrorHdlr;
        /// <summary>
        /// Holds stCategory entries in the same order as the items in cmbCategory; replaced on each
        /// SetCategoryList call.
        /// </summary>
        ArrayList m_arrlstCat = new ArrayList();
        clsCategories m_objCat;

        private IContainer components = null;
        private Button btnCancel;
        private Button btnFilter;
        private GroupBox grpFilterNotes;
        private ComboBox cmbCategory;
        private RadioButton rdoByCategory;
        private Label lblToDate;
        private DateTimePicker dtToDate;
        private ComboBox cmbUpdatedOnAfter;
        private RadioButton rdoUpdatedOnAfter;
        private DateTimePicker dtUpdatedOnAfter;
        private RadioButton rdoEncrypted;
        private TextBox txtWinUser;
        private RadioButton rdoUpdatedBy;

        public frmFilterImages(string sDataDir)
        {
            try
            {
                InitializeComponent();
                m_oErrorHdlr = new frmErrorHandler(sDataDir);
                m_objCat = new clsCategories(sDataDir, (int)enCategoryType.NOTES);
            }
            catch (Exception ex)
            {
                // The handler is null if InitializeComponent or the handler's own constructor
                // throws, and then the exception is dropped without a message.
                if (m_oErrorHdlr != null)
                {
                    m_oErrorHdlr.ShowException("1335: Initializing Filter dialog failed.", ex);
                }
            }
        }

        private void frmFilterNotes_Load(object sender, EventArgs e)
        {
            try
            {
                // Setting the index and the date fires their change handlers, which check
                // rdoUpdatedOnAfter, so the category radio must be checked after them to be the
                // default.
                cmbUpdatedOnAfter.SelectedIndex = 0;
                dtUpdatedOnAfter.Value = DateTime.Now;
                rdoByCategory.Checked = true;
                SetCategoryList();
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("1334: Loading Filter dialog failed.", ex);
            }
        }

        public void SetCategoryList()
        {
            try
            {
                stCategory oCat = new stCategory();
                m_arrlstCat = m_objCat.GetCategoriesList();
                // Clearing first keeps repeated calls from adding duplicate names.
                cmbCategory.Items.Clear();
                for (int i=0; i< m_arrlstCat.Count; i++)
                {
                    oCat = (stCategory)m_arrlstCat[i];
                    cmbCategory.Items.Add(oCat.m_sCategoryName);
                }
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("1333: Reading category list failed.", ex);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                if (rdoUpdatedOnAfter.Checked)
                {
                    // Matches on the item text, so these strings must equal the items added in
                    // InitializeComponent.
                    if (cmbUpdatedOnAfter.Text == "on")
                    {
                        FilterNotesItemCallback(1, dtUpdatedOnAfter.Value.ToShortDateString());
                    }
                    else if (cmbUpdatedOnAfter.Text == "after")
                    {
                        FilterNotesItemCallback(2, dtUpdatedOnAfter.Value.ToShortDateString());
                    }
                    else if (cmbUpdatedOnAfter.Text == "from")
                    {
                        // For example, from 10 May to 3 May is rejected and the dialog stays open
                        // for correction.
                        if (dtToDate.Value < dtUpdatedOnAfter.Value)
                        {
                            m_oErrorHdlr.ShowMessage("Invalid date range selected. The 'To' date is earlier than the 'From' date.", (int)enMessageType.Information);
                            return;
                        }
                        FilterNotesItemCallback(3, dtUpdatedOnAfter.Value.ToShortDateString() + "," + dtToDate.Value.ToShortDateString());
                    }
                }
                else if (rdoByCategory.Checked)
                {
                    stCategory oCat = new stCategory();
                    // Linear search by name: with duplicate names the first ID wins, and with no
                    // category selected no callback fires but the dialog still closes.
                    for (int i = 0; i < m_arrlstCat.Count; i++)
                    {
                        oCat = (stCategory)m_arrlstCat[i];
                        if (oCat.m_sCategoryName == cmbCategory.Text)
                        {
                            FilterNotesItemCallback(4, oCat.m_sCategoryID);
                            break;
                        }
                    }
                }
                else if (rdoEncrypted.Checked)
                {
                    FilterNotesItemCallback(5, "1");
                }
                else if (rdoUpdatedBy.Checked)
                {
                    // Whitespace-only input is rejected, though the untrimmed text is what gets
                    // sent.
                    if (txtWinUser.Text.Trim().Length == 0)
                    {
                        m_oErrorHdlr.ShowMessage("Enter the user name to be filtered on.", (int)enMessageType.Information);
                        return;
                    }
                    FilterNotesItemCallback(6, txtWinUser.Text);
                }
                // Reached after the callback runs, or when nothing matched; validation failures
                // return earlier and leave the dialog open.
                Close();
            }
            catch (Exception ex)
            {
                m_oErrorHdlr.ShowException("1034: Applying notes filter failed.", ex);
            }
        }

        private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            rdoByCategory.Checked = true;
        }

        private void cmbUpdatedOnAfter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                rdoUpdatedOnAfter.Checked = true;
                // Index 2 is "from", the only choice that needs the second date.
                if (cmbUpdatedOnAfter.SelectedIndex == 2)
                {
                    lblToDate.Visible = true;
                    dtToDate.Visible = true;
                    // Pulls the end date up to the start so a fresh range is never inverted.
                    if (dtToDate.Value < dtUpdatedOnAfter.Value)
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
                m_oErrorHdlr.ShowException("1336: Setting options failed.",ex);
            }
        }

        private void dtUpdatedOnAfter_ValueChanged(object sender, EventArgs e)
        {
            rdoUpdatedOnAfter.Checked = true;
        }

        private void dtToDate_ValueChanged(object sender, EventArgs e)
        {
            rdoUpdatedOnAfter.Checked = true;
        }

        /// <summary>
        /// Entering the box, by click or tab, selects this filter before any text is typed.
        /// </summary>
        private void txtWinUser_Enter(object sender, EventArgs e)
        {
            rdoUpdatedBy.Checked = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnCancel closes the dialog through its DialogResult and has no click handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFilterImages));
            this.btnCancel = new Button();
            this.btnFilter = new Button();
            this.grpFilterNotes = new GroupBox();
            this.txtWinUser = new TextBox();
            this.rdoUpdatedBy = new RadioButton();
            this.rdoEncrypted = new RadioButton();
            this.cmbCategory = new ComboBox();
            this.rdoByCategory = new RadioButton();
            this.lblToDate = new Label();
            this.dtToDate = new DateTimePicker();
            this.cmbUpdatedOnAfter = new ComboBox();
            this.rdoUpdatedOnAfter = new RadioButton();
            this.dtUpdatedOnAfter = new DateTimePicker();
            this.grpFilterNotes.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Image = global::AlviLio.Properties.Resources.close;
            this.btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new Point(206, 172);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(79, 41);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "&Close";
            this.btnCancel.TextAlign = ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnFilter
            // 
            this.btnFilter.FlatStyle = FlatStyle.Flat;
            this.btnFilter.Image = global::AlviLio.Properties.Resources.Apply;
            this.btnFilter.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnFilter.Location = new Point(116, 172);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new Size(72, 41);
            this.btnFilter.TabIndex = 8;
            this.btnFilter.Text = "&Filter";
            this.btnFilter.TextAlign = ContentAlignment.MiddleRight;
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new EventHandler(this.btnFilter_Click);
            // 
            // grpFilterNotes
            // 
            this.grpFilterNotes.AccessibleRole = AccessibleRole.None;
            this.grpFilterNotes.Controls.Add(this.txtWinUser);
            this.grpFilterNotes.Controls.Add(this.rdoUpdatedBy);
            this.grpFilterNotes.Controls.Add(this.rdoEncrypted);
            this.grpFilterNotes.Controls.Add(this.cmbCategory);
            this.grpFilterNotes.Controls.Add(this.rdoByCategory);
            this.grpFilterNotes.Controls.Add(this.lblToDate);
            this.grpFilterNotes.Controls.Add(this.dtToDate);
            this.grpFilterNotes.Controls.Add(this.cmbUpdatedOnAfter);
            this.grpFilterNotes.Controls.Add(this.rdoUpdatedOnAfter);
            this.grpFilterNotes.Controls.Add(this.dtUpdatedOnAfter);
            this.grpFilterNotes.Location = new Point(9, 12);
            this.grpFilterNotes.Name = "grpFilterNotes";
            this.grpFilterNotes.Size = new Size(391, 145);
            this.grpFilterNotes.TabIndex = 14;
            this.grpFilterNotes.TabStop = false;
            this.grpFilterNotes.Text = "Filter Notes";
            // 
            // txtWinUser
            // 
            this.txtWinUser.BorderStyle = BorderStyle.FixedSingle;
            this.txtWinUser.Location = new Point(104, 97);
            this.txtWinUser.Name = "txtWinUser";
            this.txtWinUser.Size = new Size(93, 20);
            this.txtWinUser.TabIndex = 7;
            this.txtWinUser.Enter += new EventHandler(this.txtWinUser_Enter);
            // 
            // rdoUpdatedBy
            // 
            this.rdoUpdatedBy.AutoSize = true;
            this.rdoUpdatedBy.FlatStyle = FlatStyle.Flat;
            this.rdoUpdatedBy.Location = new Point(19, 98);
            this.rdoUpdatedBy.Name = "rdoUpdatedBy";
            this.rdoUpdatedBy.Size = new Size(79, 17);
            this.rdoUpdatedBy.TabIndex = 6;
            this.rdoUpdatedBy.Text = "Updated by";
            this.rdoUpdatedBy.UseVisualStyleBackColor = true;
            // 
            // rdoEncrypted
            // 
            this.rdoEncrypted.AutoSize = true;
            this.rdoEncrypted.FlatStyle = FlatStyle.Flat;
            this.rdoEncrypted.Location = new Point(253, 98);
            this.rdoEncrypted.Name = "rdoEncrypted";
            this.rdoEncrypted.Size = new Size(72, 17);
            this.rdoEncrypted.TabIndex = 7;
            this.rdoEncrypted.Text = "Encrypted";
            this.rdoEncrypted.UseVisualStyleBackColor = true;
            // 
            // cmbCategory
            // 
            this.cmbCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCategory.FlatStyle = FlatStyle.Flat;
            this.cmbCategory.FormattingEnabled = true;
            this.cmbCategory.Location = new Point(104, 19);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new Size(111, 21);
            this.cmbCategory.TabIndex = 1;
            this.cmbCategory.SelectedIndexChanged += new EventHandler(this.cmbCategory_SelectedIndexChanged);
            // 
            // rdoByCategory
            // 
            this.rdoByCategory.AutoSize = true;
            this.rdoByCategory.FlatStyle = FlatStyle.Flat;
            this.rdoByCategory.Location = new Point(19, 19);
            this.rdoByCategory.Name = "rdoByCategory";
            this.rdoByCategory.Size = new Size(83, 17);
            this.rdoByCategory.TabIndex = 0;
            this.rdoByCategory.TabStop = true;
            this.rdoByCategory.Text = "By category:";
            this.rdoByCategory.UseVisualStyleBackColor = true;
            // 
            // lblToDate
            // 
            this.lblToDate.AutoSize = true;
            this.lblToDate.Location = new Point(260, 62);
            this.lblToDate.Name = "lblToDate";
            this.lblToDate.Size = new Size(16, 13);
            this.lblToDate.TabIndex = 10;
            this.lblToDate.Text = "to";
            this.lblToDate.Visible = false;
            // 
            // dtToDate
            // 
            this.dtToDate.Format = DateTimePickerFormat.Short;
            this.dtToDate.Location = new Point(282, 60);
            this.dtToDate.Name = "dtToDate";
            this.dtToDate.Size = new Size(88, 20);
            this.dtToDate.TabIndex = 5;
            this.dtToDate.Visible = false;
            this.dtToDate.ValueChanged += new EventHandler(this.dtToDate_ValueChanged);
            // 
            // cmbUpdatedOnAfter
            // 
            this.cmbUpdatedOnAfter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbUpdatedOnAfter.FlatStyle = FlatStyle.Flat;
            this.cmbUpdatedOnAfter.FormattingEnabled = true;
            this.cmbUpdatedOnAfter.Items.AddRange(new object[] {
            "on",
            "after",
            "from"});
            this.cmbUpdatedOnAfter.Location = new Point(104, 59);
            this.cmbUpdatedOnAfter.Name = "cmbUpdatedOnAfter";
            this.cmbUpdatedOnAfter.Size = new Size(54, 21);
            this.cmbUpdatedOnAfter.TabIndex = 3;
            this.cmbUpdatedOnAfter.SelectedIndexChanged += new EventHandler(this.cmbUpdatedOnAfter_SelectedIndexChanged);
            // 
            // rdoUpdatedOnAfter
            // 
            this.rdoUpdatedOnAfter.AutoSize = true;
            this.rdoUpdatedOnAfter.FlatStyle = FlatStyle.Flat;
            this.rdoUpdatedOnAfter.Location = new Point(19, 58);
            this.rdoUpdatedOnAfter.Name = "rdoUpdatedOnAfter";
            this.rdoUpdatedOnAfter.Size = new Size(65, 17);
            this.rdoUpdatedOnAfter.TabIndex = 2;
            this.rdoUpdatedOnAfter.Text = "Updated";
            this.rdoUpdatedOnAfter.UseVisualStyleBackColor = true;
            // 
            // dtUpdatedOnAfter
            // 
            this.dtUpdatedOnAfter.Format = DateTimePickerFormat.Short;
            this.dtUpdatedOnAfter.Location = new Point(166, 60);
            this.dtUpdatedOnAfter.Name = "dtUpdatedOnAfter";
            this.dtUpdatedOnAfter.Size = new Size(88, 20);
            this.dtUpdatedOnAfter.TabIndex = 4;
            this.dtUpdatedOnAfter.ValueChanged += new EventHandler(this.dtUpdatedOnAfter_ValueChanged);
            // 
            // frmFilterImages
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(413, 229);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnFilter);
            this.Controls.Add(this.grpFilterNotes);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmFilterImages";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Filter";
            this.Load += new EventHandler(this.frmFilterNotes_Load);
            this.grpFilterNotes.ResumeLayout(false);
            this.grpFilterNotes.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
