using Melvemex.DataAnalytics.Transmitter.Models;

namespace Melvemex.DataAnalytics.Transmitter
{
    /// <summary>
    /// One overload for each model type, chosen by the argument's static type at compile time.
    /// AppEventPlacerModel, AppEventNodesolverModel and AppInstallerEventModel all go through
    /// Send(AppEventModel).
    /// </summary>
    public interface IDataAnalyticsTransmitter
    {
        /// <summary>
        /// Sends <see cref="AppDownloadModel"/> to server.
        /// </summary>
        /// <param name="model"></param>
        void Send(AppDownloadModel model);

        /// <summary>
        /// Sends <see cref="MepContentDownloadModel"/> to server.
        /// </summary>
        /// <param name="model"></param>
        void Send(MepContentDownloadModel model);

        /// <summary>
        /// Sends <see cref="MepContentPliDownloadModel"/> to server.
        /// </summary>
        /// <param name="model"></param>
        void Send(MepContentPliDownloadModel model);

        /// <summary>
        /// Sends custom <see cref="AppEventModel"/> to server.
        /// </summary>
        /// <param name="model"></param>
        void Send(AppEventModel model);

        /// <summary>
        /// Sends <see cref="ProjectInformationModel"/> to server.
        /// </summary>
        /// <param name="model"></param>
        void Send(ProjectInformationModel model);
    }
}
