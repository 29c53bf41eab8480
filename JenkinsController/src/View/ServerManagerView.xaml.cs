/*
 * Code-behind that binds the server manager window to the view model passed in, as its
 * DataContext.
 */
using JenkinsController.ViewModel;

namespace JenkinsController.View
{
    public partial class ServerManagerView
    {
        public ServerManagerView(ServerManagerViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
