// Stand-in for the iText 7 API (iText.Kernel.Pdf), written because the itext7 package is not served here.
// It holds only what FenraRo.Dms.Core calls, and hands the PDF work on to PDFsharp.
using System.Collections;
using PdfSharp.Pdf.Advanced;
using Sharp = PdfSharp.Pdf;

namespace iText.Kernel.Pdf
{
    public abstract class PdfObject
    {
        internal static PdfObject From(Sharp.PdfItem item)
        {
            if (item is PdfReference reference)
            {
                item = reference.Value;
            }

            return item switch
            {
                Sharp.PdfDictionary { Stream: not null } stream => new PdfStream(stream),
                Sharp.PdfArray array => new PdfArray(array),
                _ => null
            };
        }
    }

    public class PdfName
    {
        public static readonly PdfName Contents = new PdfName("/Contents");

        private PdfName(string key)
        {
            Key = key;
        }

        internal string Key { get; }
    }

    public class PdfDictionary : PdfObject
    {
        internal PdfDictionary(Sharp.PdfDictionary dictionary)
        {
            Dictionary = dictionary;
        }

        internal Sharp.PdfDictionary Dictionary { get; }

        public PdfObject Get(PdfName key)
        {
            return From(Dictionary.Elements[key.Key]);
        }
    }

    public class PdfStream : PdfDictionary
    {
        internal PdfStream(Sharp.PdfDictionary dictionary) : base(dictionary)
        {
        }

        /// <summary>
        /// The decoded content of the stream.
        /// </summary>
        public byte[] GetBytes()
        {
            return Dictionary.Stream.UnfilteredValue;
        }

        /// <summary>
        /// Replaces the content of the stream; it is written unfiltered.
        /// </summary>
        public void SetData(byte[] bytes)
        {
            Dictionary.Elements.Remove("/Filter");
            Dictionary.Elements.Remove("/DecodeParms");
            Dictionary.Stream.Value = bytes;
        }
    }

    public class PdfArray : PdfObject, IEnumerable<PdfObject>
    {
        private readonly Sharp.PdfArray _array;

        internal PdfArray(Sharp.PdfArray array)
        {
            _array = array;
        }

        public IEnumerator<PdfObject> GetEnumerator()
        {
            return _array.Elements.Select(From).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
