namespace AlviLio
{
    partial class frmFIlterImages2
    {
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFIlterImages2));
            this.rdoEncrypted = new System.Windows.Forms.RadioButton();
            this.lblToDate = new System.Windows.Forms.Label();
            this.dtToDate = new System.Windows.Forms.DateTimePicker();
            this.cmbUpdatedOnAfter = new System.Windows.Forms.ComboBox();
            this.rdoUpdatedOnAfter = new System.Windows.Forms.RadioButton();
            this.dtUpdatedOnAfter = new System.Windows.Forms.DateTimePicker();
            this.rdoBookmarks = new System.Windows.Forms.RadioButton();
            this.txtWinUser = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnFilter = new System.Windows.Forms.Button();
            this.rdoUpdatedBy = new System.Windows.Forms.RadioButton();
            this.grpFilterPictures = new System.Windows.Forms.GroupBox();
            this.grpFilterPictures.SuspendLayout();
            this.SuspendLayout();
            // 
            // rdoEncrypted
            // 
            this.rdoEncrypted.AutoSize = true;
            this.rdoEncrypted.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoEncrypted.Location = new System.Drawing.Point(17, 86);
            this.rdoEncrypted.Name = "rdoEncrypted";
            this.rdoEncrypted.Size = new System.Drawing.Size(72, 17);
            this.rdoEncrypted.TabIndex = 6;
            this.rdoEncrypted.Text = "Encrypted";
            this.rdoEncrypted.UseVisualStyleBackColor = true;
            // 
            // lblToDate
            // 
            this.lblToDate.AutoSize = true;
            this.lblToDate.Location = new System.Drawing.Point(260, 22);
            this.lblToDate.Name = "lblToDate";
            this.lblToDate.Size = new System.Drawing.Size(16, 13);
            this.lblToDate.TabIndex = 10;
            this.lblToDate.Text = "to";
            this.lblToDate.Visible = false;
            // 
            // dtToDate
            // 
            this.dtToDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtToDate.Location = new System.Drawing.Point(282, 20);
            this.dtToDate.Name = "dtToDate";
            this.dtToDate.Size = new System.Drawing.Size(88, 20);
            this.dtToDate.TabIndex = 3;
            this.dtToDate.Visible = false;
            this.dtToDate.ValueChanged += new System.EventHandler(this.dtToDate_ValueChanged);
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
            this.cmbUpdatedOnAfter.Location = new System.Drawing.Point(104, 19);
            this.cmbUpdatedOnAfter.Name = "cmbUpdatedOnAfter";
            this.cmbUpdatedOnAfter.Size = new System.Drawing.Size(54, 21);
            this.cmbUpdatedOnAfter.TabIndex = 1;
            this.cmbUpdatedOnAfter.SelectedIndexChanged += new System.EventHandler(this.cmbUpdatedOnAfter_SelectedIndexChanged);
            // 
            // rdoUpdatedOnAfter
            // 
            this.rdoUpdatedOnAfter.AutoSize = true;
            this.rdoUpdatedOnAfter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoUpdatedOnAfter.Location = new System.Drawing.Point(17, 18);
            this.rdoUpdatedOnAfter.Name = "rdoUpdatedOnAfter";
            this.rdoUpdatedOnAfter.Size = new System.Drawing.Size(65, 17);
            this.rdoUpdatedOnAfter.TabIndex = 0;
            this.rdoUpdatedOnAfter.Text = "Updated";
            this.rdoUpdatedOnAfter.UseVisualStyleBackColor = true;
            // 
            // dtUpdatedOnAfter
            // 
            this.dtUpdatedOnAfter.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtUpdatedOnAfter.Location = new System.Drawing.Point(166, 20);
            this.dtUpdatedOnAfter.Name = "dtUpdatedOnAfter";
            this.dtUpdatedOnAfter.Size = new System.Drawing.Size(88, 20);
            this.dtUpdatedOnAfter.TabIndex = 2;
            this.dtUpdatedOnAfter.ValueChanged += new System.EventHandler(this.dtUpdatedOnAfter_ValueChanged);
            // 
            // rdoBookmarks
            // 
            this.rdoBookmarks.AutoSize = true;
            this.rdoBookmarks.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoBookmarks.Location = new System.Drawing.Point(17, 120);
            this.rdoBookmarks.Name = "rdoBookmarks";
            this.rdoBookmarks.Size = new System.Drawing.Size(77, 17);
            this.rdoBookmarks.TabIndex = 7;
            this.rdoBookmarks.Text = "Bookmarks";
            this.rdoBookmarks.UseVisualStyleBackColor = true;
            // 
            // txtWinUser
            // 
            this.txtWinUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtWinUser.Location = new System.Drawing.Point(104, 52);
            this.txtWinUser.Name = "txtWinUser";
            this.txtWinUser.Size = new System.Drawing.Size(93, 20);
            this.txtWinUser.TabIndex = 5;
            this.txtWinUser.Enter += new System.EventHandler(this.txtWinUser_Enter);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Image = global::AlviLio.Properties.Resources.close;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(209, 185);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(79, 41);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "&Close";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnFilter
            // 
            this.btnFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFilter.Image = global::AlviLio.Properties.Resources.Apply;
            this.btnFilter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFilter.Location = new System.Drawing.Point(119, 185);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(72, 41);
            this.btnFilter.TabIndex = 15;
            this.btnFilter.Text = "&Filter";
            this.btnFilter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // rdoUpdatedBy
            // 
            this.rdoUpdatedBy.AutoSize = true;
            this.rdoUpdatedBy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoUpdatedBy.Location = new System.Drawing.Point(17, 52);
            this.rdoUpdatedBy.Name = "rdoUpdatedBy";
            this.rdoUpdatedBy.Size = new System.Drawing.Size(79, 17);
            this.rdoUpdatedBy.TabIndex = 4;
            this.rdoUpdatedBy.Text = "Updated by";
            this.rdoUpdatedBy.UseVisualStyleBackColor = true;
            // 
            // grpFilterPictures
            // 
            this.grpFilterPictures.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.grpFilterPictures.Controls.Add(this.rdoBookmarks);
            this.grpFilterPictures.Controls.Add(this.txtWinUser);
            this.grpFilterPictures.Controls.Add(this.rdoUpdatedBy);
            this.grpFilterPictures.Controls.Add(this.rdoEncrypted);
            this.grpFilterPictures.Controls.Add(this.lblToDate);
            this.grpFilterPictures.Controls.Add(this.dtToDate);
            this.grpFilterPictures.Controls.Add(this.cmbUpdatedOnAfter);
            this.grpFilterPictures.Controls.Add(this.rdoUpdatedOnAfter);
            this.grpFilterPictures.Controls.Add(this.dtUpdatedOnAfter);
            this.grpFilterPictures.Location = new System.Drawing.Point(12, 12);
            this.grpFilterPictures.Name = "grpFilterPictures";
            this.grpFilterPictures.Size = new System.Drawing.Size(391, 158);
            this.grpFilterPictures.TabIndex = 17;
            this.grpFilterPictures.TabStop = false;
            this.grpFilterPictures.Text = "Filter by";
            // 
            // frmFIlterImages2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(416, 239);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnFilter);
            this.Controls.Add(this.grpFilterPictures);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmFIlterImages2";
            this.Text = "Filter Images";
            this.Load += new System.EventHandler(this.frmFIlterImages2_Load);
            this.grpFilterPictures.ResumeLayout(false);
            this.grpFilterPictures.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton rdoEncrypted;
        private System.Windows.Forms.Label lblToDate;
        private System.Windows.Forms.DateTimePicker dtToDate;
        private System.Windows.Forms.ComboBox cmbUpdatedOnAfter;
        private System.Windows.Forms.RadioButton rdoUpdatedOnAfter;
        private System.Windows.Forms.DateTimePicker dtUpdatedOnAfter;
        private System.Windows.Forms.RadioButton rdoBookmarks;
        private System.Windows.Forms.TextBox txtWinUser;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.RadioButton rdoUpdatedBy;
        private System.Windows.Forms.GroupBox grpFilterPictures;
    }
}
