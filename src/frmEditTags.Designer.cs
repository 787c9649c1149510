using System;

namespace AlviLio
{
    partial class frmEditTags
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditTags));
            this.txtEntries = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnAddTag = new System.Windows.Forms.Button();
            this.txtTag = new System.Windows.Forms.TextBox();
            this.lblPrepare = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtEntries
            // 
            this.txtEntries.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtEntries.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtEntries.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEntries.Location = new System.Drawing.Point(12, 62);
            this.txtEntries.Multiline = true;
            this.txtEntries.Name = "txtEntries";
            this.txtEntries.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtEntries.Size = new System.Drawing.Size(368, 113);
            this.txtEntries.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Image = global::AlviLio.Properties.Resources.SaveTask24;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.Location = new System.Drawing.Point(153, 181);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(84, 43);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "         &Save";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(205, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Enter a keyword and press Enter to add it.";
            // 
            // btnAddTag
            // 
            this.btnAddTag.Location = new System.Drawing.Point(444, 380);
            this.btnAddTag.Name = "btnAddTag";
            this.btnAddTag.Size = new System.Drawing.Size(63, 34);
            this.btnAddTag.TabIndex = 4;
            this.btnAddTag.Text = "&Add";
            this.btnAddTag.UseVisualStyleBackColor = true;
            this.btnAddTag.Visible = false;
            // 
            // txtTag
            // 
            this.txtTag.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtTag.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtTag.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTag.Location = new System.Drawing.Point(12, 27);
            this.txtTag.Name = "txtTag";
            this.txtTag.Size = new System.Drawing.Size(198, 20);
            this.txtTag.TabIndex = 0;
            this.txtTag.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTag_KeyDown);
            // 
            // lblPrepare
            // 
            this.lblPrepare.AutoSize = true;
            this.lblPrepare.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblPrepare.Location = new System.Drawing.Point(10, 196);
            this.lblPrepare.Name = "lblPrepare";
            this.lblPrepare.Size = new System.Drawing.Size(137, 13);
            this.lblPrepare.TabIndex = 6;
            this.lblPrepare.Text = "Preparing for first time use...";
            this.lblPrepare.Visible = false;
            // 
            // frmEditTags
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(391, 236);
            this.Controls.Add(this.lblPrepare);
            this.Controls.Add(this.txtTag);
            this.Controls.Add(this.btnAddTag);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtEntries);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditTags";
            this.Text = "Edit Tags";
            this.Load += new System.EventHandler(this.frmEditTags_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtEntries;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnAddTag;
        private System.Windows.Forms.TextBox txtTag;
        private System.Windows.Forms.Label lblPrepare;
    }
}
