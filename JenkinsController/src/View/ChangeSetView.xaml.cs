/*
 * Code-behind that binds the change-set window to the view model passed in.
 */
using JenkinsController.ViewModel;

namespace JenkinsController.View
{
    public partial class ChangeSetView
    {
        public ChangeSetView(ChangeSetViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
