/*
 * Main window view model. It keeps the server list, loaded from the saved settings and replaced
 * when the server manager sends a new one, and polls every server in an endless loop at the
 * configured interval. After each round it raises Jobs, which flattens the jobs of every server
 * whose node has loaded. ShowJobCommand passes a chosen job to other windows by message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using JenkinsController.Domain;
using JenkinsController.Framework;
using JenkinsController.Model;
using JenkinsController.Properties;

namespace JenkinsController.ViewModel
{
    public class MainViewModel : ViewModelBase
    {
        private readonly IDataService dataService;
        private readonly CollectionHelper collectionHelper;
        private IList<JenkinsServer> servers;

        public MainViewModel(IDataService dataService, IMessenger messenger, CollectionHelper collectionHelper)
            : base(messenger)
        {
            this.dataService = dataService;
            this.collectionHelper = collectionHelper;
            // Each server starts with only its Url, and Node stays null until its first update
            // succeeds.
            servers = ServerManagerViewModel.SavedServers().ToList();
            ShowJobCommand = new RelayCommand<JenkinsJob>(ShowJob);
            MessengerInstance.Register<ServerListUpdatedMessage>(this, OnServerListUpdated);
            // Starts the endless loop without awaiting it, so the constructor returns at once.
            Poll();
        }

        public RelayCommand<JenkinsJob> ShowJobCommand { get; private set; }

        /// <summary>
        /// The jobs of every server updated so far.
        /// </summary>
        public IEnumerable<JenkinsJob> Jobs
        {
            // A new list is built on every read. Servers without a loaded node, or whose node has
            // no jobs array, are skipped.
            get { return servers.Where(s => s.Node != null && s.Node.Jobs != null).SelectMany(s => s.Node.Jobs).ToList(); }
        }

        private async void Poll()
        {
            while (true)
            {
                await UpdateServers(servers);
                // The setting is in seconds. The delay starts only after all servers have
                // answered, so one slow server lengthens every round.
                await Task.Delay(TimeSpan.FromSeconds(Settings.Default.PollingInterval));
            }
        }

        private async Task UpdateServers(IEnumerable<JenkinsServer> toUpdate)
        {
            // Servers update in parallel, and because UpdateServer catches its own errors, WhenAll
            // does not fault.
            await Task.WhenAll(toUpdate.Select(UpdateServer));
            RaisePropertyChanged(() => Jobs);
        }

        // A server that fails is reported; the others still update.
        private async Task UpdateServer(JenkinsServer server)
        {
            try
            {
                await dataService.Update(server);
            }
            catch (Exception exception)
            {
                MessengerInstance.Send(new ErrorMessage(exception));
            }
        }

        private async void OnServerListUpdated(ServerListUpdatedMessage msg)
        {
            // The two lists are compared with Url as the key. When they count as synchronized, the
            // current servers keep their loaded nodes and nothing reloads.
            if (!collectionHelper.AreSynchronized(servers, msg.Servers, s => s.Url))
            {
                servers = msg.Servers.ToList();
                // The new servers have no nodes until this update, and later poll rounds pick up
                // the replaced field.
                await UpdateServers(servers);
            }
        }

        private void ShowJob(JenkinsJob job)
        {
            MessengerInstance.Send(new JobMessage { Job = job });
        }
    }
}
