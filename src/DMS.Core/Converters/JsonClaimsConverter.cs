/*
 * A Newtonsoft.Json converter that writes a Claim as a flat ClaimLite holding only Type and Value,
 * and builds a Claim back from that shape. Issuer, value type and properties are not written, so
 * they are lost on a round trip.
 */
using FenraRo.Dms.Core.Models;
using Newtonsoft.Json;
using System;
using System.Security.Claims;

namespace FenraRo.Dms.Core.Converters
{
    public class JsonClaimsConverter : JsonConverter
    {
        private const string DefaultNameClaimType = "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name";
        private const string DefaultRoleClaimType = "http://schemas.microsoft.com/ws/2008/06/identity/claims/role";

        public override bool CanConvert(Type objectType)
        {
            return typeof(Claim) == objectType;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var cl = serializer.Deserialize<ClaimLite>(reader);
            // A JSON null gives a null claim rather than an exception.
            return cl == null ? null : new Claim(cl.Type, cl.Value);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var claim = (Claim)value;
            var cl = new ClaimLite { Type = claim.Type, Value = claim.Value };
            serializer.Serialize(writer, cl);
        }
    }
}
