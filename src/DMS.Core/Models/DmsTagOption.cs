/*
 * For one tag: a pattern string and its versioning options.
 */
namespace FenraRo.Dms.Core.Models
{
    public class DmsTagOption
    {
        public string Pattern { get; set; }
        public TagVersionOption Versioning { get; set; }
    }
}
