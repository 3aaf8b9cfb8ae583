// Stand-in for the iText 7 API (iText.Layout.Element), written because the itext7 package is not served here.
// FenraRo.Dms.Core names Paragraph only as a return type of IPdfFilesHelper, which the DMS implementations fill.
namespace iText.Layout.Element
{
    /// <summary>
    /// Empty, unlike iText's Paragraph, which holds text and other elements.
    /// </summary>
    public class Paragraph
    {
    }
}
