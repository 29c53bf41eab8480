/*
 * Message object that carries one JenkinsBuild and nothing else.
 */
namespace JenkinsController.Framework
{
    using JenkinsController.Domain;

    internal class LogsUpdatedMessage
    {
        public JenkinsBuild Build { get; set; }
    }
}
