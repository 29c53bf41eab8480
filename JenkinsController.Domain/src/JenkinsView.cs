/*
 * A named view of jobs on a server, with the URL used to read it again.
 */
using Newtonsoft.Json;

namespace JenkinsController.Domain
{
    public class JenkinsView
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }

        [JsonProperty("jobs")]
        public JenkinsJob[] Jobs { get; set; }
    }
}
