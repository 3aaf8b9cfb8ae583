/*
 * A produced document's split tag, its new DMS id and metadata, plus a pair linking a page index
 * to a split tag.
 */
using FenraRo.Dms.Core.Interfaces;
using System;
using System.Collections.Generic;

namespace FenraRo.Dms.Core.Models
{
    public class SplitPdfDocumentInfoDto
    {
        public string SplitTag { get; set; }
        public Guid DmsId { get; set; }
        public List<IDocumentMeta> DocumentMeta { get; set; }
    }

    public class SplitPdfDocumentIndex
    {
        /// <summary>
        /// Records which page index carries which split tag.
        /// </summary>
        public SplitPdfDocumentIndex(int pageIndex, string splitTag)
        {
            PageIndex = pageIndex;
            SplitTag = splitTag;
        }

        public int PageIndex { get; set; }
        public string SplitTag { get; set; }
    }
}
