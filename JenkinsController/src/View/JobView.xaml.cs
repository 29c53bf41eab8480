/*
 * Code-behind that binds the job window to the JobViewModel passed in.
 */
using JenkinsController.ViewModel;

namespace JenkinsController.View
{
    public partial class JobView
    {
        public JobView(JobViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
