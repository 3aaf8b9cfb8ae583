/*
 * Versioning modes for a tag; NoVersions is value 0 and so is the default.
 */
namespace FenraRo.Dms.Core.Enums
{
    public enum FileVersioning
    {
        NoVersions,
        FileVersions,
        FileAndSignedPdfVersions
    }
}
