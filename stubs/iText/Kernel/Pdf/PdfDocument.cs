// Stand-in for the iText 7 API (iText.Kernel.Pdf), written because the itext7 package is not served here.
// It holds only what FenraRo.Dms.Core calls, and hands the PDF work on to PDFsharp.
using PdfSharp.Pdf.IO;
using Sharp = PdfSharp.Pdf;

namespace iText.Kernel.Pdf
{
    public class PdfReader
    {
        public PdfReader(FileInfo fileInfo) : this(fileInfo.OpenRead())
        {
        }

        public PdfReader(Stream stream)
        {
            Stream = stream;
        }

        internal Stream Stream { get; }

        public void Close()
        {
            Stream.Dispose();
        }
    }

    public class PdfWriter
    {
        public PdfWriter(Stream stream)
        {
            Stream = stream;
        }

        internal Stream Stream { get; }
    }

    /// <summary>
    /// A PDF read from a reader; with a writer, its changes are written to the writer's stream on Close.
    /// </summary>
    public class PdfDocument
    {
        private readonly PdfReader _reader;
        private readonly PdfWriter _writer;

        public PdfDocument(PdfReader reader) : this(reader, null)
        {
        }

        public PdfDocument(PdfReader reader, PdfWriter writer)
        {
            _reader = reader;
            _writer = writer;
            Document = PdfSharp.Pdf.IO.PdfReader.Open(reader.Stream, writer == null ? PdfDocumentOpenMode.Import : PdfDocumentOpenMode.Modify);
        }

        internal PdfDocument(PdfWriter writer)
        {
            _writer = writer;
            Document = new Sharp.PdfDocument();
        }

        internal Sharp.PdfDocument Document { get; }

        public int GetNumberOfPages()
        {
            return Document.PageCount;
        }

        public PdfPage GetPage(int pageNumber)
        {
            return new PdfPage(Document.Pages[pageNumber - 1]);
        }

        public PdfPage GetFirstPage()
        {
            return GetPage(1);
        }

        public void RemovePage(int pageNumber)
        {
            Document.Pages.RemoveAt(pageNumber - 1);
        }

        /// <summary>
        /// Close saves into the writer's stream but leaves that stream open, unlike iText, which
        /// closes the writer and its stream on Close.
        /// </summary>
        public void Close()
        {
            if (_writer != null)
            {
                Document.Save(_writer.Stream, true);
            }
            _reader?.Close();
        }
    }

    public class PdfPage
    {
        internal PdfPage(Sharp.PdfPage page)
        {
            Page = page;
        }

        internal Sharp.PdfPage Page { get; }

        public PdfDictionary GetPdfObject()
        {
            return new PdfDictionary(Page);
        }
    }
}
