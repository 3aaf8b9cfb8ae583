/*
 * Request for one document by DMS id, optionally narrowed by application, tag and metadata
 * entries.
 */
using FenraRo.Dms.Core.Interfaces;
using System;
using System.Collections.Generic;

namespace FenraRo.Dms.Core.Models
{
    public class GetDocumentRequest
    {
        /// <summary>
        /// The only constructor takes the id, but DmsId stays settable afterwards.
        /// </summary>
        public GetDocumentRequest(Guid dmsId)
        {
            DmsId = dmsId;
        }
        public Guid DmsId { get; set; }
        public string Application { get; set; }
        public string ApplicationTag { get; set; }
        public List<IDocumentMeta> DocumentMeta { get; set; }
    }
}
