/*
 * One file a commit touched, with the server's name for the edit.
 */
using Newtonsoft.Json;

namespace JenkinsController.Domain
{
    public class JenkinsPathChange
    {
        [JsonProperty("editType")]
        public string EditType { get; set; }

        [JsonProperty("file")]
        public string File { get; set; }
    }
}
