/*
 * Message object that carries one JenkinsBuild and nothing else.
 */
namespace JenkinsController.Framework
{
    using JenkinsController.Domain;

    internal class LogsMessage
    {
        public JenkinsBuild Build { get; set; }
    }
}
