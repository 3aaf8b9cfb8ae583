/*
 * PDF helpers built on iText types: turn HTML into a PDF stream, and apply the stamp described by
 * PdfStampOptions to a file, a stream or an open PdfDocument, or build it as a layout Paragraph.
 */
using System.IO;
using FenraRo.Dms.Core.Models;
using iText.Kernel.Pdf;
using iText.Layout.Element;

namespace FenraRo.Dms.Core.Utilities
{
    public interface IPdfFilesHelper
    {
        Stream ConvertHtmlToPdf(string html);
        FileInfo AddStamp(FileInfo fileInfo, PdfStampOptions pdfStampOptions);
        MemoryStream AddStampToStream(Stream stream, PdfStampOptions pdfStampOptions);
        void AddStampToPdfDocument(PdfDocument pdfDocument, PdfStampOptions pdfStampOptions, bool closeDocument = false);
        Paragraph GetStampParagraph(PdfStampOptions pdfStampOptions);
    }
}
