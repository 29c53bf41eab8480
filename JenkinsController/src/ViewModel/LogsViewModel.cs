/*
 * View model for a build's console output. Setting Build starts an asynchronous load that fills
 * Logs, and a failed load is sent as an ErrorMessage.
 */
using System;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using Jenkins.Core;
using JenkinsController.Domain;
using JenkinsController.Framework;

namespace JenkinsController.ViewModel
{
    public class LogsViewModel : ViewModelBase
    {
        private readonly IJenkinsRestClient client;
        private JenkinsBuild build;
        private string logs;

        public LogsViewModel(IJenkinsRestClient client, IMessenger messenger)
            : base(messenger)
        {
            this.client = client;
        }

        /// <summary>
        /// Setting it loads the build's console text into Logs.
        /// </summary>
        public JenkinsBuild Build
        {
            get { return build; }
            set
            {
                build = value;
                RaisePropertyChanged(() => Build);
                LoadLogs();
            }
        }

        public string Logs
        {
            get { return logs; }
            private set
            {
                logs = value;
                RaisePropertyChanged(() => Logs);
            }
        }

        private async void LoadLogs()
        {
            try
            {
                // A null Build makes build.Url throw, which the catch turns into an ErrorMessage.
                // If Build changes before an earlier load ends, whichever request finishes last
                // sets Logs.
                Logs = await client.GetConsoleTextAsync(build.Url);
            }
            catch (Exception exception)
            {
                MessengerInstance.Send(new ErrorMessage(exception));
            }
        }
    }
}
