/*
 * The root of a server's JSON: its descriptions, executor count, and security and quiet-down
 * flags, plus its views and its top-level jobs.
 */
using Newtonsoft.Json;

namespace JenkinsController.Domain
{
    /// <summary>
    /// A server's own "api/json" document.
    /// </summary>
    public class JenkinsNode
    {
        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("mode")]
        public string Mode { get; set; }

        [JsonProperty("nodeDescription")]
        public string NodeDescription { get; set; }

        [JsonProperty("nodeName")]
        public string NodeName { get; set; }

        [JsonProperty("numExecutors")]
        public int NumExecutors { get; set; }

        [JsonProperty("useSecurity")]
        public bool UseSecurity { get; set; }

        [JsonProperty("quietingDown")]
        public bool IsQuietingDown { get; set; }

        [JsonProperty("primaryView")]
        public JenkinsView PrimaryView { get; set; }

        [JsonProperty("views")]
        public JenkinsView[] Views { get; set; }

        /// <summary>
        /// MainViewModel builds its job list from this array and not from the views' own job
        /// arrays.
        /// </summary>
        [JsonProperty("jobs")]
        public JenkinsJob[] Jobs { get; set; }
    }
}
