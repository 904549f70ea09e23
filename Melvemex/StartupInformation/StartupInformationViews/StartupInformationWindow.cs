using System.Windows.Forms;

namespace StartupInformation.StartupInformationViews
{
    /// <summary>
    /// The web-browser window used as the startup information dialog.
    /// </summary>
    public class StartupInformationWindow : WebBrowserWindow
    {
        public WebBrowser Browser
        {
            get
            {
                return this.webBrowser;
            }
        }
    }
}
