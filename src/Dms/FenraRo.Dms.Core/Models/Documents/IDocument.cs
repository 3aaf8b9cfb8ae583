/*
 * Describes a document as IDmsService receives it: its DMS id, description, MIME type, application
 * tag and metadata entries.
 */
using System;
using System.Collections.Generic;

namespace FenraRo.Dms.Core.Interfaces
{
    public interface IDocument
    {
        Guid DmsId { get; set; }
        string Description { get; set; }
        string MimeType { get; set; }
        string ApplicationTag { get; set; }
        List<IDocumentMeta> DocumentMeta { get; set; }
    }
}
