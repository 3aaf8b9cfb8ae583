/*
 * Names two PDF libraries, IronPdf and iText, with values numbered from one.
 */
namespace FenraRo.Dms.Core.Utilities
{
    public enum PdfStampSystem
    {
        IronPdf = 1,
        iText = 2
    }
}
