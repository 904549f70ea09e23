using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows;
using System.Windows.Interop;
using Melvemex.Logger;

namespace StartupInformation
{
    internal class StartupInformationDialog : IStartupInformationDialog
    {
        /// <summary>
        /// Static, so the flag is shared by all instances and stays set for the lifetime of the
        /// process once any dialog was shown.
        /// </summary>
        private static bool displayedInCurrentSession;
        private readonly string urlWithoutMinDisplayDays;
        private readonly int minDisplayDays;
        private readonly IntPtr ownerWindow;
        private readonly StartupTimerProvider timerProvider = null;
        private string tenant;
        private string systemName;
        private StartupInformationViews.StartupInformationWindow dialogWindow;

        /// <summary>
        /// All arguments are required: the strings must not be blank, minDisplayDays must be
        /// positive and the owner handle must not be zero.
        /// </summary>
        internal StartupInformationDialog(string urlWithoutMinDisplayDays, int minDisplayDays, StartupTimerProvider timerProvider, IntPtr ownerWindow, string tenant, string systemName)
        {
            if (string.IsNullOrWhiteSpace(urlWithoutMinDisplayDays))
            {
                throw new ArgumentNullException("urlWithoutMinDisplayDays");
            }
            if (minDisplayDays <= 0)
            {
                throw new ArgumentOutOfRangeException("minDisplayDays");
            }
            if (ownerWindow == IntPtr.Zero)
            {
                throw new ArgumentOutOfRangeException("ownerWindow");
            }
            if (string.IsNullOrWhiteSpace(tenant))
            {
                throw new ArgumentNullException("tenant");
            }
            if (string.IsNullOrWhiteSpace(systemName))
            {
                throw new ArgumentNullException("systemName");
            }
            if (timerProvider == null)
            {
                throw new ArgumentNullException("timerProvider");
            }

            this.urlWithoutMinDisplayDays = urlWithoutMinDisplayDays;
            // The query parameters are appended directly after this prefix, so it must end with
            // "&". For example, "a?x=1" becomes "a?x=1&tenant=...".
            if (!this.urlWithoutMinDisplayDays.EndsWith("&"))
            {
                this.urlWithoutMinDisplayDays += "&";
            }
            this.minDisplayDays = minDisplayDays;
            this.ownerWindow = ownerWindow;
            this.tenant = tenant;
            this.systemName = systemName;
            this.timerProvider = timerProvider;
        }

        /// <summary>
        /// Überprüft, ob der Dialog in der aktuellen Sitzung angezeigt wurde.
        /// </summary>
        public bool DisplayedInCurrentSession
        {
            get
            {
                return displayedInCurrentSession;
            }
            private set
            {
                displayedInCurrentSession = value;
            }
        }

        /// <summary>
        /// Schließt den Informationsdialog.
        /// </summary>
        public void Close()
        {
            if (this.dialogWindow != null)
            {
                this.dialogWindow.Close();
            }
            // Clearing the field here also covers the case where OnDialogClosed already ran during
            // Close and set it to null.
            this.dialogWindow = null;
        }

        /// <summary>
        /// Konfiguriert den Startup-Dialog neu.
        /// </summary>
        /// <param name="tenant">Kunden ID</param>
        /// <param name="systemName">Anwendungsname</param>
        public void Configure(string tenant, string systemName)
        {
            // The values are checked before either field changes, so a failed call leaves the
            // previous configuration intact. The new values take effect with the next BuildUrl.
            if (string.IsNullOrWhiteSpace(tenant))
            {
                throw new ArgumentNullException("tenant");
            }
            if (string.IsNullOrWhiteSpace(systemName))
            {
                throw new ArgumentNullException("systemName");
            }
            this.tenant = tenant;
            this.systemName = systemName;
        }

        /// <summary>
        /// Navigiert direkt mit der URL.
        /// </summary>
        /// <param name="now">Annahme, dass das Event zu diesem Zeitpunkt ausgelöst wird</param>
        /// <returns>True, wenn der Dialog vorhanden ist.</returns>
        public bool NavigateIfOpen(DateTime now)
        {
            if (this.dialogWindow != null)
            {
                this.dialogWindow.Browser.Navigate(this.BuildUrl(now));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Zeigt den Dialog an, wenn der Dialog noch nicht existiert.
        /// </summary>
        /// <param name="now">Annahme, dass das Event zu diesem Zeitpunkt ausgelöst wird</param>
        public void Show(DateTime now)
        {
            // The flag is set before the window opens, so it is already true even if opening
            // fails.
            DisplayedInCurrentSession = true;
            if (this.dialogWindow == null)
            {
                this.OpenDialog(now);
                return;
            }
            if (this.dialogWindow.WindowState == WindowState.Minimized)
            {
                this.dialogWindow.WindowState = WindowState.Normal;
            }
            // Toggling Topmost on and off brings an existing window in front of the owner without
            // leaving it pinned above other windows.
            this.dialogWindow.Activate();
            this.dialogWindow.Topmost = true;
            this.dialogWindow.Topmost = false;
            this.dialogWindow.Focus();
        }

        /// <summary>
        /// Erstellt die URL mit der in UTC konvertierten lokalen <see cref="DateTime"/>.
        /// </summary>
        private string BuildUrl(DateTime now)
        {
            string text = string.Format("{0}tenant={1}&system={2}&time={3}", new object[]
            {
                this.urlWithoutMinDisplayDays,
                this.tenant,
                this.systemName,
                now.ToUniversalTime().ToString("o", CultureInfo.InvariantCulture)
            });

            // With 20 days, no displayduration parameter is sent. Any other positive value is
            // appended, so 5 gives "&displayduration=5".
            if (this.minDisplayDays != 20)
            {
                text += string.Format("&displayduration={0}", this.minDisplayDays);
            }
            return text;
        }

        /// <summary>
        /// Öffnet eine externe URL im Standardbrowser, nur für "http" und "https".
        /// </summary>
        /// <param name="url">Pfad</param>
        /// <returns>True, wenn es erfolgreich ausgeführt wird.</returns>
        private static bool OpenExternalUrl(string url)
        {
            bool flag = false;
            Uri uri;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                // Only http and https are handed to Process.Start, which would otherwise also
                // launch local files or other protocol handlers. A relative address has no scheme
                // and is not parsed at all.
                if (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                {
                    try
                    {
                        Process.Start(url);
                        flag = true;
                    }
                    catch (Exception ex)
                    {
                        AddInLogger.Instance.Error("OpenExternalUrl", LogMessages.ERROR_FOUND, string.Format("Url: {0}, Exception: {1}, Message: {2}", url, ex.GetType().Name, ex.Message));
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Öffnet den Informationsdialog
        /// </summary>
        /// <param name="now">Annahme, dass das Event zu diesem Zeitpunkt ausgelöst wird</param>
        private void OpenDialog(DateTime now)
        {
            this.dialogWindow = new StartupInformationViews.StartupInformationWindow();
            var windowInteropHelper = new WindowInteropHelper(this.dialogWindow);
            // Setting the native owner handle keeps the WPF window above the host application and
            // minimizes it together with its owner.
            windowInteropHelper.Owner = this.ownerWindow;
            this.dialogWindow.Show();
            // Event wiring happens after Show, and the first navigation only after the browser is
            // attached to the timer provider and the handlers are registered.
            this.timerProvider.AttachBrowser(this.dialogWindow.Browser);
            this.dialogWindow.Browser.NewWindow += new System.ComponentModel.CancelEventHandler(this.OnBrowserNewWindow);
            this.dialogWindow.Closed += new EventHandler(this.OnDialogClosed);
            this.dialogWindow.Browser.Navigate(this.BuildUrl(now));
        }

        /// <summary>
        /// Verwaltet das <see cref="E:System.Windows.Forms.WebBrowser.NewWindow"/>-Ereignis.
        /// </summary>
        /// <param name="sender">Objekt des Ereignisses</param>
        /// <param name="e">Argument, dessen Cancel true wird, wenn der Link extern geöffnet wurde.</param>
        private void OnBrowserNewWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            System.Windows.Forms.HtmlDocument document;
            document = this.dialogWindow.Browser.Document;
            if (document != null)
            {
                System.Windows.Forms.HtmlElement htmlElement;
                htmlElement = document.ActiveElement;

                // Walks up from the focused element to the nearest ancestor with an href, so a
                // click on an image or span inside a link still finds the link target. Ends at
                // null when no ancestor carries an href.
                for (; htmlElement != null && string.IsNullOrWhiteSpace(htmlElement.GetAttribute("href")); htmlElement = htmlElement.Parent)
                {
                }

                if (htmlElement != null)
                {
                    string url = htmlElement.GetAttribute("href");
                    // Cancel is set only when the browser process was started; otherwise the
                    // embedded browser keeps its default new-window behaviour.
                    e.Cancel = OpenExternalUrl(url);
                }
            }
        }

        /// <summary>
        /// Verwaltet das <see cref="E:System.Windows.Window.Closed"/>-Ereignis.
        /// </summary>
        /// <param name="sender">Objekt des Ereignisses</param>
        /// <param name="e">Argument</param>
        private void OnDialogClosed(object sender, EventArgs e)
        {
            // The handlers are removed and the browser detached before the field is cleared,
            // because Close and NavigateIfOpen decide by a null field whether a window exists.
            this.dialogWindow.Closed -= new EventHandler(this.OnDialogClosed);
            this.dialogWindow.Browser.NewWindow -= new System.ComponentModel.CancelEventHandler(this.OnBrowserNewWindow);
            this.timerProvider.DetachBrowser(this.dialogWindow.Browser);
            this.dialogWindow = null;
        }
    }
}
