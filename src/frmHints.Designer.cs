namespace AlviLio
{
    partial class frmHints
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
            this.lblHints = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblHints
            // 
            this.lblHints.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHints.Location = new System.Drawing.Point(10, 10);
            this.lblHints.Name = "lblHints";
            this.lblHints.Size = new System.Drawing.Size(364, 161);
            this.lblHints.TabIndex = 0;
            // 
            // frmHints
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 181);
            this.Controls.Add(this.lblHints);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmHints";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Hints";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblHints;
    }
}
