/*
 * Code-behind for the About window. It writes the running assembly's version into VersionText.
 */
namespace JenkinsController.View
{
    public partial class AboutView
    {
        public AboutView()
        {
            InitializeComponent();
            VersionText.Text = "Version " + GetType().Assembly.GetName().Version;
        }
    }
}
