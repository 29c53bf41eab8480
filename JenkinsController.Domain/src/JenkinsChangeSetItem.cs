/*
 * One change-set entry: its author, commit id and message, and the files it changed with how each
 * was edited.
 */
using Newtonsoft.Json;

namespace JenkinsController.Domain
{
    /// <summary>
    /// One commit of a change set.
    /// </summary>
    public class JenkinsChangeSetItem
    {
        [JsonProperty("author")]
        public JenkinsUserDetails Author { get; set; }

        [JsonProperty("commitId")]
        public string CommitId { get; set; }

        [JsonProperty("msg")]
        public string Message { get; set; }

        [JsonProperty("paths")]
        public JenkinsPathChange[] Changes { get; set; }
    }
}
