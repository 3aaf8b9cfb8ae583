// Stand-in for the iText 7 API (iText.Kernel.Pdf.Canvas.Parser), written because the itext7 package is not served here.
// It holds only what FenraRo.Dms.Core calls, and hands the PDF work on to PDFsharp.
using iText.Kernel.Pdf.Canvas.Parser.Data;
using iText.Kernel.Pdf.Canvas.Parser.Listener;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;

namespace iText.Kernel.Pdf.Canvas.Parser
{
    public static class PdfTextExtractor
    {
        private static readonly string[] TextShowingOperators = { "Tj", "TJ", "'", "\"" };

        /// <summary>
        /// Hands the strategy the strings of the page's text-showing operators, in order, and returns its text.
        /// </summary>
        public static string GetTextFromPage(PdfPage page, ITextExtractionStrategy strategy)
        {
            var operators = ContentReader.ReadContent(page.Page).OfType<COperator>();
            foreach (var textOperator in operators.Where(o => TextShowingOperators.Contains(o.Name)))
            {
                // the shown text is the last operand: a string, or for TJ an array of strings and spacings
                var text = textOperator.Operands[textOperator.Operands.Count - 1];
                var strings = text is CArray array ? array.OfType<CString>() : new[] { (CString)text };
                foreach (var str in strings)
                {
                    strategy.EventOccurred(new TextRenderInfo(str.Value));
                }
            }

            return strategy.GetResultantText();
        }
    }
}
