// Stand-in for the iText 7 API (iText.Kernel.Pdf.Canvas.Parser.Listener), written because the itext7 package is not served here.
// It holds only what FenraRo.Dms.Core calls; PdfTextExtractor hands it the text that PDFsharp reads.
using System.Text;
using iText.Kernel.Pdf.Canvas.Parser.Data;

namespace iText.Kernel.Pdf.Canvas.Parser.Listener
{
    public interface ITextExtractionStrategy
    {
        void EventOccurred(TextRenderInfo renderInfo);

        string GetResultantText();
    }

    /// <summary>
    /// Joins the page's text in the order it is shown.
    /// </summary>
    public class LocationTextExtractionStrategy : ITextExtractionStrategy
    {
        private readonly StringBuilder _text = new StringBuilder();

        public void EventOccurred(TextRenderInfo renderInfo)
        {
            _text.Append(renderInfo.GetText());
        }

        public string GetResultantText()
        {
            return _text.ToString();
        }
    }
}
