namespace AlviLio
{
    partial class frmStartup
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
            this.lblStarting = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblStarting
            // 
            this.lblStarting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStarting.Name = "lblStarting";
            this.lblStarting.Text = "Starting AlviLio...";
            this.lblStarting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmStartup
            // 
            this.ClientSize = new System.Drawing.Size(260, 80);
            this.Controls.Add(this.lblStarting);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmStartup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AlviLio";
            this.Load += new System.EventHandler(this.frmStartup_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblStarting;
    }
}
