/*
 * Versioning for a tag: the mode, which defaults to NoVersions, and how many versions to keep per
 * file.
 */
using FenraRo.Dms.Core.Enums;

namespace FenraRo.Dms.Core.Models
{
    public class TagVersionOption
    {
        public FileVersioning FileVersioning { get; set; }
        /// <summary>
        /// Defaults to 100 when not set.
        /// </summary>
        public int VersionsPerFile { get; set; } = 100;
    }
}
