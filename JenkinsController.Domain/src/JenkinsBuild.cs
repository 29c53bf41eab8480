/*
 * One build of a job as read from the server's JSON. Its timestamp and duration go through the
 * millisecond converters.
 */
using System;
using Newtonsoft.Json;
using JenkinsController.Domain.Framework;

namespace JenkinsController.Domain
{
    public class JenkinsBuild
    {
        [JsonProperty("number")]
        public int Number { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }

        [JsonProperty("building")]
        public bool IsBuilding { get; set; }

        /// <summary>
        /// Null while the build runs.
        /// </summary>
        [JsonProperty("result")]
        public JenkinsBuildStatus? Status { get; set; }

        /// <summary>
        /// A millisecond timestamp shown in the machine's local time zone. A JSON null stays null.
        /// </summary>
        [JsonProperty("timestamp")]
        [JsonConverter(typeof(DateTimeConverter))]
        public DateTime? TimeStamp { get; set; }

        [JsonProperty("duration")]
        [JsonConverter(typeof(TimeSpanConverter))]
        public TimeSpan Duration { get; set; }

        /// <summary>
        /// Artifacts and ChangeSet stay null when the JSON lacks them.
        /// </summary>
        [JsonProperty("artifacts")]
        public JenkinsArtifact[] Artifacts { get; set; }

        [JsonProperty("changeSet")]
        public JenkinsChangeSet ChangeSet { get; set; }
    }
}
