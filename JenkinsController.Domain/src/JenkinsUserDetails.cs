/*
 * Holds the absoluteUrl and fullName strings that Newtonsoft.Json reads from a JSON user object.
 */
using Newtonsoft.Json;

namespace JenkinsController.Domain
{
    public class JenkinsUserDetails
    {
        [JsonProperty("absoluteUrl")]
        public string AbsoluteUrl { get; set; }

        [JsonProperty("fullName")]
        public string FullName { get; set; }
    }
}
