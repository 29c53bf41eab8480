/*
 * A build's change set: the kind of source control and the commits it holds.
 */
using Newtonsoft.Json;

namespace JenkinsController.Domain
{
    public class JenkinsChangeSet
    {
        [JsonProperty("kind")]
        public string Kind { get; set; }

        [JsonProperty("items")]
        public JenkinsChangeSetItem[] Items { get; set; }
    }
}
