namespace CCPKJEDDJOINLBBGGKGLKIFBNHCOKPLKFANJ
{
    /// <summary>
    /// The family downloads of the family creation classes, fetched as FamilyLoading.DownloadManager
    /// fetches them.
    /// </summary>
    public static class DownloadManager
    {
        public static string LCFIKIBIJAANEILBBLEFAGIILCPKPPHKOICN(string familyName)
        {
            return FamilyLoading.DownloadManager.Download(familyName);
        }

        public static string DJCDIPNLLBNEDGEAOJNMFFFDHBKEPJLMPFIK(bool hosted, string familyName)
        {
            return FamilyLoading.DownloadManager.Download(familyName, hosted);
        }

        public static string EMIDHHPMGECEBMCJHLNECPPDCIKALKKPDMLD(int coverClass, string familyName)
        {
            return FamilyLoading.DownloadManager.Download(familyName, coverClass);
        }
    }
}
