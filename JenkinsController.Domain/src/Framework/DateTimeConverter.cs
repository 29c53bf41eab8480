/*
 * A read-only Json.NET converter, applied through property attributes, that turns a millisecond
 * Unix timestamp into a local DateTime.
 */
using System;
using Newtonsoft.Json;

namespace JenkinsController.Domain.Framework
{
    /// <summary>
    /// Reads the server's timestamps, milliseconds since 1970 UTC or null, as local times.
    /// </summary>
    public class DateTimeConverter : JsonConverter<DateTime?>
    {
        public override DateTime? ReadJson(JsonReader reader, Type objectType, DateTime? existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // Without this check, Convert.ToInt64 would turn null into 0, which is the 1970 epoch,
            // instead of leaving the value null.
            if (reader.Value == null)
            {
                return null;
            }

            return DateTimeOffset.FromUnixTimeMilliseconds(Convert.ToInt64(reader.Value)).LocalDateTime;
        }

        public override void WriteJson(JsonWriter writer, DateTime? value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
