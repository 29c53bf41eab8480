/*
 * A job as the server lists it. It has a status derived from its colour and up to four build
 * objects that Json.NET fills from nested JSON.
 */
using Newtonsoft.Json;
using JenkinsController.Domain.Framework;

namespace JenkinsController.Domain
{
    public class JenkinsJob
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }

        /// <summary>
        /// Read from the job's "color" string, e.g. "red_anime".
        /// </summary>
        [JsonProperty("color")]
        [JsonConverter(typeof(JenkinsJobStatusConverter))]
        public JenkinsJobStatus Status { get; set; }

        /// <summary>
        /// Each of these is null when the server sends null. For example, a job that never failed
        /// has a null LastFailedBuild.
        /// </summary>
        [JsonProperty("lastBuild")]
        public JenkinsBuild LastBuild { get; set; }

        [JsonProperty("lastCompletedBuild")]
        public JenkinsBuild LastCompletedBuild { get; set; }

        [JsonProperty("lastFailedBuild")]
        public JenkinsBuild LastFailedBuild { get; set; }

        [JsonProperty("lastSuccessfulBuild")]
        public JenkinsBuild LastSuccessfulBuild { get; set; }
    }
}
