/*
 * Error body for HTTP responses: a status code, plus message and exception type names that are
 * left out of the JSON when null.
 */
using Newtonsoft.Json;
using System.Net;

namespace FenraRo.Dms.Core.Models
{
    public class ExceptionResponse
    {
        public ExceptionResponse(int statusCode, string message = null, string assemblyQualifiedName = null, string fullName = null)
        {
            StatusCode = statusCode;
            // An explicit message wins. Otherwise a default is chosen by status code: 404 gives
            // "Resource not found", while 400 gives null and the Message field is dropped from the
            // JSON.
            Message = message ?? GetDefaultMessageForStatusCode(statusCode);
            AssemblyQualifiedName = assemblyQualifiedName;
            FullName = fullName;
        }

        public int StatusCode { get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Message { get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string AssemblyQualifiedName { get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string FullName { get; }

        /// <summary>
        /// Only 404 and 500 have default messages; every other code returns null.
        /// </summary>
        private static string GetDefaultMessageForStatusCode(int statusCode)
        {
            switch (statusCode)
            {
                case (int)HttpStatusCode.NotFound:
                    return "Resource not found";

                case (int)HttpStatusCode.InternalServerError:
                    return "An unhandled error occurred";

                default:
                    return null;
            }
        }
    }
}
