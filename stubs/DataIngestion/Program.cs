// Stand-in for the analytics ingestion server that DataAnalyticsTransmitter posts to: takes the
// POSTed JSON array of events, checks each checksum with the project's ChecksumCalculator and
// prints index name and body; answers 200, or 400 when an event's checksum is missing or wrong.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Melvemex.DataAnalytics.Models;
using Melvemex.DataAnalytics.Models.Utils;

namespace DataIngestion
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: DataIngestion.exe http://127.0.0.1:5080/");
                return 2;
            }

            var listener = new HttpListener();
            listener.Prefixes.Add(args[0]);
            listener.Start();
            Console.WriteLine($"Listening on {args[0]}");

            while (true)
            {
                var context = listener.GetContext();
                string json;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    json = reader.ReadToEnd();
                }

                var status = 200;
                string answer = "OK";
                try
                {
                    foreach (var eventHubEvent in JsonConvert.DeserializeObject<List<EventHubEvent>>(json))
                    {
                        var valid = ChecksumCalculator.Validate(eventHubEvent, out var actualChecksum);
                        Console.WriteLine($"{eventHubEvent.Metadata.IndexName} checksum {(valid ? "valid" : "INVALID, expected " + actualChecksum)}");
                        Console.WriteLine(eventHubEvent.Body.ToString(Formatting.None));
                        if (!valid)
                        {
                            status = 400;
                            answer = "Invalid checksum";
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"Rejected: {ex.Message}");
                    status = 400;
                    answer = ex.Message;
                }

                var bytes = Encoding.UTF8.GetBytes(answer);
                try
                {
                    context.Response.StatusCode = status;
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
                catch (Exception ex) when (ex is ObjectDisposedException || ex is HttpListenerException)
                {
                    // The listener may have answered the request itself (411 to a POST with no body).
                    Console.WriteLine($"No answer sent: {ex.Message}");
                }
            }
        }
    }
}
