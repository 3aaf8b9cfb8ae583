/*
 * Flat shapes of a claim and of an identity, used by the claim converters for JSON, holding only
 * type, value and authentication type.
 */
namespace FenraRo.Dms.Core.Models
{
    public class ClaimLite
    {
        public ClaimLite()
        {
        }

        public ClaimLite(string type, string value)
        {
            Type = type;
            Value = value;
        }

        public string Type { get; set; }

        public string Value { get; set; }
    }

    public class ClaimsIdentityLite
    {
        public string AuthenticationType { get; set; }

        public ClaimLite[] Claims { get; set; }
    }
}
