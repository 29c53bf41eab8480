/*
 * Maps a JSON object with lastChange, project and user keys onto typed properties through
 * Newtonsoft.Json attributes.
 */
using Newtonsoft.Json;
using JenkinsController.Domain.Framework;
using System;

namespace JenkinsController.Domain
{
    public class JenkinsUser
    {
        /// <summary>
        /// The date text goes through the custom DateTimeConverter; the nullable type lets the
        /// property hold no date.
        /// </summary>
        [JsonProperty("lastChange")]
        [JsonConverter(typeof(DateTimeConverter))]
        public DateTime? LastChange { get; set; }

        [JsonProperty("project")]
        public JenkinsJob Job { get; set; }

        [JsonProperty("user")]
        public JenkinsUserDetails Details { get; set; }
    }
}
