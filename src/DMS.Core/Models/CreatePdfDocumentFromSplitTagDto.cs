/*
 * Request to build a PDF document from a job's output, keeping only the listed split tags, on
 * behalf of the given identity.
 */
using FenraRo.Dms.Core.Interfaces;
using System;
using System.Collections.Generic;
using System.Security.Principal;

namespace FenraRo.Dms.Core.Models
{
    public class CreatePdfDocumentFromSplitTagDto
    {
        public Guid JobId { get; set; }
        public IDocument DmsDocument { get; set; }
        public IIdentity Identity { get; set; }
        public List<string> SplitTagsToKeep { get; set; }
    }
}
