/*
 * Shows a summary of the current login in the WebBrowser inherited from AdminSummary. Each refresh
 * reads the login's credentials from the SessionState singleton, copies them into fields and
 * navigates the browser to a server page whose query string carries those values. It must run
 * after a login has set AppCredentials, because every field is read through it.
 */
namespace Caldalix.Host.SuiteManager
{
	using System;

	using Caldalix.Suite;
    using Caldalix.Suite.Net;
    using Caldalix.Suite.Admin;

    public class InfoSummaryDocklet : AdminSummary
	{
		private System.ComponentModel.IContainer components;

        int user_id;
        string databasePlatform;
        string databaseIdentifier;
        string loginName;
        string userFullName;

        public InfoSummaryDocklet()
		{
            this.InitializeComponent();
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

        /// <summary>
        /// Callers refresh through this override. It rebuilds the URL every time, so the page
        /// always reflects the session as it stands at that moment.
        /// </summary>
        public override void RefreshSummary()
        {          
            Navigate();
        }

        void Navigate()
        {
            SessionState sessionState = SessionState.GetInstance();

            databaseIdentifier = sessionState.AppCredentials.DatabaseIdentifier;
            databasePlatform = sessionState.AppCredentials.DatabasePlatform.DisplayText;
            loginName = sessionState.AppCredentials.LoginName;
            userFullName = sessionState.AppCredentials.UserFullName;
            user_id = sessionState.AppCredentials.UserId;

            BrowserManager bMan = new BrowserManager();
            // Text values go through Uri.EscapeDataString, so a space or '&' in a name cannot
            // break the query. The numeric user_id is appended as is, and appName is already
            // percent-encoded.
            string url = bMan.GetBSIWebUrl("servlet/com.bsi.servlets.AdminServlet?cmd=appinfosummary" + "&dbId=" + Uri.EscapeDataString(databaseIdentifier) + "&dbPlatform=" + Uri.EscapeDataString(databasePlatform)
                + "&loginName=" + Uri.EscapeDataString(loginName) + "&fullName=" + Uri.EscapeDataString(userFullName)
                + "&user_id=" + user_id + "&appName=Suite%20Manager");


            bMan.NavigateToBSIWebUrl(this.WebBrowser, url);
        }


	} // END OF Class
}
