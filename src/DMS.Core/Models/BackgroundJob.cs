/*
 * Job status records serialized with Newtonsoft.Json; the generic form adds the job's typed
 * arguments.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace FenraRo.Dms.Core.Models
{
    public class BackgroundJob
    {
        /// <summary>
        /// Each new instance gets a fresh id unless one is assigned or deserialized.
        /// </summary>
        public Guid JobId { get; set; } = Guid.NewGuid();
        public string JobType { get; set; }
        public string UserCreated { get; set; }
        /// <summary>
        /// The status is written as its enum name rather than its number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public BackgroundJobStatus Status { get; set; }
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// Fixes the argument type to the abstract CreateBackgroundJobArgs base.
    /// </summary>
    public class BackgroundJobWithArgs : BackgroundJobWithArgs<CreateBackgroundJobArgs>
    {
    }

    public class BackgroundJobWithArgs<T> : BackgroundJob
    {
        public T Args { get; set; }
    }
}
