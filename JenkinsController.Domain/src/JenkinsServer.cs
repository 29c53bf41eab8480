namespace JenkinsController.Domain
{
    /// <summary>
    /// A configured server: the program sets Url, the data service sets Node from it.
    /// </summary>
    public class JenkinsServer
    {
        public string Url { get; set; }

        public JenkinsNode Node { get; set; }
    }
}
