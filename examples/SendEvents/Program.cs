// Example: sends a project-information event with the client-side constructor and an
// app-download event with the server-side constructor (IP address and token) to the given URL.
using System;
using System.Collections.Generic;
using System.Threading;
using Melvemex.DataAnalytics.Transmitter;
using Melvemex.DataAnalytics.Transmitter.Logging;
using Melvemex.DataAnalytics.Transmitter.Models;

namespace SendEvents
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: SendEvents.exe http://127.0.0.1:5080/api/DataIngestionTrigger");
                return 2;
            }

            // Send returns at once and posts in the background; the transmitter logs one message
            // when each post is done, so the example counts those to know when both are through.
            var logProvider = new ConsoleLogProvider(2);
            LogProvider.SetCurrentLogProvider(logProvider);

            var client = new ClientModel { Id = "example-client-id", Version = new VersionModel(new Version(1, 2, 3, 4)) };
            var clientSide = new DataAnalyticsTransmitter(args[0], client, new PlatformModel(PlatformNameModel.Revit) { Version = "2022" }, () => "en", () => "en-GB");
            clientSide.Send(new ProjectInformationModel
            {
                ProjectId = "example-project",
                Parameters = new List<ParameterModel> { new ParameterModel { Name = "Project Name", Type = "Text", Value = "Example", ElementId = "1" } }
            });

            var serverSide = new DataAnalyticsTransmitter(args[0], () => "127.0.0.1", () => "example-token");
            serverSide.Send(new AppDownloadModel { FileName = "Setup.exe", Client = client });

            if (!logProvider.Done.Wait(TimeSpan.FromSeconds(30)))
            {
                Console.Error.WriteLine("Timed out waiting for the events to be sent");
                return 1;
            }
            return logProvider.Failed ? 1 : 0;
        }

        private sealed class ConsoleLogProvider : ILogProvider
        {
            public CountdownEvent Done { get; }
            public bool Failed { get; private set; }

            public ConsoleLogProvider(int expectedMessages)
            {
                Done = new CountdownEvent(expectedMessages);
            }

            public Logger GetLogger(string name) => (logLevel, messageFunc, exception, formatParameters) =>
            {
                if (messageFunc == null)
                {
                    return true;
                }
                var message = messageFunc();
                Console.Write($"{logLevel}: {message}");
                // An error, or a final Info that is not a success, marks the send as failed.
                Failed |= logLevel == LogLevel.Error || message.StartsWith("Sending failed");
                Done.Signal();
                return true;
            };

            public IDisposable OpenNestedContext(string message) => null;

            public IDisposable OpenMappedContext(string key, object value, bool destructure = false) => null;
        }
    }
}
