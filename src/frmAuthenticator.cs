using System;
using System.Windows.Forms;

namespace XL_Upload
{
	public partial class frmAuthenticator : Form
	{
        public string StartupUrl { get; set; }

        public string ADFSToken { get; set; }

        public frmAuthenticator()
        {
            InitializeComponent();
        }

        private void webTeamBinderSSO_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Redirects through sign-in also complete here; only StartupUrl's page, once loaded, ends the
            // dialog. It is compared as a Uri, so the host's case and a bare host's "/" don't matter.
            if(e.Url.Equals(StartupUrl))
            {
                ADFSToken = webTeamBinderSSO.DocumentText;
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void frmAuthenticator_Load(object sender, EventArgs e)
        {
            // Set StartupUrl before showing the form.
            webTeamBinderSSO.Navigate(StartupUrl);
        }
    }
}
