/*
 * A signed PDF version whose signature count and current signature are computed from its signature
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenraRo.Dms.Core.Models
{
    public class SignedPdfVersion
    {
        public DateTimeOffset DateCreated { get; set; } = DateTimeOffset.Now;
        public string Username { get; set; }
        public string Version { get; set; }
        /// <summary>
        /// Enumerates the list on each read; a null list gives 0.
        /// </summary>
        public int TotalSignatures => SignedPdfSignatures?.Count() ?? 0;
        public IEnumerable<SignedPdfSignature> SignedPdfSignatures { get; set; }
        /// <summary>
        /// The last signature in the list is taken as the current one; it is null when the list is
        /// null or empty.
        /// </summary>
        public SignedPdfSignature CurrentSignature => SignedPdfSignatures?.LastOrDefault();
    }
}
