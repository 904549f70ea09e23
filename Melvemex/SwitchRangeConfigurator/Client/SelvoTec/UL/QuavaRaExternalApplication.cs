/*
 * Acts as the Revit entry point for the add-in. OnStartup reads embedded images and builds the
 * application settings: identity, language and localization tables, update URL and branding. It
 * then configures a log file in the user's roaming application data folder and registers the
 * settings in the shared service registry. Finally it hands control to the shared add-in startup,
 * and OnShutdown passes straight to the shared shutdown. The settings are registered before
 * Startup runs; CommandBase later resolves AppSettings under the same registry key.
 */
namespace Melvemex.SwitchRangeConfigurator.Client.SelvoTec.UL
{
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.UI;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using Melvemex.AddIn;
    using SwiRaC.Infrastructure;

    /// <summary>
    /// Manual transaction and regeneration modes mean Revit opens no transaction for this
    /// application automatically.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class QuavaRaExternalApplication : IExternalApplication
    {
        public Autodesk.Revit.UI.Result OnShutdown(UIControlledApplication application)
        {
            return Infrastructure.AddInServices.Shutdown(application);
        }

        public Autodesk.Revit.UI.Result OnStartup(UIControlledApplication application)
        {
            // GetManifestResourceStream returns null for a name that is not embedded in this
            // assembly, and the image loading below depends on these streams.
            Assembly assembly = Assembly.GetExecutingAssembly();
            Stream iconStream = assembly.GetManifestResourceStream(StringTable.Get(0));
            Stream ribbonLogoStream = assembly.GetManifestResourceStream(StringTable.Get(156));
            Stream ribbonIconStream = assembly.GetManifestResourceStream(StringTable.Get(322));
            Stream appIconStream = assembly.GetManifestResourceStream(StringTable.Get(488));

            // The single name feeds AppGenericName, the branding ApplicationName and a folder in
            // the log path.
            string appName = StringTable.Get(650);

            AppSettings appSettings = new AppSettings
            {
                AppGenericName = appName,
                AppGuid = StringTable.Get(728),
                ErrataGardenAppName = StringTable.Get(804),
                ClientId = StringTable.Get(894),
                ClientSecret = StringTable.Get(966),
                GoogleAnalyticsAppName = StringTable.Get(1042),
                Languages = new Dictionary<string, string>
                            {
                                { StringTable.Get(1074), StringTable.Get(1088) },
                                { StringTable.Get(1106), StringTable.Get(1120) },
                                { StringTable.Get(1138), StringTable.Get(1152) },
                                { StringTable.Get(1172), StringTable.Get(1186) }
                            },
                Localizations = new Dictionary<string, int>
                                {
                                    { StringTable.Get(1204), 1397882974 },
                                    { StringTable.Get(1212), 1397882961 },
                                    { StringTable.Get(1220), 1397883048 }
                                },
                IsPilot = false
            };

            // IsPilot is set to false just above, so this always picks entry 1228; entry 1366
            // applies only if IsPilot is changed to true.
            appSettings.AutoUpdateUrl = appSettings.IsPilot ? StringTable.Get(1366) : StringTable.Get(1228);

            BrandingLocalization localization = new BrandingLocalization
            {
                LocalizationKey = StringTable.Get(1516),
                ApplicationName = appName,
                Logo = PresentationHelpers.ImageLoader.LoadImage(iconStream),
                RibbonLogo = System.Drawing.Image.FromStream(ribbonLogoStream),
                RibbonIcon = System.Drawing.Image.FromStream(ribbonIconStream),
                RibbonAppName = StringTable.Get(1534),
                ApplicationIcon = PresentationHelpers.ImageLoader.LoadIcon(appIconStream),
            };
            // The initializer does not set BrandingLocalizations, so this relies on AppSettings
            // creating that collection itself.
            appSettings.BrandingLocalizations.Add(localization);
            // The log path is the roaming ApplicationData folder, a fixed folder, the app name, a
            // subfolder and a file name, logged at Info level.
            Melvemex.Logger.LogFile.Configure(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), StringTable.Get(1552), appSettings.AppGenericName, StringTable.Get(1574), StringTable.Get(1584)), global::Melvemex.Logger.Level.Info);

            ServiceRegistry.Instance.Register(StringTable.Get(1642), typeof(AppSettings), appSettings);
            return Infrastructure.AddInServices.Startup(application);
        }

        /// <summary>
        /// Runtime initialization runs in the constructor, before Revit calls OnStartup on the
        /// instance.
        /// </summary>
        public QuavaRaExternalApplication()
        {
            RuntimeInitializer.EnsureInitialized();
        }
    }
}
