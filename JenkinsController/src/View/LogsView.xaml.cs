/*
 * Code-behind that binds the logs window to the LogsViewModel passed in.
 */
using JenkinsController.ViewModel;

namespace JenkinsController.View
{
    public partial class LogsView
    {
        public LogsView(LogsViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
