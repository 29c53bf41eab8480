/*
 * View model for editing the server list. It shows the saved URLs and adds or removes servers.
 * After each change it saves the URLs to the JenkinsUrls setting and broadcasts the new list in a
 * ServerListUpdatedMessage, which MainViewModel handles.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using JenkinsController.Domain;
using JenkinsController.Framework;
using JenkinsController.Properties;

namespace JenkinsController.ViewModel
{
    public class ServerManagerViewModel : ViewModelBase
    {
        private string newServerUrl;

        public ServerManagerViewModel(IMessenger messenger)
            : base(messenger)
        {
            Servers = new ObservableCollection<JenkinsServer>(SavedServers());
            // Add is enabled only for a URL that is not blank, and the NewServerUrl setter makes
            // the command check this again.
            AddServerCommand = new RelayCommand(AddServer, () => !string.IsNullOrWhiteSpace(NewServerUrl));
            RemoveServerCommand = new RelayCommand<JenkinsServer>(RemoveServer);
        }

        public ObservableCollection<JenkinsServer> Servers { get; private set; }

        public string NewServerUrl
        {
            get { return newServerUrl; }
            set
            {
                newServerUrl = value;
                RaisePropertyChanged(() => NewServerUrl);
                // Without this call, the Add button would keep the enabled state it had before the
                // text changed.
                AddServerCommand.RaiseCanExecuteChanged();
            }
        }

        public RelayCommand AddServerCommand { get; private set; }

        public RelayCommand<JenkinsServer> RemoveServerCommand { get; private set; }

        /// <summary>
        /// The servers saved in the JenkinsUrls setting; none while it is unset.
        /// </summary>
        internal static IEnumerable<JenkinsServer> SavedServers()
        {
            // New JenkinsServer objects are built on each call, so this view model and
            // MainViewModel hold separate instances for the same URL.
            return (Settings.Default.JenkinsUrls ?? new StringCollection()).Cast<string>().Select(url => new JenkinsServer { Url = url });
        }

        private void AddServer()
        {
            Servers.Add(new JenkinsServer { Url = NewServerUrl });
            // Clearing the text also disables Add again through the setter.
            NewServerUrl = null;
            SaveServers();
        }

        private void RemoveServer(JenkinsServer server)
        {
            // Remove returns false for a server not in the list, and then nothing is saved or
            // sent.
            if (Servers.Remove(server))
            {
                SaveServers();
            }
        }

        private void SaveServers()
        {
            var urls = new StringCollection();
            urls.AddRange(Servers.Select(s => s.Url).ToArray());
            Settings.Default.JenkinsUrls = urls;
            Settings.Default.Save();
            // A copy of the list is sent, so later edits here do not change the list MainViewModel
            // received.
            MessengerInstance.Send(new ServerListUpdatedMessage { Servers = Servers.ToList() });
        }
    }
}
