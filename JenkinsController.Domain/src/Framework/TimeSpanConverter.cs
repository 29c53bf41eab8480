/*
 * A read-only Json.NET converter that turns a millisecond count into a TimeSpan.
 */
using System;
using Newtonsoft.Json;

namespace JenkinsController.Domain.Framework
{
    /// <summary>
    /// Reads a duration given in milliseconds.
    /// </summary>
    public class TimeSpanConverter : JsonConverter<TimeSpan>
    {
        public override TimeSpan ReadJson(JsonReader reader, Type objectType, TimeSpan existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            return TimeSpan.FromMilliseconds(Convert.ToDouble(reader.Value));
        }

        public override void WriteJson(JsonWriter writer, TimeSpan value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
