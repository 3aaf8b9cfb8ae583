/*
 * Deserializes an IDocumentMeta entry into a DmsDocumentMetadata and gives Value a type chosen by
 * Key. The four version and copy keys become typed version objects, JSON dates become
 * DateTimeOffset, and anything else becomes a string. A value may arrive either as embedded JSON
 * or as a JSON string that itself holds JSON, and both forms are accepted. Properties are read in
 * document order, so Key must come before Value for the typed cases to apply.
 */
using FenraRo.Dms.Core.Constants;
using FenraRo.Dms.Core.Interfaces;
using FenraRo.Dms.Core.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace FenraRo.Dms.Core.Converters
{
    public class JsonDocumentMetaConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return typeof(IDocumentMeta) == objectType;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var documentMeta = serializer.Deserialize<JObject>(reader);
            if (documentMeta == null)
            {
                return null;
            }

            var metadata = new DmsDocumentMetadata();

            foreach (var meta in documentMeta)
            {
                // Property names are compared with "Key" and "Value" case-sensitively, so
                // camelCase "key" or "value" and any other property are skipped.
                if (meta.Key == nameof(IDocumentMeta.Key))
                {
                    metadata.Key = meta.Value.ToString();
                    continue;
                }

                if (meta.Key != nameof(IDocumentMeta.Value) || meta.Value == null)
                {
                    continue;
                }

                // The switch uses whatever Key has been read so far. If Value comes first, Key is
                // still null and the default branch stores Value as a string or date.
                switch (metadata.Key)
                {
                    case DmsConstants.Metadata.DocumentVersions:
                        // A JValue here means the list was stored as a JSON string, so it is
                        // parsed again with default JsonConvert settings rather than this
                        // serializer's settings.
                        if (meta.Value.GetType() == typeof(JValue))
                        {
                            var jsonValue = meta.Value.ToString();
                            metadata.Value = JsonConvert
                                .DeserializeObject<IEnumerable<DocumentVersion>>(jsonValue);
                            continue;
                        }

                        // An embedded array or object is converted directly with ToObject.
                        metadata.Value = meta.Value.ToObject<IEnumerable<DocumentVersion>>();

                        break;

                    case DmsConstants.Metadata.PdfVersions:
                        if (meta.Value.GetType() == typeof(JValue))
                        {
                            var jsonValue = meta.Value.ToString();
                            metadata.Value = JsonConvert
                                .DeserializeObject<IEnumerable<DocumentVersion>>(jsonValue);
                            continue;
                        }

                        metadata.Value = meta.Value.ToObject<IEnumerable<DocumentVersion>>();

                        break;

                    case DmsConstants.Metadata.SignedPdfVersions:
                        if (meta.Value.GetType() == typeof(JValue))
                        {
                            var jsonValue = meta.Value.ToString();
                            metadata.Value = JsonConvert
                                .DeserializeObject<IEnumerable<SignedPdfVersion>>(jsonValue);
                            continue;
                        }

                        metadata.Value = meta.Value.ToObject<IEnumerable<SignedPdfVersion>>();

                        break;

                    // ExactCopy holds one SignedPdfVersion, not a list.
                    case DmsConstants.Metadata.ExactCopy:
                        if (meta.Value.GetType() == typeof(JValue))
                        {
                            var jsonValue = meta.Value.ToString();
                            metadata.Value = JsonConvert
                                .DeserializeObject<SignedPdfVersion>(jsonValue);
                            continue;
                        }

                        metadata.Value = meta.Value.ToObject<SignedPdfVersion>();

                        break;

                    default:
                        // Only tokens already parsed as dates become DateTimeOffset; the continue
                        // here ends this property the same way break would.
                        if (meta.Value.Type == JTokenType.Date)
                        {
                            metadata.Value = meta.Value.ToObject<DateTimeOffset>();
                            continue;
                        }

                        // Any other token is stored as text. For example, the number 5 becomes
                        // "5", and an object or array becomes its JSON text.
                        metadata.Value = meta.Value.ToString();

                        break;
                }
            }

            return metadata;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // CanConvert matches only the exact interface type, so the concrete object is
            // serialized by the default contract and does not come back to this converter.
            serializer.Serialize(writer, value);
        }
    }
}
