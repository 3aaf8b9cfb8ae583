/*
 * A Newtonsoft.Json converter for identities. Writing flattens a ClaimsIdentity into a
 * ClaimsIdentityLite, keeping the authentication type and each claim's Type and Value. Reading
 * turns that shape back into a new ClaimsIdentity.
 */
using FenraRo.Dms.Core.Models;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Security.Claims;
using System.Security.Principal;

namespace FenraRo.Dms.Core.Converters
{
    public class JsonClaimsIdentityConverter : JsonConverter
    {
        private const string DefaultNameClaimType = "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name";
        private const string DefaultRoleClaimType = "http://schemas.microsoft.com/ws/2008/06/identity/claims/role";

        public override bool CanConvert(Type objectType)
        {
            // It matches IIdentity as well as ClaimsIdentity, so properties declared as IIdentity,
            // as in the request DTOs, also go through this converter.
            return objectType == typeof(ClaimsIdentity) || objectType == typeof(IIdentity);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var cl = serializer.Deserialize<ClaimsIdentityLite>(reader);
            // The rebuilt identity always uses the standard name and role claim types. Name and
            // IsInRole therefore read those claims, whatever custom types the original identity
            // had set.
            return cl == null
                ? null
                : new ClaimsIdentity(cl.Claims.Select(x => new Claim(x.Type, x.Value)), cl.AuthenticationType, DefaultNameClaimType, DefaultRoleClaimType);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var identity = (ClaimsIdentity)value;
            var cl = new ClaimsIdentityLite
            {
                AuthenticationType = identity.AuthenticationType,
                Claims = identity.Claims.Select(x => new ClaimLite { Type = x.Type, Value = x.Value }).ToArray()
            };
            serializer.Serialize(writer, cl);
        }
    }
}
