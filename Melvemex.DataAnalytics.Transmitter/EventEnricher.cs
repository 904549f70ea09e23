/*
 * Fills in fields of a mapped event that the caller's model does not supply. Every event gets a
 * fresh id. App events also get host, client, platform, language and localization, while
 * project-information events get only client and platform. Host data is read once per process and
 * shared.
 */
using Microsoft.Win32;
using Melvemex.DataAnalytics.Models;
using Melvemex.DataAnalytics.Models.Common;
using Melvemex.Elasticsearch.Ecs;
using System;
using System.Security.Principal;

namespace Melvemex.DataAnalytics.Transmitter
{
    internal class EventEnricher : IEventEnricher
    {
        /// <summary>
        /// Lazy, so the registry and the Windows identity are read only on the first app event, and
        /// that same instance is attached to every later one.
        /// </summary>
        private static readonly Lazy<HostModel> HostModel = new Lazy<HostModel>(() => new HostModel
        {
            OperatingSystem = new Melvemex.DataAnalytics.Models.Common.OperatingSystemModel { MachineGuid = GetMachineGuid() },
            User = new Melvemex.DataAnalytics.Models.Common.UserModel { Sid = WindowsIdentity.GetCurrent().User?.Value }
        });

        private readonly ClientModel _client;
        private readonly PlatformModel _platform;
        private readonly Func<string> _getLanguageCode;
        private readonly Func<string> _getLocalization;

        public EventEnricher(ClientModel client, PlatformModel platform, Func<string> getLanguageCode, Func<string> getLocalization)
        {
            _client = client;
            _platform = platform;
            _getLanguageCode = getLanguageCode;
            _getLocalization = getLocalization;
        }

        public void Enrich(BaseModel baseModel)
        {
            // Format N gives 32 hex digits without hyphens. Event must already have been set by
            // the mapper.
            baseModel.Event.Id = Guid.NewGuid().ToString("N");

            if (baseModel is AppEventModel appEvent)
            {
                appEvent.Host = HostModel.Value;
                appEvent.Client = _client;
                appEvent.Platform = _platform;
                // Both callbacks run per event, so later events pick up a changed language; a null
                // callback leaves the value null.
                appEvent.Language = _getLanguageCode?.Invoke();
                appEvent.Localization = _getLocalization?.Invoke();
            }
            else if (baseModel is ProjectInformationModel projectInformation)
            {
                projectInformation.Client = _client;
                projectInformation.Platform = _platform;
            }
        }

        internal static string GetMachineGuid()
        {
            // Opens the 64-bit view so a 32-bit process reads the same key instead of a redirected
            // one; a missing key or value yields null.
            using (var localMachineX64View = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
            using (var rk = localMachineX64View.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography", RegistryKeyPermissionCheck.ReadSubTree))
            {
                return rk?.GetValue("MachineGuid")?.ToString();
            }
        }
    }
}
