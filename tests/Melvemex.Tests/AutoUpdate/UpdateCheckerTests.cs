/*
 * Tests UpdateChecker through reflection, because its constructor and timer entry are not public.
 * An UpdateServer handler answers the update URL with a chosen status and XML body and counts how
 * many requests it receives. Each test also writes a real assembly to its own temp folder to act
 * as the main assembly. The check runs asynchronously, so WaitForResult polls the checker's
 * private status field until it leaves CheckNotCompleted. Each checker gets its own handler and
 * its own assembly.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Reflection.Emit;
using System.Threading;
using System.Threading.Tasks;
using Melvemex.AutoUpdate;
using Xunit;

namespace Melvemex.Tests.AutoUpdate
{
    // The checker's constructor and its timer entry are internal (the add-in's startup builds it
    // and only the add-in calls it), so they are reached by reflection. The check-or-show call
    // shows message boxes and dialogs (WPF) and cannot run under Mono.
    public class UpdateCheckerTests
    {
        private const string Answer = "<item><version>{0}</version><url>http://localhost/setup.exe</url><mandatory>{1}</mandatory></item>";

        /// <summary>
        /// A 500 answer ends in CommunicationException whatever the body; the other rows differ
        /// only in version and mandatory flag.
        /// </summary>
        [Theory]
        [InlineData(HttpStatusCode.OK, "0.9.0.0", "false", "NoUpdateAvailable")]
        [InlineData(HttpStatusCode.OK, "2.0.0.0", "false", "UpdateAvailable")]
        [InlineData(HttpStatusCode.OK, "2.0.0.0", "true", "UpdateMandatory")]
        [InlineData(HttpStatusCode.InternalServerError, "", "", "CommunicationException")]
        public void Check_ReportsWhatTheUpdateUrlAnswers(HttpStatusCode code, string version, string mandatory, string expected)
        {
            var server = new UpdateServer(code, string.Format(Answer, version, mandatory));
            UpdateChecker checker = NewChecker(MainAssembly("Company", "Title"), server);

            StartCheck(checker);

            Assert.Equal(expected, WaitForResult(checker));
            // Exactly one request per started check.
            Assert.Equal(1, server.Requests);
        }

        [Fact]
        public void Check_IsNotStartedAgainWhileOneRuns()
        {
            // With hold set, the first request stays pending until Release is set, so the second
            // StartCheck runs while a check is still in progress.
            var server = new UpdateServer(HttpStatusCode.OK, string.Format(Answer, "0.9.0.0", "false"), hold: true);
            UpdateChecker checker = NewChecker(MainAssembly("Company", "Title"), server);

            StartCheck(checker);
            StartCheck(checker);
            // Gives a second check time to send its own request if it were started, before the
            // held request is released.
            Thread.Sleep(300);
            server.Release.SetResult(true);

            Assert.Equal("NoUpdateAvailable", WaitForResult(checker));
            // One request in total shows that the second StartCheck was ignored, not queued.
            Assert.Equal(1, server.Requests);
        }

        [Fact]
        public void MainAssemblyDeleted_IsRaisedOnce()
        {
            Assembly main = MainAssembly("Company", "Title");
            UpdateChecker checker = NewChecker(main, new UpdateServer(HttpStatusCode.OK, ""));
            int raised = 0;
            // Interlocked is used because the handler may be raised on a file-watcher thread
            // rather than the test thread.
            checker.AddMainAssemblyDeletedHandler((sender, e) => Interlocked.Increment(ref raised));

            // The first delete should raise the event; the file is then created again and deleted
            // a second time, and after a one-second wait the count must still be 1.
            File.Delete(main.Location);
            SpinWait.SpinUntil(() => raised > 0, TimeSpan.FromSeconds(10));
            File.WriteAllText(main.Location, "");
            File.Delete(main.Location);
            Thread.Sleep(1000);

            Assert.Equal(1, raised);
        }

        [Theory]
        [InlineData(null, "Title")]
        [InlineData("Company", " ")]
        public void Constructor_RefusesMainAssemblyWithoutCompanyOrTitle(string company, string title)
        {
            // Reflection wraps the constructor's exception in TargetInvocationException; the rows
            // cover a missing company attribute and a title made only of whitespace.
            var exception = Assert.Throws<TargetInvocationException>(() => NewChecker(MainAssembly(company, title), new UpdateServer(HttpStatusCode.OK, "")));

            Assert.IsType<MissingAssemblyAttributeException>(exception.InnerException);
        }

        private static UpdateChecker NewChecker(Assembly mainAssembly, DelegatingHandler handler)
        {
            var source = new UpdateSource("http://localhost/update.xml", mainAssembly, "Test");
            // The handler is the last constructor argument, so all of the checker's HTTP traffic
            // goes to the UpdateServer instead of the network.
            return (UpdateChecker)Activator.CreateInstance(typeof(UpdateChecker), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { null, source, new UpdateConfiguration(), 0, handler }, null);
        }

        private static void StartCheck(UpdateChecker checker)
        {
            typeof(UpdateChecker).GetMethod("StartCheck", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(checker, null);
        }

        private static string WaitForResult(UpdateChecker checker)
        {
            FieldInfo status = typeof(UpdateChecker).GetField("status", BindingFlags.Instance | BindingFlags.NonPublic);
            // SpinUntil returns false after 10 seconds instead of throwing, so a hung check fails
            // the later assertion with the value CheckNotCompleted.
            SpinWait.SpinUntil(() => status.GetValue(checker).ToString() != "CheckNotCompleted", TimeSpan.FromSeconds(10));
            return status.GetValue(checker).ToString();
        }

        // A main assembly written to its own folder, with the given company and title.
        private static Assembly MainAssembly(string company, string title)
        {
            // A fresh folder per call keeps the file deletions in one test from affecting the
            // assemblies of other tests.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var name = new AssemblyName("Main" + Guid.NewGuid().ToString("N")) { Version = new Version(1, 0, 0, 0) };
            AssemblyBuilder builder = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, folder);
            // A null company leaves the attribute off entirely, which is the case the constructor
            // is expected to refuse.
            if (company != null)
            {
                builder.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyCompanyAttribute).GetConstructor(new[] { typeof(string) }), new object[] { company }));
            }
            builder.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyTitleAttribute).GetConstructor(new[] { typeof(string) }), new object[] { title }));
            // Save writes only modules that have been defined, so one module named after the
            // assembly is needed to produce the DLL.
            builder.DefineDynamicModule(name.Name, name.Name + ".dll");
            builder.Save(name.Name + ".dll");
            // Loading from disk gives the assembly a Location, which is the file the checker
            // watches and the deletion test removes.
            return Assembly.LoadFile(Path.Combine(folder, name.Name + ".dll"));
        }

        // Answers the update URL; with hold set it answers only once Release is set.
        private sealed class UpdateServer : DelegatingHandler
        {
            private readonly HttpStatusCode code;
            private readonly string body;
            private readonly bool hold;
            private int requests;

            public UpdateServer(HttpStatusCode code, string body, bool hold = false)
            {
                this.code = code;
                this.body = body;
                this.hold = hold;
            }

            public TaskCompletionSource<bool> Release { get; } = new TaskCompletionSource<bool>();

            public int Requests => requests;

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // Counted before the hold, so a request that is still held already counts.
                Interlocked.Increment(ref requests);
                if (hold)
                {
                    await Release.Task;
                }
                return new HttpResponseMessage(code) { Content = new StringContent(body) };
            }
        }
    }
}
