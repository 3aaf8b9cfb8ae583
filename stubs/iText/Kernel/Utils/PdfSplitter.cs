// Stand-in for the iText 7 API (iText.Kernel.Utils), written because the itext7 package is not served here.
// It holds only what FenraRo.Dms.Core calls, and hands the PDF work on to PDFsharp.
using iText.Kernel.Pdf;

namespace iText.Kernel.Utils
{
    public abstract class PdfSplitter
    {
        private readonly PdfDocument _pdfDocument;

        protected PdfSplitter(PdfDocument pdfDocument)
        {
            _pdfDocument = pdfDocument;
        }

        /// <summary>
        /// Each page number starts a new document that runs to the page before the next one; pages before
        /// the first number make a document of their own. The documents are returned open, each to be closed
        /// into the writer that GetNextPdfWriter gave it.
        /// </summary>
        public IList<PdfDocument> SplitByPageNumbers(IList<int> pageNumbers)
        {
            var firstPages = pageNumbers.Prepend(1).Distinct().ToList();
            var documents = new List<PdfDocument>();
            for (var i = 0; i < firstPages.Count; i++)
            {
                var lastPage = i + 1 < firstPages.Count ? firstPages[i + 1] - 1 : _pdfDocument.GetNumberOfPages();
                var pageRange = new PageRange(firstPages[i], lastPage);
                var document = new PdfDocument(GetNextPdfWriter(pageRange));
                for (var page = pageRange.FirstPage; page <= pageRange.LastPage; page++)
                {
                    document.Document.AddPage(_pdfDocument.Document.Pages[page - 1]);
                }
                documents.Add(document);
            }

            return documents;
        }

        protected abstract PdfWriter GetNextPdfWriter(PageRange documentPageRange);
    }

    /// <summary>
    /// Only the splitter builds this range, unlike iText, whose PageRange has public constructors
    /// and takes page sequences.
    /// </summary>
    public class PageRange
    {
        internal PageRange(int firstPage, int lastPage)
        {
            FirstPage = firstPage;
            LastPage = lastPage;
        }

        internal int FirstPage { get; }
        internal int LastPage { get; }

        public bool IsPageInRange(int pageNumber)
        {
            return pageNumber >= FirstPage && pageNumber <= LastPage;
        }
    }
}
