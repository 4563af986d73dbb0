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

        private void webTeamBinderSSO_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // Redirects through sign-in also land here; only an exact, case-sensitive match with
            // StartupUrl ends the dialog.
            if(e.Url.ToString() == StartupUrl)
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
