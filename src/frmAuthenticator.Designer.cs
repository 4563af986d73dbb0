namespace XL_Upload
{
    partial class frmAuthenticator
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
            this.webTeamBinderSSO = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webTeamBinderSSO
            // 
            this.webTeamBinderSSO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webTeamBinderSSO.Location = new System.Drawing.Point(0, 0);
            this.webTeamBinderSSO.MinimumSize = new System.Drawing.Size(20, 20);
            this.webTeamBinderSSO.Name = "webTeamBinderSSO";
            this.webTeamBinderSSO.Size = new System.Drawing.Size(720, 571);
            this.webTeamBinderSSO.TabIndex = 1;
            this.webTeamBinderSSO.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webTeamBinderSSO_DocumentCompleted);
            // 
            // frmAuthenticator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 571);
            this.Controls.Add(this.webTeamBinderSSO);
            this.Name = "frmAuthenticator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Access TeamBinder via company Single Sign-On";
            this.Load += new System.EventHandler(this.frmAuthenticator_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.WebBrowser webTeamBinderSSO;
    }
}
