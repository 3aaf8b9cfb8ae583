/*
 * Horizontal alignment of stamp text; values are unnumbered, so Left is zero and the default.
 */
namespace FenraRo.Dms.Core.Models
{
    public enum StampTextAlignment
    {
        Left,
        Center,
        Right
    }
}
