/*
 * View model for one job. Setting Job reloads it from the server, and the run and stop commands
 * call the server and then reload the job the same way. The other two commands send messages
 * asking other windows to show the last build's changes or logs. All server calls go through
 * CallAndUpdate, which turns failures into ErrorMessage sends instead of exceptions.
 */
using System;
using System.Threading.Tasks;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using JenkinsController.Domain;
using JenkinsController.Framework;
using JenkinsController.Model;

namespace JenkinsController.ViewModel
{
    public class JobViewModel : ViewModelBase
    {
        private readonly IDataService dataService;
        private JenkinsJob job;

        public JobViewModel(IDataService dataService, IMessenger messenger)
            : base(messenger)
        {
            this.dataService = dataService;
            RunCommand = new RelayCommand(() => CallAndUpdate(this.dataService.RunJob));
            StopCommand = new RelayCommand(() => CallAndUpdate(this.dataService.StopJob));
            // Job.LastBuild is read when the command runs, not when the command is built, so it
            // reflects the latest reload.
            ShowChangeSetCommand = new RelayCommand(() => MessengerInstance.Send(new ChangeSetMessage { Build = Job.LastBuild }));
            ShowLogsCommand = new RelayCommand(() => MessengerInstance.Send(new LogsMessage { Build = Job.LastBuild }));
        }

        /// <summary>
        /// Setting it updates the job from the server, then raises it again.
        /// </summary>
        public JenkinsJob Job
        {
            get { return job; }
            set
            {
                job = value;
                RaisePropertyChanged(() => Job);
                // The no-op call makes CallAndUpdate only reload the job from its URL and raise
                // Job again.
                CallAndUpdate(j => Task.CompletedTask);
            }
        }

        public RelayCommand RunCommand { get; private set; }

        public RelayCommand StopCommand { get; private set; }

        public RelayCommand ShowChangeSetCommand { get; private set; }

        public RelayCommand ShowLogsCommand { get; private set; }

        /// <summary>
        /// Being async void, it cannot be awaited, so the Job setter returns before the reload ends
        /// and two quick calls can overlap.
        /// </summary>
        private async void CallAndUpdate(Func<JenkinsJob, Task> call)
        {
            try
            {
                await call(Job);
                await dataService.Update(Job);
                RaisePropertyChanged(() => Job);
            }
            catch (Exception exception)
            {
                MessengerInstance.Send(new ErrorMessage(exception));
            }
        }
    }
}
