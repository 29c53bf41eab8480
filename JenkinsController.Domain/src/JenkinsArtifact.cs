/*
 * One artifact of a build, known only by its file name.
 */
using Newtonsoft.Json;

namespace JenkinsController.Domain
{
    public class JenkinsArtifact
    {
        [JsonProperty("fileName")]
        public string FileName { get; set; }
    }
}
