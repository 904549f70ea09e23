using System.Reflection;

namespace Melvemex.DataAnalytics.Transmitter.Models
{
    /// <summary>
    /// An installer event. Installation type and status are fixed at construction and cannot be
    /// changed afterwards.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class AppInstallerEventModel : AppEventModel
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="AppInstallerEventModel" /> class.
        /// </summary>
        /// <param name="installationType">Defines installation process.</param>
        /// <param name="installationStatus">Defines current installation status.</param>
        public AppInstallerEventModel(AppInstallationType installationType, AppInstallationStatus installationStatus)
            : base(AppEventType.Installer)
        {
            // Both values pass through ValidateEnumValue before either one is stored. An integer
            // cast to an enum outside its defined members reaches this check.
            installationType.ValidateEnumValue();
            installationStatus.ValidateEnumValue();

            // These properties are get-only, so this constructor is the only place they are set.
            InstallationType = installationType;
            InstallationStatus = installationStatus;
        }

        /// <summary>
        /// Type of installation process. Required by <see cref="AppEventType.Installer"/>.
        /// </summary>
        public AppInstallationType InstallationType { get; }

        /// <summary>
        /// Current status of the installation process. Required by <see cref="AppEventType.Installer"/>.
        /// </summary>
        public AppInstallationStatus InstallationStatus { get; }

        /// <summary>
        /// Name of the bundle. Required by <see cref="AppEventType.Installer"/>.
        /// </summary>
        public string BundleName { get; set; }
    }
}
