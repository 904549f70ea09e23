using System.Net;

namespace Melvemex.Net
{
    public static class WebProxySettings
    {
        /// <summary>
        /// Sets the credentials of the default web proxy: the given user, or the logged-on
        /// user's when no user name is set.
        /// </summary>
        public static void SetCredentials(string userName, string password)
        {
            WebRequest.DefaultWebProxy.Credentials = string.IsNullOrEmpty(userName) ? CredentialCache.DefaultCredentials : new NetworkCredential(userName, password);
        }
    }
}
