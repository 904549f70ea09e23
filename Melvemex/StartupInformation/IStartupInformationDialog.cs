namespace StartupInformation
{
    /// <summary>
    /// Informationsdialog, der beim Start angezeigt wird.
    /// </summary>
    public interface IStartupInformationDialog
    {
    }
}
