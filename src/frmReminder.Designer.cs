namespace AlviLio
{
    partial class frmReminder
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
            this.lblRemindOn = new System.Windows.Forms.Label();
            this.dtReminderDate = new System.Windows.Forms.DateTimePicker();
            this.dtReminderTime = new System.Windows.Forms.DateTimePicker();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblRemindOn
            // 
            this.lblRemindOn.AutoSize = true;
            this.lblRemindOn.Location = new System.Drawing.Point(12, 15);
            this.lblRemindOn.Name = "lblRemindOn";
            this.lblRemindOn.Size = new System.Drawing.Size(64, 13);
            this.lblRemindOn.TabIndex = 0;
            this.lblRemindOn.Text = "Remind me:";
            // 
            // dtReminderDate
            // 
            this.dtReminderDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtReminderDate.Location = new System.Drawing.Point(82, 12);
            this.dtReminderDate.Name = "dtReminderDate";
            this.dtReminderDate.Size = new System.Drawing.Size(100, 20);
            this.dtReminderDate.TabIndex = 1;
            // 
            // dtReminderTime
            // 
            this.dtReminderTime.CustomFormat = "HH:mm";
            this.dtReminderTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtReminderTime.Location = new System.Drawing.Point(188, 12);
            this.dtReminderTime.Name = "dtReminderTime";
            this.dtReminderTime.ShowUpDown = true;
            this.dtReminderTime.Size = new System.Drawing.Size(70, 20);
            this.dtReminderTime.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(102, 45);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(183, 45);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmReminder
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(270, 80);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dtReminderTime);
            this.Controls.Add(this.dtReminderDate);
            this.Controls.Add(this.lblRemindOn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmReminder";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set Reminder";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblRemindOn;
        private System.Windows.Forms.DateTimePicker dtReminderDate;
        private System.Windows.Forms.DateTimePicker dtReminderTime;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
