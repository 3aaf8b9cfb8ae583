/*
 * Client settings: server URL, credentials, the application name, whether to save metadata, and
 * tag options keyed by string.
 */
using System.Collections.Generic;

namespace FenraRo.Dms.Core.Models
{
    public class DmsOptions
    {
        public string Url { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Application { get; set; }
        public bool SaveMetadata { get; set; }
        public Dictionary<string, DmsTagOption> DmsTagMappings { get; set; }
    }
}
