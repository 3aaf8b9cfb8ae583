/*
 * Settings for reaching a DMS API: URL, credentials and the largest upload size in megabytes.
 */
namespace FenraRo.Dms.Core.Models
{
    public class DmsApiAppOptions
    {
        public string Url { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public int MaxUploadSizeInMb { get; set; }
    }
}
