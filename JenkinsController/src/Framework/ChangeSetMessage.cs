/*
 * Message object that carries one JenkinsBuild and no other data.
 */
namespace JenkinsController.Framework
{
    using JenkinsController.Domain;

    internal class ChangeSetMessage
    {
        public JenkinsBuild Build { get; set; }
    }
}
