// Stand-in for the iText 7 API (iText.Kernel.Pdf.Canvas.Parser.Data), written because the itext7 package is not served here.
// It carries one string that a page shows, from PdfTextExtractor to the extraction strategy.
namespace iText.Kernel.Pdf.Canvas.Parser.Data
{
    public class TextRenderInfo
    {
        private readonly string _text;

        public TextRenderInfo(string text)
        {
            _text = text;
        }

        public string GetText()
        {
            return _text;
        }
    }
}
