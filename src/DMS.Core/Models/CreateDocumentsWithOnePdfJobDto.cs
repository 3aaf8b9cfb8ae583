/*
 * Arguments for a job that imports several documents out of one large PDF; each Documents entry
 * gives a split tag and its metadata.
 */
using System.Collections.Generic;

namespace FenraRo.Dms.Core.Models
{
    public class CreateDocumentsWithOnePdfJobDto : CreateBackgroundJobArgs
    {
        /// <summary>
        /// These overrides are get-only, so assigning JobType or RelatedFileName has no visible
        /// effect: reading them still returns these constants.
        /// </summary>
        public override string JobType => "ImportFromSinglePdf";

        public override string RelatedFileName => "SingleLargeFile.pdf";
        public string Application { get; set; }
        public string ApplicationTag { get; set; }
        public List<SplitPdfDocumentDto> Documents { get; set; }
    }
}
