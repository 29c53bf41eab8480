/*
 * A job's coarse health, derived from its colour by JenkinsJobStatus.
 */
namespace JenkinsController.Domain
{
    public enum JenkinsJobState
    {
        Normal,
        Warning,
        Error,
        Unknown
    }
}
