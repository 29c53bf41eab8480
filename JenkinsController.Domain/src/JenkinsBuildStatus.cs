/*
 * The result of a finished build, read by name from the server's result string.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace JenkinsController.Domain
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum JenkinsBuildStatus
    {
        Success,
        Failure,
        Unstable,
        Aborted,
        /// <summary>
        /// This member needs its own mapping because the server's string has an underscore that the
        /// member name lacks.
        /// </summary>
        [EnumMember(Value = "NOT_BUILT")]
        NotBuilt
    }
}
