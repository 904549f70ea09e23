namespace FamilyCreation
{
    /// <summary>
    /// The family downloads of the family creation classes, fetched as FamilyLoading.DownloadManager
    /// fetches them.
    /// </summary>
    public static class DownloadManager
    {
        public static string Download(string familyName)
        {
            return FamilyLoading.DownloadManager.Download(familyName);
        }

        public static string Download(bool hosted, string familyName)
        {
            return FamilyLoading.DownloadManager.Download(familyName, hosted);
        }

        public static string Download(int coverClass, string familyName)
        {
            return FamilyLoading.DownloadManager.Download(familyName, coverClass);
        }
    }
}
