using System.Collections.Generic;
using System.Windows.Forms;

namespace StartupInformation
{
    /// <summary>
    /// Keeps the browsers of the open information dialogs; a dialog attaches its browser once the
    /// window is shown and detaches it when the window closes.
    /// </summary>
    internal class StartupTimerProvider
    {
        private readonly List<WebBrowser> browsers = new List<WebBrowser>();

        internal void AttachBrowser(WebBrowser browser)
        {
            if (!this.browsers.Contains(browser))
            {
                this.browsers.Add(browser);
            }
        }

        internal void DetachBrowser(WebBrowser browser)
        {
            this.browsers.Remove(browser);
        }
    }
}
