using System.IO;

namespace FenraRo.Dms.Core.Models
{
    /// <summary>
    /// The stream of a document, as the DMS gives it.
    /// </summary>
    public class DmsStream
    {
        public Stream Stream { get; set; }
    }
}
