using System;

namespace StartupInformation
{
    /// <summary>
    /// Informationsdialog, der beim Start angezeigt wird.
    /// </summary>
    public interface IStartupInformationDialog
    {
        bool DisplayedInCurrentSession { get; }

        void Close();

        void Configure(string tenant, string systemName);

        bool NavigateIfOpen(DateTime now);

        void Show(DateTime now);
    }
}
