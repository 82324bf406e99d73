/*
 * Provides the single JsonSerializerSettings instance that every FromJson and ToJson in this
 * namespace passes, plus a converter that carries long values as JSON strings.
 */
using System;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DataAccessWeb.Rest.Classes
{
    internal static class Converter
    {
        /// <summary>
        /// DateParseHandling.None keeps date-like strings as plain text, and $id, $ref and $type
        /// keys are not read as metadata.
        /// </summary>
        public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            MetadataPropertyHandling = MetadataPropertyHandling.Ignore,
            DateParseHandling = DateParseHandling.None,
            Converters =
            {
                new IsoDateTimeConverter { DateTimeStyles = DateTimeStyles.AssumeUniversal }
            },
        };
    }
    internal class ParseStringConverter : JsonConverter
    {
        public override bool CanConvert(Type t) => t == typeof(long) || t == typeof(long?);

        /// <summary>
        /// Reads the token as a string and parses it: "42" gives 42L, while "4.2", "abc" or a value
        /// beyond the Int64 range throws.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type t, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null) return null;
            var value = serializer.Deserialize<string>(reader);
            long l;
            if (Int64.TryParse(value, out l))
                {
                return l;
            }
            throw new Exception("Cannot unmarshal type long");
        }

        public override void WriteJson(JsonWriter writer, object untypedValue, JsonSerializer serializer)
        {
            if (untypedValue == null)
            {
                serializer.Serialize(writer, null);
                return;
            }
            // Writes the number as text, so 42 becomes "42", which is the form ReadJson accepts.
            var value = (long)untypedValue;
            serializer.Serialize(writer, value.ToString());
            return;
        }

        public static readonly ParseStringConverter Singleton = new ParseStringConverter();
    }
}
