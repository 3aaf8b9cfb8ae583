/*
 * One saved file version: who saved it, its number and its size.
 */
using System;

namespace FenraRo.Dms.Core.Models
{
    public class DocumentVersion
    {
        /// <summary>
        /// Defaults to the local time, with its offset, at construction, so JSON without
        /// DateCreated gets the time it was deserialized.
        /// </summary>
        public DateTimeOffset DateCreated { get; set; } = DateTimeOffset.Now;
        public string Username { get; set; }
        public int Version { get; set; }
        public long FileSize { get; set; }
    }
}
