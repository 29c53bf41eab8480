/*
 * A read-only Json.NET converter that parses a job's colour string into a JenkinsJobStatus, which
 * holds both the enum colour and a flag for the animated variants.
 */
using System;
using Newtonsoft.Json;

namespace JenkinsController.Domain.Framework
{
    /// <summary>
    /// Reads a job's "color" string: "blue", "red_anime", ... gives the colour, and IsAnimated when
    /// it ends in "_anime".
    /// </summary>
    public class JenkinsJobStatusConverter : JsonConverter<JenkinsJobStatus>
    {
        public override JenkinsJobStatus ReadJson(JsonReader reader, Type objectType, JenkinsJobStatus existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // A JSON null, or any token that is not a string, gives a null status rather than an
            // exception.
            var color = reader.Value as string;
            if (color == null)
            {
                return null;
            }

            // Enum.Parse ignores case, so "red_anime" gives Red_Anime. A colour missing from
            // JenkinsColor throws ArgumentException and fails the whole read.
            return new JenkinsJobStatus
                {
                    Color = (JenkinsColor)Enum.Parse(typeof(JenkinsColor), color, true),
                    IsAnimated = color.EndsWith("_anime", StringComparison.OrdinalIgnoreCase)
                };
        }

        public override void WriteJson(JsonWriter writer, JenkinsJobStatus value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
