/*
 * Message object that carries one JenkinsJob and nothing else.
 */
namespace JenkinsController.Framework
{
    using JenkinsController.Domain;

    internal class JobMessage
    {
        public JenkinsJob Job { get; set; }
    }
}
