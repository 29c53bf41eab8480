/*
 * Holds the build shown in a change-set view and reports whether it has change-set items.
 * Assigning a new non-null build first passes it to the data service's Update, then notifies
 * bindings.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using JenkinsController.Domain;
using JenkinsController.Model;

namespace JenkinsController.ViewModel
{
    public class ChangeSetViewModel : ViewModelBase
    {
        private JenkinsBuild build;
        private IDataService dataService;

        public ChangeSetViewModel(IDataService dataService, IMessenger messenger)
            : base(messenger)
        {
            this.dataService = dataService;
        }

        public bool NoChangeSet
        {
            // True when the build, its change set or its items are null, or the items array is
            // empty.
            get { return Build == null || Build.ChangeSet == null || Build.ChangeSet.Items == null || Build.ChangeSet.Items.Length == 0; }
        }

        public JenkinsBuild Build
        {
            get { return build; }
            set
            {
                if (build != value)
                {
                    build = value;
                    if (build != null)
                        dataService.Update(build);
                    RaisePropertyChanged(() => Build);
                    // NoChangeSet has no backing field, so its change is raised here whenever
                    // Build changes.
                    RaisePropertyChanged(() => NoChangeSet);
                }
            }
        }
    }
}
