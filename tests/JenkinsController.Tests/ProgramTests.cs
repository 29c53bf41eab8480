/*
 * Drives the view models through the real DataService and REST client against a local HTTP server
 * that serves jobs from jobs.json on a free loopback port. Each test uses its own Messenger, so it
 * sees only the messages sent during that test. Tests that start background work first detach from
 * xunit's synchronization context, then poll with Eventually until the asynchronous updates
 * appear. Received queues every message of one type for later assertions. Settings.Default is
 * shared application state that the server tests write to.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using GalaSoft.MvvmLight.Messaging;
using Jenkins.Core;
using JenkinsController.Domain;
using JenkinsController.Framework;
using JenkinsController.Model;
using JenkinsController.Properties;
using JenkinsController.ViewModel;
using JenkinsStandIn;

using Xunit;

namespace JenkinsController.Tests
{
    /// <summary>
    /// The program's view models, joined as App joins them, against the Jenkins stand-in.
    /// </summary>
    public class ProgramTests : IDisposable
    {
        private readonly string url = "http://localhost:" + FreePort() + "/";
        private readonly Messenger messenger = new Messenger();
        /// <summary>
        /// The one client is shared by DataService and by LogsViewModel, which takes the client
        /// directly.
        /// </summary>
        private readonly IJenkinsRestClient client = new JenkinsRestFactory().GetClient();
        private readonly DataService dataService;
        private readonly JenkinsStandInServer standIn;

        public ProgramTests()
        {
            dataService = new DataService(client);
            // jobs.json is read from the test output folder, next to the test assembly.
            standIn = new JenkinsStandInServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jobs.json"), url);
            standIn.Start();
        }

        public void Dispose()
        {
            // xunit creates a new instance for each test, so each test's server is stopped here
            // when that test ends.
            standIn.Dispose();
        }

        [Fact]
        public void MainViewModel_ListsTheJobsOfEveryServer_AndReportsOneThatAnswersNothing()
        {
            LeaveXunitSynchronizationContext();
            // The first URL gets a fresh free port where nothing listens, which yields the single
            // error. The second is the running server without its trailing slash.
            Settings.Default.JenkinsUrls = new StringCollection { "http://localhost:" + FreePort() + "/", url.TrimEnd('/') };
            // The queues are registered before the view model is built, so no message sent during
            // its construction is missed.
            var errors = Received<ErrorMessage>();
            var opened = Received<JobMessage>();

            var main = new MainViewModel(dataService, messenger, new CollectionHelper());

            Eventually(() => main.Jobs.Any() && errors.Count == 1);
            // Only the running server contributes jobs, in the order they are listed in jobs.json.
            Assert.Equal(new[] { "data-services", "web-ui", "desktop-api" }, main.Jobs.Select(j => j.Name));
            var web = main.Jobs.ElementAt(1);
            Assert.Equal(JenkinsJobState.Error, web.Status.State);
            Assert.Equal(7, web.LastBuild.Number);
            Assert.Equal(JenkinsBuildStatus.Failure, web.LastBuild.Status);
            // The command should send a JobMessage that carries the very same job instance.
            main.ShowJobCommand.Execute(web);
            Assert.Same(web, opened.Single().Job);
        }

        [Fact]
        public void ServerManager_AddsAndRemovesServers_AndMainViewModelFollows()
        {
            LeaveXunitSynchronizationContext();
            // With no stored URLs, MainViewModel starts empty, and every job it later shows comes
            // from the servers the manager adds.
            Settings.Default.JenkinsUrls = null;
            var main = new MainViewModel(dataService, messenger, new CollectionHelper());
            var lists = Received<ServerListUpdatedMessage>();
            var manager = new ServerManagerViewModel(messenger);
            var sameServer = url.TrimEnd('/');

            // A whitespace-only URL cannot be added.
            manager.NewServerUrl = " ";
            Assert.False(manager.AddServerCommand.CanExecute(null));
            manager.NewServerUrl = url;
            manager.AddServerCommand.Execute(null);
            // The same server without its trailing slash is kept as a separate entry. That gives
            // two entries of three jobs each, six in all.
            manager.NewServerUrl = sameServer;
            manager.AddServerCommand.Execute(null);

            // Reload rereads the saved settings, so the check shows the manager saved the list and
            // did not merely change it in memory.
            Settings.Default.Reload();
            Assert.Equal(new[] { url, sameServer }, Settings.Default.JenkinsUrls.Cast<string>());
            Assert.Equal(new[] { url, sameServer }, lists.Last().Servers.Select(s => s.Url));
            Eventually(() => main.Jobs.Count() == 6);

            // The same servers in another order: nothing is reloaded, so no job goes missing meanwhile.
            messenger.Send(new ServerListUpdatedMessage { Servers = new[] { new JenkinsServer { Url = sameServer }, new JenkinsServer { Url = url } } });
            Assert.Equal(6, main.Jobs.Count());

            // Removing the first entry (url) leaves only sameServer, so the job count should fall
            // back to three.
            manager.RemoveServerCommand.Execute(manager.Servers[0]);
            Settings.Default.Reload();
            Assert.Equal(new[] { sameServer }, Settings.Default.JenkinsUrls.Cast<string>());
            Assert.Equal(new[] { sameServer }, lists.Last().Servers.Select(s => s.Url));
            Eventually(() => main.Jobs.Count() == 3);
        }

        [Fact]
        public void JobViewModel_RunsAndStopsTheJob_AndSendsItsLastBuild()
        {
            LeaveXunitSynchronizationContext();
            var errors = Received<ErrorMessage>();
            var changeSets = Received<ChangeSetMessage>();
            var logs = Received<LogsMessage>();
            // Only the URL is given. The view model should fetch the rest of the job, including
            // its last build, in the background.
            var job = new JobViewModel(dataService, messenger) { Job = new JenkinsJob { Url = url + "job/web-ui/" } };
            Eventually(() => job.Job.LastBuild != null);
            Assert.Equal(7, job.Job.LastBuild.Number);

            // Running the job should start build 8, and the job status should turn animated while
            // it builds.
            job.RunCommand.Execute(null);
            Eventually(() => job.Job.LastBuild.Number == 8 && job.Job.LastBuild.IsBuilding);
            Assert.True(job.Job.Status.IsAnimated);

            job.StopCommand.Execute(null);
            Eventually(() => job.Job.LastBuild.Status == JenkinsBuildStatus.Aborted && !job.Job.LastBuild.IsBuilding);

            job.ShowChangeSetCommand.Execute(null);
            job.ShowLogsCommand.Execute(null);
            Assert.Same(job.Job.LastBuild, changeSets.Single().Build);
            Assert.Same(job.Job.LastBuild, logs.Single().Build);
            Assert.Empty(errors);
        }

        [Fact]
        public void ChangeSetViewModel_ShowsTheChangesOfABuild_OrNoChangeSet()
        {
            var changes = new ChangeSetViewModel(dataService, messenger);
            // Before any build is set, there is no change set to show.
            Assert.True(changes.NoChangeSet);

            // Build 2 holds two commits. The second commit's second path is checked.
            changes.Build = new JenkinsBuild { Url = url + "job/data-services/2/" };
            Eventually(() => !changes.NoChangeSet);
            Assert.Equal(new[] { "Alex Martin", "Sam Lee" }, changes.Build.ChangeSet.Items.Select(i => i.Author.FullName));
            Assert.Equal("src/Domain/Color.cs", changes.Build.ChangeSet.Items[1].Changes[1].File);

            // NoChangeSet is already true at this point, so the wait is on ChangeSet being loaded.
            // Build 1's change set should then be empty.
            changes.Build = new JenkinsBuild { Url = url + "job/data-services/1/" };
            Eventually(() => changes.Build.ChangeSet != null);
            Assert.True(changes.NoChangeSet);
        }

        [Fact]
        public void LogsViewModel_LoadsTheConsoleText_OrReportsTheFailure()
        {
            LeaveXunitSynchronizationContext();
            var errors = Received<ErrorMessage>();
            var logs = new LogsViewModel(client, messenger) { Build = new JenkinsBuild { Url = url + "job/web-ui/7/" } };
            Eventually(() => logs.Logs != null);
            Assert.Contains("Tests failed: 3", logs.Logs);

            // Build 99 does not exist, so the failed load should be reported as one ErrorMessage.
            logs.Build = new JenkinsBuild { Url = url + "job/web-ui/99/" };
            Eventually(() => errors.Count == 1);
        }

        [Fact]
        public void CollectionHelper_ComparesProjectedValues_OrderAside()
        {
            var helper = new CollectionHelper();
            Func<string, string> self = s => s;

            Assert.True(helper.AreSynchronized(new[] { "b", "a" }, new[] { "a", "b" }, self));
            Assert.False(helper.AreSynchronized(new[] { "a", "a", "b" }, new[] { "a", "b", "b" }, self));
            Assert.False(helper.AreSynchronized(new[] { "a" }, new[] { "a", "a" }, self));
            Assert.True(helper.AreSynchronized(new[] { null, "a" }, new[] { "a", null }, self));
            Assert.True(helper.AreSynchronized(null, null, self));
            Assert.False(helper.AreSynchronized(null, new[] { "a" }, self));
            Assert.Throws<ArgumentNullException>(() => helper.AreSynchronized<string, string>(new[] { "a" }, new[] { "a" }, null));
        }

        // The view models' async void work (the endless polling among it) must not be awaited by
        // xunit's context, which under Mono now and then waits on even after it has ended.
        private static void LeaveXunitSynchronizationContext()
        {
            SynchronizationContext.SetSynchronizationContext(null);
        }

        private static int FreePort()
        {
            // Port 0 lets the operating system choose a free port, which is read back before the
            // listener is stopped.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static void Eventually(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            // The condition is polled every 20 ms for at most 10 seconds. The final assert
            // rechecks it, so a timeout fails the test.
            while (!condition() && watch.Elapsed < TimeSpan.FromSeconds(10))
            {
                Thread.Sleep(20);
            }

            Assert.True(condition());
        }

        private ConcurrentQueue<T> Received<T>()
        {
            // A concurrent queue is used because the view models may send messages from background
            // threads.
            var received = new ConcurrentQueue<T>();
            messenger.Register<T>(this, received.Enqueue, true);
            return received;
        }
    }
}
