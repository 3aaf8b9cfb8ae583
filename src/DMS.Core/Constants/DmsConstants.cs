/*
 * Holds shared string constants: the keys used for document metadata entries and the HTTP header
 * that names the calling DMS app.
 */
namespace FenraRo.Dms.Core.Constants
{
    public sealed class DmsConstants
    {
        public class Metadata
        {
            public const string UserCreated = "UserCreated";
            public const string LastUserUpdated = "LastUserUpdated";
            public const string DateCreated = "DateCreated";
            public const string LastDateUpdated = "LastDateUpdated";

            public const string Description = "Description";
            /// <summary>
            /// The three version-list keys are stored under strings that differ from their constant
            /// names, so code matching raw keys must use these constants; JsonDocumentMetaConverter
            /// switches on them to pick a value type.
            /// </summary>
            public const string DocumentVersions = "DmsAuditVersions";
            public const string PdfVersions = "DmsAuditPdfs";
            public const string SignedPdfVersions = "DmsAuditSignedPdfVersions";
            public const string ExactCopy = "ExactCopy";
        }

        public class HttpHeaders
        {
            public const string DmsAppHeader = "X-FenraRo-DmsApp";
        }
    }
}
